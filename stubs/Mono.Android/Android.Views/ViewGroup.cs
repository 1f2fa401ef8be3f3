// Part of the Android host stand-in: ViewGroup (a view with children) and its layout parameters.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;

namespace Android.Views
{
    public abstract class ViewGroup : View, IViewParent
    {
        internal readonly List<View> Children = new();

        protected ViewGroup(Context context) : base(context) { }
        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

        IViewParent IViewParent.Parent => Parent;
        public virtual int ChildCount => Children.Count;
        public event EventHandler<ChildViewRemovedEventArgs> ChildViewRemoved;

        public virtual View GetChildAt(int index) => index >= 0 && index < Children.Count ? Children[index] : null;
        public virtual void AddView(View child) => AddView(child, -1);

        internal virtual LayoutParams NewParams(int width, int height) => new MarginLayoutParams(width, height);

        public virtual void AddView(View child, int index)
        {
            child.LayoutParameters ??= NewParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
            if (child.parent != null) throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.parent = this;
            if (index < 0 || index > Children.Count) Children.Add(child); else Children.Insert(index, child);
            RaiseLayoutChange();
        }

        public virtual void RemoveView(View view)
        {
            if (!Children.Remove(view)) return;
            view.parent = null;
            ChildViewRemoved?.Invoke(this, new ChildViewRemovedEventArgs(view));
            RaiseLayoutChange();
        }

        public virtual void RemoveAllViews() { foreach (var c in Children.ToList()) RemoveView(c); }

        internal override View FindViewTraversal(int id)
        {
            if (id == Id) return this;
            foreach (var c in Children) { var v = c.FindViewTraversal(id); if (v != null) return v; }
            return null;
        }

        public class ChildViewRemovedEventArgs : EventArgs
        {
            public ChildViewRemovedEventArgs(View child) { Child = child; }
            public View Child { get; }
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            /// <summary>
            /// Margins are ignored in this stub, whereas Android's MarginLayoutParams stores them
            /// in its margin fields for the parent's layout pass.
            /// </summary>
            public virtual void SetMargins(int left, int top, int right, int bottom) { }
        }
    }
}
