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
            if (e.Name.LocalName == "merge")
            {
                if (root == null || !attach) throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                Children(ctx, e, root);
                return root;
            }
            var v = Build(ctx, e);
            if (root != null) Params(v, e, root);
            if (root != null && attach) { root.AddView(v); return root; }
            return v;
        }

        static View Build(Context ctx, XElement e)
        {
            var name = e.Name.LocalName == "view" ? (string)e.Attribute("class") : e.Name.LocalName;
            View v;
            try { v = CreateView(ctx, name, new XmlAttributeSet(e)); }
            catch (Exception ex) when (ex is not InflateException)
            {
                throw new InflateException($"Binary XML file line #{((IXmlLineInfo)e).LineNumber}: Error inflating class {name}", ex);
            }
            Apply(ctx, v, e);
            if (v is ViewGroup g && v is not AdapterView) Children(ctx, e, g);
            return v;
        }

        static void Children(Context ctx, XElement e, ViewGroup parent)
        {
            foreach (var c in e.Elements())
            {
                switch (c.Name.LocalName)
                {
                    case "requestFocus": parent.RequestFocus(); continue;
                    case "include":
                        var inc = HostState.Res.Xml("Layout", HostState.Res.RefId((string)c.Attribute("layout")));
                        if (inc.Name.LocalName == "merge") { Children(ctx, inc, parent); continue; }
                        var iv = Build(ctx, inc);
                        Apply(ctx, iv, c);
                        Params(iv, c.Attribute(ResourceTable.AndroidNs + "layout_width") != null ? c : inc, parent);
                        parent.AddView(iv);
                        continue;
                    default: var v = Build(ctx, c); Params(v, c, parent); parent.AddView(v); continue;
                }
            }
        }

        // Layout params as the parent makes them from android:layout_width/height.
        static void Params(View v, XElement e, ViewGroup parent)
        {
            static int Dim(string s) => s switch
            {
                null or "wrap_content" => ViewGroup.LayoutParams.WrapContent,
                "match_parent" or "fill_parent" => ViewGroup.LayoutParams.MatchParent,
                _ => float.TryParse(new string(s.TakeWhile(ch => char.IsDigit(ch) || ch == '.').ToArray()), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var f)
                    ? (int)(s.EndsWith("px") ? f : f * 2) : ViewGroup.LayoutParams.WrapContent,
            };
            v.LayoutParameters = parent.NewParams(Dim((string)e.Attribute(ResourceTable.AndroidNs + "layout_width")), Dim((string)e.Attribute(ResourceTable.AndroidNs + "layout_height")));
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
                return new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }.Select(ns => mono.GetType(ns + name)).FirstOrDefault(t => t != null)
                    ?? (name == "Space" ? typeof(View) : null);
            if (name.StartsWith("android."))
            {
                var dotnet = string.Join(".", name.Split('.').Select(s => char.ToUpperInvariant(s[0]) + s.Substring(1)));
                var t = mono.GetType(dotnet);
                if (t != null) return t;
            }
            var all = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).ToList();
            if (HostState.AppAssembly != null) all.Insert(0, HostState.AppAssembly);
            return all.Select(a => a.GetType(name)).FirstOrDefault(t => t != null)
                ?? all.SelectMany(HostState.Types)
                      .FirstOrDefault(t => string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase) && typeof(View).IsAssignableFrom(t));
        }

        static void Apply(Context ctx, View v, XElement e)
        {
            var res = HostState.Res;
            foreach (var a in e.Attributes().Where(a => a.Name.Namespace == ResourceTable.AndroidNs))
            {
                var val = a.Value;
                switch (a.Name.LocalName)
                {
                    case "id": v.Id = res.RefId(val, true); v.IdName = val.Substring(val.IndexOf('/') + 1); break;
                    case "text" when v is TextView t: t.Text = res.Resolve(val); break;
                    case "hint" when v is TextView t: t.Hint = res.Resolve(val); break;
                    case "inputType" when v is TextView t: t.InputType = InputTypeOf(val); break;
                    case "imeOptions" when v is TextView t:
                        t.ImeOptions = Enum.TryParse<Android.Views.InputMethods.ImeAction>((val.Split('|').FirstOrDefault(p => p.StartsWith("action")) ?? "").Replace("action", ""), true, out var ime) ? ime : default; break;
                    case "checked" when v is CompoundButton b: b.Checked = val == "true"; break;
                    case "visibility": v.Visibility = val == "gone" ? ViewStates.Gone : val == "invisible" ? ViewStates.Invisible : ViewStates.Visible; break;
                    case "enabled": v.Enabled = val != "false"; break;
                    case "clickable": v.Clickable = val == "true"; break;
                    case "focusable": v.Focusable = val == "true"; break;
                    case "tag": v.Tag = res.Resolve(val); break;
                    case "src" when v is ImageView i: i.SetImageResource(res.RefId(val)); break;
                    case "orientation" when v is LinearLayout l: l.Orientation = val == "vertical" ? Orientation.Vertical : Orientation.Horizontal; break;
                    case "entries" when v is AbsSpinner s: s.Adapter = new ArrayAdapter<string>(ctx, Android.Resource.Layout.SimpleSpinnerItem, res.Array(val)); break;
                    case "entries" when v is AbsListView l: l.Adapter = new ArrayAdapter<string>(ctx, Android.Resource.Layout.SimpleListItem1, res.Array(val)); break;
                }
            }
        }

        static Android.Text.InputTypes InputTypeOf(string v)
        {
            int r = 0;
            foreach (var p in v.Split('|'))
                r |= p switch
                {
                    "text" => 1, "number" => 2, "phone" => 3, "datetime" => 4, "date" => 0x14, "time" => 0x24,
                    "numberDecimal" => 0x2002, "numberSigned" => 0x1002, "textPassword" => 0x81, "numberPassword" => 0x12,
                    "textMultiLine" => 0x20001, "textCapCharacters" => 0x1001, "textEmailAddress" => 0x21, "textNoSuggestions" => 0x80001,
                    _ => 0,
                };
            return (Android.Text.InputTypes)r;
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
