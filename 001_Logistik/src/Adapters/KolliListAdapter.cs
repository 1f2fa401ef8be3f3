/*
 * Shows a list of five-value tuples by inflating a row layout for each position, copying the four
 * strings into its text views and the bool into its checkbox. Rows are read from the base
 * ArrayAdapter's own items, which the DataSource setter replaces before telling the list to
 * rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Widget;
using Android.Views;
using Logistik.Helpers;

namespace Logistik.Adapters
{
    public class KolliListAdapter:ArrayAdapter<Tuple<string, string,string,string,bool>>
    {
        private Activity context;
        private IList<Tuple<string, string, string, string,bool>> objects;

        public IList<Tuple<string, string, string, string,bool>> DataSource
        {
            set
            {
                // Clear empties the base adapter's items and AddAll refills them, so later changes
                // to the caller's list are not shown until DataSource is set again. A null value
                // leaves the list empty.
                objects = value;
                Clear();
                if (value != null)
                    AddAll(value.ToArray());

                NotifyDataSetInvalidated();
            }
        }

        public KolliListAdapter(Activity context, IList<Tuple<string, string, string, string,bool>> objects)
            : base(context,Android.Resource.Layout.SimpleListItem1,objects)
        {
            this.context = context;
            this.objects = objects;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // convertView is not reused, so each call inflates a fresh row.
            View item = context.LayoutInflater.Inflate(Resource.Layout.row_textview_line, null);
            var searchItem = GetItem(position);
            item.FindViewById<TextView>(Resource.Id.kollinr).Text = searchItem.Item1;
            item.FindViewById<TextView>(Resource.Id.antal).Text = searchItem.Item2;
            item.FindViewById<TextView>(Resource.Id.artikel).Text = searchItem.Item3;
            item.FindViewById<TextView>(Resource.Id.addOrRemove).Text = searchItem.Item4;
            item.FindViewById<CheckBox>(Resource.Id.itemCheckbox).Checked = searchItem.Item5;

            return item;
        }
    }
}
