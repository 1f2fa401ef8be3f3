/*
 * Returns an integer State and an array of way-of-delivery code and name pairs.
 */
namespace LogistikService
{
    public class GetWaysOfDeliveryResponse
    {
        public int State { get; set; }
        public GetWaysOfDeliveryResponseItem[] Items { get; set; }
    }
}
