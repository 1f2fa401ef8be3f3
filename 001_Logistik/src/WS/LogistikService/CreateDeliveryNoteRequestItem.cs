/*
 * One row: ArticleNo, a BookingNo that may be null, double delivered and back-order quantities,
 * supplier article, barcode, text, an IsTextRow flag and OriginalRowNo.
 */
namespace LogistikService
{
    public class CreateDeliveryNoteRequestItem
    {
        public string ArticleNo { get; set; }
        public long? BookingNo { get; set; }
        public double QuantityDelivered { get; set; }
        public string SupplierArticleNo { get; set; }
        public string Project { get; set; }
        public string ProfitCentre { get; set; }
        public double QuantityBackOrder { get; set; }
        public string Barcode { get; set; }
        public string Text { get; set; }
        public bool IsTextRow { get; set; }
        public int OriginalRowNo { get; set; }
    }
}
