/*
 * Reports one picked row: an integer Mode, the order and row numbers, the article, a double
 * quantity, and batch and serial numbers.
 */
using System;

namespace LogistikService
{
    public class ReportPicklistItem
    {
        public int Mode { get; set; }
        public long OrderNo { get; set; }
        public int RowNo { get; set; }
        public string ArticleNo { get; set; }
        public double Quantity { get; set; }
        public string BatchNo { get; set; }
        public string SerialNo { get; set; }
        /// <summary>
        /// BestBefore is a nullable DateTime here but a string in ReportPicklistRowRequest.
        /// </summary>
        public DateTime? BestBefore { get; set; }
    }
}
