/*
 * One TBest row keyed by radnr, with a textrad flag, several article and text strings, and
 * bestallt and vantas as double quantities. leveransdatum is DateTime.MinValue if never set.
 */
using System;

namespace Logistik
{
    public class TBestRad
    {
        public int radnr { get; set; }
        public bool textrad { get; set; }
        public string artnr { get; set; }
        public string text { get; set; }
        public string annanbenamning { get; set; }
        public string kortnamn { get; set; }
        public string streckkod { get; set; }
        public string leverantor { get; set; }
        public string levartnr { get; set; }
        public string enhet { get; set; }
        public double bestallt { get; set; }
        public double vantas { get; set; }
        public DateTime leveransdatum { get; set; }
    }
}
