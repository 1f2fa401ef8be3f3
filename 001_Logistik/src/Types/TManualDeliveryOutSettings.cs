namespace Logistik
{
    /// <summary>
    /// Wraps allowed barcode types; exposed as manual_delivery_out_settings.
    /// </summary>
    public class TManualDeliveryOutSettings
    {
        public TBarcodeTypesAllowed BarcodeTypesAllowed { get; set; }
    }
}
