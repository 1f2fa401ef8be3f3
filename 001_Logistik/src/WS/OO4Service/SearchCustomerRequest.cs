/*
 * Customer search with an int field selector, a search value and an int Limit.
 */
namespace OO4Service
{
    public class SearchCustomerRequest : GenericRequest
    {
        public int SearchField { get; set; }
        public string SearchValue { get; set; }
        public int Limit { get; set; }
    }
}
