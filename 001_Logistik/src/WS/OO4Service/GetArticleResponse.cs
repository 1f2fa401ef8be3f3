/*
 * Extends a search result item with price data; Price may be null, while the stock and weight
 * values are plain decimals.
 */
namespace OO4Service
{
    public class GetArticleResponse : SearchArticleResponseItem
    {
        public decimal? Price { get; set; }
        public string PriceList { get; set; }
        public string Currency { get; set; }
        public decimal QuantityOrderedInStock { get; set; }
        public decimal Weight { get; set; }
    }
}
