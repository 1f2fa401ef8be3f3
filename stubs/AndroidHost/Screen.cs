// Part of the Android host stand-in: prints what the phone shows (activity, views, list rows, dialogs).
using System.Linq;
using System.Text;
using Android.App;
using Android.Host;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;

namespace AndroidHost
{
    internal static class Screen
    {
        public static string Print()
        {
            var sb = new StringBuilder();
            var a = HostState.Top;
            if (a == null) return "(no activity)\n";
            sb.Append("activity: ").Append(a.GetType().Name).Append(' ').Append(Q(a.Title));
            if (HostState.Stack.Count > 1) sb.Append("  stack: ").Append(string.Join(" > ", HostState.Stack.Select(x => x.GetType().Name)));
            sb.Append('\n');
            var bar = a.ActionBar;
            if (bar.Tabs.Count > 0)
                sb.Append("tabs: ").Append(string.Join(" ", bar.Tabs.Select(t => $"[{t.Position}]{Q(t.Text)}" + (t.Position == bar.SelectedNavigationIndex ? "*" : "")))).Append('\n');
            else if (bar.ListAdapter != null)   // list navigation: chosen with `tab N` as well
                sb.Append("navigation: ").Append(string.Join(" ", Enumerable.Range(0, bar.ListAdapter.Count).Select(i => $"[{i}]{Q(bar.ListAdapter.GetItem(i)?.ToString())}" + (i == bar.SelectedNavigationIndex ? "*" : "")))).Append('\n');
            var menu = a.ActionModeNow?.menu ?? a.OptionsMenu;
            var items = menu?.All().Where(i => i.IsVisible && i.SubMenu == null).ToList();
            if (items?.Count > 0 || bar.HomeAsUp)
                sb.Append(a.ActionModeNow != null ? "action mode " + Q(a.ActionModeNow.Title) + ":" : "menu:").Append(bar.HomeAsUp && a.ActionModeNow == null ? " home" : "").Append(string.Concat(items?.Select(i => $" {Name(i)}{Q(i.Title)}") ?? Enumerable.Empty<string>())).Append('\n');
            foreach (var c in a.Decor.Children) Tree(sb, c, 1);
            foreach (var d in HostState.VisibleDialogs()) Dialog(sb, d);
            return sb.ToString();
        }

        internal static string Q(string s) => "\"" + (s ?? "").Replace("\r", "").Replace("\n", "\\n") + "\"";

        static string Name(HostMenuItem i) => (i.IdName ?? HostState.Res.IdName(i.ItemId)) + " ";

        static void Dialog(StringBuilder sb, Dialog d)
        {
            sb.Append("dialog: ").Append(d.GetType().Name);
            if (d.TitleText != null) sb.Append(' ').Append(Q(d.TitleText));
            if (d is AlertDialog ad)
            {
                if (ad.Message != null) sb.Append(" message=").Append(Q(ad.Message));
                string[] names = { "positive", "negative", "neutral" };
                for (int i = 0; i < 3; i++) if (ad.ButtonText[i] != null) sb.Append($" [{names[i]} {Q(ad.ButtonText[i])}]");
                if (d is DatePickerDialog dp) sb.Append(" date=").Append(dp.Date.ToString("yyyy-MM-dd"));
                sb.Append('\n');
                if (d is ChoiceDialog cd) for (int i = 0; i < cd.Items.Length; i++) sb.Append($"  [{i}] {Q(cd.Items[i])}\n");
                if (ad.CustomTitle != null) Tree(sb, ad.CustomTitle, 1);
            }
            else sb.Append('\n');
            foreach (var c in d.Decor.Children) Tree(sb, c, 1);
        }

        internal static string IdOf(View v) => v.IdName ?? HostState.Res.IdName(v.Id);

        static void Tree(StringBuilder sb, View v, int depth)
        {
            if (v.Visibility != ViewStates.Visible) return;
            var id = IdOf(v);
            var line = Describe(v);
            bool show = id != null || line != null || v is AdapterView || v is ViewPager;
            if (show)
            {
                sb.Append(' ', depth * 2).Append(v.GetType().Name);
                if (id != null) sb.Append(' ').Append(id);
                if (line != null) sb.Append(' ').Append(line);
                if (!v.Enabled) sb.Append(" [disabled]");
                if (v.HasFocus) sb.Append(" [focused]");
                sb.Append('\n');
            }
            int inner = show ? depth + 1 : depth;
            switch (v)
            {
                case AdapterView av when av is not AbsSpinner:
                    for (int k = 0; k < av.Children.Count; k++)
                        sb.Append(' ', inner * 2).Append('[').Append(av.RowPositions[k]).Append("] ").Append(Row(av.Children[k])).Append('\n');
                    if (av.Count > av.RowPositions.Count) sb.Append(' ', inner * 2).Append($"({av.Count} rows, shown {av.First}..{av.First + av.Children.Count - 1})\n");
                    break;
                case AbsSpinner: case SearchView: break;
                case ViewGroup g: foreach (var c in g.Children) Tree(sb, c, inner); break;
            }
        }

        static string Describe(View v) => v switch
        {
            SearchView s => "query=" + Q(s.Query) + (s.Iconified ? " [iconified]" : ""),
            CompoundButton b => Q(b.Text) + (b.Checked ? " [x]" : " [ ]"),
            EditText e => Q(e.Text) + (e.Text.Length == 0 && e.Hint != null ? " hint=" + Q(e.Hint) : ""),
            TextView t => t.Text.Length > 0 ? Q(t.Text) : null,
            ImageView i => i.ImageResource != 0 ? "img=" + (HostState.Res.Name("Drawable", i.ImageResource) ?? HostState.Res.Name("Mipmap", i.ImageResource) ?? "0x" + i.ImageResource.ToString("x")) : null,
            AbsSpinner s => s.SelectedItemPosition >= 0 ? $"= {Q(Row(s.Children.FirstOrDefault()) ?? s.SelectedItem?.ToString())} ({s.SelectedItemPosition}/{s.Count})" : $"(empty, {s.Count})",
            AdapterView a => $"({a.Count} rows)",
            ViewPager p => p.Adapter != null ? $"page {p.CurrentItem}/{p.Adapter.Count}" : "(no adapter)",
            _ => null,
        };

        // A list row as the user sees it: its visible texts and check marks, left to right.
        internal static string Row(View v)
        {
            if (v == null) return null;
            var parts = new System.Collections.Generic.List<string>();
            void Walk(View x)
            {
                if (x.Visibility != ViewStates.Visible) return;
                if (x is CompoundButton b) parts.Add((b.Checked ? "[x] " : "[ ] ") + b.Text);
                else if (x is TextView t && t.Text.Length > 0) parts.Add(t.Text);
                else if (x is ViewGroup g && x is not AdapterView) foreach (var c in g.Children) Walk(c);
            }
            Walk(v);
            return string.Join(" | ", parts.Select(p => p.Replace("\n", "\\n")));
        }
    }
}
