/*
 * Lists the orders saved in the local SQLite store and lets the user reopen one or delete them
 * all. OnResume reloads the list each time the screen comes back, so the adapter matches the
 * database. Tapping a row does three things: it stores the order id in the shared
 * OOApplicationData order state, fetches that order's customer remotely into the same state, and
 * starts the order screen that matches the global order mode. Deleting all orders first asks for
 * confirmation through a dialog kept in a field, then dismisses each stored order through
 * OrderHelper and reloads the list.
 */
namespace Logistik.Activities.OrderEntry
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Views;
    using Android.Widget;
    using Logistik.Activities.OrderEntry.ModalView;
    using Logistik.Adapters;
    using Logistik.Controllers;
    using Logistik.Helpers;
    using Logistik.Models.OrderEntry;
    using Logistik.Models.OrderEntry.View;
    using static Logistik.OOApplication;
    using static Android.App.ActionBar;
    using static Android.Widget.AdapterView;

    [Activity(Label = "Sparade order")]
    public class SavedOrdersListOrderEntry : Activity
    {
        /// <summary>
        /// Holds the last list read from the database. It is replaced on every reload and again
        /// just before deleting all orders.
        /// </summary>
        public List<Logistik.Models.OrderEntry.Order> orders;
        private ListView OrdersListView;
        /// <summary>
        /// Spinner shown while the customer is fetched. StartProgressDialogBeforeData creates it
        /// and DismissProgressDialog closes it.
        /// </summary>
        private ProgressDialog progressDialog;
        /// <summary>
        /// Confirmation dialog built in DeleteSavedOrders. It is kept here so either button handler
        /// can dismiss it.
        /// </summary>
        private Dialog dialog;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.SavedOrdersListOrderEntry);

            // Shows the up arrow. Its Home click is handled in OnOptionsItemSelected.
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            OrdersListView = FindViewById<ListView>(Resource.Id.SavedOrdersListOrderEntry_lv);

            Button DeleteAllOrdersBt = FindViewById<Button>(Resource.Id.SavedOrdersListOrderEntry_BtnDeleteAll);

            DeleteAllOrdersBt.Click += this.DeleteallOrdersBtn_Click;

            // Listview item clicked
            OrdersListView.ItemClick += this.OrdersListView_ItemClick;
        }

        /// <summary>
        /// Opens the tapped order. A connection is required because the customer is fetched
        /// remotely; without one, only a toast appears. The handler is async void, so the await
        /// below hands control back to the UI loop while the fetch runs. The spinner stays up until
        /// the fetch finishes or fails.
        /// </summary>
        private async void OrdersListView_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Verify connection state
            if (WifiHelper.VerifyConnectionState(this))
            {
                // PopulateListAdapter sets this adapter in OnResume, so the cast finds the list
                // shown on screen.
                OrderEntrySavedOrdersListAdapter SavedorderList = OrdersListView.Adapter as OrderEntrySavedOrdersListAdapter;

                // e.Position is the tapped row's index in the adapter's list; for example, the
                // third row gives DataSource[2].
                var SelectedOrder = SavedorderList.DataSource[e.Position];

                // Casting listitem order to global ordernumber
                OOApplicationData.Instance.OrderData.ActiveOrderId = SelectedOrder.Id;

                // This runs on the UI thread, so RunOnUiThread creates the spinner at once and
                // stores it before the await.
                this.StartProgressDialogBeforeData();

                // Clear customer in global
                OOApplicationData.Instance.OrderData.CurrentOOCustomer = null;
                // Get customer by customerno here so it is fetched when needed
                try
                {
                    // Task.Run keeps the blocking lookup off the UI thread. An exception thrown
                    // inside it surfaces at this await and lands in the catch below.
                    OOApplicationData.Instance.OrderData.CurrentOOCustomer = await Task.Run(() => Controllers.ApplicationController.GetCustomer(SelectedOrder.CustomerNumber));
                }
                catch (Exception ex)
                {
                    // On failure the spinner is removed, the exception message is shown and no
                    // order screen opens.
                    this.DismissProgressDialog();
                    Toast.MakeText(this, ex.Message, ToastLength.Short).Show();
                    return;
                }

                // The spinner is dismissed before the null check, so it closes whether or not a
                // customer came back.
                this.DismissProgressDialog();

                // This reads Currency from the fetched customer, so without a customer no order
                // screen opens.
                if (OOApplicationData.Instance.OrderData.CurrentOOCustomer == null)
                {
                    Toast.MakeText(this, "Kunde inte hämta kund information", ToastLength.Short).Show();
                    return;
                }

                var fakecurrency = OOApplicationData.Instance.OrderData.CurrentOOCustomer.Currency;

                // The global order mode picks the order screen. With any other mode no screen
                // starts and the user stays on the list.
                if (Globals.Instance.OrderOnline_OrderMode == Defs.OrderOnlineOrderMode.SimpleMode)
                {
                    // Open order page
                    var intent = new Intent(this, typeof(OrderEntryCreateOrder));

                    this.StartActivity(intent);
                }
                else if (Globals.Instance.OrderOnline_OrderMode == Defs.OrderOnlineOrderMode.GroupedMode)
                {
                    // Open order page
                    var intent = new Intent(this, typeof(OrderEntryCreateOrderGroupedArticles));

                    this.StartActivity(intent);
                }
            }
            else
            {
                // With no connection nothing is fetched and the active order is left unchanged;
                // only this toast appears.
                this.RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "Ingen nätverksanslutning, kan inte hämta kund information", ToastLength.Short).Show();
                });
            }
        }

        /// <summary>
        /// Shows the indeterminate spinner. It clears any earlier reference and stores the new
        /// dialog so DismissProgressDialog can close it.
        /// </summary>
        private void StartProgressDialogBeforeData()
        {
            if (this.progressDialog != null)
            {
                this.progressDialog = null;
            }

            this.RunOnUiThread(() =>
            this.progressDialog = ProgressDialog.Show(this, "Vänligen vänta...", "Hämtar kund info från Galbemex Administration...", true));
        }

        /// <summary>
        /// Starts a short-lived thread whose only job is to queue Dismiss on the UI thread, so the
        /// dialog closes after UI work already queued. It needs progressDialog to have been set by
        /// StartProgressDialogBeforeData.
        /// </summary>
        private void DismissProgressDialog()
        {
            new Thread(new ThreadStart(delegate
            {
                // if you want to update the UI, queue the work to be done on the UI thread
                this.RunOnUiThread(() =>
                {
                    // dismiss the dialog
                    this.progressDialog.Dismiss();
                });
            })).Start();
        }

        private void DeleteallOrdersBtn_Click(object sender, EventArgs e)
        {
            // Delete all orders on the device
            this.DeleteSavedOrders();
        }

        /// <summary>
        /// Reloading here, not in OnCreate, refreshes the list whenever the user returns, for
        /// example after an order screen finishes.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();

            // Initiate adapter
            this.PopulateListAdapter();
        }

        /// <summary>
        /// Reads the saved orders from SQLite and binds them. The first load creates the adapter.
        /// Later loads swap its DataSource and call NotifyDataSetChanged so the same ListView
        /// redraws. A null or empty result shows a toast and binds a new empty adapter, so rows
        /// from an earlier load disappear.
        /// </summary>
        private void PopulateListAdapter()
        {
            this.orders = new List<Logistik.Models.OrderEntry.Order>();

            // Get orders from local db
            this.orders = Logistik.Controllers.SQLiteController.Get_All_SavedOrders_OrderEntry();

            if (this.orders != null && this.orders.Count > 0)
            {
                // Get listview and initiate
                if (this.OrdersListView.Adapter == null)
                {
                    // Get adapter and send in the saved orders
                    this.OrdersListView.Adapter = new OrderEntrySavedOrdersListAdapter(this, this.orders);
                }
                else
                {
                    // Refresh adapter data
                    var articleadapter = this.OrdersListView.Adapter as OrderEntrySavedOrdersListAdapter;

                    articleadapter.DataSource = this.orders;
                    articleadapter.NotifyDataSetChanged();
                }
            }
            else
            {
                // Notify user that there is no saved orders

                Toast.MakeText(this, "Det finns inga sparade order", ToastLength.Short).Show();

                this.OrdersListView.Adapter = new OrderEntrySavedOrdersListAdapter(this, new List<Logistik.Models.OrderEntry.Order>());
            }
        }

        /// <summary>
        /// Builds the yes/no confirmation. Nothing is deleted until the positive button calls
        /// DeleteAllOrdersYes.
        /// </summary>
        private void DeleteSavedOrders()
        {
            // Ask user with a modal if this really shouuld happen

            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Viktigt");
            alert.SetMessage("\u0081Vill du ta bort alla sparade order?");
            alert.SetPositiveButton("Ja", this.DeleteAllOrdersYes);
            alert.SetNegativeButton("Nej", this.DeleteOrdersNo);

            // show alert
            this.dialog = alert.Create();

            this.dialog.Show();
        }

        private void DeleteOrdersNo(object sender, DialogClickEventArgs e)
        {
            this.dialog.Dismiss();
        }

        /// <summary>
        /// Deletes every saved order once the user confirms. The list is re-read from the database
        /// rather than taken from the adapter, so the loop covers every order in the store at that
        /// moment. An exception stops the loop and shows its message in a toast; orders already
        /// dismissed stay deleted.
        /// </summary>
        private void DeleteAllOrdersYes(object sender, DialogClickEventArgs e)
        {
            try
            {
                if (this.dialog != null)
                {
                    this.dialog.Dismiss();
                }

                this.orders = new List<Logistik.Models.OrderEntry.Order>();
                this.orders = Logistik.Controllers.SQLiteController.Get_All_SavedOrders_OrderEntry();

                // Call Delete for each order
                foreach (var order in this.orders)
                {
                    // Delete orderdata and packages
                    OrderHelper.DismissOrder(order.Id);
                }

                // When every order is gone, this reload shows the no-saved-orders toast and an
                // empty list.
                this.PopulateListAdapter();
            }
            catch (Exception ex)
            {
                Toast.MakeText(this, ex.Message, ToastLength.Short).Show();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // Home is the up arrow enabled in OnCreate. It acts like the back button and
                // leaves this screen.
                case global::Android.Resource.Id.Home:
                    this.OnBackPressed();
                    break;

                default:
                    break;
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
