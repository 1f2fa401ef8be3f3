/*
 * Search reply with an integer State, error text and a list of matched orders.
 */
using System.Collections.Generic;

namespace OO4Service
{
    public class SearchOrderResponse
    {
        public int State { get; set; }
        public string ErrorMessage { get; set; }
        public List<SearchOrderResponseItems> Items { get; set; }
    }
}
