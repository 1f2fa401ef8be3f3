/*
 * Head of a TLogOrder with customer and lev address fields. Compared with OrderHead it has a
 * single namn, no landkod fields, and adds speditor, an int rating and a double ordertotal.
 * levdatum is DateTime.MinValue if never set.
 */
using System;

namespace Logistik
{
    public class TLogOrderhuvud
    {
        public int ordernr { get; set; }
        public string kundnr { get; set; }
        public string namn { get; set; }
        public string adress { get; set; }
        public string adress2 { get; set; }
        public string postnr { get; set; }
        public string ort { get; set; }
        public string land { get; set; }
        public string levnamn { get; set; }
        public string levadress { get; set; }
        public string levadress2 { get; set; }
        public string levpostnr { get; set; }
        public string levort { get; set; }
        public string levland { get; set; }
        public DateTime levdatum { get; set; }
        public string levsatt { get; set; }
        public string speditor { get; set; }
        public string erref { get; set; }
        public string ertordernr { get; set; }
        public string epost { get; set; }
        public string fax { get; set; }
        public int rating { get; set; }
        /// <summary>
        /// ordertotal is double while TLogOrderrad prices are decimal, so a total built from rows
        /// needs an explicit conversion.
        /// </summary>
        public double ordertotal { get; set; }
    }
}
