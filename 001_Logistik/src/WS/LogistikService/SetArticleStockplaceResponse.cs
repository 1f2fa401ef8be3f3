/*
 * Reports the result of setting a stock place as an integer State and an ErrorMessage.
 */
namespace LogistikService
{
    public class SetArticleStockplaceResponse
    {
        public int State { get; set; }
        public string ErrorMessage { get; set; }
    }
}
