/*
 * Binds triples of article number, name and stock place to a list, inflating the inventory row
 * layout for each position. Setting DataSource replaces the adapter's items and invalidates the
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;

namespace Logistik.Adapters
{
    /// <summary>
    /// Adapter for the article chooser shown when a search or scan finds several articles: article
    /// number, name and stock place.
    /// </summary>
    public class InventoryAdapter : ArrayAdapter<Tuple<string, string, string>>
    {
        private Activity context;

        public IList<Tuple<string, string, string>> DataSource
        {
            set
            {
                // Clear empties the adapter's own item store, and a null value leaves the list
                // empty instead of throwing.
                Clear();
                if (value != null)
                    AddAll(value.ToArray());

                NotifyDataSetInvalidated();
            }
        }

        public InventoryAdapter(Activity context, IList<Tuple<string, string, string>> objects)
            : base(context, Android.Resource.Layout.SimpleListItem1, objects)
        {
            this.context = context;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Each call inflates a fresh row and ignores convertView, so no view state carries
            // over between positions.
            View item = context.LayoutInflater.Inflate(Resource.Layout.InventoryLayout, null);
            // GetItem reads from the items the base adapter holds, which DataSource replaces.
            var row = GetItem(position);
            item.FindViewById<TextView>(Resource.Id.artnrInv).Text = row.Item1;
            item.FindViewById<TextView>(Resource.Id.artnameInv).Text = row.Item2;
            item.FindViewById<TextView>(Resource.Id.StockPlace).Text = row.Item3;
            return item;
        }
    }
}
