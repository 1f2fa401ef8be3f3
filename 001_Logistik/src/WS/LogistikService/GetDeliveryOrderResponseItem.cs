/*
 * Describes one row of a delivery order: its row number, an integer row type and structure-article
 * mode, the article number and texts, barcode, stock place, unit and two remarks.
 */
namespace LogistikService
{
    public class GetDeliveryOrderResponseItem
    {
        public int RowNo { get; set; }
        public int RowType { get; set; }
        public int StructureArticleMode { get; set; }
        public string ArticleNo { get; set; }
        public string Text { get; set; }
        public string ConnectedTextLines { get; set; }
        public string Barcode { get; set; }
        public string StockPlace { get; set; }
        public string Unit { get; set; }
        public string Remark1 { get; set; }
        public string Remark2 { get; set; }
        /// <summary>
        /// The ordered and delivered quantities are doubles, so fractional amounts are allowed.
        /// </summary>
        public double QuantityOrdered { get; set; }
        public double QuantityDelivered { get; set; }
        /// <summary>
        /// Weight and Volume are nullable, so a row can lack either value.
        /// </summary>
        public double? Weight { get; set; }
        public double? Volume { get; set; }
    }
}
