/*
 * Holds one numbered row of article and text data; both quantities are nullable, and pricing sits
 * in a nested CreateOrderRequestRowPriceData that stays null unless set.
 */
namespace OO4Service
{
    public class CreateOrderRequestRows
    {
        public int RowNo { get; set; }
        public string ArticleNr { get; set; }
        public string Text { get; set; }
        public string ExtraTexts { get; set; }
        public decimal? QtyOrdered { get; set; }
        public decimal? QtyDelivered { get; set; }
        public CreateOrderRequestRowPriceData Price { get; set; }
    }
}
