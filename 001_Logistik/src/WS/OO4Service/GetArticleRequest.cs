/*
 * Looks up one article by Nr; IncludePrice is an int, not a bool.
 */
namespace OO4Service
{
    public class GetArticleRequest : GenericRequest
    {
        public string Nr { get; set; }
        public int IncludePrice { get; set; }
    }
}
