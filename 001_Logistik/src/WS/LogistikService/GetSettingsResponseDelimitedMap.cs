/*
 * Describes one named delimited layout: a Separator string and a MaxFields count, integer field
 * numbers for the article number, barcode, batch, serial and best-before values, and a best-before
 * date format string.
 */
namespace LogistikService
{
    public class GetSettingsResponseDelimitedMap
    {
        public string MapName { get; set; }
        public string Separator { get; set; }
        public int MaxFields { get; set; }
        public int ArtnoField { get; set; }
        public int BarcodeField { get; set; }
        public int BatchNo { get; set; }
        public int SerialNoField { get; set; }
        public int BestBeforeField { get; set; }
        public string BestBeforeDateFormatField { get; set; }
    }
}
