/*
 * Holds four flags that turn barcode formats on or off: AI codes, Code38, delimited and EAN.
 */
namespace LogistikService
{
    public class GetSettingsResponseBarcode
    {
        public bool IsAiCodeEnabled { get; set; }
        public bool IsCode38Enabled { get; set; }
        public bool IsDelimitedEnabled { get; set; }
        public bool IsEANEnabled { get; set; }
    }
}
