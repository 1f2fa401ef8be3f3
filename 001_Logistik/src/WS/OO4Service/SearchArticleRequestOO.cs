/*
 * Article search request; SearchField is a plain int, so SearchArticleFields values must be cast.
 */
namespace OO4Service
{
    public class SearchArticleRequestOO : GenericRequest
    {
        public int SearchField { get; set; }
        public string SearchValue { get; set; }
    }
}
