namespace Logistik
{
    /// <summary>
    /// Wraps the allowed barcode type flags; TServerDefinedSettings exposes it as booking_settings.
    /// </summary>
    public class TBookingSettings
    {
        public TBarcodeTypesAllowed BarcodeTypesAllowed { get; set; }
    }
}
