/*
 * Reports the result of setting a barcode as an integer State and an ErrorMessage.
 */
namespace LogistikService
{
    public class SetArticleBarcodeResponse
    {
        public int State { get; set; }
        public string ErrorMessage { get; set; }
    }
}
