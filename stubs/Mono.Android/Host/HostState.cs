// Part of the Android host stand-in: the phone's state (UI thread, app, back stack, dialogs, toasts, data folder).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Dialog = Android.App.Dialog;
using Activity = Android.App.Activity;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;

namespace Android.Host
{
    /// <summary>
    /// Unlike the real Android app, which takes its identity from a device's build properties and
    /// the system, this host holds fixed device values and connectivity flags that stay as set
    /// below unless other code reassigns them.
    /// </summary>
    internal static class HostState
    {
        public static Looper Ui;
        public static string DataDir;
        public static Assembly AppAssembly;
        public static Application App;
        public static ResourceTable Res;
        public static readonly List<Activity> Stack = new();
        public static readonly List<Dialog> Dialogs = new();
        public static readonly List<string> Toasts = new();
        public static readonly List<string> Crashes = new();
        public static readonly List<string> Events = new();
        public static int HttpInFlight;

        public static string Manufacturer = "Honeywell", Model = "CN51";
        public static bool Connected = true, WifiConnected = true;

        public static string FilesDir => Dir("files");
        public static string ExternalDir => Dir("sdcard");
        public static string Dir(string sub) { var d = Path.Combine(DataDir ?? Path.GetTempPath(), sub); Directory.CreateDirectory(d); return d; }

        public static Activity Top => Stack.LastOrDefault();

        // Dialogs the user sees: those of the top activity (or of a non-activity context), last one on top.
        public static List<Dialog> VisibleDialogs() { lock (Dialogs) return Dialogs.Where(d => d.Context == Top || d.Context is not Activity).ToList(); }

        public static void Boot(string dataDir, Assembly app)
        {
            Ui?.Quit();
            lock (Toasts) { Toasts.Clear(); Crashes.Clear(); Events.Clear(); }
            Stack.Clear(); Dialogs.Clear(); App = null; HostHooks.Reset();
            Android.Content.PreferenceStore.Clear();
            DataDir = Path.GetFullPath(dataDir);
            Directory.CreateDirectory(DataDir);
            // Xamarin maps GetFolderPath(Personal) to the app's files dir; .NET on Unix reads HOME and XDG_DOCUMENTS_DIR.
            System.Environment.SetEnvironmentVariable("HOME", FilesDir);
            System.Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", FilesDir);
            AppAssembly = app;
            Res = new ResourceTable(app);
            Ui = new Looper();
            Ui.Invoke(() =>
            {
                // Android creates the Application class that the manifest names, but here the
                // first type in the app assembly marked with ApplicationAttribute is used, or a
                // plain Application if none is found.
                var type = Types(app).FirstOrDefault(t => t.IsDefined(typeof(ApplicationAttribute), false) && typeof(Application).IsAssignableFrom(t));
                App = type != null
                    ? (Application)Activator.CreateInstance(type, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer }, null)
                    : new Application(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
                App.OnCreate();
                return 0;
            });
        }

        public static Type[] Types(Assembly a)
        {
            try { return a.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
        }

        public static Type LauncherActivity() => AppAssembly == null ? null : Types(AppAssembly).FirstOrDefault(t =>
            t.GetCustomAttribute<ActivityAttribute>(false)?.MainLauncher == true);

        /// <summary>
        /// On a phone an uncaught exception on the main thread ends the app, but here it is only
        /// recorded and logged, and the UI loop keeps running.
        /// </summary>
        public static void Crash(Exception e)
        {
            lock (Toasts) Crashes.Add(e.ToString());
            Console.Error.WriteLine("FATAL EXCEPTION: main\n" + e);
        }

        public static void AddToast(string text) { lock (Toasts) Toasts.Add(text); }
        public static void AddEvent(string text) { lock (Toasts) Events.Add(text); }

        public static void Post(Action a)
        {
            if (Ui == null) a(); else Ui.Post(a);
        }

        static HostState()
        {
            DiagnosticListener.AllListeners.Subscribe(new Observer<DiagnosticListener>(l =>
            {
                if (l.Name == "HttpHandlerDiagnosticListener")
                    l.Subscribe(new Observer<KeyValuePair<string, object>>(kv =>
                    {
                        if (kv.Key == "System.Net.Http.HttpRequestOut.Start") Interlocked.Increment(ref HttpInFlight);
                        else if (kv.Key == "System.Net.Http.HttpRequestOut.Stop") Interlocked.Decrement(ref HttpInFlight);
                    }), (name, a, b) => true);
            }));
        }

        sealed class Observer<T> : IObserver<T>
        {
            readonly Action<T> next;
            public Observer(Action<T> next) { this.next = next; }
            public void OnNext(T value) => next(value);
            public void OnError(Exception error) { }
            public void OnCompleted() { }
        }
    }
}
