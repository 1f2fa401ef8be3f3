/*
 * Asks for the profit centres, sent only with AccessKey and UserId.
 */
namespace LogistikService
{
    public class GetProfitCentresRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
    }
}
