/*
 * Holds one article's number, its Name1 text, its barcode and its unit code.
 */
namespace LogistikService
{
    public class GetOfflineArticlesResponseItem
    {
        public string ArticleNo { get; set; }
        public string Name1 { get; set; }
        public string Barcode { get; set; }
        public string UnitCode { get; set; }
    }
}
