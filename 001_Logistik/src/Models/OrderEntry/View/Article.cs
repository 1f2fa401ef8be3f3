/*
 * Holds an article's data for the order screens and builds it from the service's article answers.
 * CreateFrom copies the fields that a search result carries. CreateFromGetArticleResponse runs the
 * same copy on a full article answer and then adds the price, price list, currency,
 * ordered-in-stock quantity and weight. Fields that neither factory sets, such as Id, GroupNr,
 * Favorite, IsSelected or SortId, keep their defaults.
 */
using OO4Service;

namespace Logistik.Models.OrderEntry.View
{
    /// <summary>
    /// An article as the order screens show and pick it.
    /// </summary>
    public class Article
    {
        public int Id { get; set; }
        public string ArtNr { get; set; }
        public string Description { get; set; }
        public string ExtraDescription { get; set; }
        public string Unit { get; set; }
        public string Barcode { get; set; }
        public string StockPlace { get; set; }
        public string Remark1 { get; set; }
        public string Remark2 { get; set; }
        public string TextRow { get; set; }
        public string MainSupplier { get; set; }
        public string GroupNr { get; set; }
        public string GroupName { get; set; }
        public decimal Quantity { get; set; }
        public decimal QuantityInStock { get; set; }
        public decimal QuantityAvailable { get; set; }
        public decimal QuantityOrderedInStock { get; set; }
        /// <summary>
        /// Nullable, so an article built by CreateFrom alone has no price (null) rather than 0.
        /// </summary>
        public decimal? Price { get; set; }
        public string PriceList { get; set; }
        public string Currency { get; set; }
        public decimal Weight { get; set; }
        public bool Favorite { get; set; }
        public bool IsSelected { get; set; }
        public bool SetAsRest { get; set; }
        public int Template { get; set; }
        public int SortId { get; set; }

        /// <summary>
        /// The names differ between the two types: Name goes to Description, ExtraName to
        /// ExtraDescription and Available to QuantityAvailable.
        /// </summary>
        public static Article CreateFrom(SearchArticleResponseItem item)
        {
            return new Article
            {
                ArtNr = item.Nr,
                Description = item.Name,
                ExtraDescription = item.ExtraName,
                Unit = item.Unit,
                Barcode = item.Barcode,
                StockPlace = item.StockPlace,
                Remark1 = item.Remark1,
                Remark2 = item.Remark2,
                QuantityInStock = item.QuantityInStock,
                QuantityAvailable = item.Available
            };
        }

        public static Article CreateFromGetArticleResponse(GetArticleResponse response)
        {
            // The response is accepted where a search item is expected, so CreateFrom copies the
            // shared fields and only the extra ones below are set here.
            var article = CreateFrom(response);
            article.Price = response.Price;
            article.PriceList = response.PriceList;
            article.Currency = response.Currency;
            article.QuantityOrderedInStock = response.QuantityOrderedInStock;
            article.Weight = response.Weight;
            return article;
        }
    }
}
