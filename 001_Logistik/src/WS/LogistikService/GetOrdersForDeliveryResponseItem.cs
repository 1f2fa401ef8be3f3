/*
 * Summarises one order waiting for delivery: its long order number, the customer's number and
 * name, dispatcher and way-of-delivery codes, and an Info1 text.
 */
using System;

namespace LogistikService
{
    public class GetOrdersForDeliveryResponseItem
    {
        public long OrderNo { get; set; }
        public string CustomerNo { get; set; }
        public string CustomerName { get; set; }
        public string Dispatcher { get; set; }
        public string WayOfDeliveryCode { get; set; }
        public string Info1 { get; set; }
        /// <summary>
        /// Nullable, so an order in the list may have no delivery date.
        /// </summary>
        public DateTime? DeliveryDate { get; set; }
    }
}
