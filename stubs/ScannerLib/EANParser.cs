// Stand-in for SE.DPAB.ScannerLib.EANParser (private scanner library): reads EAN-13 codes, in-store weight and price codes included.
using System.Linq;

namespace SE.DPAB.ScannerLib
{
    /// <summary>
    /// A match is 13 digits with a valid check digit. Codes with prefix 20-29 (GS1 restricted circulation,
    /// in-store numbers) are variable-measure codes laid out as PP AAAAA VVVVV C: prefix, five article
    /// digits (CompositeArtno), five value digits, check digit. Prefix 20-24: the value is the net
    /// weight in grams (Weight, Quantity = value / 1000 kg); prefix 25-29: the value is the price
    /// (EAN13Price). Any other prefix is an ordinary EAN13.
    /// </summary>
    public class EANParser
    {
        public bool Match(string barcode)
        {
            return barcode != null && barcode.Length == 13 && HasValidCheckDigit(barcode);
        }

        public EanBarcode GetBarcode(string barcode)
        {
            var result = new EanBarcode { TypeOfBarcode = EanBarcode.BarcodeType.EAN13 };
            if (barcode[0] == '2')
            {
                result.CompositeArtno = barcode.Substring(2, 5);
                if (barcode[1] <= '4')
                {
                    result.TypeOfBarcode = EanBarcode.BarcodeType.Weight;
                    result.Quantity = int.Parse(barcode.Substring(7, 5)) / 1000m;
                }
                else
                {
                    result.TypeOfBarcode = EanBarcode.BarcodeType.EAN13Price;
                }
            }
            return result;
        }

        /// <summary>GS1 mod-10 check digit (EAN-8/13, GTIN-14, SSCC): weights 3,1,3,... from the right.</summary>
        internal static bool HasValidCheckDigit(string digits)
        {
            if (digits.Length < 2 || !digits.All(c => c >= '0' && c <= '9'))
                return false;
            int sum = 0;
            for (int i = digits.Length - 2, weight = 3; i >= 0; i--, weight = 4 - weight)
                sum += (digits[i] - '0') * weight;
            return (10 - sum % 10) % 10 == digits[digits.Length - 1] - '0';
        }
    }
}
