/*
 * Returns one picklist in full: a State and ErrorMessage, the order and customer identity, email
 * and fax, the customer's reference and order number, dispatcher and way-of-delivery codes, a
 * rating and total, the invoice and delivery addresses, header and footer text arrays and the
 * rows.
 */
using System;

namespace LogistikService
{
    public class GetSinglePicklistResponse
    {
        public int State { get; set; }
        public string ErrorMessage { get; set; }
        public long OrderNo { get; set; }
        public string CustomerNo { get; set; }
        public string CustomerName { get; set; }
        public string Email { get; set; }
        public string FaxNo { get; set; }
        public string YourReference { get; set; }
        public string YourOrderNo { get; set; }
        public string Dispatcher { get; set; }
        public string WayOfDeliveryCode { get; set; }
        public int Rating { get; set; }
        public double Total { get; set; }
        /// <summary>
        /// Nullable, so a picklist may come without a delivery date.
        /// </summary>
        public DateTime? DeliveryDate { get; set; }
        public GenericAddress InvoiceAddress { get; set; }
        public GenericAddress DeliveryAddress { get; set; }
        public string[] Header { get; set; }
        public string[] Footer { get; set; }
        public GetSinglePicklistResponseItem[] Items { get; set; }
    }
}
