/*
 * Models an order for the order screens as a head plus a list of lines, built from a service order
 * answer in separate steps. CreateOrderFromRequest copies the head's order number, customer and
 * delivery date into the order's own fields. CreateOrderLinesFromResponse turns each answer row
 * into a line tied to a given order id. A second factory makes lines from package rows for a
 * parcel number, and orders can be read back from JSON with CreateFromJSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Logistik.Helpers;
using Newtonsoft.Json;
using OO4Service;

namespace Logistik.Models.OrderEntry.View
{
    /// <summary>
    /// An order as the order screens show it: head, lines and the customer it belongs to.
    /// </summary>
    public class Order
    {
        /// <summary>
        /// A new order starts with an empty head and line list, so neither is null until replaced.
        /// </summary>
        public Order()
        {
            OrderHead = new OrderHead();
            OrderLines = new List<OrderLine>();
        }

        public int Id { get; set; }
        public string OrderNr { get; set; }
        public string CustomerName { get; set; }
        public string CustomerNumber { get; set; }
        public DateTime DeliveryDate { get; set; }
        public OrderHead OrderHead { get; set; }
        public List<OrderLine> OrderLines { get; set; }

        public static Order CreateFromJSON(string json)
        {
            return JsonConvert.DeserializeObject<Order>(json);
        }

        /// <summary>
        /// The order's own fields from a loaded order; head and lines are made separately.
        /// </summary>
        public static Order CreateOrderFromRequest(GetOrderResponse response)
        {
            var h = response.OrderHead;
            // Id stays 0, and OrderHead and OrderLines remain the empty ones from the constructor;
            // the numeric order number is stored as text.
            return new Order
            {
                OrderNr = h.ordernr.ToString(),
                CustomerName = h.kundnamn,
                CustomerNumber = h.kundnr,
                DeliveryDate = h.levdatum
            };
        }

        public class OrderLine
        {
            /// <summary>
            /// A new line is an article row with quantity 0, empty texts and no discount.
            /// </summary>
            public OrderLine()
            {
                RowType = Defs.TypeOfRow.art;
                QuantityOrdered = 0;
                Description = string.Empty;
                Unit = string.Empty;
                DiscountType = OrderHelper.DiscountModel.DiscountType.None;
            }

            public int Id { get; set; }
            public int OrderId { get; set; }
            public int RowNumber { get; set; }
            public int GalbemexRowNumber { get; set; }
            public Defs.TypeOfRow RowType { get; set; }
            public string ArtNr { get; set; }
            public string Description { get; set; }
            public string TextRow { get; set; }
            public string Unit { get; set; }
            public decimal? QuantityOrdered { get; set; }
            public decimal? Price { get; set; }
            public decimal? GalbemexPrice { get; set; }
            public decimal? CalculatedPrice { get; set; }
            public decimal? Discount { get; set; }
            public OrderHelper.DiscountModel.DiscountType DiscountType { get; set; }
            public decimal? TotalSumma { get; set; }
            public string Currency { get; set; }
            public string GroupNr { get; set; }
            public string GroupName { get; set; }
            public decimal Weight { get; set; }
            /// <summary>
            /// 0 unless set: CreateOrderLinesForKolli sets it, while CreateOrderLinesFromResponse
            /// leaves it 0.
            /// </summary>
            public int KolliNr { get; set; }
            public bool isSelected { get; set; }

            /// <summary>
            /// Row type art, empty unit and no discount come from the constructor. RowNumber and
            /// OrderId stay 0, and the prices stay null.
            /// </summary>
            public static OrderLine CreateOrderLinesForKolli(GetPackageRowResponse row, int kolliNr)
            {
                return new OrderLine
                {
                    ArtNr = row.ArticleNr,
                    Description = row.ArticleName,
                    QuantityOrdered = row.Quantity,
                    GalbemexRowNumber = row.Order_Row_Nr,
                    KolliNr = kolliNr
                };
            }

            /// <summary>
            /// One line per row of the loaded order; a text row keeps its text in Description.
            /// </summary>
            public static List<OrderLine> CreateOrderLinesFromResponse(GetOrderResponse response, int orderId)
            {
                // ToList runs the mapping at once, so the lines are copied when this is called.
                // RowNumber and GalbemexRowNumber both take radnr, and Price, GalbemexPrice and
                // CalculatedPrice all start from pris. OrderHelper works out the discount type and
                // the row total from the whole row.
                return response.OrderRows.Select(r => new OrderLine
                {
                    OrderId = orderId,
                    RowNumber = r.radnr,
                    GalbemexRowNumber = r.radnr,
                    RowType = r.textrad ? Defs.TypeOfRow.Text : Defs.TypeOfRow.art,
                    ArtNr = r.artnr,
                    Description = r.text,
                    Unit = r.enhet,
                    QuantityOrdered = (decimal)r.antal,
                    Price = (decimal)r.pris,
                    GalbemexPrice = (decimal)r.pris,
                    CalculatedPrice = (decimal)r.pris,
                    Discount = (decimal)r.rabatt,
                    DiscountType = OrderHelper.GetRabatType(r),
                    TotalSumma = (decimal)OrderHelper.CalcRowTotal(r)
                }).ToList();
            }
        }
    }
}
