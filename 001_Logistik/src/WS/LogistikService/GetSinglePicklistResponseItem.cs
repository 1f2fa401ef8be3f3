/*
 * Describes one picklist row: its number and type, a text-row flag, texts, a connected row number,
 * barcode, stock place, unit, remarks, quantities, pricing, weight, volume and a delivery date.
 */
using System;

namespace LogistikService
{
    public class GetSinglePicklistResponseItem
    {
        public int RowNo { get; set; }
        public int RowType { get; set; }
        public bool IsTextRow { get; set; }
        public string ArticleNo { get; set; }
        public string Text { get; set; }
        public string ConnectedTextLines { get; set; }
        public int ConnectedRowNo { get; set; }
        public string Barcode { get; set; }
        public string StockPlace { get; set; }
        public string UnitCode { get; set; }
        public string Remark1 { get; set; }
        public string Remark2 { get; set; }
        /// <summary>
        /// Quantity is a double while the ordered and delivered amounts are nullable decimals, so
        /// any arithmetic that mixes them needs an explicit conversion.
        /// </summary>
        public double Quantity { get; set; }
        public decimal? QuantityOrdered { get; set; }
        public decimal? QuantityDelivered { get; set; }
        /// <summary>
        /// The price, discount, weight and volume are nullable decimals, so any of them may be
        /// absent.
        /// </summary>
        public decimal? PriceEach { get; set; }
        public bool OwnPrice { get; set; }
        public decimal? Discount { get; set; }
        public decimal? ArticleWeight { get; set; }
        public decimal? ArticleVolume { get; set; }
        public DateTime? DeliveryDate { get; set; }
    }
}
