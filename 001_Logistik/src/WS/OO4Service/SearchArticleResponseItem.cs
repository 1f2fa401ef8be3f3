/*
 * One article hit with its identity, unit, barcode, stock place, two remarks, and decimal stock
 * and available quantities; GetArticleResponse extends it with price and weight.
 */
namespace OO4Service
{
    public class SearchArticleResponseItem
    {
        public string Nr { get; set; }
        public string Name { get; set; }
        public string ExtraName { get; set; }
        public string Unit { get; set; }
        public string Barcode { get; set; }
        public string StockPlace { get; set; }
        public string Remark1 { get; set; }
        public string Remark2 { get; set; }
        public decimal QuantityInStock { get; set; }
        public decimal Available { get; set; }
    }
}
