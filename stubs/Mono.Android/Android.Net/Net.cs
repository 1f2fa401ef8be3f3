// Part of the Android host stand-in: connectivity (settable in the host, default connected) and Uri.
using System;
using Android.Host;

namespace Android.Net
{
    /// <summary>
    /// Connectivity is read from the host's settings, not a real network; any type other than Wifi
    /// counts as connected whenever Wi-Fi is not.
    /// </summary>
    public enum ConnectivityType { Mobile = 0, Wifi = 1 }

    public class ConnectivityManager : Java.Lang.Object
    {
        public virtual NetworkInfo ActiveNetworkInfo => HostState.Connected ? new NetworkInfo(true) : null;
        public virtual NetworkInfo GetNetworkInfo(ConnectivityType networkType) =>
            new NetworkInfo(HostState.Connected && (networkType == ConnectivityType.Wifi ? HostState.WifiConnected : !HostState.WifiConnected));
    }

    public class NetworkInfo : Java.Lang.Object
    {
        readonly bool connected;
        internal NetworkInfo(bool connected) { this.connected = connected; }
        public virtual bool IsConnected => connected;
        public virtual State GetState() => connected ? State.Connected : State.Disconnected;

        public sealed class State : Java.Lang.Enum
        {
            State(string name) : base(name) { }
            public static State Connected { get; } = new("CONNECTED");
            public static State Disconnected { get; } = new("DISCONNECTED");
        }
    }

    public abstract class Uri : Java.Lang.Object
    {
        internal string Value;
        public static Uri FromFile(Java.IO.File file) => new HostUri { Value = "file://" + file.AbsolutePath };
        public override string ToString() => Value;
        sealed class HostUri : Uri { }
    }
}
