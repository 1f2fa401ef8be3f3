/*
 * One row of a TLogOrder, with int befintligtradnr and kopplad_rad and a TArtikelRadTyp
 * paketartikel. antal is double while qtyordered, qtydelivered, pris, rabatt, vikt and volym are
 * decimal. Combining antal with any of those in arithmetic therefore needs an explicit cast.
 */
using System;

namespace Logistik
{
    public class TLogOrderrad
    {
        public int befintligtradnr { get; set; }
        public TArtikelRadTyp paketartikel { get; set; }
        public bool textrad { get; set; }
        public string textlines { get; set; }
        public int kopplad_rad { get; set; }
        public string artnr { get; set; }
        public string text { get; set; }
        public string streckkod { get; set; }
        public string lagerplats { get; set; }
        public string enhet { get; set; }
        public string anm1 { get; set; }
        public string anm2 { get; set; }
        public double antal { get; set; }
        public decimal qtyordered { get; set; }
        public decimal qtydelivered { get; set; }
        public decimal pris { get; set; }
        public bool egetpris { get; set; }
        public decimal rabatt { get; set; }
        public decimal vikt { get; set; }
        public decimal volym { get; set; }
        public DateTime levdag { get; set; }
    }
}
