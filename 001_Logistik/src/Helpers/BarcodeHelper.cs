/*
 * Turns scanned barcode strings into product search queries and decodes a JSON QR code into server
 * connection details. The two verify methods build a parser, test the barcode with it and hand the
 * parser back through an out parameter, and the EAN and GS1 query builders take such a parser as
 * input. Every query builder searches the barcode field and attaches a new ScannerBuffer tagged
 * with a barcode type and the application name, keeping the text it searched for as
 * OriginalBarcode.
 */
using System;
using System.Linq;
using System.Text;
using SE.DPAB.ScannerLib;
using Newtonsoft.Json;
using Android.Util;

namespace Logistik.Helpers
{
    public class BarcodeHelper
    {       

        /// <summary>
        /// Splits at the first "]C1" only, into at most two parts, and keeps the last part:
        /// "01]C1ABC" gives "ABC", and "X]C1Y]C1Z" gives "Y]C1Z".
        /// </summary>
        public static string ExtractBarcode128(string p)
        {
            var separators = new[] { "]C1" };
            var arrParts = p.Split(separators, 2, StringSplitOptions.None);
            // A code without the Code 128 marker is returned as it is.
            return arrParts[arrParts.Length - 1];
        }

        public static QRCodeInfoData PopulateQRCodeServerInfo(string BarcodeData)
        {
            try
            {
                // Removes every backslash before parsing, so escaped quotes such as
                // {\"HostName\":\"srv\"} become plain JSON.
                var barcodeString = BarcodeData.Replace(@"\", string.Empty);

                var qrInfo = new QRCodeInfoData();

                // The instance created above is replaced by the parse result.
                qrInfo = JsonConvert.DeserializeObject<QRCodeInfoData>(barcodeString);
                // A null parse result, for example from the JSON text "null", skips this block and
                // reaches the final return null.
                if (qrInfo != null)
                {
                    StringBuilder hostname = new StringBuilder();
                    if (qrInfo.HostName.StartsWith("http://"))
                    {
                        hostname.Append(qrInfo.HostName);
                    }
                    else
                    {
                        hostname.Append("http://");
                        hostname.Append(qrInfo.HostName);
                    }

                    hostname.Append(":");
                    hostname.Append(qrInfo.Port);
                    hostname.Append("/");
                    hostname.Append(qrInfo.Message);
                    qrInfo.FullURL = hostname.ToString();
                    return qrInfo;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as malformed JSON or a missing HostName that makes StartsWith
                // throw, is logged and gives the same null as an empty parse.
                Log.Error("Decoding QRCode", ex.Message);
                return null;
            }

            return null;
        }

        //GS1128
        public static bool AiParserVerifyBarcode(Logistik.Barcode.BarcodeEventArgs e, out AiParser ai)
        {
            // Init runs before Match, and the caller gets the parser even when Match returns
            // false.
            ai = new AiParser();
            ai.Init();
            return ai.Match(e.Barcode);
        }

        public static bool EANParserVerifyBarcode(string barcode, out EANParser ep)
        {
            ep = new EANParser();            
            return ep.Match(barcode);
        }

        //EANParser        
        public static SearchQueryProducts EAN_Read_Create_SearchQuery(EANParser ep, string Barcode, Defs.ApplicationName appName)
        {
            var Sq = new SearchQueryProducts();

            // The parser classifies the code, and the branches below differ only in the buffer
            // type and, for weight codes, the text searched for.
            var eBC = ep.GetBarcode(Barcode);
            //EAN13
            if (eBC.TypeOfBarcode == EanBarcode.BarcodeType.EAN13)
            {
                Sq = new SearchQueryProducts();
                Sq.SearchName = Barcode;
                Sq.SearchField = TLogArtikelsokFalt.streckkod;
                Sq.buffer = ScannerBuffer.newInstance(BCType.EAN13, appName);
                Sq.buffer.OriginalBarcode = Barcode;
            }
            //EAN_WEIGHT_PRICE
            else if (eBC.TypeOfBarcode == EanBarcode.BarcodeType.Weight)
            {
                Sq = new SearchQueryProducts();
                // For weight codes, the search text and OriginalBarcode are built from
                // CompositeArtno rather than the scan: "12345" gives "201234500000".
                Sq.SearchName = "20" + eBC.CompositeArtno + "00000";
                Sq.SearchField = TLogArtikelsokFalt.streckkod;
                Sq.buffer = ScannerBuffer.newInstance(BCType.EAN_WEIGHT, appName);
                Sq.buffer.OriginalBarcode = "20" + eBC.CompositeArtno + "00000";
                // The parsed quantity becomes a decimal and is stored as text in the buffer's
                // QUANTITY item.
                Sq.buffer.Items[DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo(Convert.ToDecimal(eBC.Quantity));
            }
            //EAN_PRICE
            else if (eBC.TypeOfBarcode == EanBarcode.BarcodeType.EAN13Price)
            {
                Sq = new SearchQueryProducts();
                Sq.SearchName = Barcode;
                Sq.SearchField = TLogArtikelsokFalt.streckkod;
                Sq.buffer = ScannerBuffer.newInstance(BCType.EAN_PRICE, appName);
                Sq.buffer.OriginalBarcode = Barcode;
            }
            else
            {
                // Any other barcode type falls back to a NONE buffer with the raw barcode.
                Sq = new SearchQueryProducts();
                Sq.SearchName = Barcode;
                Sq.SearchField = TLogArtikelsokFalt.streckkod;
                Sq.buffer = ScannerBuffer.newInstance(BCType.NONE, appName);
                Sq.buffer.OriginalBarcode = Barcode;
            }

            return Sq;
        }

        //GS1128
        public static SearchQueryProducts GS1_Read_Create_SearchQuery(Logistik.Barcode.BarcodeEventArgs e, AiParser ai, Defs.ApplicationName appName)
        {
            var Sq = new SearchQueryProducts();
            Sq.SearchField = TLogArtikelsokFalt.streckkod;
            Sq.buffer = ScannerBuffer.newInstance(BCType.GS1, appName);
            Sq.buffer.OriginalBarcode = e.Barcode;

            var aic = ai.GetAiCode();
            if (!string.IsNullOrEmpty(aic.GTIN))
            {
                Sq.SearchName = aic.GTIN;
            }else{
                // Without a GTIN, the GS1 buffer is replaced by a NONE buffer and the whole raw
                // scan becomes the search text.
                Sq.buffer = ScannerBuffer.newInstance(BCType.NONE, appName);
                Sq.buffer.OriginalBarcode = e.Barcode;
                Sq.SearchName = e.Barcode;
            }
            return Sq;
        }

        //Simple barcodes
        public static SearchQueryProducts SimpleBarcodes_Read_CreateSearchQuery(Logistik.Barcode.BarcodeEventArgs e, Defs.ApplicationName appName)
        {
            // Uses the scan as it is, with no parsing.
            var Sq = new SearchQueryProducts();
            Sq.SearchName = e.Barcode;
            Sq.SearchField = TLogArtikelsokFalt.streckkod;
            Sq.buffer = ScannerBuffer.newInstance(BCType.NONE, appName);
            Sq.buffer.OriginalBarcode = e.Barcode;
            return Sq;
        }

    }

    /// <summary>
    /// Shape of the QR code JSON. FullURL is overwritten by PopulateQRCodeServerInfo after parsing.
    /// </summary>
    public class QRCodeInfoData
    {
        public string HostName { get; set; }
        public string Port { get; set; }
        public string Message { get; set; }
        public string AccessKey { get; set; }
        public string FullURL { get; set; }
    }
}
