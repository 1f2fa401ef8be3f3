// Stand-in for the data a CipherLab RS30 read hands to the app: the decoded text and its code type name.
using System;

namespace Com.Cipherlab.Barcode
{
    public class ReaderDataEventArgs : EventArgs
    {
        public ReaderDataEventArgs(string data, string codeType)
        {
            Data = data;
            CodeType = codeType;
        }

        public string Data { get; }

        /// <summary>The code type name, e.g. "EAN13", "Code_39"; empty when none was decoded.</summary>
        public string CodeType { get; }
    }
}
