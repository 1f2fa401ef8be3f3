/*
 * Asks to change one order's way of delivery, giving its long OrderNo and the way-of-delivery
 * code, sent with AccessKey and UserId.
 */
namespace LogistikService
{
    public class SetOrderWayOfDeliveryRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
        public long OrderNo { get; set; }
        public string WayOfDelivery { get; set; }
    }
}
