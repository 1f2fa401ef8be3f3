// Part of the Android host stand-in: the app's resources (ids by reflection over its Resource class, XML files beside the app assembly).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Host
{
    internal sealed class ResourceTable
    {
        internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        readonly Dictionary<string, Dictionary<string, int>> ids = new(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Dictionary<int, string>> names = new(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, string> strings = new();
        readonly Dictionary<string, string[]> arrays = new();
        readonly Dictionary<string, XElement> xml = new();
        readonly string dir;
        int nextId = 0x7f7f0000;

        public ResourceTable(Assembly app)
        {
            var loc = app?.Location;
            dir = Path.Combine(string.IsNullOrEmpty(loc) ? AppContext.BaseDirectory : Path.GetDirectoryName(loc), "Resources");
            var res = app == null ? null : HostState.Types(app).Where(t => t.Name == "Resource" && t.GetNestedType("Layout") != null)
                .OrderBy(t => t.Namespace == app.GetName().Name ? 0 : 1).FirstOrDefault();
            if (res != null)
                foreach (var kind in res.GetNestedTypes())
                    foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                        Add(kind.Name, f.Name, (int)f.GetValue(null));
            foreach (var kind in typeof(Android.Resource).GetNestedTypes())
                foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    Add(kind.Name, "android:" + f.Name, (int)f.GetValue(null));
            foreach (var file in Files("values"))
                foreach (var e in XDocument.Load(file).Root.Elements())
                {
                    var n = (string)e.Attribute("name");
                    if (n == null) continue;
                    if (e.Name.LocalName.EndsWith("array")) arrays[n] = e.Elements("item").Select(i => Resolve(i.Value)).ToArray();
                    else strings[n] = Unescape(e.Value);
                }
        }

        IEnumerable<string> Files(string sub) => Directory.Exists(Path.Combine(dir, sub)) ? Directory.GetFiles(Path.Combine(dir, sub), "*.xml") : System.Array.Empty<string>();

        /// <summary>
        /// Only \n, \' and \" are unescaped. Android's string parsing also handles other escapes
        /// and collapses whitespace, and this does neither.
        /// </summary>
        static string Unescape(string s) => s.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"");

        void Add(string kind, string name, int value)
        {
            if (!ids.TryGetValue(kind, out var m)) { ids[kind] = m = new(); names[kind] = new(); }
            m[name] = value;
            names[kind].TryAdd(value, name);
        }

        public int Id(string kind, string name, bool create = false)
        {
            if (ids.TryGetValue(kind, out var m))
            {
                if (m.TryGetValue(name, out int v)) return v;
                // Android resource names are case-sensitive, but this lookup falls back to a
                // case-insensitive match, so "@string/Title" finds "title".
                var ci = m.Keys.FirstOrDefault(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
                if (ci != null) return m[ci];
            }
            if (!create) return 0;
            // A name that is not yet known gets a new id counted up from 0x7f7f0000 at run time.
            // This happens for "@+id/x" or when create is set. On a phone every id is fixed at
            // build time.
            Add(kind, name, ++nextId);
            return nextId;
        }

        public string Name(string kind, int id) => names.TryGetValue(kind, out var m) && m.TryGetValue(id, out var n) ? n : null;
        public string IdName(int id) => id == 0 || id == -1 ? null : Name("Id", id) ?? "0x" + id.ToString("x");

        // "@string/x", "@android:id/text1", "@+id/x" and plain text.
        public string Resolve(string v)
        {
            if (v == null || !v.StartsWith("@")) return v;
            var (kind, name) = Ref(v);
            // Only string references are turned into text. A reference of any other kind, such as
            // "@color/x", comes back as the literal reference.
            if (kind == "string") return String(name);
            return v;
        }

        static (string kind, string name) Ref(string v)
        {
            var s = v.TrimStart('@', '+');
            bool android = s.StartsWith("android:");
            if (android) s = s.Substring(8);
            int slash = s.IndexOf('/');
            return (s.Substring(0, slash), (android ? "android:" : "") + s.Substring(slash + 1));
        }

        public int RefId(string v, bool create = false)
        {
            if (string.IsNullOrEmpty(v) || !v.StartsWith("@")) return 0;
            var (kind, name) = Ref(v);
            return Id(kind, name, create || v.StartsWith("@+"));
        }

        public string String(string name) => strings.TryGetValue(name, out var s) ? s : throw new Android.Content.Res.Resources.NotFoundException("String resource name " + name);
        public string String(int id) => String(Name("String", id) ?? throw new Android.Content.Res.Resources.NotFoundException("String resource ID #0x" + id.ToString("x")));
        public string[] Array(int id) => arrays.TryGetValue(Name("Array", id) ?? "", out var a) ? a : throw new Android.Content.Res.Resources.NotFoundException("Array resource ID #0x" + id.ToString("x"));
        /// <summary>
        /// A missing array by name gives an empty array, while Android's getStringArray and the id
        /// overload above throw NotFoundException.
        /// </summary>
        public string[] Array(string refOrName) => arrays.TryGetValue(refOrName.StartsWith("@") ? Ref(refOrName).name : refOrName, out var a) ? a : System.Array.Empty<string>();

        // Any XML resource will do, as getLayout(id) on a phone (MenuInflater reads a layout id too).
        public XElement Xml(string kind, int id)
        {
            if (Name(kind, id) == null) kind = new[] { "Layout", "Menu", "Xml", "Drawable" }.FirstOrDefault(k => Name(k, id) != null) ?? kind;
            var name = Name(kind, id) ?? throw new Android.Content.Res.Resources.NotFoundException(kind + " resource ID #0x" + id.ToString("x"));
            var key = kind + "/" + name;
            lock (xml)
            {
                if (xml.TryGetValue(key, out var e)) return e;
                if (name.StartsWith("android:")) e = XElement.Parse(BuiltIn(name.Substring(8)));
                else
                {
                    var folder = kind.ToLowerInvariant();
                    var file = Path.Combine(dir, folder, name + ".xml");
                    if (!File.Exists(file)) file = Files(folder).FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase));
                    if (file == null) throw new Android.Content.Res.Resources.NotFoundException($"File res/{folder}/{name}.xml not found");
                    e = XDocument.Load(file, LoadOptions.SetLineInfo).Root;
                }
                return xml[key] = e;
            }
        }

        /// <summary>
        /// Every built-in android: layout is the same single TextView with id text1, whichever name
        /// is asked for.
        /// </summary>
        static string BuiltIn(string name) =>
            "<TextView xmlns:android=\"http://schemas.android.com/apk/res/android\" android:id=\"@android:id/text1\" />";
    }
}
