// Stand-in for the built-in barcode reader of Intermec/Honeywell handhelds (CN51 and others): a read is the host's `scan` command.
using System;
using Android.App;

namespace IntermecHoneywellLib
{
    /// <summary>The handheld's reader as one screen uses it: while enabled, each read raises CodeRead (code, symbology; "" when none).</summary>
    public class IntermecReader
    {
        public event Action<string, string> CodeRead;

        public void Enable()
        {
            HostHooks.Scan -= OnScan;
            HostHooks.Scan += OnScan;
        }

        public void Disable() => HostHooks.Scan -= OnScan;

        void OnScan(string code, string symbology) => CodeRead?.Invoke(code, symbology ?? string.Empty);
    }
}
