namespace Logistik
{
    /// <summary>
    /// Wraps allowed barcode types; exposed as test_settings.
    /// </summary>
    public class TTestSettings
    {
        public TBarcodeTypesAllowed BarcodeTypesAllowed { get; set; }
    }
}
