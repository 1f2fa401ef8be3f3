/*
 * Wraps one GetSettingsResponseBarcode; four settings sections derive from it.
 */
namespace LogistikService
{
    public class GetSettingsResponseBarcodeSettings
    {
        public GetSettingsResponseBarcode Barcode { get; set; }
    }
}
