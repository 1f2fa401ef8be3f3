/*
 * Three nullable decimals, so each price value can be left unset as null.
 */
namespace OO4Service
{
    public class CreateOrderRequestRowPriceData
    {
        public decimal? Price { get; set; }
        public decimal? DiscountPercent { get; set; }
        public decimal? DiscountCurrency { get; set; }
    }
}
