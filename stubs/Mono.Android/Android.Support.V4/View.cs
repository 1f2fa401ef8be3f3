// Part of the Android host stand-in: PagerAdapter and ViewPager (keeps the current page and its neighbours alive).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Support.V4.App;
using Android.Util;

namespace Android.Support.V4.View
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
        public virtual void NotifyDataSetChanged() => Changed?.Invoke();
        internal event Action Changed;
    }

    public class ViewPager : Android.Views.ViewGroup
    {
        PagerAdapter adapter;
        int current;
        readonly Dictionary<int, Fragment> pages = new();

        public ViewPager(Context context) : base(context) { }
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public virtual PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null) adapter.Changed -= Populate;
                foreach (var p in pages.Values) p.Detach();
                pages.Clear();
                adapter = value;
                current = 0;
                if (adapter != null) adapter.Changed += Populate;
                Populate();
            }
        }

        public virtual int CurrentItem { get => current; set => SetCurrentItem(value, true); }

        /// <summary>
        /// smoothScroll is ignored, and the page switches at once.
        /// </summary>
        public virtual void SetCurrentItem(int item, bool smoothScroll)
        {
            if (adapter == null) return;
            item = Math.Max(0, Math.Min(item, adapter.Count - 1));
            bool changed = item != current;
            current = item;
            Populate();
            if (changed) PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
        }

        // Instantiates pages current-1..current+1 (the default offscreen limit), shows the current one.
        void Populate()
        {
            foreach (var c in Children) c.parent = null;
            Children.Clear();
            if (adapter == null) return;
            int n = adapter.Count;
            foreach (var k in pages.Keys.Where(k => k < current - 1 || k > current + 1 || k >= n).ToList()) { pages[k].Detach(); pages.Remove(k); }
            var fm = (Context as FragmentActivity)?.SupportFragmentManager;
            for (int i = Math.Max(0, current - 1); i <= Math.Min(n - 1, current + 1); i++)
            {
                if (pages.ContainsKey(i) || fm == null) continue;
                // Pages come only from a FragmentStatePagerAdapter in a FragmentActivity; any
                // other adapter shows nothing, where Android asks the adapter to instantiate each
                // item.
                var f = (adapter as FragmentStatePagerAdapter)?.GetItem(i);
                if (f == null) continue;
                pages[i] = f;
                f.UserVisibleHint = i == current;
                f.Attach(fm, this);
            }
            foreach (var (i, f) in pages) if (f.UserVisibleHint != (i == current)) f.UserVisibleHint = i == current;
            if (pages.TryGetValue(current, out var cur) && cur.View != null) { cur.View.parent?.RemoveView(cur.View); AddView(cur.View); }
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position) { Position = position; }
            public int Position { get; }
        }
    }
}
