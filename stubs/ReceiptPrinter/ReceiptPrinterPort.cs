// Stands in for the Bluetooth receipt printer: what is written to it is kept in memory and appended to receipts.txt in the app's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ReceiptPrinter
{
    public class ReceiptPrinterPort : IDisposable
    {
        static readonly List<string> printed = new List<string>();

        /// <summary>Everything printed so far, one entry per write, as "address|text".</summary>
        public static IReadOnlyList<string> Printed { get { lock (printed) return printed.ToArray(); } }

        string Address { get; }

        ReceiptPrinterPort(string address) { Address = address; }

        /// <summary>Connects to the printer with this Bluetooth address; an empty address fails as a missing printer does.</summary>
        public static ReceiptPrinterPort Open(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
                throw new IOException("Kvittoskrivaren kunde inte nås");
            return new ReceiptPrinterPort(address);
        }

        public void Write(byte[] data)
        {
            var text = Encoding.UTF8.GetString(data);
            lock (printed)
            {
                printed.Add(Address + "|" + text);
                File.AppendAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "receipts.txt"), "[" + Address + "]\n" + text + "\n");
            }
        }

        public void Dispose() { }
    }
}
