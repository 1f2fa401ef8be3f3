/*
 * Reports the result of the way-of-delivery change as an integer State and an ErrorMessage.
 */
namespace LogistikService
{
    public class SetOrderWayOfDeliveryResponse
    {
        public int State { get; set; }
        public string ErrorMessage { get; set; }
    }
}
