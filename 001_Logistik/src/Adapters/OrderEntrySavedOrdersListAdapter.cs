namespace Logistik.Adapters
{
    using System.Collections.Generic;
    using Android.Content;
    using Android.Graphics;
    using Android.Views;
    using Android.Widget;
    using Logistik.Activities.OrderEntry.ModalView;
    using Logistik.Controllers;
    using Logistik.Helpers;
    using Logistik.Models.OrderEntry;
    using Logistik.Models.OrderEntry.View;
    using static Logistik.OOApplication;
    using Order = Logistik.Models.OrderEntry.Order;

    /// <summary>
    /// List adapter for saved orders, showing order number and customer name per row.
    /// </summary>
    public class OrderEntrySavedOrdersListAdapter : BaseAdapter<Order>
    {
        public List<Order> DataSource;

        private Context context;

        public OrderEntrySavedOrdersListAdapter(Context c, List<Order> OrderList)
        {
            this.context = c;
            this.DataSource = OrderList;
        }

        public override int Count
        {
            get
            {
                // DataSource must not be null; the activity always passes at least an empty list.
                return this.DataSource.Count;
            }
        }

        public override Order this[int position]
        {
            get
            {
                return this.DataSource[position];
            }
        }

        public override long GetItemId(int position)
        {
            // Item ids are row positions, so they change when the list is reloaded.
            return position;
        }

        // create a new ImageView for each item referenced by the Adapter
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View row = convertView;
            /* re-use an existing view, if one is available
             otherwise create a new one*/

            if (row == null)
            {
                row = LayoutInflater.From(this.context).Inflate(Resource.Layout.SavedOrderListItemlayout, parent, false);
            }

            TextView NameText = row.FindViewById<TextView>(Resource.Id.SavedOrderListitemlayout_tvOrder);
            TextView Customer = row.FindViewById<TextView>(Resource.Id.SavedOrderListitemlayout_tvCustomer);

            Order listItem = this.DataSource[position];

            // Text size is twice the numeric font size setting, e.g. a setting of 8 gives size 16.
            var fontvalue = (int)AppSetting.Settings.Font_size * 2;

            NameText.TextSize = fontvalue;
            Customer.TextSize = fontvalue;

            // Get order number
            NameText.Text = listItem.OrderNr;

            // get customer if exist
            // Get customer!
            OrderEntryCustomer objCustomer = SQLiteController.GetCustomer(listItem.CustomerNumber);

            // A local customer only counts as found when its customer number is positive.
            if (objCustomer != null && objCustomer.CustomerNumber > 0)
            {
                Customer.Text = objCustomer.Name;
            }
            else
            {
                // Get from remote - give % to sql like - do first like then equals
                DataMatches dataMatches = new DataMatches();

                // Get customers
                var fakelist = new List<Models.OrderEntry.View.Customer>();

                // This task runs in the background; it is waited for, so the lines below read
                // dataMatches after the task has filled it in.
                var fill = new System.Threading.Tasks.Task(() =>
                {
                    var o = Controllers.ApplicationController.FillOrderContainersForCheckOut(
                                    listItem.Id,
                                    fakelist);

                    o.Wait();

                    OOApplicationData.OrderMatchContainer ordermatch = (OOApplicationData.OrderMatchContainer)o.Result;

                    dataMatches = ordermatch.dataMatches;
                });
                fill.Start();
                fill.Wait();

                // Order customer
                var ordercustomer = dataMatches.OrderCustomer;

                OrderEntryCustomer orderEntryCustomer = SQLiteController.Get_CustomerObject(ordercustomer.Id);

                // A customer missing locally is inserted and then read back so it has its database
                // id.
                if (orderEntryCustomer == null)
                {
                    // Insert new customer into database
                    SQLiteController.CreateCustomer(ordercustomer);

                    // Get entry to assign id
                    // Get new customer by customer number
                    orderEntryCustomer = SQLiteController.GetCustomer(ordercustomer.Id);
                }

                if (orderEntryCustomer != null && orderEntryCustomer.Id > 0)
                {
                    Customer.Text = orderEntryCustomer.Name;
                }
            }

            // Populate view with object
            return row;
        }
    }
}
