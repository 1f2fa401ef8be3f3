/*
 * Reply with an integer State, the OrderHead and an array of OrderRow entries.
 */
namespace OO4Service
{
    public class GetOrderResponse
    {
        public int State { get; set; }
        public OrderHead OrderHead { get; set; }
        public OrderRow[] OrderRows { get; set; }
    }
}
