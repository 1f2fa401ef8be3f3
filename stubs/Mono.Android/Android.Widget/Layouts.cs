// Part of the Android host stand-in: the layout containers and other plain view groups.
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum Orientation { Vertical = 1 }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public virtual Orientation Orientation { get; set; }
        public virtual bool BaselineAligned { get; set; } = true;
        /// <summary>
        /// Gravity is ignored in this stub, whereas Android's LinearLayout uses it to place its
        /// children.
        /// </summary>
        public virtual void SetGravity(GravityFlags gravity) { }
        internal override ViewGroup.LayoutParams NewParams(int width, int height) => new LayoutParams(width, height);

        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public GravityFlags Gravity { get; set; }
            public float Weight { get; set; }
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public virtual bool FillViewport { get; set; }
    }

    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class TableLayout : LinearLayout
    {
        public TableLayout(Context context) : base(context) { }
        public TableLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class TableRow : LinearLayout
    {
        public TableRow(Context context) : base(context) { }
        public TableRow(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { }
        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class DatePicker : FrameLayout
    {
        public DatePicker(Context context) : base(context) { }
        public DatePicker(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class SearchView : LinearLayout
    {
        // The query field inside, as on a phone (id android:id/search_src_text, found by apps via GetIdentifier).
        internal readonly EditText Src;

        public SearchView(Context context) : this(context, null) { }
        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Src = new EditText(context) { ImeOptions = Android.Views.InputMethods.ImeAction.Search, IdName = "search_src_text" };
            Src.Id = Android.Host.HostState.Res?.Id("Id", "android:search_src_text", true) ?? -1;
            AddView(Src);
        }

        public string Query => Src.Text;
        public virtual bool Iconified { get; set; } = true;
        public event EventHandler SearchClick;
        public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;

        public override bool PerformClick()
        {
            Iconified = false;
            SearchClick?.Invoke(this, EventArgs.Empty);
            return base.PerformClick() || SearchClick != null;
        }

        internal bool Submit()
        {
            var e = new QueryTextSubmitEventArgs(false, Query);
            QueryTextSubmit?.Invoke(this, e);
            return e.Handled;
        }

        public class QueryTextSubmitEventArgs : EventArgs
        {
            public QueryTextSubmitEventArgs(bool handled, string query) { Handled = handled; Query = query; }
            public bool Handled { get; set; }
            public string Query { get; }
        }
    }
}
