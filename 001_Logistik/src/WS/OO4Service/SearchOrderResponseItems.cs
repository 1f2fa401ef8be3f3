/*
 * One order in search results. Orderdatum and LevDatum are nullable DateTimes, so a missing date
 * stays null, while Levererad and Ej_klar are plain bools.
 */
using System;

namespace OO4Service
{
    public class SearchOrderResponseItems
    {
        public int Ordernr { get; set; }
        public string Kundnr { get; set; }
        public string Kundnamn { get; set; }
        public string Orgnr { get; set; }
        public string Varref { get; set; }
        public string Levadr { get; set; }
        public bool Levererad { get; set; }
        public bool Ej_klar { get; set; }
        public DateTime? Orderdatum { get; set; }
        public DateTime? LevDatum { get; set; }
    }
}
