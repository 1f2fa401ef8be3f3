/*
 * Adds an integer back-order mode to the shared barcode settings.
 */
namespace LogistikService
{
    public class GetSettingsResponseDeliveryNote : GetSettingsResponseBarcodeSettings
    {
        public int BackOrderModes { get; set; }
    }
}
