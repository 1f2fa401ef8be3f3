/*
 * Asks for one booking by its long BookingNo, sent with AccessKey and UserId.
 */
namespace LogistikService
{
    public class GetSingleBookingRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
        public long BookingNo { get; set; }
    }
}
