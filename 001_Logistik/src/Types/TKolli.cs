/*
 * One kolli entry: antal, package code and text, the identity, weights, volumes and flakmeter as
 * strings, length, width and height as doubles, batchnr and bastfore strings, and its rader of
 * TKolliRad. Weights are strings while sizes are doubles, so arithmetic on weights needs parsing
 * first.
 */
namespace Logistik
{
    public class TKolli
    {
        public int antal { get; set; }
        public string forpkod { get; set; }
        public string forpfulltext { get; set; }
        public string kolliidentitet { get; set; }
        public string bruttovikt { get; set; }
        public string bruttovolym { get; set; }
        public string nettovikt { get; set; }
        public string nettovolym { get; set; }
        public string flakmeter { get; set; }
        public double length { get; set; }
        public double width { get; set; }
        public double height { get; set; }
        public string batchnr { get; set; }
        public string bastfore { get; set; }
        public TKolliRad[] rader { get; set; }
    }
}
