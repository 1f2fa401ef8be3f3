// Part of the Android host stand-in: Bundle as a typed key/value map.
using System;
using System.Collections.Generic;

namespace Android.OS
{
    public abstract class BaseBundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Map = new();

        T Get<T>(string key, T def) => Map.TryGetValue(key, out var v) && v is T t ? t : def;
        public virtual void PutString(string key, string value) => Map[key] = value;
        public virtual string GetString(string key) => Get<string>(key, null);
        public virtual void PutBoolean(string key, bool value) => Map[key] = value;
        public virtual bool GetBoolean(string key) => Get(key, false);
        public virtual bool GetBoolean(string key, bool defaultValue) => Get(key, defaultValue);
        public virtual void PutInt(string key, int value) => Map[key] = value;
        public virtual bool ContainsKey(string key) => Map.ContainsKey(key);
    }

    public sealed class Bundle : BaseBundle, IParcelable
    {
        public Bundle() { }
        public Bundle(Bundle b) { if (b != null) foreach (var kv in b.Map) Map[kv.Key] = kv.Value; }
        public int DescribeContents() => 0;
        /// <summary>
        /// Writes a shallow copy of the bundle as one parcel value, where Android flattens its
        /// entries into the parcel.
        /// </summary>
        public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags) => dest.Write(new Bundle(this));
    }
}
