// Stand-in for the phone's camera barcode scanner (ZXing.Net.Mobile): the code shown to the camera is the host's next `scan` command.
using System.Threading.Tasks;
using Android.App;

namespace ZXing.Mobile
{
    /// <summary>A camera scan: ReadAsync completes with the next code and its symbology ("" when none), or with a null code when cancelled.</summary>
    public class CameraScanner
    {
        TaskCompletionSource<(string Code, string Symbology)> pending;

        /// <summary>Opens the camera; one still open is cancelled first.</summary>
        public Task<(string Code, string Symbology)> ReadAsync()
        {
            Cancel();
            pending = new TaskCompletionSource<(string Code, string Symbology)>();
            HostHooks.Scan += Complete;
            return pending.Task;
        }

        public void Cancel() => Complete(null, null);

        void Complete(string code, string symbology)
        {
            var p = pending;
            if (p == null) return;
            pending = null;
            HostHooks.Scan -= Complete;
            p.SetResult((code, symbology ?? string.Empty));
        }
    }
}
