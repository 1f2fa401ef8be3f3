/*
 * Reports the result of storing a signature as an integer State and an ErrorMessage.
 */
namespace LogistikService
{
    public class StoreSignatureResponse
    {
        public int State { get; set; }
        public string ErrorMessage { get; set; }
    }
}
