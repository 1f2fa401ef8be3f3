/*
 * Asks to set a barcode on an article, giving ArticleNo, the Barcode and its BarcodeType as a
 * string, sent with AccessKey and UserId.
 */
namespace LogistikService
{
    public class SetArticleBarcodeRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
        public string ArticleNo { get; set; }
        public string Barcode { get; set; }
        public string BarcodeType { get; set; }
    }
}
