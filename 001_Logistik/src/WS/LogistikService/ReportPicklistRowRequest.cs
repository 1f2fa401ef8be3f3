/*
 * Reports a single picklist row on its own: an integer Mode, the order and row numbers, the
 * article, a double quantity, batch and serial numbers, and a best-before date given as a string,
 * with AccessKey and UserId.
 */
namespace LogistikService
{
    public class ReportPicklistRowRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
        public int Mode { get; set; }
        public long OrderNo { get; set; }
        public int RowNo { get; set; }
        public string ArticleNo { get; set; }
        public double Quantity { get; set; }
        public string BatchNo { get; set; }
        public string SerialNo { get; set; }
        public string BestBefore { get; set; }
    }
}
