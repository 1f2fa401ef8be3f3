/*
 * Sends an inventory Quantity, a double, for one ArticleNo, with AccessKey and UserId.
 */
namespace LogistikService
{
    public class InventoryArticleRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
        public string ArticleNo { get; set; }
        public double Quantity { get; set; }
    }
}
