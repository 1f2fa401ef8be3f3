// Part of the Android host stand-in: Parcel (an ordered value list) and the parcelable interfaces.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Android.OS
{
    [Flags]
    public enum ParcelableWriteFlags { None = 0 }

    public interface IParcelable : Android.Runtime.IJavaObject
    {
        int DescribeContents();
        void WriteToParcel(Parcel dest, ParcelableWriteFlags flags);
    }

    public interface IParcelableCreator : Android.Runtime.IJavaObject
    {
        Java.Lang.Object CreateFromParcel(Parcel source);
    }

    public sealed class Parcel : Java.Lang.Object
    {
        readonly List<object> values = new();
        int read;

        internal void Write(object v) => values.Add(v);
        /// <summary>
        /// Reading a type other than the one written throws InvalidCastException in this stub;
        /// reading past the end gives the default, as Android gives 0 or null.
        /// </summary>
        T Read<T>() => read < values.Count ? (T)values[read++] : default;
        public void WriteString(string val) => Write(val);
        public string ReadString() => Read<string>();
        public void WriteInt(int val) => Write(val);
        public int ReadInt() => Read<int>();
        public void WriteDouble(double val) => Write(val);
        public double ReadDouble() => Read<double>();

        // Writes p and rebuilds it through its [ExportField("CREATOR")] creator, as Android does across activities.
        internal static IParcelable RoundTrip(IParcelable p)
        {
            var m = p.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
                .FirstOrDefault(x => x.GetParameters().Length == 0 && x.GetCustomAttribute<Java.Interop.ExportFieldAttribute>()?.Name == "CREATOR");
            if (m?.Invoke(null, null) is not IParcelableCreator creator) return p;
            var parcel = new Parcel();
            p.WriteToParcel(parcel, ParcelableWriteFlags.None);
            return creator.CreateFromParcel(parcel) as IParcelable ?? p;
        }
    }
}
