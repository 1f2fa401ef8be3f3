/*
 * One article inside a group, with ArticleNo and Description strings.
 */
namespace OO4Service
{
    public class GetArticlesAndArticleGroupsResponseArticle
    {
        public string ArticleNo { get; set; }
        public string Description { get; set; }
    }
}
