/*
 * List adapter that shows orders with their number, customer number and name, delivery date and
 * dispatcher. Each row is inflated once and a holder with its text views is cached in the row's
 * Tag, so recycled rows skip the view lookups. The DataSource setter replaces both the
 * ArrayAdapter contents and the lines list that GetView indexes, keeping the two in step.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Logistik.Activities;
using Logistik.Helpers;
using Logistik.Models;

namespace Logistik.Adapters
{
    public class DeliverySignature_SearchOrders_ListAdapter : ArrayAdapter<OrderModel>
    {
        private Activity context;
        /// <summary>
        /// GetView reads items from this list by position, so it must hold the same items, in the
        /// same order, as the ArrayAdapter's own storage.
        /// </summary>
        private List<OrderModel> lines = null;

        public List<OrderModel> DataSource
        {
            // The getter creates an empty list on demand, so callers never get null back.
            get
            {
                if (lines == null)
                    lines = new List<OrderModel>();
                return lines;
            }
            set
            {
                // Setting null empties the adapter and leaves lines null until the getter is next
                // called.
                Clear();
                lines = value;
                if (value != null)
                    AddAll(value.ToArray());
                NotifyDataSetInvalidated();
            }
        }


        private string aux = string.Empty;

        public DeliverySignature_SearchOrders_ListAdapter(Activity context, List<OrderModel> lines)
            : base(context, Android.Resource.Layout.SimpleListItem1, lines)
        {
            this.context = context;
            this.lines = lines;
        }

        protected override void Dispose(bool nested)
        {
            context = null;
            base.Dispose(false);
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            DeliveryOrderListHolder holder;

            OrderModel prod = lines[position];

            // A new row is inflated only when there is no recycled view; otherwise the cached
            // holder is taken from the Tag.
            if (convertView == null)
            {
                holder = new DeliveryOrderListHolder();
                convertView = context.LayoutInflater.Inflate(Resource.Layout.DeliverySignature_SearchOrderList_Rows, parent, false);

                //Order and customer information
                holder.Ordernr = convertView.FindViewById<TextView>(Resource.Id.Receivelistrow_ordernr);
                holder.Customernr = convertView.FindViewById<TextView>(Resource.Id.Receivelistrow_Customernr);
                holder.Customername = convertView.FindViewById<TextView>(Resource.Id.Receivelistrow_customername);

                // Delivery Date
                holder.DeliveryDate = convertView.FindViewById<TextView>(Resource.Id.Receivelistrow_deliverydate);

                // Dispatcher
                holder.DispatcherName = convertView.FindViewById<TextView>(Resource.Id.Receivelistrow_Dispatcher);

                convertView.Tag = holder;
            }
            else
                holder = (DeliveryOrderListHolder)convertView.Tag;


            holder.Ordernr.Text = prod.OrderNo.ToString();
            holder.Customernr.Text = prod.CustomerNo;
            holder.Customername.Text = prod.CustomerName;
            // The date is shown as four-digit year, month and day separated by dashes.
            holder.DeliveryDate.Text = prod.DeliveryDate.ToString("yyyy-MM-dd");
            holder.DispatcherName.Text = prod.Dispatcher;

            return convertView;
        }
    }

    /// <summary>
    /// Derives from Java.Lang.Object because View.Tag stores only Java objects.
    /// </summary>
    public class DeliveryOrderListHolder : Java.Lang.Object
    {
        public TextView Ordernr;
        public TextView Customernr;
        public TextView Customername;
        public TextView Info1;
        public TextView DeliveryDate;
        public TextView DispatcherName;
    }
}
