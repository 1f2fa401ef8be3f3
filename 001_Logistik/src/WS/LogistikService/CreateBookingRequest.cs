/*
 * AccessKey and UserId, an int CreateMode, supplier numbers, references, invoice and delivery
 * GenericAddress values with a DeliveryAddressModified flag, and Items. BookingDate is
 * DateTime.MinValue if never set.
 */
using System;

namespace LogistikService
{
    public class CreateBookingRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
        public int CreateMode { get; set; }
        public string SupplierNo { get; set; }
        public string SupplierOrderNo { get; set; }
        public DateTime BookingDate { get; set; }
        public string OurReference { get; set; }
        public string YourReference { get; set; }
        public GenericAddress InvoiceAddress { get; set; }
        public bool DeliveryAddressModified { get; set; }
        public GenericAddress DeliveryAddress { get; set; }
        public CreateBookingRequestItem[] Items { get; set; }
    }
}
