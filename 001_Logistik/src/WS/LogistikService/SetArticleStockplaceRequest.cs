/*
 * Asks to set an article's stock place, giving ArticleNo, the Stockplace and a Barcode, sent with
 * AccessKey and UserId.
 */
namespace LogistikService
{
    public class SetArticleStockplaceRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
        public string ArticleNo { get; set; }
        public string Stockplace { get; set; }
        public string Barcode { get; set; }
    }
}
