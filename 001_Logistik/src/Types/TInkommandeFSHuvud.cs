/*
 * Head of a TInkommandeFS, with levnr, foljesedelsnr, three anm strings, projekt and resenh. It
 * also has two DateTime fields that are DateTime.MinValue if never set.
 */
using System;

namespace Logistik
{
    public class TInkommandeFSHuvud
    {
        public string levnr { get; set; }
        public string foljesedelsnr { get; set; }
        public DateTime foljesedeldatum { get; set; }
        public DateTime ankomstdatum { get; set; }
        public string anm1 { get; set; }
        public string anm2 { get; set; }
        public string anm3 { get; set; }
        public string projekt { get; set; }
        public string resenh { get; set; }
    }
}
