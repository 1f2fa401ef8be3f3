/*
 * Extra order-search filter holding a single bool, levererad.
 */
namespace OO4Service
{
    public class SearchOrderData
    {
        public bool levererad { get; set; }
    }
}
