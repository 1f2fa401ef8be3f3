// Stand-in for SE.DPAB.ScannerLib.AiParser (private scanner library): parses GS1 application identifier strings.
using System.Globalization;
using System.Linq;

namespace SE.DPAB.ScannerLib
{
    /// <summary>
    /// Reads a GS1 element string, plain or behind the symbology identifier "]C1", with GS (FNC1) ending
    /// each variable-length field that is not last. The AI length and the fixed data lengths follow the
    /// GS1 tables by the AI's first two digits; a string that does not split cleanly into AIs is no match,
    /// nor is a plain 13-digit string with a valid EAN-13 check digit.
    /// </summary>
    public class AiParser
    {
        private const char GS = '\u001d';

        private AiCode aiCode = new AiCode();

        public void Init()
        {
            aiCode = new AiCode();
        }

        public AiCode GetAiCode()
        {
            return aiCode;
        }

        public bool Match(string barcode)
        {
            aiCode = new AiCode();
            if (string.IsNullOrEmpty(barcode))
                return false;

            var parsed = new AiCode();
            int i = barcode.StartsWith("]C1") ? 3 : 0;
            if (i == 0 && barcode.Length == 13 && EANParser.HasValidCheckDigit(barcode))
                return false; // a plain EAN-13 (in-store weight/price codes included) carries no AIs
            if (i < barcode.Length && barcode[i] == GS)
                i++;
            if (i >= barcode.Length)
                return false;

            while (i < barcode.Length)
            {
                int aiLength = i + 2 <= barcode.Length && IsDigits(barcode.Substring(i, 2)) ? AiLength(int.Parse(barcode.Substring(i, 2))) : 0;
                if (aiLength == 0 || i + aiLength > barcode.Length || !IsDigits(barcode.Substring(i, aiLength)))
                    return false;
                string ai = barcode.Substring(i, aiLength);
                i += aiLength;

                int fixedLength = FixedDataLength(int.Parse(ai.Substring(0, 2)));
                int end = fixedLength > 0 ? i + fixedLength : (barcode.IndexOf(GS, i) < 0 ? barcode.Length : barcode.IndexOf(GS, i));
                if (end > barcode.Length || end == i)
                    return false;
                string data = barcode.Substring(i, end - i);
                i = end < barcode.Length && barcode[end] == GS ? end + 1 : end;

                if ((fixedLength > 0 || ai == "30" || ai == "37") && !IsDigits(data))
                    return false;
                if (!Store(parsed, ai, data))
                    return false;
            }

            aiCode = parsed;
            return true;
        }

        /// <summary>Keeps the values of the AIs AiCode has; other well-formed AIs are passed over.</summary>
        private static bool Store(AiCode code, string ai, string data)
        {
            switch (ai)
            {
                case "00":
                    if (!EANParser.HasValidCheckDigit(data)) return false;
                    code.SSCC = data;
                    break;
                case "01":
                case "02":
                    if (!EANParser.HasValidCheckDigit(data)) return false;
                    if (ai == "01" || code.GTIN.Length == 0) code.GTIN = data;
                    break;
                case "10":
                    code.Batchnr = data;
                    break;
                case "15":
                case "17":
                    if (ai == "15" || code.BestByDate.Length == 0) code.BestByDate = data;
                    break;
                case "21":
                    code.Serial = data;
                    break;
                case "30":
                case "37":
                    if (data.Length > 8) return false;
                    code.ItemCount = int.Parse(data);
                    break;
                default:
                    // 310n net weight kg, 311n length m, 316n net volume m3: six digits, n decimals.
                    if (ai.Length == 4 && (ai.StartsWith("310") || ai.StartsWith("311") || ai.StartsWith("316")))
                    {
                        decimal value = decimal.Parse(data, CultureInfo.InvariantCulture);
                        for (int n = ai[3] - '0'; n > 0; n--)
                            value /= 10;
                        if (ai.StartsWith("310")) code.NetWeight = value;
                        else if (ai.StartsWith("311")) code.LengthMeters = value.ToString(CultureInfo.InvariantCulture);
                        else code.NetVolumeM3 = value.ToString(CultureInfo.InvariantCulture);
                    }
                    break;
            }
            return true;
        }

        /// <summary>Digits in the AI, by its first two digits (GS1 General Specifications); 0 = no AI starts so.</summary>
        private static int AiLength(int firstTwo)
        {
            switch (firstTwo)
            {
                case 0: case 1: case 2: case 10: case 11: case 12: case 13: case 15: case 16: case 17:
                case 20: case 21: case 22: case 30: case 37:
                case 90: case 91: case 92: case 93: case 94: case 95: case 96: case 97: case 98: case 99:
                    return 2;
                case 23: case 24: case 25: case 40: case 41: case 42: case 71:
                    return 3;
                case 31: case 32: case 33: case 34: case 35: case 36: case 39: case 43: case 70: case 72:
                case 80: case 81: case 82:
                    return 4;
                default:
                    return 0;
            }
        }

        /// <summary>Data length of the AIs with a predefined length (GS1 table); 0 = variable, ended by GS.</summary>
        private static int FixedDataLength(int firstTwo)
        {
            switch (firstTwo)
            {
                case 0: return 18;
                case 1: case 2: return 14;
                case 11: case 12: case 13: case 15: case 16: case 17: return 6;
                case 20: return 2;
                case 31: case 32: case 33: case 34: case 35: case 36: return 6;
                case 41: return 13;
                default: return 0;
            }
        }

        private static bool IsDigits(string s)
        {
            return s.All(c => c >= '0' && c <= '9');
        }
    }
}
