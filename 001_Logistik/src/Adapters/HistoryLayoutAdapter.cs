using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;

namespace Logistik.Adapters
{
    /// <summary>
    /// Adapter for the history lists of inventory and delivery out: article number, quantity,
    /// date and mode text, and in Item5 the drawable of the row's report state (reported, kept on
    /// the device, failed).
    /// </summary>
    public class HistoryLayoutAdapter : ArrayAdapter<Tuple<string, string, string, string, int>>
    {
        private Activity context;

        public IList<Tuple<string, string, string, string, int>> DataSource
        {
            set
            {
                Clear();
                if (value != null)
                    AddAll(value.ToArray());

                NotifyDataSetInvalidated();
            }
        }

        public HistoryLayoutAdapter(Activity context, IList<Tuple<string, string, string, string, int>> objects)
            : base(context, Android.Resource.Layout.SimpleListItem1, objects)
        {
            this.context = context;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View item = context.LayoutInflater.Inflate(Resource.Layout.HistoryLayout, null);
            var row = GetItem(position);
            item.FindViewById<TextView>(Resource.Id.artnrHistoryTxt).Text = row.Item1;
            item.FindViewById<TextView>(Resource.Id.QuantityHistoryTxt).Text = row.Item2;
            item.FindViewById<TextView>(Resource.Id.DateHistoryTxt).Text = row.Item3;
            item.FindViewById<TextView>(Resource.Id.ModesTxt).Text = row.Item4;
            item.FindViewById<ImageView>(Resource.Id.imageView1).SetImageResource(row.Item5);
            return item;
        }
    }
}
