/*
 * Order aggregate for order entry, mapped with sqlite-net, in which Order, OrderHead and OrderLine
 * each have their own auto-increment key. The head and lines hang off Order as [Ignore] members
 * and are tied back through OrderHead.orderId and OrderLine.OrderId. New lines are built through
 * AddOrderLine, which numbers them with the order's in-memory counter and
 * OrderHelper.GetNextRowNumber and appends them to OrderLines. OrderLine can also be copied from
 * another line or mapped from the view model's Order.OrderLine, and each way copies a different
 * set of fields. PrintModel gathers the email and print options for three document kinds.
 */
using System;
using System.Collections.Generic;
using Logistik.Helpers;
using Logistik.Models.OrderEntry.View;
using Newtonsoft.Json;
using SQLite;

namespace Logistik.Models.OrderEntry
{
    public class Order
    {
        /// <summary>
        /// Last row number handed out by IncrementRowNumber. It is a private field rather than a
        /// property, so it lives only in memory. Each construction starts it at 0, even for an
        /// order whose lines already exist.
        /// </summary>
        private int nextRowNumber = 0;

        [PrimaryKey, AutoIncrement, NotNull]
        public int Id { get; set; }
        /// <summary>
        /// Ordernr i Galbemex
        /// </summary>
        public string OrderNr { get; set; }

        /// <summary>
        /// OrderHead
        /// </summary>
        [Ignore]
        public OrderHead orderHead { get; set; }

        /// <summary>
        /// A list of the article rows.
        /// </summary>
        [Ignore]
        public List<OrderLine> OrderLines { get; set; }

        /// <summary>
        /// customerName of order
        /// </summary>
        [MaxLength(60)]
        public string CustomerName { get; set; }

        /// <summary>
        /// Customer Number
        /// </summary>
        [MaxLength(20)]
        public string CustomerNumber { get; set; }


        /// <summary>
        /// The document number in Galbemex.
        /// </summary>
        public int? GalbemexDocumentNumber { get; set; }

        [NotNull]
        public DateTime CreatedTimestamp { get; set; }

        [NotNull]
        public DateTime ModifiedTimestamp { get; set; }

        public bool? Removed { get; set; }

        [NotNull]
        public DateTime DeliveryDate { get; set; }
        public bool IsGrouped { get; set; }

        /// <summary>
        /// Every order starts with an empty line list, a fresh OrderHead, and DeliveryDate,
        /// CreatedTimestamp and ModifiedTimestamp at the local current time. None of the [Ignore]
        /// members is null after construction.
        /// </summary>
        public Order()
        {
            OrderLines = new List<OrderLine>();
            nextRowNumber = 0;
            DeliveryDate = DateTime.Now;
            orderHead = new OrderHead();
            CreatedTimestamp = DateTime.Now;
            ModifiedTimestamp = DateTime.Now;
        }

        /// <summary>
        /// Passes the last number used to OrderHelper.GetNextRowNumber and stores the result, so
        /// successive calls on the same order build on each other.
        /// </summary>
        private int IncrementRowNumber()
        {
            nextRowNumber = OrderHelper.GetNextRowNumber(this.nextRowNumber);
            return nextRowNumber;
        }
        
        /// <summary>
        /// Builds a line with the given article number, quantity, description and unit, links it to
        /// this order only through the in-memory Order reference, gives it the next row number and
        /// appends it. OrderId is not set here. The line keeps the OrderLine constructor's
        /// defaults: not saved to Galbemex, article row type and no discount.
        /// </summary>
        public OrderLine AddOrderLine(string artNr, decimal qOrdered, string description, string unit)
        {
            var orderLine = new OrderLine {
                ArtNr = artNr,
                Description = description,
                Unit = unit,
                QuantityOrdered = qOrdered,
                Order = this
            };
            orderLine.RowNumber = IncrementRowNumber();
            OrderLines.Add(orderLine);
            return orderLine;
        }

        /// <summary>
        /// Order head mapped with its own auto-increment key; orderId is the indexed link to the
        /// owning order, and the remaining members are plain values with no logic.
        /// </summary>
        public class OrderHead
        {
            [PrimaryKey, AutoIncrement, NotNull]
            public int Id { get; set; } 
            
            [Indexed]
            public int orderId { get; set; }

            public string adress { get; set; }

            public string adress2 { get; set; }

            public string betalvillkor { get; set; }

            public bool ej_klar { get; set; }

            public string epost { get; set; }

            public string erref { get; set; }

            public string ertordernr { get; set; }

            public bool fakturerad { get; set; }

            public string fax { get; set; }

            public bool foljesedel { get; set; }

            public string kundnr { get; set; }

            public string kundnamn { get; set; }

            public string land { get; set; }

            public string landkod { get; set; }

            public string levadress { get; set; }

            public string levadress2 { get; set; }

            public string telefon1 { get; set; }

            public string telefon2 { get; set; }

            public string mobil { get; set; }

            public DateTime levdatum { get; set; }

            public string prislista { get; set; }

            public string leveranssatt { get; set; }

            public string leveransvillkor { get; set; }

            public bool levererad { get; set; }

            public string levland { get; set; }

            public string levlandkod { get; set; }

            public string levnamn { get; set; }

            public string levort { get; set; }

            public string levpostnr { get; set; }

            public string levsatt { get; set; }

            public bool makulerad { get; set; }

            public bool ordererkannande { get; set; }

            public int? ordernr { get; set; }

            public string ort { get; set; }

            public bool plocklista { get; set; }

            public string postnr { get; set; }

            public string projekt { get; set; }

            public int rating { get; set; }

            public string resultatenhet { get; set; }

            public string saljare { get; set; }

            public string saljare_kod { get; set; }

            public string varref { get; set; }

            public string bcc { get; set; }

            public int fakturanr { get; set; }

            public int offertnr { get; set; }

            public int restordernr { get; set; }

            public int ursrprorder { get; set; }

            public bool skatterabatt { get; set; }

            public string erelektronisk_referenskod { get; set; }

            public string valuta { get; set; }

            public bool extradokument { get; set; }

            public string anteckning { get; set; }

            /// <summary>
            /// The ordererkannande_, foljesedel_ and plocklista_ groups each hold five values: a
            /// send flag, an address, a bcc, a print flag and a printer. The flags are nullable
            /// here, while the three groups in PrintModel use plain bools.
            /// </summary>
            public bool? ordererkannande_skicka_epost { get; set; }

            public string ordererkannande_epost_adress { get; set; }

            public string ordererkannande_bcc { get; set; }

            public bool? ordererkannande_skriv_ut { get; set; }

            public string ordererkannande_skrivare { get; set; }

            public bool? foljesedel_skicka_epost { get; set; }

            public string foljesedel_epost_adress { get; set; }

            public string foljesedel_bcc { get; set; }

            public bool? foljesedel_skriv_ut { get; set; }

            public string foljesedel_skrivare { get; set; }

            public bool? plocklista_skicka_epost { get; set; }

            public string plocklista_epost_adress { get; set; }

            public string plocklista_bcc { get; set; }

            public bool? plocklista_skriv_ut { get; set; }

            public string plocklista_skrivare { get; set; }

            public int? state { get; set; }

            public string orgNr { get; set; }
        }

        /// <summary>
        /// Order line mapped with its own auto-increment key. OrderId links it to the order in
        /// storage, while the Order property is an [Ignore] back-reference that is set only in
        /// memory.
        /// </summary>
        public class OrderLine
        {
            /// <summary>
            /// Copies the other line's save state, row type, quantity, description, unit, article
            /// number, Id, order link, removal flag, row number, group fields and KolliNr. Because
            /// Id is copied, the new object has the same primary key as the source. Prices,
            /// discount, text, currency, timestamps, Galbemex values, weight and SetRest are not
            /// copied and keep their defaults.
            /// </summary>
            public OrderLine(Order.OrderLine line)
            {
                this.LineSaveState = line.LineSaveState;
                this.RowType = line.RowType;
                this.QuantityOrdered = line.QuantityOrdered;
                this.Description = line.Description;
                this.Unit = line.Unit;
                this.ArtNr = line.ArtNr;
                this.Id = line.Id;
                this.Order = line.Order; ;
                this.OrderId = line.OrderId;
                this.Removed = line.Removed;
                this.RowNumber = line.RowNumber;
                // DiscountType is reset to None instead of taken from the source line.
                this.DiscountType = OrderHelper.DiscountModel.DiscountType.None;
                this.GroupNr = line.GroupNr;
                this.GroupName = line.GroupName;
                this.KolliNr = line.KolliNr;
            }

            /// <summary>
            /// A new line is an article row that is not to be saved to Galbemex until LineSaveState is
            /// changed.
            /// </summary>
            public OrderLine()
            {
                // These defaults also apply to lines made through object initializers, as in
                // AddOrderLine and CreateFrom, before their own values are assigned. As a result,
                // CreateFrom lines also end up with LineSaveState set to DoNotSaveToGalbemex.
                this.LineSaveState = Defs.LineSaveStates.DoNotSaveToGalbemex;
                this.RowType = Defs.TypeOfRow.art;
                this.QuantityOrdered = 0;
                this.Description = string.Empty;
                this.Unit = string.Empty;
                this.DiscountType = OrderHelper.DiscountModel.DiscountType.None;
            }

            /// <summary>
            /// Maps a line from the view model's Order.OrderLine, copying prices, the discount and
            /// its type, the Galbemex price and row number, weight, group fields and KolliNr;
            /// unlike the copy constructor, it keeps the source DiscountType. LineSaveState,
            /// Removed, SetRest, the timestamps and the Order reference are not copied, so a mapped
            /// line is not linked to an Order object here.
            /// </summary>
            internal static OrderLine CreateFrom(global::Logistik.Models.OrderEntry.View.Order.OrderLine orderline)
            {
                return new OrderLine
                {
                    ArtNr = orderline.ArtNr,
                    CalculatedPrice = orderline.CalculatedPrice,
                    Currency = orderline.Currency,
                    Description = orderline.Description,
                    Discount = orderline.Discount,
                    DiscountType = orderline.DiscountType,
                    GroupName = orderline.GroupName,
                    GroupNr = orderline.GroupNr,
                    Id = orderline.Id,
                    KolliNr = orderline.KolliNr,
                    OrderId = orderline.OrderId,
                    Price = orderline.Price,
                    QuantityOrdered = orderline.QuantityOrdered,
                    RowNumber = orderline.RowNumber,
                    RowType = orderline.RowType,
                    TextRow = orderline.TextRow,
                    TotalSumma = orderline.TotalSumma,
                    Unit = orderline.Unit,
                    GalbemexPrice = orderline.GalbemexPrice,
                    GalbemexRowNumber = orderline.GalbemexRowNumber,
                    Weight = orderline.Weight,
                };
            }

            /// <summary>
            /// Second column of the composite OrderLineId index, after GroupNr, so lookups by group
            /// and article number can use it.
            /// </summary>
            [Indexed(Name = "OrderLineId", Order = 2), MaxLength(50)]
            public string ArtNr{ get; set; }
            
            public int RowNumber { get; set; }
            
            public int GalbemexRowNumber { get; set; }
            
            [NotNull]
            public Defs.TypeOfRow RowType { get; set; }
            /// <summary>
            /// Id is set to an unique, auto incremented number
            /// </summary>
            [PrimaryKey, AutoIncrement, NotNull]
            public int Id { get; set; }
            
            /// <summary>
            /// Nullable in storage, though both the parameterless constructor and AddOrderLine give
            /// it a value.
            /// </summary>
            public decimal? QuantityOrdered { get; set; }

            [MaxLength(60)]
            public string Description { get; set; }
            
            [MaxLength(10), NotNull, Indexed]
            public Defs.LineSaveStates LineSaveState { get; set; }
            
            [MaxLength(10)]
            public string Unit { get; set; }
            
            /// <summary>
            /// Storage link to the owning Order's Id. Neither AddOrderLine nor the parameterless
            /// constructor sets it, so it is 0 until assigned.
            /// </summary>
            [NotNull, Indexed]
            public int OrderId { get; set; }

            /// <summary>
            /// Left out of storage; it is set by AddOrderLine and the copy constructor, and
            /// sqlite-net does not fill it when a line is read back.
            /// </summary>
            [Ignore]
            public Order Order { get; set; }
            
            [Indexed]
            public bool Removed { get; set; }

            [NotNull]
            public DateTime CreatedTimestamp { get; set; }

            [NotNull]
            public DateTime ModifiedTimestamp { get; set; }
            /// <summary>
            /// Data fetched from galbemex we should not override
            /// </summary>
            public decimal? GalbemexPrice { get; set; }

            public decimal? Price { get; set; }

            public decimal? CalculatedPrice { get; set; }

            public decimal? TotalSumma { get; set; }

            public decimal? Discount { get; set; }

            public OrderHelper.DiscountModel.DiscountType DiscountType { get; set; }

            public string TextRow { get; set; }

            public string Currency { get; set; }

            /// <summary>
            /// Copied by neither the copy constructor nor CreateFrom, so it is false on every
            /// copied or mapped line.
            /// </summary>
            public bool SetRest { get; set; }

            [MaxLength(50), Indexed(Name = "OrderLineId", Order = 1)]
            public string GroupNr { get; set; }

            public string GroupName { get; set; }
            public decimal Weight { get; set; }
            public int KolliNr { get; set; }
        }

        /// <summary>
        /// Options for one print or send request: an access key, document number, user and order
        /// id. For the order acknowledgment, delivery note and pick list it then holds an email
        /// flag, recipient, bcc, print flag and printer name each.
        /// </summary>
        public class PrintModel
        {
            public string AccessKey { get; set; }

            public int DocumentNo { get; set; }

            public long UserId { get; set; }

            public string orderId { get; set; }

            // ORDER ACKNOWLEDGMENT
            public bool OrderAckSendEmail { get; set; }

            public string OrderAckMailTo { get; set; }

            public string OrderAckBcc { get; set; }

            public bool OrderAckPrintDocument { get; set; }

            public string OrderAckPrinterName { get; set; }

            // DELIVERY NOTE
            public bool DeliveryNoteSendEmail { get; set; }

            public string DeliveryNoteMailTo { get; set; }

            public string DeliveryNoteBcc { get; set; }

            public bool DeliveryNotePrintDocument { get; set; }

            public string DeliveryNotePrinterName { get; set; }

            // PICK LIST
            public bool PickListSendEmail { get; set; }

            public string PickListMailTo { get; set; }

            public string PickListBcc { get; set; }

            public bool PickListPrintDocument { get; set; }

            public string PickListPrinterName { get; set; }
        }
    }
}
