/*
 * Builds a plain-text receipt for a delivered order and writes it as UTF-8 bytes to the default
 * receipt printer stored in SQLite, opened by its MAC address. The receipt holds any header lines,
 * the order and customer details and the delivery time, then each product row with its delivered
 * quantity right-aligned. It ends with the row count and any footer lines.
 */
using System;
using System.Linq;
using System.Text;
using ReceiptPrinter;
using Logistik.Models;

namespace Logistik.Controllers
{
    /// <summary>
    /// Prints a delivered order as a receipt on the default receipt printer (Bluetooth, by MAC address).
    /// </summary>
    public class PrinterController
    {
        /// <summary>
        /// Characters per receipt line: the separator is this many dashes, and quantities are
        /// padded to this width.
        /// </summary>
        const int Width = 32;

        /// <summary>Throws when no receipt printer is chosen or the printer cannot be reached.</summary>
        public static void PrintReceipt(OrderModel order, DeliverySignatureOrderDetails activity)
        {
            var printer = SQLiteController.GetDefaultPrinter();
            // A stored printer without a MAC address counts as no printer.
            if (printer == null || string.IsNullOrEmpty(printer.MacAddress))
                throw new Exception("Ingen kvittoskrivare är vald");

            var data = Encoding.UTF8.GetBytes(Receipt(order));
            using (var port = ReceiptPrinterPort.Open(printer.MacAddress))
                port.Write(data);
        }

        static string Receipt(OrderModel order)
        {
            var line = new string('-', Width);
            var sb = new StringBuilder();
            // A null header or footer array prints nothing.
            foreach (var h in order.OrderHeader ?? new string[0])
                sb.AppendLine(h);
            sb.AppendLine("ORDERKVITTO");
            sb.AppendLine("Order: " + order.OrderNo);
            sb.AppendLine("Kund: " + order.CustomerNo + " " + order.CustomerName);
            sb.AppendLine("Levererad: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            if (!string.IsNullOrEmpty(order.WayOfDelivery))
                sb.AppendLine("Leveranssätt: " + order.WayOfDelivery);
            sb.AppendLine(line);
            // Rows without a product number are skipped, both here and in the row count below.
            foreach (var row in order.OrderRows.Where(r => !string.IsNullOrEmpty(r.ProductNo)))
            {
                sb.AppendLine(row.ProductNo + " " + row.ProductName);
                var qty = Helpers.SVCultureInvaraint.ToStringCultureInfo(row.QtyDeliveredOriginal) + " " + row.Unit;
                // PadLeft right-aligns the quantity, so "5 st" gets 28 leading spaces. Text longer
                // than 32 characters is not cut.
                sb.AppendLine(qty.PadLeft(Width));
            }
            sb.AppendLine(line);
            sb.AppendLine("Antal rader: " + order.OrderRows.Count(r => !string.IsNullOrEmpty(r.ProductNo)));
            sb.AppendLine("Mottaget och signerat");
            foreach (var f in order.OrderFooter ?? new string[0])
                sb.AppendLine(f);
            return sb.ToString();
        }
    }
}
