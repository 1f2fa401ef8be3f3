using System;

namespace Logistik
{
    /// <summary>
    /// A summary of one order: number, customer number and name, Speditor, LevSatt, Info1, a double
    /// Ordertotal and LevDatum.
    /// </summary>
    public class TLogOrderinfo
    {
        public int Ordernr { get; set; }
        public string Kundnr { get; set; }
        public string Kundnamn { get; set; }
        public string Speditor { get; set; }
        public string LevSatt { get; set; }
        public string Info1 { get; set; }
        public double Ordertotal { get; set; }
        public DateTime LevDatum { get; set; }
    }
}
