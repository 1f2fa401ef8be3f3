/*
 * Reply holding an array of article groups, each with its own articles.
 */
namespace OO4Service
{
    public class GetArticlesAndArticleGroupsResponse
    {
        public GetArticlesAndArticleGroupsResponseItem[] ArticleGroups { get; set; }
    }
}
