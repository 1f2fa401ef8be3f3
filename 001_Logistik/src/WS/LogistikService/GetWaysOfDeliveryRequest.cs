/*
 * Asks for the ways of delivery, sent only with AccessKey and UserId.
 */
namespace LogistikService
{
    public class GetWaysOfDeliveryRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
    }
}
