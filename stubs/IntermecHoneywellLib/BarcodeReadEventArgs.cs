// Stand-in for IntermecHoneywellLib.BarcodeReadEventArgs: one read of the Intermec/Honeywell reader.
using System;

namespace IntermecHoneywellLib
{
    public class BarcodeReadEventArgs : EventArgs
    {
        public BarcodeReadEventArgs(string barcodeData, string symbology)
        {
            BarcodeData = barcodeData;
            Symbology = symbology;
        }

        public string BarcodeData { get; }

        /// <summary>The symbology name, e.g. "EAN13", "GS1_128", "QRCode"; empty when none was decoded.</summary>
        public string Symbology { get; }
    }
}
