/*
 * Reports the result of the dispatcher change as an integer State and an ErrorMessage.
 */
namespace LogistikService
{
    public class SetDispatcherForOrderResponse
    {
        public int State { get; set; }
        public string ErrorMessage { get; set; }
    }
}
