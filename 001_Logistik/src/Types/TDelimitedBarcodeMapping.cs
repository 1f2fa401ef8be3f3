namespace Logistik
{
    /// <summary>
    /// One named mapping for a delimited barcode: a Separator and MaxFields, int positions for
    /// article, barcode, batch, serial and best-before fields, and the best-before date's format
    /// string.
    /// </summary>
    public class TDelimitedBarcodeMapping
    {
        public string MapName { get; set; }
        public string Separator { get; set; }
        public int MaxFields { get; set; }
        public int ArtnoField { get; set; }
        public int BarcodeField { get; set; }
        public int BatchNoField { get; set; }
        public int SerialNoField { get; set; }
        public int BestBeforeDateField { get; set; }
        public string BestBeforeDateFormat { get; set; }
    }
}
