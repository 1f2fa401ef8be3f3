/*
 * Asks for offline articles with an integer Quantity and a StartFromArticle value, sent with
 * AccessKey and UserId.
 */
namespace LogistikService
{
    public class GetOfflineArticlesRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
        public int Quantity { get; set; }
        public string StartFromArticle { get; set; }
    }
}
