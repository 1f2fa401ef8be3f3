/*
 * Lists orders with a view-holder pattern, reusing recycled row views and refilling them from
 * lines by position. Each row has a checkbox, shown only when multiple order picking is enabled in
 * the server settings, that records IsSelected on its item. The aux string holds customer-number
 * text. While aux is non-empty, only rows whose customer number contains it stay visible and the
 * others collapse. Checking a row or calling SetActiveCustomer sets aux, and unchecking when no
 * row is left selected clears it.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Logistik.Adapters
{
    public class OrderListAdapter : ArrayAdapter<OrderListAdapterItem>
    {
        private Activity context;
        /// <summary>
        /// GetView and the checkbox handler read this list by position, while the base adapter
        /// keeps its own copy from AddAll. Both are replaced together in DataSource.
        /// </summary>
        List<OrderListAdapterItem> lines;
        /// <summary>
        /// Only reached through TempLines, which creates an empty list the first time it is read.
        /// </summary>
        List<OrderListAdapterItem> tempLines;
        /// <summary>
        /// Empty means no customer filter, so every row is shown.
        /// </summary>
        string aux = string.Empty;
        public List<OrderListAdapterItem> DataSource
        {
            get
            {
                // The getter never returns null: after a null was set, it substitutes a new empty
                // list.
                if (lines == null)
                    lines = new List<OrderListAdapterItem>();
                return lines;
            }
            set
            {
                Clear();
                lines = value;
                if (value != null)
                    AddAll(value.ToArray());

                NotifyDataSetInvalidated();
            }
        }
        public List<OrderListAdapterItem> TempLines
        {
            get
            {
                if (tempLines == null)
                    tempLines = new List<OrderListAdapterItem>();
                return tempLines;
            }
            set
            {
                tempLines = value;
            }
        }
        public OrderListAdapter(Activity context, List<OrderListAdapterItem> lines)
            : base(context, Android.Resource.Layout.SimpleListItem1, lines)
        {
            this.context = context;
            this.lines = lines;
        }

        public override Android.Views.View GetView(int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
        {
            OrderListHolder holder = null;
            OrderListAdapterItem thisline = lines[position];

            // A new view gets its holder and click handler once, and the holder is stored in Tag.
            // A recycled view takes the holder back from Tag, so the handler is not attached a
            // second time.
            if (convertView == null)
            {
                holder = new OrderListHolder();

                convertView = context.LayoutInflater.Inflate(Resource.Layout.OrderListItem, parent, false);

                holder.Ordernr = convertView.FindViewById<TextView>(Resource.Id.ordernoTxt);
                holder.Customernr = convertView.FindViewById<TextView>(Resource.Id.customerNoTxt);
                holder.Customername = convertView.FindViewById<TextView>(Resource.Id.customerNameTxt);
                holder.Info1 = convertView.FindViewById<TextView>(Resource.Id.Info1Txt);
                holder.DeliveryDate = convertView.FindViewById<TextView>(Resource.Id.deliverydateTxt);
                holder.Dispatcher = convertView.FindViewById<TextView>(Resource.Id.dispatcherTxt);
                holder.IsSelected = convertView.FindViewById<CheckBox>(Resource.Id.itemCheckbox);
                // Read only when a row view is created, so views already made keep their checkbox
                // visibility.
                if (!Globals.Instance.ServerGeneralSettings.MultipleOrderPicking)
                    holder.IsSelected.Visibility = ViewStates.Gone;

                // The row index comes from the checkbox Tag, which is rewritten on every bind. A
                // recycled view therefore updates the item it currently shows.
                holder.IsSelected.Click += delegate (object sender, EventArgs e)
                {
                    var index = (int)((CheckBox)sender).Tag;
                    lines[index].IsSelected = holder.IsSelected.Checked;
                    if (holder.IsSelected.Checked)
                    {
                        // Checking a row makes its displayed customer number the filter, so after
                        // the refresh only rows for that customer stay visible.
                        aux = holder.Customernr.Text;
                        lines[index].auxSelected = thisline.CustomerNo;
                    }
                    else
                    {
                        
                        // The filter is cleared only when no item is left selected, which brings
                        // every row back.
                        bool isAnySelected = lines.Where(x => x.IsSelected).ToList().Any();
                        if (!isAnySelected)
                            aux = string.Empty;
                        
                        NotifyDataSetChanged();
                    }
                    NotifyDataSetChanged();
                };

                convertView.Tag = holder;
            }
            else
            {
                holder = (OrderListHolder)convertView.Tag;
            }

            holder.Ordernr.Text = thisline.OrderNo;
            holder.Customernr.Text = thisline.CustomerNo;
            holder.Customername.Text = thisline.CustomerName;
            holder.Info1.Text = thisline.Info1;
            // A null DeliveryDate is shown as the current date in yyyy-MM-dd form.
            holder.DeliveryDate.Text = thisline.DeliveryDate.GetValueOrDefault(DateTime.Now).ToString("yyyy-MM-dd");
            holder.IsSelected.Checked = thisline.IsSelected;
            holder.Dispatcher.Text = thisline.Dispatcher;
            holder.IsSelected.Tag = position;


            // The match uses Contains, not equality. For example, aux "12" keeps rows with
            // customer numbers "12", "120" and "312".
            if (!string.IsNullOrEmpty(aux))
            {
                if (holder.Customernr.Text.Contains(aux))
                {
                    // Every layout is set back to Visible because this view may be recycled from a
                    // row that was collapsed.
                    convertView.FindViewById<RelativeLayout>(Resource.Id.row).Visibility = ViewStates.Visible;
                    convertView.FindViewById<LinearLayout>(Resource.Id.parent_item).Visibility = ViewStates.Visible;
                    convertView.FindViewById<LinearLayout>(Resource.Id.item).Visibility = ViewStates.Visible;
                    convertView.FindViewById<LinearLayout>(Resource.Id.linearLayoutCustomerInfo).Visibility = ViewStates.Visible;
                    convertView.FindViewById<LinearLayout>(Resource.Id.flera_artiklar_KundItem).Visibility = ViewStates.Visible;
                }
                else
                {
                    // All five layouts are hidden so that the filtered-out row takes no space.
                    convertView.FindViewById<RelativeLayout>(Resource.Id.row).Visibility = ViewStates.Gone;
                    convertView.FindViewById<LinearLayout>(Resource.Id.parent_item).Visibility = ViewStates.Gone;
                    convertView.FindViewById<LinearLayout>(Resource.Id.item).Visibility = ViewStates.Gone;
                    convertView.FindViewById<LinearLayout>(Resource.Id.linearLayoutCustomerInfo).Visibility = ViewStates.Gone;
                    convertView.FindViewById<LinearLayout>(Resource.Id.flera_artiklar_KundItem).Visibility = ViewStates.Gone;
                }
            }
            else
            {
                convertView.FindViewById<RelativeLayout>(Resource.Id.row).Visibility = ViewStates.Visible;
                convertView.FindViewById<LinearLayout>(Resource.Id.parent_item).Visibility = ViewStates.Visible;
                convertView.FindViewById<LinearLayout>(Resource.Id.item).Visibility = ViewStates.Visible;
                convertView.FindViewById<LinearLayout>(Resource.Id.linearLayoutCustomerInfo).Visibility = ViewStates.Visible;
                convertView.FindViewById<LinearLayout>(Resource.Id.flera_artiklar_KundItem).Visibility = ViewStates.Visible;
            }

            return convertView;
        }

        /// <summary>
        /// Sets the filter text and redraws; a null or empty value shows all rows.
        /// </summary>
        public void SetActiveCustomer(string pos)
        {
            aux = pos;
            NotifyDataSetChanged();
        }
    }

    /// <summary>
    /// Data for one order row. IsSelected is written by the row's checkbox handler.
    /// </summary>
    public class OrderListAdapterItem
    {
        public string OrderNo { get; set; }
        public string CustomerName { get; set; }
        public string CustomerNo { get; set; }
        public string Info1 { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public string Dispatcher { get; set; }
        public bool IsSelected { get; set; }
        public string auxSelected { get; set; }
        public string WayofDelivery { get; set; }
    }

    /// <summary>
    /// Derives from Java.Lang.Object so it can be stored in a view's Tag.
    /// </summary>
    public class OrderListHolder : Java.Lang.Object
    {
        public TextView Ordernr;
        public TextView Customernr;
        public TextView Customername;
        public TextView Info1;
        public TextView DeliveryDate;
        public CheckBox IsSelected;
        public TextView Dispatcher;
        public LinearLayout rowLayout;
    }
}
