// Part of the Android host stand-in: Resources (strings and arrays from the app's values/*.xml) and Configuration.
using System;
using Android.Host;

namespace Android.Content.Res
{
    public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2 }

    public sealed class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; } = Orientation.Portrait;
    }

    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new();
        readonly Configuration configuration = new();
        readonly Android.Util.DisplayMetrics metrics = new();

        public virtual string GetString(int id) => HostState.Res.String(id);
        public virtual string[] GetStringArray(int id) => HostState.Res.Array(id);
        public virtual string GetText(int id) => GetString(id);
        public virtual int GetIdentifier(string name, string defType, string defPackage)
        {
            int c = name.IndexOf('/');
            if (c > 0) { defType = name.Substring(0, c).TrimStart('@'); name = name.Substring(c + 1); }
            return HostState.Res.Id(defType, name);
        }
        public virtual Android.Util.DisplayMetrics DisplayMetrics => metrics;
        public virtual Configuration Configuration => configuration;

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message) { }
        }
    }
}
