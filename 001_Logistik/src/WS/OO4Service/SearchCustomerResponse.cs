/*
 * Reply holding the array of customers matched by a search.
 */
namespace OO4Service
{
    public class SearchCustomerResponse
    {
        public SearchCustomerResponseItem[] Items { get; set; }
    }
}
