/*
 * Carries the outcome of a manual incoming delivery as an integer State code and an ErrorMessage
 * text.
 */
namespace LogistikService
{
    public class CreateManualDeliveryInResponse
    {
        public int State { get; set; }
        public string ErrorMessage { get; set; }
    }
}
