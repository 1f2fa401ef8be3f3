// Part of the Android host stand-in: Intent (component by .NET type, extras in a Bundle).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags { NewTask = 0x10000000 }

    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionView = "android.intent.action.VIEW";

        Bundle extras;
        public Intent() { }
        public Intent(string action) { Action = action; }
        /// <summary>
        /// The package context is ignored and the component is kept as the .NET type, whereas
        /// Android records the package and class name.
        /// </summary>
        public Intent(Context packageContext, Type type) { Component = type; }
        public Intent(Intent o)
        {
            Component = o.Component; Action = o.Action; Flags = o.Flags; Data = o.Data; MimeType = o.MimeType;
            if (o.extras != null) extras = new Bundle(o.extras);
        }

        internal Type Component;
        internal Android.Net.Uri Data;
        internal string MimeType;
        public virtual string Action { get; set; }
        public virtual ActivityFlags Flags { get; set; }

        Bundle X => extras ??= new Bundle();
        Intent Put(string name, object value) { X.Map[name] = value; return this; }

        public virtual Intent PutExtra(string name, string value) => Put(name, value);
        public virtual Intent PutExtra(string name, int value) => Put(name, value);
        public virtual Intent PutExtra(string name, long value) => Put(name, value);
        public virtual Intent PutExtra(string name, bool value) => Put(name, value);
        public virtual Intent PutExtra(string name, double value) => Put(name, value);
        public virtual Intent PutExtra(string name, IParcelable value) => Put(name, value);
        public virtual Intent PutParcelableArrayListExtra(string name, IList<IParcelable> value) => Put(name, value?.ToList());

        T Get<T>(string name, T def) => extras != null && extras.Map.TryGetValue(name, out var v) && v is T t ? t : def;
        public virtual string GetStringExtra(string name) => Get<string>(name, null);
        public virtual int GetIntExtra(string name, int defaultValue) => Get(name, defaultValue);
        public virtual bool GetBooleanExtra(string name, bool defaultValue) => Get(name, defaultValue);
        public virtual Java.Lang.Object GetParcelableExtra(string name) => Java.Lang.Object.Wrap(Get<object>(name, null));
        public virtual IList<IParcelable> GetParcelableArrayListExtra(string name) => Get<List<IParcelable>>(name, null);
        public virtual Bundle Extras => extras == null ? null : new Bundle(extras);

        public virtual Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public virtual Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public virtual Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; MimeType = type; return this; }

        public int DescribeContents() => 0;
        /// <summary>
        /// Writes a copy of the whole Intent object instead of flattening its fields as Android
        /// does.
        /// </summary>
        public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags) => dest.Write(new Intent(this));

        // What the receiving activity sees: a copy whose parcelable extras went through their Parcel/CREATOR.
        internal Intent Delivered()
        {
            var c = new Intent(this);
            if (c.extras != null)
                foreach (var k in c.extras.Map.Keys.ToList())
                    c.extras.Map[k] = c.extras.Map[k] switch
                    {
                        List<IParcelable> l => l.Select(Parcel.RoundTrip).ToList(),
                        IParcelable p => Parcel.RoundTrip(p),
                        var v => v,
                    };
            return c;
        }

        public override string ToString() => $"Intent {{ {(Action != null ? "act=" + Action + " " : "")}{(Component != null ? "cmp=" + Component.Name : "")}{(Data != null ? " dat=" + Data : "")}{(MimeType != null ? " typ=" + MimeType : "")} }}";
    }
}
