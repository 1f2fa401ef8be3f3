/*
 * Describes one booking in a list: its long number and its supplier's number and name.
 */
using System;

namespace LogistikService
{
    public class GetBookingsResponseItem
    {
        public long BookingNo { get; set; }
        public string SupplierNo { get; set; }
        public string SupplierName { get; set; }
        /// <summary>
        /// Nullable, so a booking in the list may arrive without a date.
        /// </summary>
        public DateTime? BookingDate { get; set; }
    }
}
