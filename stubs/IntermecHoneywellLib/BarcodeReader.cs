// Stand-in for IntermecHoneywellLib.BarcodeReader, the built-in reader of Intermec/Honeywell handhelds: a read comes from the host's `scan` command.
using System;
using Android.App;
using Android.Content;

namespace IntermecHoneywellLib
{
    /// <summary>
    /// The handheld's one reader. Only the claimed reader gets reads, and claiming takes the reader
    /// from whoever held it, so a screen claims it when it comes to the front and releases it when
    /// it leaves.
    /// </summary>
    public class BarcodeReader
    {
        static BarcodeReader claimed;

        public BarcodeReader(Context context) { }

        public event EventHandler<BarcodeReadEventArgs> BarcodeRead;

        public void Claim()
        {
            if (claimed == this) return;
            claimed?.Release();
            claimed = this;
            HostHooks.Scan += OnScan;
        }

        public void Release()
        {
            if (claimed != this) return;
            claimed = null;
            HostHooks.Scan -= OnScan;
        }

        /// <summary>
        /// Starts or stops the aimer as the trigger key does. Here a read is the host's `scan`,
        /// which stands for the key and the code in front of it, so the aimer changes nothing.
        /// </summary>
        public void SoftwareTrigger(bool on) { }

        public void Close() => Release();

        // The host gives the symbology name the reader reports, or none.
        void OnScan(string data, string symbology) => BarcodeRead?.Invoke(this, new BarcodeReadEventArgs(data, symbology ?? string.Empty));
    }
}
