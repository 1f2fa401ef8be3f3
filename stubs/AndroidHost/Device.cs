// Part of the Android host stand-in: the phone as tests and the console drive it (one host command at a time).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Host;
using Android.Support.V4.View;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

namespace AndroidHost
{
    /// <summary>
    /// The phone with the app installed. One Device lives at a time in a process (a second one waits until the first is disposed).
    /// </summary>
    public sealed class Device : IDisposable
    {
        static readonly SemaphoreSlim one = new(1, 1);
        int toastsSeen, crashesSeen, eventsSeen;
        bool disposed;

        /// <summary>How long a command waits for the UI (and the async work it started) to become idle.</summary>
        public TimeSpan IdleTimeout { get; set; } = TimeSpan.FromSeconds(30);

        /// <param name="dataDir">The app's data folder (files, shared_prefs, sdcard, SQLite file; also HOME for GetFolderPath(Personal)).</param>
        /// <param name="app">The app assembly; default: the assembly named "Logistik" (referenced or beside the host).</param>
        public Device(string dataDir, Assembly app = null)
        {
            one.Wait();
            try
            {
                app ??= LoadApp("Logistik");
                int busy = Android.Host.Looper.BusyPoolThreads();
                HostState.Boot(dataDir, app);
                HostState.Ui.BusyBaseline = Math.Max(0, busy);
                HostState.Ui.WaitIdle(IdleTimeout);
            }
            catch { one.Release(); throw; }
        }

        static Assembly LoadApp(string name)
        {
            try { return Assembly.Load(name); }
            catch (FileNotFoundException)
            {
                var p = Path.Combine(AppContext.BaseDirectory, name + ".dll");
                if (File.Exists(p)) return Assembly.LoadFrom(p);
                throw;
            }
        }

        /// <summary>The activity on top of the back stack (null when none).</summary>
        public Activity Current => HostState.Top;
        /// <summary>Every toast shown since the device started.</summary>
        public IReadOnlyList<string> Toasts { get { lock (HostState.Toasts) return HostState.Toasts.ToList(); } }
        /// <summary>Unhandled exceptions on the UI thread (Android would show "app has stopped").</summary>
        public IReadOnlyList<string> Crashes { get { lock (HostState.Toasts) return HostState.Crashes.ToList(); } }
        public bool Connected { get => HostState.Connected; set => HostState.Connected = value; }
        public bool WifiConnected { get => HostState.WifiConnected; set => HostState.WifiConnected = value; }
        public string Manufacturer { get => HostState.Manufacturer; set => HostState.Manufacturer = value; }
        public string Model { get => HostState.Model; set => HostState.Model = value; }

        /// <summary>Waits until the UI queue is idle (and stays so briefly); false on timeout.</summary>
        public bool WaitIdle(TimeSpan? timeout = null) => HostState.Ui.WaitIdle(timeout ?? IdleTimeout);

        /// <summary>The screen as text (activity, views, list rows, dialogs).</summary>
        public string Screen()
        {
            try { return HostState.Ui.Invoke(AndroidHost.Screen.Print, IdleTimeout); }
            catch (TimeoutException e) { return e.Message + "\n"; }
        }

        /// <summary>Runs one host command, waits for idle and returns the screen plus new toasts/crashes (or "error: ...").</summary>
        public string Run(string command)
        {
            var line = (command ?? "").Trim();
            if (line.Length == 0 || line.StartsWith("#")) return "";
            var sb = new StringBuilder();
            string error = null;
            if (line.StartsWith("wait ") && int.TryParse(line.Substring(5), out int ms)) Thread.Sleep(ms);
            HostState.Ui.BusyBaseline = Math.Max(0, Android.Host.Looper.BusyPoolThreads());
            try { error = HostState.Ui.Invoke(() => Execute(line), IdleTimeout); }
            catch (TimeoutException e) { return "error: " + e.Message + "\n"; }
            catch (Exception e) { error = e.Message; }
            if (error != null) sb.Append("error: ").Append(error).Append('\n');
            if (!HostState.Ui.WaitIdle(IdleTimeout)) sb.Append($"(not idle after {IdleTimeout.TotalSeconds:0}s)\n");
            sb.Append(Screen());
            lock (HostState.Toasts)
            {
                foreach (var t in HostState.Toasts.Skip(toastsSeen)) sb.Append("toast: ").Append(AndroidHost.Screen.Q(t)).Append('\n');
                foreach (var t in HostState.Events.Skip(eventsSeen)) sb.Append(t).Append('\n');
                foreach (var t in HostState.Crashes.Skip(crashesSeen)) sb.Append("crash: ").Append(t.Split('\n')[0]).Append('\n');
                toastsSeen = HostState.Toasts.Count; eventsSeen = HostState.Events.Count; crashesSeen = HostState.Crashes.Count;
            }
            return sb.ToString();
        }

        // Runs on the UI thread. Returns an error message for a command that cannot be done; app exceptions are crashes.
        static string Execute(string line)
        {
            var parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string verb = parts[0].ToLowerInvariant(), arg = parts.Length > 1 ? parts[1] : null;
            string Rest(int from) => string.Join(' ', line.Split(' ', from + 1, StringSplitOptions.None).Skip(from));
            var a = HostState.Top;
            if (verb is not ("start" or "wait" or "screen" or "quit" or "set" or "scan" or "sign") && a == null) return "no activity";
            switch (verb)
            {
                case "screen": case "quit": case "wait": return null;
                case "start": return Start(parts.Skip(1).ToArray());
                case "set": return Set(arg, parts.Length > 2 ? parts[2] : null);
                case "scan": return App(() => { if (!HostHooks.RaiseScan(arg ?? "", parts.Length > 2 ? parts[2] : null)) HostState.AddEvent("scan: nobody listens for the scanner"); });
                case "sign": return App(() => { if (!HostHooks.RaiseSign()) HostState.AddEvent("sign: no signature pad is listening"); });
                case "back": return App(() => Back(a));
                case "rotate": return App(() => ActivityManager.Rotate(a));
                case "menu": return Menu(a, arg);
                case "tab":
                    if (!int.TryParse(arg, out int tab) || tab < 0 || tab >= (a.ActionBar.Tabs.Count > 0 ? a.ActionBar.Tabs.Count : a.ActionBar.ListAdapter?.Count ?? 0)) return "no tab " + arg;
                    return App(() => a.ActionBar.SetSelectedNavigationItem(tab));
                case "dialog": return Dialog(arg, parts.Length > 2 ? parts[2] : null);
            }
            if (arg == null) return "usage: " + verb + " ID ...";
            var v = Find(arg, out string err);
            if (v == null) return err;
            switch (verb)
            {
                case "tap":
                case "check":
                    // Android's performClick runs the click listener even on a disabled view, but
                    // here tap and check refuse a disabled view, as a real touch would not reach
                    // it.
                    if (!v.Enabled) return arg + " is disabled";
                    if (verb == "check" && v is not CompoundButton) return arg + " is not a check box or radio button";
                    return App(() => { if (v is EditText || v.FocusableInTouchMode) v.RequestFocus(); v.PerformClick(); });
                case "longtap":
                    if (!v.Enabled) return arg + " is disabled";
                    return App(() => v.PerformLongClick());
                case "type":
                    if (!v.Enabled) return arg + " is disabled";
                    var text = parts.Length > 2 ? Rest(2) : "";
                    if (v is SearchView sv) { sv.Iconified = false; v = sv.Src; }
                    if (v is not TextView tv) return arg + " is not a text field";
                    // The field's whole text is replaced in one assignment, whereas typing on a
                    // phone adds to the text already there, at the cursor.
                    return App(() => { tv.RequestFocus(); tv.Text = text; });
                case "key":
                    var k = parts.Length > 2 ? parts[2].ToLowerInvariant() : "enter";
                    if (k != "enter") return "only `key ID enter` is known";
                    return App(() => Enter(v));
                case "select":
                    if (v is not AbsSpinner sp) return arg + " is not a spinner";
                    if (!v.Enabled) return arg + " is disabled";
                    int n = Index(parts.Length > 2 ? Rest(2) : null, sp);
                    if (n < 0 || n >= sp.Count) return $"no item {Rest(2)} in {arg} ({sp.Count} items)";
                    return App(() => sp.SetSelection(n));
                case "item":
                case "longitem":
                    if (v is not AdapterView av) return arg + " is not a list";
                    int i = Index(parts.Length > 2 ? Rest(2) : null, av);
                    if (i < 0 || i >= av.Count) return $"no row {Rest(2)} in {arg} ({av.Count} rows)";
                    return App(() =>
                    {
                        var row = av.RowView(i);
                        long rid = av.RawAdapter.GetItemId(i);
                        if (verb == "item") av.PerformItemClick(row, i, rid); else av.PerformItemLongClick(row, i, rid);
                    });
                case "page":
                    if (v is not ViewPager vp || !int.TryParse(parts.Length > 2 ? parts[2] : "", out int pg)) return "usage: page PAGERID N";
                    return App(() => vp.SetCurrentItem(pg, false));
            }
            return "unknown command " + verb;
        }

        // App code runs here; its exceptions are reported as crashes, as Android would.
        static string App(Action act)
        {
            // App code's exception is passed to HostState.Crash, and App still returns null, so
            // the command reports no error and the session goes on with the same activities. On
            // Android, an uncaught exception on the main thread stops the app.
            try { act(); } catch (Exception e) { HostState.Crash(e); }
            return null;
        }

        static int Index(string s, AdapterView av)
        {
            if (s == null) return -1;
            if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n)) return n;
            for (int i = 0; i < av.Count; i++) if (av.GetItemAtPosition(i)?.ToString() == s) return i;
            return -1;
        }

        static string Start(string[] args)
        {
            Type type;
            if (args.Length == 0) type = HostState.LauncherActivity() ?? throw new InvalidOperationException("the app has no MainLauncher activity");
            else
            {
                var types = HostState.Types(HostState.AppAssembly).Where(t => typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract).ToList();
                type = types.FirstOrDefault(t => t.FullName == args[0]) ?? types.FirstOrDefault(t => string.Equals(t.Name, args[0], StringComparison.OrdinalIgnoreCase));
                if (type == null) return "no activity " + args[0];
            }
            var intent = new Intent(HostState.App, type);
            foreach (var kv in args.Skip(1))
            {
                int eq = kv.IndexOf('=');
                if (eq <= 0) return "extra must be key=value: " + kv;
                string key = kv.Substring(0, eq), val = kv.Substring(eq + 1), kind = "string";
                int colon = key.IndexOf(':');
                if (colon > 0) { kind = key.Substring(colon + 1); key = key.Substring(0, colon); }
                switch (kind)
                {
                    case "int": intent.PutExtra(key, int.Parse(val, CultureInfo.InvariantCulture)); break;
                    case "long": intent.PutExtra(key, long.Parse(val, CultureInfo.InvariantCulture)); break;
                    case "bool": intent.PutExtra(key, bool.Parse(val)); break;
                    case "double": intent.PutExtra(key, double.Parse(val, CultureInfo.InvariantCulture)); break;
                    default: intent.PutExtra(key, val); break;
                }
            }
            HostState.App.StartActivity(intent);
            return null;
        }

        static string Set(string key, string value)
        {
            switch (key?.ToLowerInvariant())
            {
                case "connected": HostState.Connected = value == "true"; return null;
                case "wifi": HostState.WifiConnected = value == "true"; return null;
                case "manufacturer": HostState.Manufacturer = value; return null;
                case "model": HostState.Model = value; return null;
                default: return "set connected|wifi|manufacturer|model VALUE";
            }
        }

        static void Back(Activity a)
        {
            var d = HostState.VisibleDialogs().LastOrDefault();
            if (d != null) { d.BackKey(); return; }
            if (a.ActionModeNow != null) { a.ActionModeNow.Finish(); return; }
            // The focused view's key listener sees each event first, then the activity.
            var down = new KeyEvent(KeyEventActions.Down, Keycode.Back);
            if (!(View.Focused(a.Decor)?.DispatchKey(down) ?? false)) a.OnKeyDown(Keycode.Back, down);
            // A dialog shown on key down takes the window focus and gets the key up, which it drops (it saw no down).
            if (HostState.VisibleDialogs().Any()) return;
            var up = new KeyEvent(KeyEventActions.Up, Keycode.Back);
            if (!(View.Focused(a.Decor)?.DispatchKey(up) ?? false)) a.OnKeyUp(Keycode.Back, up);
        }

        // Enter as the keyboard delivers it: the key listener first, then the field's editor action (its IME action, default Done).
        // What follows a key that closed the field's window (activity finished, dialog dismissed) reaches that window no more.
        static void Enter(View v)
        {
            var sv = v as SearchView ?? v.parent as SearchView;
            if (sv != null) v = sv.Src;
            var d = HostState.VisibleDialogs().LastOrDefault(x => x.Decor == v.Root);
            var a = HostState.Top;
            bool Closed() => d != null ? !d.IsShowing : HostState.Top != a || a.IsFinishing;
            if (v.DispatchKey(new KeyEvent(KeyEventActions.Down, Keycode.Enter)) || Closed()) return;
            if (v.DispatchKey(new KeyEvent(KeyEventActions.Up, Keycode.Enter)) || Closed()) return;
            if (v is TextView t && t.OnEditorAction(t.ImeOptions == ImeAction.Unspecified ? ImeAction.Done : t.ImeOptions, null)) return;
            sv?.Submit();
        }

        static string Menu(Activity a, string id)
        {
            if (id == null) return "usage: menu ID";
            var mode = a.ActionModeNow;
            var menu = mode?.menu ?? a.OptionsMenu;
            if (id == "home") return App(() => a.OnMenuItemSelected(0, new HostMenuItem { ItemId = Android.Resource.Id.Home, IdName = "home" }));
            if (mode == null && menu != null) a.OnPrepareOptionsMenu(menu);
            var item = menu?.All().FirstOrDefault(i => i.IdName == id || HostState.Res.IdName(i.ItemId) == id)
                ?? menu?.All().FirstOrDefault(i => string.Equals(i.IdName, id, StringComparison.OrdinalIgnoreCase));
            if (item == null) return "no menu item " + id;
            if (!item.IsVisible) return "menu item " + id + " is hidden";
            if (item.SubMenu != null) return null;
            return App(() => { if (mode != null) mode.Callback.OnActionItemClicked(mode, item); else a.OnMenuItemSelected(0, item); });
        }

        static string Dialog(string what, string arg)
        {
            var d = HostState.VisibleDialogs().LastOrDefault();
            if (d == null) return "no dialog";
            switch (what)
            {
                case "positive": case "negative": case "neutral":
                    int which = what == "positive" ? -1 : what == "negative" ? -2 : -3;
                    if (d is not AlertDialog ad || ad.ButtonText[-1 - which] == null) return "the dialog has no " + what + " button";
                    return App(() => ad.Click(which));
                case "item":
                    if (!int.TryParse(arg, out int n)) return "usage: dialog item N";
                    if (d is ChoiceDialog cd) return n >= 0 && n < cd.Items.Length ? App(() => cd.Pick(n)) : "no item " + n;
                    var list = All(d.Decor).OfType<AdapterView>().FirstOrDefault(x => x is not AbsSpinner);
                    if (list == null || n < 0 || n >= list.Count) return "no item " + n;
                    return App(() => list.PerformItemClick(list.RowView(n), n, list.RawAdapter.GetItemId(n)));
                case "date":
                    if (d is not DatePickerDialog dp || !DateTime.TryParseExact(arg, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)) return "usage: dialog date YYYY-MM-DD (on a date picker)";
                    dp.Date = date; return null;
            }
            return "usage: dialog positive|negative|neutral|item N|date YYYY-MM-DD";
        }

        static IEnumerable<View> All(View v)
        {
            if (v.Visibility != ViewStates.Visible) yield break;
            yield return v;
            if (v is ViewGroup g) foreach (var c in g.Children.ToList()) foreach (var x in All(c)) yield return x;
        }

        // ID, or ID#k for the k-th visible view with that id (e.g. a button in list row k); the top dialog is searched first.
        static View Find(string spec, out string error)
        {
            error = null;
            int hash = spec.IndexOf('#'), k = 0;
            var name = hash > 0 ? spec.Substring(0, hash) : spec;
            if (hash > 0 && !int.TryParse(spec.Substring(hash + 1), out k)) { error = "bad view " + spec; return null; }
            var roots = new List<View>();
            var d = HostState.VisibleDialogs().LastOrDefault();
            if (d != null) { roots.Add(d.Decor); if (d is AlertDialog ad && ad.CustomTitle != null) roots.Add(ad.CustomTitle); }
            var a = HostState.Top;
            if (a != null) roots.Add(a.Decor);
            var item = a?.OptionsMenu?.All().FirstOrDefault(i => i.IdName == name && i.ActionView != null);
            if (item != null) roots.Add(item.ActionView);
            foreach (var root in roots)
            {
                var hits = All(root).Where(v => Android.Host.HostState.Res != null && AndroidHost.Screen.IdOf(v) == name).ToList();
                if (hits.Count == 0) hits = All(root).Where(v => v.Id <= 0 && v.GetType().Name == name).ToList();   // a view without id by its type, e.g. a dialog's EditText
                if (root == item?.ActionView && hits.Count == 0) hits.Add(root);
                if (k < hits.Count) return hits[k];
                if (hits.Count > 0) { error = $"only {hits.Count} views named {name}"; return null; }
            }
            error = "no view " + name + (d != null ? " (a dialog is open)" : "");
            return null;
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            HostState.Ui?.Quit();
            HostState.Ui = null;
            one.Release();
        }
    }
}
