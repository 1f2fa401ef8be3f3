/*
 * Pairs a search text with the delivery-order field it should be matched against.
 */
using LogistikService;

namespace Logistik.Helpers
{
    public class SearchQueryOrdersForDelivery
    {
        public GetOrdersForDeliverySearchField SearchField { get; set; }
        public string SearchValue { get; set; }
    }
}
