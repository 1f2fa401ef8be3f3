/*
 * Returns one booking in full: a State and ErrorMessage, the booking number and dates, supplier
 * and contract data, both references, a delivery-address-changed flag, the invoice and delivery
 * addresses, and the rows.
 */
using System;

namespace LogistikService
{
    public class GetSingleBookingResponse
    {
        public int State { get; set; }
        public string ErrorMessage { get; set; }
        public long BookingNo { get; set; }
        /// <summary>
        /// BookingDate and DeliveryDate are not nullable here, unlike
        /// GetBookingsResponseItem.BookingDate, so an unset value shows as DateTime.MinValue.
        /// </summary>
        public DateTime BookingDate { get; set; }
        public DateTime DeliveryDate { get; set; }
        public string SupplierNo { get; set; }
        public string SupplierName { get; set; }
        public string SupplierOrderNo { get; set; }
        public string ContractNo { get; set; }
        public string OurReference { get; set; }
        public string YourReference { get; set; }
        public bool IsDeliveryAddressChanged { get; set; }
        public GenericAddress InvoiceAddress { get; set; }
        public GenericAddress DeliveryAddress { get; set; }
        public GetSingleBookingResponseItem[] Items { get; set; }
    }
}
