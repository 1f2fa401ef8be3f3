// Part of the Android host stand-in: Activity (lifecycle driven by the host's ActivityManager on the UI thread).
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1 }

    public class Activity : ContextThemeWrapper
    {
        internal LifeState State;
        internal bool finishing, backTracking;
        internal Activity Caller;
        internal int RequestCode = -1;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;
        internal Bundle SavedState;
        internal HostMenu OptionsMenu;
        internal readonly FrameLayout Decor;
        readonly Dictionary<int, Dialog> managedDialogs = new();
        Intent intent;
        string title;
        ActionBar actionBar;
        Window window;

        public Activity() { Decor = new FrameLayout(this); }

        public virtual Intent Intent { get => intent; set => intent = value; }
        public virtual ActionBar ActionBar => actionBar ??= new HostActionBar();
        public Application Application => HostState.App;
        public virtual MenuInflater MenuInflater => new MenuInflater(this);
        public virtual LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public virtual Window Window => window ??= new HostWindow();
        public virtual IWindowManager WindowManager => Android.Views.WindowManager.Instance;
        public bool IsFinishing => finishing;

        public string Title
        {
            get => title ?? HostState.Res?.Resolve(GetType().GetCustomAttribute<ActivityAttribute>()?.Label) ?? GetType().Name;
            set => title = value;
        }
        public virtual void SetTitle(int titleId) => Title = GetString(titleId);

        /// <summary>
        /// Always returns true without recording the feature, whereas Android's Activity applies
        /// the requested feature to its window.
        /// </summary>
        public bool RequestWindowFeature(WindowFeatures featureId) => true;

        public void RunOnUiThread(Action action)
        {
            if (HostState.Ui == null || HostState.Ui.IsCurrent) action(); else HostState.Ui.Post(action);
        }

        public virtual View FindViewById(int id) => Decor.FindViewTraversal(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public virtual void SetContentView(int layoutResID)
        {
            Decor.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, Decor, true);
        }

        public virtual void SetContentView(View view)
        {
            Decor.RemoveAllViews();
            Decor.AddView(view);
        }

        public virtual void Finish() => ActivityManager.Finish(this);
        public virtual void StartActivityForResult(Intent intent, int requestCode) => ActivityManager.Start(this, intent, requestCode);
        public void SetResult(Result resultCode) { ResultCode = resultCode; ResultData = null; }
        public void SetResult(Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual Dialog OnCreateDialog(int id) => null;

        public virtual void OnBackPressed() => Finish();
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual bool OnMenuItemSelected(int featureId, IMenuItem item) => OnOptionsItemSelected(item);

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back) { backTracking = true; return true; }
            return false;
        }

        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back && backTracking) { backTracking = false; OnBackPressed(); return true; }
            return false;
        }

        public void ShowDialog(int id)
        {
            // The dialog is made once per id and reused; unlike Android, no OnPrepareDialog step
            // runs before each show.
            if (!managedDialogs.TryGetValue(id, out var d) || d == null) managedDialogs[id] = d = OnCreateDialog(id);
            d?.Show();
        }

        internal HostActionMode ActionModeNow;

        public virtual ActionMode StartActionMode(ActionMode.ICallback callback)
        {
            ActionModeNow?.Finish();
            var mode = new HostActionMode(this, callback);
            if (!callback.OnCreateActionMode(mode, mode.Menu)) return null;
            callback.OnPrepareActionMode(mode, mode.Menu);
            return ActionModeNow = mode;
        }

        // Lifecycle entry points for the ActivityManager (the protected callbacks are not reachable from it otherwise).
        internal void DoCreate(Bundle b) => OnCreate(b);
        internal void DoRestore(Bundle b) => OnRestoreInstanceState(b);
        internal void DoStart() => OnStart();
        internal void DoResume() => OnResume();
        internal void DoPause() => OnPause();
        internal void DoStop() => OnStop();
        internal void DoDestroy() => OnDestroy();
        internal void DoSave(Bundle b) => OnSaveInstanceState(b);
        internal void DoResult(int code, Result r, Intent data) => OnActivityResult(code, r, data);
        internal void DoNewIntent(Intent i) => OnNewIntent(i);
    }

    internal enum LifeState { Initial, Created, Started, Resumed, Paused, Stopped, Destroyed }
}
