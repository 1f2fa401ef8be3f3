/*
 * Returns the matching articles as an array of SearchArticleItem.
 */
namespace LogistikService
{
    public class SearchArticleResponse
    {
        public SearchArticleItem[] Items { get; set; }
    }
}
