/*
 * Holds the AI-code settings: a GtinPrefix string, two integer field settings and an array of
 * field-to-value entries.
 */
namespace LogistikService
{
    public class GetSettingsResponseAiCodes
    {
        public string GtinPrefix { get; set; }
        public int DefaultValueField { get; set; }
        public int MappedRowField { get; set; }
        public GetSettingsResponseAiCodesItem[] Items { get; set; }
    }
}
