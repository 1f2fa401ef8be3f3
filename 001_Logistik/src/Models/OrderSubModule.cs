/*
 * Record of picked items for one order line, with serial, batch, best-before and SSCC values. The
 * constructor sets most strings to empty and PickedItems to zero, but leaves OriginalBarcode null.
 */
using System;
using Logistik.Helpers;
using SQLite;

namespace Logistik.Models
{
    public class OrderSubModule
    {
        [PrimaryKey, AutoIncrement, NotNull]
        public int Id { get; set; }

        public string Ordernr { get; set; }

        public string OrderLineNr { get; set; }

        public string ArtNr { get; set; }

        public string ArtName { get; set; }

        public string SerialNumber { get; set; }

        public string BatchNumber { get; set; }

        public string BestBefore { get; set; }

        public decimal PickedItems { get; set; }

        public string OriginalBarcode { get; set; }

        public string SSCC { get; set; }

        public OrderSubModule()
        {
            Ordernr = string.Empty;
            OrderLineNr = string.Empty;
            ArtNr = string.Empty;
            SerialNumber = string.Empty;
            BatchNumber = string.Empty;
            BestBefore = string.Empty;
            SSCC = string.Empty;
            PickedItems = 0;
            ArtName = String.Empty;
        }

        /// <summary>
        /// Parses the text with Convert.ToDateTime under the current culture and returns only the
        /// date part as year-month-day. Null or empty input gives an empty string, and unparsable
        /// text throws a FormatException.
        /// </summary>
        public static string GetCorrectDateFormat(string date)
        {
            if (!String.IsNullOrEmpty(date))
                return Convert.ToDateTime(date).ToString("yyyy-MM-dd");
            else
                return string.Empty;
        }

    }
}
