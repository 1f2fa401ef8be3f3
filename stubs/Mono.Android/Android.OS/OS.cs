// Part of the Android host stand-in: Build, Environment, AsyncTask and IBinder.
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Host;

namespace Android.OS
{
    public interface IBinder : Android.Runtime.IJavaObject { }

    internal sealed class Binder : Java.Lang.Object, IBinder { }

    public class Build : Java.Lang.Object
    {
        public static string Manufacturer => HostState.Manufacturer;
        public static string Model => HostState.Model;
    }

    public class Environment : Java.Lang.Object
    {
        public static string DirectoryDownloads => "Download";
        public static Java.IO.File ExternalStorageDirectory => new(HostState.ExternalDir);
        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            var d = Path.Combine(HostState.ExternalDir, type);
            // Creates the folder, unlike Android, which leaves creating it to the caller.
            Directory.CreateDirectory(d);
            return new Java.IO.File(d);
        }
    }

    public abstract class AsyncTask : Java.Lang.Object
    {
        protected AsyncTask() { }
        protected abstract Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params);
        protected virtual void OnPreExecute() { }
        protected virtual void OnPostExecute(Java.Lang.Object result) { }

        // Runs like Android: pre-execute on the UI thread, the work on a pool thread, the result back on the UI thread.
        public AsyncTask Execute(params Java.Lang.Object[] @params)
        {
            var ui = System.Threading.SynchronizationContext.Current;
            ui?.OperationStarted();
            OnPreExecute();
            Task.Run(() =>
            {
                Java.Lang.Object r = null; Exception error = null;
                try { r = DoInBackground(@params); } catch (Exception e) { error = e; }
                HostState.Post(() => { ui?.OperationCompleted(); if (error != null) throw error; OnPostExecute(r); });
            });
            return this;
        }
    }
}
