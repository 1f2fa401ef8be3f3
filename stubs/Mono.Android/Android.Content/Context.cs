// Part of the Android host stand-in: Context and ContextWrapper over the host's state.
using System;
using Android.Content.Res;
using Android.Host;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string ConnectivityService = "connectivity";

        public abstract Resources Resources { get; }
        public abstract void StartActivity(Intent intent);
        public abstract Java.Lang.Object GetSystemService(string name);

        public string GetString(int resId) => Resources.GetString(resId);
        public virtual string PackageName => HostState.AppAssembly?.GetName().Name?.ToLowerInvariant() ?? "app";
    }

    public class ContextWrapper : Context
    {
        public override Resources Resources => Resources.Instance;
        public override void StartActivity(Intent intent) => ActivityManager.Start(this, intent, -1);

        /// <summary>
        /// Only these two service names are known here; every other name gives null, even those
        /// Android provides.
        /// </summary>
        public override Java.Lang.Object GetSystemService(string name) => name switch
        {
            InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
            ConnectivityService => new Android.Net.ConnectivityManager(),
            _ => null,
        };
    }

    public class ContextThemeWrapper : ContextWrapper { }
}
