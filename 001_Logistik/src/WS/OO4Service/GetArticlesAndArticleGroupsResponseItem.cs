/*
 * An article group with a Code, a Description and an array of its articles.
 */
namespace OO4Service
{
    public class GetArticlesAndArticleGroupsResponseItem
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public GetArticlesAndArticleGroupsResponseArticle[] Articles { get; set; }
    }
}
