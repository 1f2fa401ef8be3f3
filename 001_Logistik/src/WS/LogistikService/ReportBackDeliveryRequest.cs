/*
 * Reports delivered quantities for one order: its OrderNo plus one item for each row, sent with
 * AccessKey and UserId.
 */
namespace LogistikService
{
    public class ReportBackDeliveryRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
        public long OrderNo { get; set; }
        public ReportBackDeliveryRequestItem[] Items { get; set; }
    }
}
