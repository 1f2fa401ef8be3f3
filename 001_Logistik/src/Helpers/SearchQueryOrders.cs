/*
 * Pairs a search text with the order field to match it against.
 */
namespace Logistik.Helpers
{
    public class SearchQueryOrders
    {
        public string SearchValue { get; set; }
        public TSearchOrderForPick SearchField { get; set; }
    }
}
