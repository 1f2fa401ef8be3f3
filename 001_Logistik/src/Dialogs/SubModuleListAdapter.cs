/*
 * Shows one row per picked sub-item of the list it is given. GetView inflates the row layout and
 * copies the item's quantity, batch, best-before date, serial number and SSCC into its text views.
 * An item's id is its position, so ids move when the list is reordered.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using Logistik.Helpers;
using Logistik.Models;

namespace Logistik.Dialogs
{
    /// <summary>
    /// Adapter for the picked units or lots of the current order line: quantity, batch number,
    /// best-before date, serial number and SSCC.
    /// </summary>
    public class SubModuleListAdapter : BaseAdapter<OrderSubModule>
    {
        private Activity context;
        private List<OrderSubModule> objects;

        public SubModuleListAdapter(Activity context, List<OrderSubModule> objects)
        {
            this.context = context;
            // A null list becomes an empty one, so Count is 0 and no rows show.
            this.objects = objects ?? new List<OrderSubModule>();
        }

        public override OrderSubModule this[int position] => objects[position];

        public override int Count => objects.Count;

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A new row is inflated on every call; convertView is not reused.
            View item = context.LayoutInflater.Inflate(Resource.Layout.subModuleRowLayout, null);
            var sub = objects[position];
            item.FindViewById<TextView>(Resource.Id.txtQuantity).Text = sub.PickedItems.ToStringCultureInfo();
            item.FindViewById<TextView>(Resource.Id.artbatchnr).Text = sub.BatchNumber;
            item.FindViewById<TextView>(Resource.Id.bestBeforeTxt).Text = sub.BestBefore;
            item.FindViewById<TextView>(Resource.Id.artserialnr).Text = sub.SerialNumber;
            item.FindViewById<TextView>(Resource.Id.artSSCCnr).Text = sub.SSCC;
            return item;
        }
    }
}
