/*
 * Product lookup record in which every value, including the stock figures, is kept as text;
 * QuantityInStock can be set only from code in the same assembly.
 */
namespace Logistik.Models
{
    public class ProductInfoModel_NonParsable
    {
        public int Id { get; set; }

        public string ProdNo { get; set; }

        public string ProdName { get; set; }

        public string ExtraDescription { get; set; }

        public string StockPlace { get; set; }

        public string Barcode { get; set; }

        public string Unit { get; set; }

        public string Note1 { get; set; }

        public string Note2 { get; set; }

        public string AvailableInStock { get; set; }

        public string QuantityInStock { get; internal set; }
    }
}
