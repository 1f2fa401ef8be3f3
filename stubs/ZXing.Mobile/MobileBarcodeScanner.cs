// Stand-in for ZXing.Mobile.MobileBarcodeScanner (camera scanning): the code in front of the camera is the host's next `scan` command.
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanner
    {
        TaskCompletionSource<Result> pending;

        /// <summary>Opens the camera until a code is read (its result) or Cancel is called (null).</summary>
        public Task<Result> Scan()
        {
            if (pending == null)
            {
                pending = new TaskCompletionSource<Result>();
                HostHooks.Scan += OnScan;
            }
            return pending.Task;
        }

        public void Cancel() => Done(null);

        void OnScan(string code, string format) => Done(new Result(code, null, null, FormatOf(code, format)));

        void Done(Result result)
        {
            var p = pending;
            if (p == null) return;
            pending = null;
            HostHooks.Scan -= OnScan;
            p.SetResult(result);
        }

        // The format the host names (BarcodeFormat name, e.g. EAN_13, QR_CODE), else as the decoder sees the digits.
        static BarcodeFormat FormatOf(string code, string name)
        {
            var named = Enum.GetNames(typeof(BarcodeFormat)).FirstOrDefault(n => n.Equals(name, StringComparison.OrdinalIgnoreCase));
            if (named != null) return (BarcodeFormat)Enum.Parse(typeof(BarcodeFormat), named);
            if (code.All(char.IsDigit) && code.Length == 13) return BarcodeFormat.EAN_13;
            if (code.All(char.IsDigit) && code.Length == 8) return BarcodeFormat.EAN_8;
            return BarcodeFormat.CODE_128;
        }
    }
}
