/*
 * Reports the outcome as a Success flag and an ErrorMessage text.
 */
namespace LogistikService
{
    public class ReportBackDeliveryResponse
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
    }
}
