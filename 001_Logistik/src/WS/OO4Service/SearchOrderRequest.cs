/*
 * Order search request with a nested SearchData filter; unlike the print requests, its UserId is a
 * string.
 */
namespace OO4Service
{
    public class SearchOrderRequest : GenericRequest
    {
        public string UserId { get; set; }
        public int SearchField { get; set; }
        public string SearchValue { get; set; }
        public SearchOrderData SearchData { get; set; }
    }
}
