// Part of the Android host stand-in: builds view trees from layout XML (element name -> view type, android:* attributes).
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
    internal static class Inflater
    {
        static readonly ConcurrentDictionary<string, Type> types = new();

        public static View Inflate(Context ctx, XElement e, ViewGroup root, bool attach)
        {
            var v = Build(ctx, e);
            // Android builds layout params from the element's layout_width and layout_height
            // through the root, but here every inflated view under a root gets WrapContent in both
            // directions, whatever the XML says.
            if (root != null) v.LayoutParameters = root.NewParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            if (root != null && attach) { root.AddView(v); return root; }
            return v;
        }

        static View Build(Context ctx, XElement e)
        {
            var name = e.Name.LocalName;
            View v;
            try { v = CreateView(ctx, name, new XmlAttributeSet(e)); }
            catch (Exception ex) when (ex is not InflateException)
            {
                throw new InflateException($"Binary XML file line #{((IXmlLineInfo)e).LineNumber}: Error inflating class {name}", ex);
            }
            Apply(ctx, v, e);
            // Android's AdapterView throws when children are added through the layout, but here
            // child elements of an AdapterView are silently skipped.
            if (v is ViewGroup g && v is not AdapterView) foreach (var c in e.Elements()) g.AddView(Build(ctx, c));
            return v;
        }

        public static View CreateView(Context ctx, string name, IAttributeSet attrs)
        {
            var t = types.GetOrAdd(name, Resolve) ?? throw new InflateException("Error inflating class " + name + ": no such view type");
            var c2 = t.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            if (c2 != null) return (View)c2.Invoke(new object[] { ctx, attrs });
            return (View)Activator.CreateInstance(t, ctx);
        }

        static Type Resolve(string name)
        {
            var mono = typeof(View).Assembly;
            if (!name.Contains('.'))
                return mono.GetType("Android.Widget." + name) ?? mono.GetType("Android.Views." + name);
            if (name.StartsWith("android."))
            {
                var dotnet = string.Join(".", name.Split('.').Select(s => char.ToUpperInvariant(s[0]) + s.Substring(1)));
                var t = mono.GetType(dotnet);
                if (t != null) return t;
            }
            var all = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).ToList();
            if (HostState.AppAssembly != null) all.Insert(0, HostState.AppAssembly);
            return all.Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
        }

        static void Apply(Context ctx, View v, XElement e)
        {
            var res = HostState.Res;
            // Only the android:* attributes matched below take effect, and all others are ignored.
            // A phone's view constructors read far more of them.
            foreach (var a in e.Attributes().Where(a => a.Name.Namespace == ResourceTable.AndroidNs))
            {
                var val = a.Value;
                switch (a.Name.LocalName)
                {
                    case "id": v.Id = res.RefId(val, true); v.IdName = val.Substring(val.IndexOf('/') + 1); break;
                    case "text" when v is TextView t: t.Text = res.Resolve(val); break;
                    case "hint" when v is TextView t: t.Hint = res.Resolve(val); break;
                    case "imeOptions" when v is TextView t:
                        t.ImeOptions = Enum.TryParse<Android.Views.InputMethods.ImeAction>((val.Split('|').FirstOrDefault(p => p.StartsWith("action")) ?? "").Replace("action", ""), true, out var ime) ? ime : default; break;
                    case "checked" when v is CompoundButton b: b.Checked = val == "true"; break;
                    // Any value other than "gone" or "invisible" makes the view visible, where
                    // Android would reject an unknown value.
                    case "visibility": v.Visibility = val == "gone" ? ViewStates.Gone : val == "invisible" ? ViewStates.Invisible : ViewStates.Visible; break;
                    case "enabled": v.Enabled = val != "false"; break;
                    case "src" when v is ImageView i: i.SetImageResource(res.RefId(val)); break;
                    case "entries" when v is AbsSpinner s: s.Adapter = new ArrayAdapter<string>(ctx, Android.Resource.Layout.SimpleSpinnerItem, res.Array(val)); break;
                    case "entries" when v is AbsListView l: l.Adapter = new ArrayAdapter<string>(ctx, Android.Resource.Layout.SimpleListItem1, res.Array(val)); break;
                }
            }
        }
    }

    internal sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        readonly XAttribute[] attrs;
        public XmlAttributeSet(XElement e) { attrs = e.Attributes().Where(a => !a.IsNamespaceDeclaration).ToArray(); }
        public int AttributeCount => attrs.Length;
        public string GetAttributeName(int index) => attrs[index].Name.LocalName;
        public string GetAttributeValue(int index) => attrs[index].Value;
        public string GetAttributeValue(string namespaceURI, string name) =>
            attrs.FirstOrDefault(a => a.Name.LocalName == name && (namespaceURI == null || a.Name.NamespaceName == namespaceURI))?.Value;
    }
}
