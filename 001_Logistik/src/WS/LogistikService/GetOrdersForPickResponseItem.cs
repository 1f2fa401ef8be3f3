/*
 * Summarises one order to pick: its order number, customer, dispatcher and delivery codes,
 * contract number, total amount and an optional delivery date.
 */
using System;

namespace LogistikService
{
    public class GetOrdersForPickResponseItem
    {
        /// <summary>
        /// OrderNo is an int here, while GetSinglePicklistRequest takes a long, so any value read
        /// here fits there.
        /// </summary>
        public int OrderNo { get; set; }
        public string CustomerNo { get; set; }
        public string CustomerName { get; set; }
        public string Dispatcher { get; set; }
        public string WayOfDeliveryCode { get; set; }
        public string ContractNo { get; set; }
        public double TotalAmount { get; set; }
        public DateTime? DeliveryDate { get; set; }
    }
}
