/*
 * Reports the result of a manual outgoing delivery as an integer State and an ErrorMessage.
 */
namespace LogistikService
{
    public class CreateManualDeliveryOutResponse
    {
        public int State { get; set; }
        public string ErrorMessage { get; set; }
    }
}
