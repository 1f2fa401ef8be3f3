using System;

namespace Logistik.Barcode
{
    /// <summary>
    /// One read from the scanner: the data and the symbology name as the scanner reports it
    /// (empty when it reports none). Defs lists the names the screens compare against.
    /// </summary>
    public class BarcodeEventArgs : EventArgs
    {
        public string Barcode { get; set; }

        public string Symbology { get; set; }
    }
}
