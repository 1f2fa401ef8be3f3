// Stand-in for Com.Cipherlab.Barcode.ReaderManager, the reader service of the CipherLab RS30: a read comes from the host's `scan` command.
using System;
using Android.App;
using Android.Content;

namespace Com.Cipherlab.Barcode
{
    /// <summary>
    /// The app's one connection to the reader service, shared by its screens. While the reader is
    /// active each read goes to those listening on DataReceived (the screen in front listens, as
    /// with the service's broadcast).
    /// </summary>
    public class ReaderManager
    {
        static ReaderManager instance;
        bool active;

        ReaderManager() { }

        public static ReaderManager InitInstance(Context context) => instance ??= new ReaderManager();

        public event EventHandler<ReaderDataEventArgs> DataReceived;

        public void SetActive(bool enable)
        {
            if (active == enable) return;
            active = enable;
            if (enable) HostHooks.Scan += OnScan; else HostHooks.Scan -= OnScan;
        }

        /// <summary>Fires the scan engine as the trigger key does; here the host's `scan` is both.</summary>
        public void SoftScanTrigger() { }

        void OnScan(string data, string codeType) => DataReceived?.Invoke(this, new ReaderDataEventArgs(data, codeType ?? string.Empty));
    }
}
