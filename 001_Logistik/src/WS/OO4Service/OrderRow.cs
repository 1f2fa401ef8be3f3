/*
 * One order row; textrad is a bool, antal, pris and rabatt are doubles, and rabatttyp is an int.
 */
namespace OO4Service
{
    public class OrderRow
    {
        public int radnr { get; set; }
        public bool textrad { get; set; }
        public string artnr { get; set; }
        public string text { get; set; }
        public string enhet { get; set; }
        public double antal { get; set; }
        public double pris { get; set; }
        public double rabatt { get; set; }
        public int rabatttyp { get; set; }
    }
}
