// Part of the Android host stand-in: starts and finishes activities on the back stack in Android's lifecycle order.
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.Host
{
    internal static class ActivityManager
    {
        public static void Start(Context from, Intent intent, int requestCode)
        {
            var caller = from as Activity;
            var delivered = intent.Delivered();
            HostState.Post(() => Launch(caller, delivered, requestCode));
        }

        static void Launch(Activity caller, Intent intent, int requestCode)
        {
            var type = intent.Component;
            // An intent with no component is only recorded as a host event, whereas Android
            // resolves an implicit intent to a matching activity or throws
            // ActivityNotFoundException.
            if (type == null) { HostState.AddEvent("intent: " + intent); return; }
            var top = HostState.Top;
            var mode = type.GetCustomAttribute<ActivityAttribute>()?.LaunchMode ?? LaunchMode.Multiple;
            // Only SingleInstance reuses a running activity here, whereas Android also routes a
            // SingleTop launch onto a matching top activity through OnNewIntent.
            var existing = mode == LaunchMode.SingleInstance ? HostState.Stack.LastOrDefault(a => a.GetType() == type && !a.finishing) : null;
            if (existing != null)
            {
                if (existing != top)
                {
                    Pause(top);
                    HostState.Stack.Remove(existing); HostState.Stack.Add(existing);
                    Stop(top);
                }
                else Pause(existing);
                existing.DoNewIntent(intent);
                Resume(existing);
                return;
            }
            var act = New(type, intent, requestCode >= 0 ? caller : null, requestCode);
            Pause(top);
            HostState.Stack.Add(act);
            if (Create(act, null) && top != null && top.State == LifeState.Paused) Stop(top);
        }

        static Activity New(Type type, Intent intent, Activity caller, int requestCode)
        {
            var act = (Activity)Activator.CreateInstance(type, true);
            act.Intent = intent; act.Caller = caller; act.RequestCode = requestCode;
            return act;
        }

        // OnCreate (with the saved state, if any), then up to resumed unless the activity finished in OnCreate.
        static bool Create(Activity act, Bundle state)
        {
            act.State = LifeState.Created;
            act.SavedState = state;
            act.DoCreate(state);
            if (act.finishing) { Remove(act); return false; }
            Resume(act);
            return true;
        }

        // A configuration change (the host's `rotate`): the activity is saved, destroyed and created anew with its state.
        public static void Rotate(Activity a)
        {
            var cfg = Android.Content.Res.Resources.Instance.Configuration;
            cfg.Orientation = cfg.Orientation == Android.Content.Res.Orientation.Portrait ? Android.Content.Res.Orientation.Landscape : Android.Content.Res.Orientation.Portrait;
            var changes = a.GetType().GetCustomAttribute<ActivityAttribute>()?.ConfigurationChanges ?? 0;
            // When the activity declares that it handles orientation, this returns with no
            // callback, whereas Android keeps the activity and calls its OnConfigurationChanged
            // instead of recreating it.
            if (changes.HasFlag(ConfigChanges.Orientation)) return;
            Pause(a);
            var state = new Bundle();
            a.DoSave(state);
            a.State = LifeState.Stopped; a.DoStop();
            Destroy(a);
            var n = New(a.GetType(), a.Intent, a.Caller, a.RequestCode);
            foreach (var x in HostState.Stack) if (x.Caller == a) x.Caller = n;
            HostState.Stack[HostState.Stack.IndexOf(a)] = n;
            Create(n, state);
        }

        static void Pause(Activity a)
        {
            if (a == null || a.State != LifeState.Resumed) return;
            a.State = LifeState.Paused;
            Fragments(a, f => f.DoPause());
            a.DoPause();
        }

        static void Stop(Activity a)
        {
            if (a.State < LifeState.Started || a.State >= LifeState.Stopped) return;
            Pause(a);
            if (!a.finishing) a.DoSave(new Bundle());
            a.State = LifeState.Stopped;
            a.DoStop();
        }

        static void Resume(Activity a)
        {
            if (a.State == LifeState.Stopped) a.State = LifeState.Created;
            if (a.State == LifeState.Created)
            {
                a.State = LifeState.Started; a.DoStart();
                var restore = a.SavedState; a.SavedState = null;
                if (restore != null) a.DoRestore(restore);
            }
            if (a.State == LifeState.Started || a.State == LifeState.Paused)
            {
                a.State = LifeState.Resumed;
                a.DoResume();
                View.FocusFirst(a.Decor);
                Fragments(a, f => f.DoResume());
                if (a.OptionsMenu == null) CreateMenu(a);
            }
        }

        static void Fragments(Activity a, Action<Android.Support.V4.App.Fragment> f)
        {
            if (a is Android.Support.V4.App.FragmentActivity fa) foreach (var x in fa.SupportFragmentManager.Active.ToList()) f(x);
        }

        internal static void CreateMenu(Activity a)
        {
            var menu = new HostMenu(a);
            a.OptionsMenu = a.OnCreateOptionsMenu(menu) ? menu : new HostMenu(a);
            a.OnPrepareOptionsMenu(a.OptionsMenu);
        }

        static void Destroy(Activity a)
        {
            if (a.State == LifeState.Destroyed) return;
            a.State = LifeState.Destroyed;
            lock (HostState.Dialogs) HostState.Dialogs.RemoveAll(d => d.Context == a);
            a.DoDestroy();
        }

        public static void Finish(Activity a)
        {
            if (a.finishing) return;
            a.finishing = true;
            HostState.Post(() => Remove(a));
        }

        static void Remove(Activity a)
        {
            if (a.State == LifeState.Destroyed) return;
            bool wasTop = HostState.Top == a;
            if (wasTop) Pause(a);
            HostState.Stack.Remove(a);
            var next = HostState.Top;
            bool delivered = a.Caller == null || a.Caller.State == LifeState.Destroyed;
            if (wasTop && next != null)
            {
                if (next.State == LifeState.Stopped) { next.State = LifeState.Started; next.DoStart(); }
                if (a.Caller == next) { next.DoResult(a.RequestCode, a.ResultCode, a.ResultData); delivered = true; }
                Resume(next);
            }
            if (!delivered) a.Caller.DoResult(a.RequestCode, a.ResultCode, a.ResultData);
            if (a.State >= LifeState.Started) Stop(a);
            Destroy(a);
        }
    }
}
