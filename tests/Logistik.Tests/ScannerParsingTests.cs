/*
 * Calls BarcodeHelper directly, without the device, in the order the scanning screens use: a scan
 * is tried as GS1 first and as EAN only when that fails. Gs1 and Ean follow that order and assert
 * which branch matched, so a code read by the wrong parser fails the test. The search query holds
 * the article field and value to search, and its buffer keeps the barcode type, the original scan
 * and any quantity.
 */
using Logistik.Barcode;
using Logistik.Helpers;
using SE.DPAB.ScannerLib;
using Xunit;

namespace Logistik.Tests
{
    /// <summary>
    /// The GS1 and EAN rules the scanning screens rest on, through BarcodeHelper as they call it:
    /// first AiParserVerifyBarcode / GS1_Read_Create_SearchQuery, else EANParserVerifyBarcode /
    /// EAN_Read_Create_SearchQuery, then the AiCode values the picking screens copy into the buffer.
    /// </summary>
    [Collection("app")]
    public class ScannerParsingTests
    {
        /// <summary>
        /// The ASCII group separator, which stands for FNC1 in scanned text, ends a variable-length
        /// GS1 field such as a batch or serial.
        /// </summary>
        const char GS = '\u001d';

        static SearchQueryProducts Gs1(string scan, out AiCode code)
        {
            var e = new BarcodeEventArgs { Barcode = scan };
            Assert.True(BarcodeHelper.AiParserVerifyBarcode(e, out var ai), "no GS1 match: " + scan);
            code = ai.GetAiCode();
            return BarcodeHelper.GS1_Read_Create_SearchQuery(e, ai, Defs.ApplicationName.Logistik);
        }

        static SearchQueryProducts Ean(string scan)
        {
            // The GS1 miss is asserted first, as on the screens, where an EAN is read only once
            // GS1 has refused it.
            Assert.False(BarcodeHelper.AiParserVerifyBarcode(new BarcodeEventArgs { Barcode = scan }, out _), "read as GS1: " + scan);
            Assert.True(BarcodeHelper.EANParserVerifyBarcode(scan, out var ep), "no EAN match: " + scan);
            return BarcodeHelper.EAN_Read_Create_SearchQuery(ep, scan, Defs.ApplicationName.Logistik);
        }

        [Fact]
        public void Gs1_code_searches_its_gtin_and_carries_batch_best_before_serial_and_count()
        {
            // ]C1 is the GS1-128 symbology prefix. After it come AI 01 GTIN, AI 10 batch ended by
            // GS, AI 15 best before as YYMMDD, AI 21 serial ended by GS, and AI 37 count.
            var scan = "]C1" + "0107350053850019" + "10L123" + GS + "15251231" + "21S9" + GS + "3712";
            var sq = Gs1(scan, out var code);

            Assert.Equal("07350053850019", sq.SearchName);
            Assert.Equal(TLogArtikelsokFalt.streckkod, sq.SearchField);
            Assert.Equal(BCType.GS1, sq.buffer.BCType);
            Assert.Equal(scan, sq.buffer.OriginalBarcode);
            Assert.Equal("L123", code.Batchnr);
            Assert.Equal("S9", code.Serial);
            Assert.Equal("2025-12-31", DatePickerFragment.GetDateByFormat(code.BestByDate));
            Assert.Equal(12, code.ItemCount);
        }

        [Fact]
        public void Gs1_code_without_gtin_searches_the_whole_scan_and_keeps_its_weight_in_kg()
        {
            // AI 3103 is net weight in kg with three decimals, so 001250 reads as 1.250. With no
            // AI 01 there is no GTIN to search, so the whole scan is searched.
            var scan = "3103001250" + "10B7";
            var sq = Gs1(scan, out var code);

            Assert.Equal(scan, sq.SearchName);
            Assert.Equal(BCType.NONE, sq.buffer.BCType);
            Assert.Equal(1.25m, code.GetNetWeight());
            Assert.Equal("B7", code.Batchnr);
        }

        [Fact]
        public void Invalid_check_digits_and_plain_text_are_no_match()
        {
            // The GTIN's last digit is changed, so its check digit no longer matches.
            Assert.False(BarcodeHelper.AiParserVerifyBarcode(new BarcodeEventArgs { Barcode = "]C1" + "0107350053850018" + "10L1" }, out _));
            Assert.False(BarcodeHelper.AiParserVerifyBarcode(new BarcodeEventArgs { Barcode = "ABC-123" }, out _));
            Assert.False(BarcodeHelper.EANParserVerifyBarcode("7312345000015", out _));
            // This is one digit short of an EAN-13.
            Assert.False(BarcodeHelper.EANParserVerifyBarcode("731234500001", out _));
        }

        [Fact]
        public void Ean13_weight_code_searches_the_articles_zero_weight_code_with_the_weight_as_quantity()
        {
            // Digits 8 to 12 hold the weight 01234, read as 1,234 kg. The search puts zeros in
            // their place and drops the check digit, which gives 201234500000.
            var sq = Ean("2012345012349");

            Assert.Equal("201234500000", sq.SearchName);
            Assert.Equal("201234500000", sq.buffer.OriginalBarcode);
            Assert.Equal(BCType.EAN_WEIGHT, sq.buffer.BCType);
            Assert.Equal("1,234", sq.buffer.Items[DataType.QUANTITY].Value);
        }

        [Fact]
        public void Ean13_price_and_plain_codes_search_the_scanned_code()
        {
            var price = Ean("2543210049905");
            Assert.Equal("2543210049905", price.SearchName);
            Assert.Equal(BCType.EAN_PRICE, price.buffer.BCType);

            var plain = Ean("7312345000014");
            Assert.Equal("7312345000014", plain.SearchName);
            Assert.Equal(TLogArtikelsokFalt.streckkod, plain.SearchField);
            Assert.Equal(BCType.EAN13, plain.buffer.BCType);
        }
    }
}
