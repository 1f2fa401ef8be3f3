namespace Logistik
{
    /// <summary>
    /// Pairs allowed barcode types with a TDeliveryBackOrderModes value; exposed as
    /// delivery_settings.
    /// </summary>
    public class TDeliverySettings
    {
        public TBarcodeTypesAllowed BarcodeTypesAllowed { get; set; }
        public TDeliveryBackOrderModes BackOrderModes { get; set; }
    }
}
