/*
 * Reply holding an array of matching articles, one SearchArticleResponseItem each.
 */
namespace OO4Service
{
    public class SearchArticleResponseOO
    {
        public SearchArticleResponseItem[] Items { get; set; }
    }
}
