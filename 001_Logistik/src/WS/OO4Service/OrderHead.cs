/*
 * Header of one order, with an integer ordernr, a levdatum DateTime, and strings for the customer,
 * the lev-prefixed delivery fields and the references.
 */
using System;

namespace OO4Service
{
    public class OrderHead
    {
        public int ordernr { get; set; }
        public string kundnr { get; set; }
        public string kundnamn { get; set; }
        /// <summary>
        /// Non-nullable, so an unset levdatum becomes DateTime.MinValue rather than null.
        /// </summary>
        public DateTime levdatum { get; set; }
        public string levnamn { get; set; }
        public string levadress { get; set; }
        public string levadress2 { get; set; }
        public string levpostnr { get; set; }
        public string levort { get; set; }
        public string levland { get; set; }
        public string levlandkod { get; set; }
        public string erref { get; set; }
        public string varref { get; set; }
        public string ertordernr { get; set; }
        public string levsatt { get; set; }
    }
}
