/*
 * Describes one article found by a search: its number and two names, barcode, unit, stock place,
 * remarks, main supplier, a stock-goods flag, and its stock, disposable and inventoried
 * quantities.
 */
using System;

namespace LogistikService
{
    public class SearchArticleItem
    {
        public string ArticleNo { get; set; }
        public string ArticleName { get; set; }
        public string ArticleName2 { get; set; }
        public string Barcode { get; set; }
        public string UnitCode { get; set; }
        public string StockPlace { get; set; }
        public string Remark1 { get; set; }
        public string Remark2 { get; set; }
        public string MainSupplierNo { get; set; }
        public bool IsStockGoods { get; set; }
        public double QuantityInStock { get; set; }
        public double Disposable { get; set; }
        public double QuantityInventoried { get; set; }
        /// <summary>
        /// InvDat is not nullable, so an article without a date reads as DateTime.MinValue whatever
        /// InvFlg holds.
        /// </summary>
        public bool InvFlg { get; set; }
        public DateTime InvDat { get; set; }
        /// <summary>
        /// The calculated purchase price and cargo are doubles, not decimals.
        /// </summary>
        public double CalculatedPurchasePrice { get; set; }
        public double CalculatedCargo { get; set; }
    }
}
