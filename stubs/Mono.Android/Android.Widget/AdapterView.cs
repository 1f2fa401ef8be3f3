// Part of the Android host stand-in: adapter views, which show their adapter's rows by calling GetView as Android does.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Host;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public abstract class AdapterView : ViewGroup
    {
        /// <summary>
        /// Up to this many rows from First are rendered, whatever the screen size, whereas
        /// Android's list views create only the rows that fit the visible area.
        /// </summary>
        internal const int Window = 50;
        internal int First;
        internal readonly List<int> RowPositions = new();
        int selected = -1, notified = -1;
        bool dirty, laying;

        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        internal abstract IAdapter RawAdapter { get; }
        internal virtual bool Selects => false;

        public virtual int Count => RawAdapter?.Count ?? 0;
        public virtual int SelectedItemPosition => selected;
        public virtual Java.Lang.Object SelectedItem => selected >= 0 && selected < Count ? RawAdapter.GetItem(selected) : null;
        public virtual Java.Lang.Object GetItemAtPosition(int position) => position >= 0 && position < Count ? RawAdapter.GetItem(position) : null;
        public abstract void SetSelection(int position);

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public virtual bool PerformItemClick(View view, int position, long id)
        {
            if (ItemClick == null) return false;
            ItemClick(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        internal bool PerformItemLongClick(View view, int position, long id)
        {
            if (ItemLongClick == null) return false;
            var e = new ItemLongClickEventArgs(true, this, view, position, id);
            ItemLongClick(this, e);
            return e.Handled;
        }

        internal void Select(int position) { selected = position; Invalidate(); }

        internal void SwapAdapter(IAdapter old, IAdapter now)
        {
            if (old is BaseAdapter o) o.Changed -= Invalidate;
            if (now is BaseAdapter n) n.Changed += Invalidate;
            First = 0;
            selected = Selects && now != null && now.Count > 0 ? 0 : -1;
            Invalidate();
        }

        // Android lays out after the current message; so does the host. A change an adapter notifies from inside
        // its own GetView (during this view's layout) would re-lay out every frame on a phone; the pass under way shows it.
        internal void Invalidate()
        {
            if (dirty || laying) return;
            dirty = true;
            HostState.Post(Layout);
        }

        internal void Layout()
        {
            dirty = false;
            foreach (var c in Children) c.parent = null;
            Children.Clear(); RowPositions.Clear();
            var a = RawAdapter;
            int n = a?.Count ?? 0;
            if (selected >= n) selected = n - 1;
            if (Selects && selected < 0 && n > 0) selected = 0;
            if (First >= n) First = Math.Max(0, n - Window);
            laying = true;
            try
            {
                if (Selects) { if (selected >= 0) AddRow(selected); }
                else for (int i = First; i < Math.Min(n, First + Window); i++) AddRow(i);
            }
            finally { laying = false; }
            RaiseLayoutChange();
            if (Selects && selected != notified)
            {
                notified = selected;
                if (selected >= 0) ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, RowView(selected), selected, a.GetItemId(selected)));
            }
        }

        void AddRow(int i)
        {
            // convertView is always null in this stub, so the adapter builds a fresh row view on
            // every layout, whereas Android passes recycled row views back for reuse.
            var v = RawAdapter.GetView(i, null, this);
            if (v == null) return;
            v.parent?.Children.Remove(v);
            v.parent = this;
            Children.Add(v); RowPositions.Add(i);
        }

        // The row view for a position (rendering it when it is outside the shown window).
        internal View RowView(int position)
        {
            int k = RowPositions.IndexOf(position);
            return k >= 0 ? Children[k] : RawAdapter?.GetView(position, null, this);
        }

        internal void ScrollTo(int position)
        {
            if (position < First || position >= First + Window) { First = Math.Max(0, position); Invalidate(); }
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemLongClickEventArgs : EventArgs
        {
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id) { Handled = handled; Parent = parent; View = view; Position = position; Id = id; }
            public bool Handled { get; set; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    public abstract class AdapterView<T> : AdapterView where T : IAdapter
    {
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public abstract T Adapter { get; set; }
        internal override IAdapter RawAdapter => Adapter;
    }

    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        IListAdapter adapter;
        protected AbsListView(Context context) : base(context) { }
        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public override IListAdapter Adapter
        {
            get => adapter;
            set { var old = adapter; adapter = value; SwapAdapter(old, value); }
        }

        public override void SetSelection(int position) => ScrollTo(position);
        /// <summary>
        /// Jumps at once by moving the window start, whereas Android animates the scroll.
        /// </summary>
        public virtual void SmoothScrollToPosition(int position) => ScrollTo(position);
        public virtual void InvalidateViews() => Invalidate();
    }

    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public override IListAdapter Adapter { get => base.Adapter; set => base.Adapter = value; }
        public virtual bool ItemsCanFocus { get; set; }
    }

    public class GridView : AbsListView
    {
        public GridView(Context context) : base(context) { }
        public GridView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public override IListAdapter Adapter { get => base.Adapter; set => base.Adapter = value; }
    }

    public abstract class AbsSpinner : AdapterView<ISpinnerAdapter>
    {
        ISpinnerAdapter adapter;
        protected AbsSpinner(Context context) : base(context) { }
        protected AbsSpinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
        internal override bool Selects => true;

        public override ISpinnerAdapter Adapter
        {
            get => adapter;
            set { var old = adapter; adapter = value; SwapAdapter(old, value); }
        }

        public override void SetSelection(int position) => Select(position);
        public virtual void SetSelection(int position, bool animate) => Select(position);
    }

    public class Spinner : AbsSpinner
    {
        public Spinner(Context context) : base(context) { }
        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }

        // Opens the choice list as a dialog on the host's dialog stack (`dialog item N` picks one).
        public override bool PerformClick()
        {
            if (Adapter == null) return false;
            var items = Enumerable.Range(0, Adapter.Count).Select(i => Adapter.GetItem(i)?.ToString() ?? "").ToArray();
            new Android.App.ChoiceDialog(Context, items, SetSelection).Show();
            return true;
        }
    }
}
