/*
 * Returns the matching orders as an array of GetOrdersForPickResponseItem.
 */
namespace LogistikService
{
    public class GetOrdersForPickResponse
    {
        public GetOrdersForPickResponseItem[] Items { get; set; }
    }
}
