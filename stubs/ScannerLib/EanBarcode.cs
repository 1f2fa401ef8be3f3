// Stand-in for SE.DPAB.ScannerLib.EanBarcode (private scanner library): an EAN-13 code as EANParser reads it.
namespace SE.DPAB.ScannerLib
{
    public class EanBarcode
    {
        public enum BarcodeType
        {
            EAN13,      // an ordinary EAN-13
            Weight,     // in-store variable-measure code carrying the net weight
            EAN13Price  // in-store variable-measure code carrying the price
        }

        public BarcodeType TypeOfBarcode { get; set; }

        /// <summary>Weight and price codes: the five article digits; "20" + CompositeArtno + "00000" is the article's barcode.</summary>
        public string CompositeArtno { get; set; } = string.Empty;

        /// <summary>Weight codes: the net weight in kilograms (e.g. 1.234); 0 for the other types.</summary>
        public decimal Quantity { get; set; }
    }
}
