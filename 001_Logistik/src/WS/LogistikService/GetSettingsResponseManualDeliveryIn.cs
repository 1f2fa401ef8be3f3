/*
 * Adds an integer price mode to the shared barcode settings.
 */
namespace LogistikService
{
    public class GetSettingsResponseManualDeliveryIn : GetSettingsResponseBarcodeSettings
    {
        public int PriceMode { get; set; }
    }
}
