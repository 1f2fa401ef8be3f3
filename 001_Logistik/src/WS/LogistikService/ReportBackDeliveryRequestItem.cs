/*
 * Gives one order row's number and article with its ordered and delivered quantities, both as
 * doubles.
 */
namespace LogistikService
{
    public class ReportBackDeliveryRequestItem
    {
        public int RowNo { get; set; }
        public string ArticleNo { get; set; }
        public double QuantityOrdered { get; set; }
        public double QuantityDelivered { get; set; }
    }
}
