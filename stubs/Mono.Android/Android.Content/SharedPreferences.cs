// Part of the Android host stand-in: SharedPreferences kept as JSON files in the data folder (shared_prefs/NAME.json).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Android.Host;

namespace Android.Content
{
    public interface ISharedPreferences : Android.Runtime.IJavaObject
    {
        string GetString(string key, string defValue);
        bool GetBoolean(string key, bool defValue);
        int GetInt(string key, int defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor Remove(string key);
        bool Commit();
    }

    internal sealed class PreferenceStore : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, PreferenceStore> all = new();
        readonly string file;
        readonly Dictionary<string, JsonElement> map;

        PreferenceStore(string name)
        {
            file = Path.Combine(HostState.Dir("shared_prefs"), name + ".json");
            map = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)) : new();
        }

        public static PreferenceStore Get(string name) { lock (all) return all.TryGetValue(name, out var p) ? p : all[name] = new PreferenceStore(name); }
        public static void Clear() { lock (all) all.Clear(); }

        T Read<T>(string key, T def, Func<JsonElement, T> f) { lock (map) return map.TryGetValue(key, out var e) && e.ValueKind != JsonValueKind.Null ? f(e) : def; }
        /// <summary>
        /// Any stored JSON value, such as a number or boolean, comes back as its text, whereas
        /// Android throws a ClassCastException when the stored value is not a string.
        /// </summary>
        public string GetString(string key, string defValue) => Read(key, defValue, e => e.ToString());
        public bool GetBoolean(string key, bool defValue) => Read(key, defValue, e => e.GetBoolean());
        public int GetInt(string key, int defValue) => Read(key, defValue, e => e.GetInt32());
        public ISharedPreferencesEditor Edit() => new Editor(this);

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly PreferenceStore p;
            readonly Dictionary<string, object> puts = new();
            public Editor(PreferenceStore p) { this.p = p; }
            ISharedPreferencesEditor Put(string k, object v) { puts[k] = v; return this; }
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor Remove(string key) => Put(key, this);
            public bool Commit()
            {
                lock (p.map)
                {
                    foreach (var (k, v) in puts)
                        if (v == this || v == null) p.map.Remove(k);
                        else p.map[k] = JsonSerializer.SerializeToElement(v);
                    File.WriteAllText(p.file, JsonSerializer.Serialize(p.map, new JsonSerializerOptions { WriteIndented = true }));
                }
                // Always reports true; a failed file write throws here instead of returning false
                // as Android's Commit does.
                return true;
            }
        }
    }
}

namespace Android.Preferences
{
    public class PreferenceManager : Java.Lang.Object
    {
        public static Android.Content.ISharedPreferences GetDefaultSharedPreferences(Android.Content.Context context)
            => Android.Content.PreferenceStore.Get((context?.PackageName ?? "app") + "_preferences");
    }
}
