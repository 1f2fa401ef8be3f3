namespace LogistikService
{
    /// <summary>
    /// A long BookingNo with its SupplierNo; CreateDeliveryNoteRequestItem holds BookingNo as
    /// long?.
    /// </summary>
    public class CreateBookingResponseItem
    {
        public long BookingNo { get; set; }
        public string SupplierNo { get; set; }
    }
}
