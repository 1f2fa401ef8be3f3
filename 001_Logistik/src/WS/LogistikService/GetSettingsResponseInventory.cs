/*
 * Adds a string dialog start value and an integer scanner mode to the shared barcode settings.
 */
namespace LogistikService
{
    public class GetSettingsResponseInventory : GetSettingsResponseBarcodeSettings
    {
        public string DialogStartValue { get; set; }
        public int ScannerMode { get; set; }
    }
}
