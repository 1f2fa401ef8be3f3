/*
 * One search hit: order number, customer number and name, Orgnr, reference, a delivery address
 * string, the Delivered and Not_Finished flags, and two dates, which are DateTime.MinValue if
 * never set.
 */
using System;

namespace Logistik.Models.OrderEntry.View
{
    /// <summary>
    /// One order found by an order search.
    /// </summary>
    public class SearchOrderModelResponse
    {
        public int Ordernr { get; set; }
        public string Custnr { get; set; }
        public string CustName { get; set; }
        public string Orgnr { get; set; }
        public string OurReference { get; set; }
        public string DelveryAdress { get; set; }
        public bool Delivered { get; set; }
        public bool Not_Finished { get; set; }
        public DateTime Orderdate { get; set; }
        public DateTime Deliverydate { get; set; }
    }
}
