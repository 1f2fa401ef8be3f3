/*
 * Gives one line inside a Kolli entry: a row number, an article, a double quantity, and batch,
 * serial and due date as strings.
 */
namespace LogistikService
{
    public class ReportPicklistRequestKolliItemLine
    {
        public int RowNo { get; set; }
        public string ArticleNo { get; set; }
        public double Quantity { get; set; }
        public string BatchNo { get; set; }
        public string Serial { get; set; }
        public string DueDate { get; set; }
    }
}
