namespace Logistik
{
    /// <summary>
    /// Allowed barcode types plus a DialogStartValue string and an int ScannerMode; exposed as
    /// inventory_settings.
    /// </summary>
    public class TInventorySettings
    {
        public TBarcodeTypesAllowed BarcodeTypesAllowed { get; set; }
        public string DialogStartValue { get; set; }
        public int ScannerMode { get; set; }
    }
}
