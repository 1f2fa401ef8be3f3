/*
 * Request carrying the access key plus an integer ArticleModes value.
 */
namespace OO4Service
{
    public class GetArticlesAndArticleGroupsRequest : GenericRequest
    {
        public int ArticleModes { get; set; }
    }
}
