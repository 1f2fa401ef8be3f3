/*
 * Asks for one delivery order by its long OrderNo, sent with AccessKey and UserId.
 */
namespace LogistikService
{
    public class GetDeliveryOrderRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
        public long OrderNo { get; set; }
    }
}
