/*
 * One row of a TInkommandeFS: a textrad flag, ursprradnr, bestnr as a string, article and barcode
 * strings, double lev and rest quantities, and its own projekt and resenh next to those on the
 * head.
 */
namespace Logistik
{
    public class TInkommandeFSRad
    {
        public bool textrad { get; set; }
        public int ursprradnr { get; set; }
        public string bestnr { get; set; }
        public string artnr { get; set; }
        public string text { get; set; }
        public string streckkod { get; set; }
        public string levartnr { get; set; }
        public double lev { get; set; }
        public double rest { get; set; }
        public string projekt { get; set; }
        public string resenh { get; set; }
    }
}
