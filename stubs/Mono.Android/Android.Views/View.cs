// Part of the Android host stand-in: View with its state (id, visibility, enabled, focus, tag) and events.
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public interface IViewParent : Android.Runtime.IJavaObject
    {
        IViewParent Parent { get; }
    }

    public class View : Java.Lang.Object
    {
        internal ViewGroup parent;
        internal string IdName;
        bool focused;

        public View(Context context) { Context = context; }
        public View(Context context, IAttributeSet attrs) : this(context) { }

        public Context Context { get; }
        public virtual int Id { get; set; } = -1;
        public IViewParent Parent => parent;
        ViewStates visibility;
        // Showing or hiding (to or from Gone) requests a layout pass, as on Android.
        public virtual ViewStates Visibility
        {
            get => visibility;
            set { bool relayout = (visibility == ViewStates.Gone) != (value == ViewStates.Gone); visibility = value; if (relayout) Android.Host.HostState.Post(RaiseLayoutChange); }
        }
        public virtual bool Enabled { get; set; } = true;
        public virtual Java.Lang.Object Tag { get; set; }
        public virtual bool Clickable { get; set; }
        public virtual bool Focusable { get; set; }
        public virtual bool FocusableInTouchMode { get; set; }
        public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }
        /// <summary>
        /// Gives a new binder on every read, even for a view outside any window, where Android
        /// returns the window's single token, or null when the view is detached.
        /// </summary>
        public virtual Android.OS.IBinder WindowToken => new Android.OS.Binder();
        public virtual bool HasFocus => focused;
        /// <summary>
        /// No measuring is done: a positive layout width is used, and anything else gives 480, so
        /// MatchParent (-1) reads as 480.
        /// </summary>
        public int Width => LayoutParameters?.Width > 0 ? LayoutParameters.Width : 480;

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<KeyEventArgs> KeyPress;
        public event EventHandler<FocusChangeEventArgs> FocusChange;
        public event EventHandler<LayoutChangeEventArgs> LayoutChange;

        internal View Root { get { View v = this; while (v.parent != null) v = v.parent; return v; } }

        internal virtual View FindViewTraversal(int id) => id == Id ? this : null;
        /// <summary>
        /// An id of -1 matches any view left without an id, where Android returns null for that id.
        /// </summary>
        public View FindViewById(int id) => FindViewTraversal(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewTraversal(id);

        public virtual bool PerformClick()
        {
            if (Click == null) return false;
            Click(this, EventArgs.Empty);
            return true;
        }

        public virtual bool PerformLongClick()
        {
            var e = new LongClickEventArgs(true);
            if (LongClick == null) return false;
            LongClick(this, e);
            return e.Handled;
        }

        // Key delivery as Android does it: the key listener (KeyPress) first; returns whether it was handled.
        internal virtual bool DispatchKey(KeyEvent e)
        {
            if (KeyPress == null) return false;
            var a = new KeyEventArgs(true, e.KeyCode, e);
            KeyPress(this, a);
            return a.Handled;
        }

        /// <summary>
        /// Only this view's own visibility is checked, not Focusable or FocusableInTouchMode, where
        /// Android refuses views that cannot take focus.
        /// </summary>
        public bool RequestFocus()
        {
            if (Visibility != ViewStates.Visible) return false;
            var old = Focused(Root);
            if (old == this) return true;
            if (old != null) old.SetFocus(false);
            SetFocus(true);
            return true;
        }

        public bool RequestFocusFromTouch() => RequestFocus();
        public virtual void ClearFocus() { if (focused) SetFocus(false); }

        void SetFocus(bool f)
        {
            focused = f;
            FocusChange?.Invoke(this, new FocusChangeEventArgs(f));
        }

        // Android's initial focus: the first visible, enabled view focusable in touch mode (an EditText) gets it.
        internal static void FocusFirst(View root)
        {
            if (Focused(root) != null) return;
            static View First(View v)
            {
                if (v.Visibility != ViewStates.Visible) return null;
                if (v.Enabled && (v is Android.Widget.EditText || v.FocusableInTouchMode)) return v;
                return v is ViewGroup g && v is not Android.Widget.AdapterView ? g.Children.Select(First).FirstOrDefault(x => x != null) : null;
            }
            First(root)?.RequestFocus();
        }

        internal static View Focused(View v)
        {
            if (v.focused) return v;
            if (v is ViewGroup g) foreach (var c in g.Children) { var f = Focused(c); if (f != null) return f; }
            return null;
        }

        // A layout pass lays out the view and its ancestors (a requested layout goes up the tree); views under a Gone one are not laid out.
        internal void RaiseLayoutChange()
        {
            for (View v = this; v != null; v = v.parent)
            {
                bool shown = true;
                for (View u = v; u != null && shown; u = u.parent) shown = u.visibility != ViewStates.Gone;
                if (shown) v.LayoutChange?.Invoke(v, new LayoutChangeEventArgs());
            }
        }

        /// <summary>
        /// These do nothing: no background, padding, scroll position or redraw is kept.
        /// </summary>
        public virtual void SetBackgroundColor(Color color) { }
        public virtual void SetBackgroundResource(int resid) { }
        public virtual void SetBackgroundDrawable(Drawable background) { }
        public virtual void SetPadding(int left, int top, int right, int bottom) { }
        public virtual void ScrollTo(int x, int y) { }
        public virtual void Invalidate() { }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) { Handled = handled; }
            public bool Handled { get; set; }
        }

        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
            public bool Handled { get; set; }
            public Keycode KeyCode { get; }
            public KeyEvent Event { get; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
            public bool HasFocus { get; }
        }

        public class LayoutChangeEventArgs : EventArgs { }
    }
}
