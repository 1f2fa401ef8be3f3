// Part of the Android host stand-in: Resources (strings and arrays from the app's values/*.xml) and Configuration.
using System;
using Android.Host;

namespace Android.Content.Res
{
    public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2 }

    public sealed class Configuration : Java.Lang.Object
    {
        /// <summary>
        /// Starts as portrait and changes only when set, whereas Android's reflects the device's
        /// current orientation.
        /// </summary>
        public Orientation Orientation { get; set; } = Orientation.Portrait;
    }

    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new();
        readonly Configuration configuration = new();
        readonly Android.Util.DisplayMetrics metrics = new();

        public virtual string GetString(int id) => HostState.Res.String(id);
        public virtual string[] GetStringArray(int id) => HostState.Res.Array(id);
        // "[@][package:]type/name" or name with defType/defPackage; the "android" package names the platform's ids.
        public virtual int GetIdentifier(string name, string defType, string defPackage)
        {
            var n = name.TrimStart('@');
            int slash = n.IndexOf('/'), colon = n.IndexOf(':');
            if (colon >= 0 && (slash < 0 || colon < slash)) { defPackage = n.Substring(0, colon); n = n.Substring(colon + 1); slash = n.IndexOf('/'); }
            if (slash > 0) { defType = n.Substring(0, slash); n = n.Substring(slash + 1); }
            return HostState.Res.Id(defType ?? "", defPackage == "android" ? "android:" + n : n);
        }
        public virtual Android.Util.DisplayMetrics DisplayMetrics => metrics;
        public virtual Configuration Configuration => configuration;

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message) { }
        }
    }
}
