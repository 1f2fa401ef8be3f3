/*
 * Holds the input for recording a manual outgoing delivery of one article: the caller's AccessKey
 * and UserId, a quantity, a comment, account, project and profit centre codes, and a date.
 */
using System;

namespace LogistikService
{
    public class CreateManualDeliveryOutRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
        public string ArticleNo { get; set; }
        /// <summary>
        /// Quantity is a double, so fractional amounts can be sent.
        /// </summary>
        public double Quantity { get; set; }
        public string Comment { get; set; }
        public string Account { get; set; }
        public string Project { get; set; }
        public string ProfitCentre { get; set; }
        /// <summary>
        /// Date is a non-nullable DateTime, so it reads as DateTime.MinValue when left unset.
        /// </summary>
        public DateTime Date { get; set; }
    }
}
