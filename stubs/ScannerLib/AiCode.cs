// Stand-in for SE.DPAB.ScannerLib.AiCode (private scanner library): the values AiParser read from a GS1 code.
using System.Globalization;

namespace SE.DPAB.ScannerLib
{
    /// <summary>
    /// Absent values are empty strings, ItemCount 0 and null weights. LengthMeters and NetVolumeM3 hold
    /// the decimal value with '.' as separator (e.g. "1.5").
    /// </summary>
    public class AiCode
    {
        public string SSCC { get; set; } = string.Empty;          // AI 00
        public string GTIN { get; set; } = string.Empty;          // AI 01 (or 02 without 01), 14 digits as on the label
        public string Batchnr { get; set; } = string.Empty;       // AI 10
        public string BestByDate { get; set; } = string.Empty;    // AI 15 (or 17 without 15), yyMMdd as on the label
        public string Serial { get; set; } = string.Empty;        // AI 21
        public int ItemCount { get; set; }                        // AI 30 or 37
        public string LengthMeters { get; set; } = string.Empty;  // AI 311n, metres
        public string NetVolumeM3 { get; set; } = string.Empty;   // AI 316n, cubic metres

        internal decimal? NetWeight { get; set; }                 // AI 310n, kilograms

        public decimal? GetNetWeight()
        {
            return NetWeight;
        }

        public decimal? GetLengthMeters()
        {
            if (string.IsNullOrEmpty(LengthMeters))
                return null;
            return decimal.Parse(LengthMeters, CultureInfo.InvariantCulture);
        }
    }
}
