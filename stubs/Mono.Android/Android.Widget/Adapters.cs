// Part of the Android host stand-in: adapter interfaces, BaseAdapter and ArrayAdapter.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public interface IAdapter : Android.Runtime.IJavaObject
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter { }

    public interface ISpinnerAdapter : IAdapter { }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        internal event Action Changed;

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual void NotifyDataSetChanged() => Changed?.Invoke();
        public virtual void NotifyDataSetInvalidated() => Changed?.Invoke();
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public BaseAdapter() { }
        public abstract T this[int position] { get; }
        public override Java.Lang.Object GetItem(int position) => Java.Lang.Object.Wrap(this[position]);
    }

    public class ArrayAdapter : BaseAdapter
    {
        internal readonly List<object> Items;
        readonly int resource;

        public ArrayAdapter(Context context, int textViewResourceId, IList objects) : this(context, textViewResourceId, (IEnumerable)objects) { }

        internal ArrayAdapter(Context context, int resource, IEnumerable objects)
        {
            Context = context;
            this.resource = resource;
            Items = objects?.Cast<object>().ToList() ?? new List<object>();
        }

        public Context Context { get; }
        public override int Count => Items.Count;
        public override Java.Lang.Object GetItem(int position) => Java.Lang.Object.Wrap(Items[position]);
        public override long GetItemId(int position) => position;
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var v = convertView ?? LayoutInflater.From(Context).Inflate(resource, parent, false);
            var tv = v as TextView ?? v.FindViewById(Android.Resource.Id.Text1) as TextView ?? FirstText(v)
                ?? throw new InvalidOperationException("ArrayAdapter requires the resource ID to be a TextView");
            tv.Text = Items[position]?.ToString() ?? "";
            return v;
        }

        static TextView FirstText(View v) => v as TextView ?? (v as ViewGroup)?.Children.Select(FirstText).FirstOrDefault(t => t != null);

        /// <summary>
        /// The resource is ignored in this stub, whereas Android's ArrayAdapter uses it to inflate
        /// the drop-down rows of a spinner.
        /// </summary>
        public virtual void SetDropDownViewResource(int resource) { }
        public virtual void Clear() { Items.Clear(); NotifyDataSetChanged(); }
        public virtual int GetPosition(Java.Lang.Object item) { var u = Java.Lang.Object.Unwrap(item); return Items.FindIndex(x => Equals(x, u)); }

        public static ArrayAdapter CreateFromResource(Context context, int textArrayResId, int textViewResId)
            => new ArrayAdapter<string>(context, textViewResId, context.Resources.GetStringArray(textArrayResId));
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) : base(context, textViewResourceId, (IEnumerable)objects) { }
        public ArrayAdapter(Context context, int textViewResourceId, T[] objects) : base(context, textViewResourceId, (IEnumerable)objects) { }

        public new T GetItem(int position) => (T)Items[position];
        public int GetPosition(T item) => Items.FindIndex(x => Equals(x, item));
        public void Add(T item) { Items.Add(item); NotifyDataSetChanged(); }
        public void AddAll(ICollection<T> collection) { Items.AddRange(collection.Cast<object>()); NotifyDataSetChanged(); }
    }
}
