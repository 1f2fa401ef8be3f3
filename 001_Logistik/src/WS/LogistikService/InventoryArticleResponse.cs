/*
 * Reports the outcome as a Success flag and an ErrorMessage rather than an integer State.
 */
namespace LogistikService
{
    public class InventoryArticleResponse
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
    }
}
