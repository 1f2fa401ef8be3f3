/*
 * Describes one delivery order: its customer, a reference, dispatcher and way-of-delivery codes, a
 * suggested email, the total amount, header and footer text arrays, and the item rows.
 */
using System;

namespace LogistikService
{
    public class GetDeliveryOrderResponse
    {
        public long OrderNo { get; set; }
        public string CustomerNo { get; set; }
        public string Name { get; set; }
        public string YourRef { get; set; }
        public string Dispatcher { get; set; }
        public string WayOfDelivery { get; set; }
        public string SuggestedEmail { get; set; }
        public double TotalAmount { get; set; }
        /// <summary>
        /// Nullable, so an order may come without a delivery date.
        /// </summary>
        public DateTime? DeliveryDate { get; set; }
        public string[] Header { get; set; }
        public string[] Footer { get; set; }
        public GetDeliveryOrderResponseItem[] Items { get; set; }
    }
}
