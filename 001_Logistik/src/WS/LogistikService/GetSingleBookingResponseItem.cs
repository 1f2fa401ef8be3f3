/*
 * Describes one booking row: a row number, a text-row flag, the article number and its texts,
 * barcode, supplier data, unit, and ordered and expected quantities.
 */
using System;

namespace LogistikService
{
    public class GetSingleBookingResponseItem
    {
        public int RowNo { get; set; }
        public bool IsTextRow { get; set; }
        public string ArticleNo { get; set; }
        public string Text { get; set; }
        public string ArticleName2 { get; set; }
        public string Shortname { get; set; }
        public string BarCode { get; set; }
        public string SupplierNo { get; set; }
        public string SupplierArticleNo { get; set; }
        public string UnitCode { get; set; }
        /// <summary>
        /// Both quantities are doubles, so fractional amounts are allowed.
        /// </summary>
        public double QuantityOrdered { get; set; }
        public double QuantityExpected { get; set; }
        /// <summary>
        /// Not nullable, so an unset row date reads as DateTime.MinValue.
        /// </summary>
        public DateTime DeliveryDate { get; set; }
    }
}
