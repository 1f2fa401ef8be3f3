using System.Collections.Generic;
using SQLite;
using Newtonsoft.Json;

namespace Logistik.Models
{
    /// <summary>
    /// One sales order line being picked, stored in SQLite and serialized as JSON.
    /// </summary>
    public class OrderLineModel
    {
        [AutoIncrement, PrimaryKey, NotNull]
        public int Id { get; set; }

        [MaxLength(30)]
        public string OrderNo { get; set; }

        /// <summary>
        /// Line nr togheter with prductnumber creates the unique relation and nr
        /// </summary>
        public int OrderLineNo { get; set; }

        [MaxLength(30)]
        public string ProductNo { get; set; }

        [MaxLength(50)]
        public string ProductName { get; set; }

        [MaxLength(50)]
        public string BarCode { get; set; }

        /// <summary>
        /// Antalet artiklar som har plockats i denna session
        /// </summary>
        public decimal PickedItems { get; set; }

        /// <summary>
        /// PickedItems is decimal while the quantities are double, so comparing them needs an
        /// explicit conversion.
        /// </summary>
        public double QuantityOrdered { get; set; }

        /// <summary>
        /// from Quantity in GalbemexOrderLineResponse
        /// </summary>
        public double QuantityLeftToPick { get; set; }

        /// <summary>
        /// Har ändringar gjorts på objektet
        /// </summary>
        public bool ChangesMade { get; set; }

        public string StockPlace { get; set; }

        /// <summary>
        /// server response
        /// </summary>
        public string ServerResponse { get; set; }

        public decimal? QtyOrderedOriginal { get; set; }
        public decimal? QtyDeliveredOriginal { get; set; }

        public string MyTexts { get; set; }

        public string Unit { get; set; }

        /// <summary>
        /// Via this object we can say if this row is called from option button on AktuellaBestallningarActivity (fetch current order)
        /// </summary>
        public int ActivityCall { get; set; }

        /// <summary>
        /// Skipped by both SQLite and JSON, so sub-modules are never persisted or serialized. A
        /// loaded or deserialized line gets an empty list from the constructor.
        /// </summary>
        [Ignore]
        [JsonIgnore]
        public List<OrderSubModule> SubModules { get; set; }

        public OrderLineModel()
        {
            this.SubModules = new List<OrderSubModule>();
            this.OrderNo = string.Empty;
            this.OrderLineNo = 0;
            this.ProductNo = string.Empty;
            this.ProductName = string.Empty;
            this.BarCode = string.Empty;
            this.PickedItems = decimal.Zero;
            this.QuantityOrdered = 0;
            this.QuantityLeftToPick = 0;
            this.ChangesMade = false;
            this.StockPlace = string.Empty;
            this.ServerResponse = string.Empty;
            this.QtyOrderedOriginal = new decimal?(decimal.Zero);
            this.QtyDeliveredOriginal = new decimal?(decimal.Zero);
            this.MyTexts = string.Empty;
            this.Unit = string.Empty;
        }
    }
}
