namespace Logistik
{
    /// <summary>
    /// Holds the Maps array of TDelimitedBarcodeMapping; exposed as barcode_delimited_settings.
    /// </summary>
    public class TDelimitedBarcodeSettings
    {
        public TDelimitedBarcodeMapping[] Maps { get; set; }
    }
}
