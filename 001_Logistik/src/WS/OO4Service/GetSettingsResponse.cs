/*
 * Settings reply with an integer State and error text, one nested settings object per area, and
 * the printer names the server knows. Nested objects stay null when they are not set.
 */
using System.Collections.Generic;

namespace OO4Service
{
    public class GetSettingsResponse
    {
        public int State { get; set; }
        public string ErrorMessage { get; set; }
        public GetSettingsResponseOrderAck OrderAck { get; set; }
        public GetSettingsResponsePicklist Picklist { get; set; }
        public GetSettingsResponseDispatchNote DispatchNote { get; set; }
        public GetSettingsResponseOrder Order { get; set; }
        public List<string> KnownPrinters { get; set; }
    }
}
