// Part of the Android host stand-in: Application, the activity/application attributes and the hooks device stand-ins use.
using System;
using Android.Content;
using Android.Content.PM;
using Android.Host;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        public Application(IntPtr javaReference, JniHandleOwnership transfer) : base() { }
        public static Context Context => (Context)HostState.App ?? new Application(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
        public virtual void OnCreate() { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public bool MainLauncher { get; set; }
        public bool FinishOnTaskLaunch { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    /// <summary>Where the host's device commands reach app-side device stand-ins (scanner, signature pad).</summary>
    public static class HostHooks
    {
        /// <summary>Raised on the UI thread by the host command `scan CODE [SYMBOLOGY]` (symbology may be null).</summary>
        public static event Action<string, string> Scan;
        /// <summary>Raised on the UI thread by the host command `sign`.</summary>
        public static event Action Sign;

        internal static bool RaiseScan(string code, string symbology) { var h = Scan; h?.Invoke(code, symbology); return h != null; }
        internal static bool RaiseSign() { var h = Sign; h?.Invoke(); return h != null; }
        /// <summary>A new boot: nobody of an earlier app run listens.</summary>
        internal static void Reset() { Scan = null; Sign = null; }
    }
}
