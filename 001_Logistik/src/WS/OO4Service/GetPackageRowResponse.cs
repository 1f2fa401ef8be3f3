/*
 * One packed row, tying an order row number to an article and a decimal quantity.
 */
namespace OO4Service
{
    public class GetPackageRowResponse
    {
        public string OrderNr { get; set; }
        public int Order_Row_Nr { get; set; }
        public string ArticleNr { get; set; }
        public string ArticleName { get; set; }
        public decimal Quantity { get; set; }
    }
}
