namespace Logistik
{
    /// <summary>
    /// Wraps the allowed barcode type flags; TServerDefinedSettings exposes it as artinfo_settings.
    /// </summary>
    public class TArtInfoSettings
    {
        public TBarcodeTypesAllowed BarcodeTypesAllowed { get; set; }
    }
}
