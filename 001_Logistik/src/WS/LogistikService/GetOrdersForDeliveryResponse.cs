/*
 * Returns the matching orders as an array of GetOrdersForDeliveryResponseItem.
 */
namespace LogistikService
{
    public class GetOrdersForDeliveryResponse
    {
        public GetOrdersForDeliveryResponseItem[] Items { get; set; }
    }
}
