namespace Logistik
{
    /// <summary>
    /// Wraps allowed barcode types; exposed as manual_delivery_in_settings.
    /// </summary>
    public class TManualDeliveryInSettings
    {
        public TBarcodeTypesAllowed BarcodeTypesAllowed { get; set; }
    }
}
