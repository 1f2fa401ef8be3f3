// Part of the Android host stand-in: Dialog, shown on the host's dialog stack.
using System;
using Android.Content;
using Android.Host;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class Dialog : Java.Lang.Object
    {
        internal readonly FrameLayout Decor;
        internal string TitleText;
        internal bool Cancelable = true;
        Window window;

        public Dialog(Context context) { Context = context; Decor = new FrameLayout(context); }
        /// <summary>
        /// The theme id is ignored in this stub, whereas Android builds the dialog with that theme.
        /// </summary>
        public Dialog(Context context, int themeResId) : this(context) { }

        public Context Context { get; }
        public virtual bool IsShowing { get { lock (HostState.Dialogs) return HostState.Dialogs.Contains(this); } }
        public virtual Window Window => window ??= new HostWindow();
        public event EventHandler CancelEvent;
        public event EventHandler<DialogKeyEventArgs> KeyPress;

        public virtual void Show()
        {
            lock (HostState.Dialogs) { if (HostState.Dialogs.Contains(this)) return; HostState.Dialogs.Add(this); }
            View.FocusFirst(Decor);
        }

        public virtual void Hide() => Dismiss();

        public virtual void Dismiss() { lock (HostState.Dialogs) HostState.Dialogs.Remove(this); }

        public virtual void Cancel()
        {
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        public void SetTitle(string title) => TitleText = title;
        public virtual void SetCancelable(bool flag) => Cancelable = flag;
        /// <summary>
        /// An empty body here, whereas Android keeps the flag and cancels the dialog on a touch
        /// outside it.
        /// </summary>
        public virtual void SetCanceledOnTouchOutside(bool cancel) { }
        public virtual void OnBackPressed() { if (Cancelable) Cancel(); }

        public virtual void SetContentView(int layoutResID)
        {
            Decor.RemoveAllViews();
            LayoutInflater.From(Context).Inflate(layoutResID, Decor, true);
        }

        public virtual void SetContentView(View view)
        {
            Decor.RemoveAllViews();
            Decor.AddView(view);
        }

        public virtual View FindViewById(int id) => Decor.FindViewTraversal(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        // The back key as Android delivers it to a dialog: its key listener, the focused view's, then OnBackPressed on key up.
        internal void BackKey()
        {
            bool tracking = false;
            foreach (var action in new[] { KeyEventActions.Down, KeyEventActions.Up })
            {
                var ev = new KeyEvent(action, Keycode.Back);
                var args = new DialogKeyEventArgs(true, Keycode.Back, ev);
                if (KeyPress != null) { KeyPress(this, args); if (args.Handled) continue; }
                var f = View.Focused(Decor);
                if (f != null && f.DispatchKey(ev)) continue;
                if (action == KeyEventActions.Down) tracking = true;
                else if (tracking) OnBackPressed();
            }
        }
    }
}
