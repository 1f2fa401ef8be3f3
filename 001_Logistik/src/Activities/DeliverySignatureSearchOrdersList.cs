/*
 * Lists the orders that are ready for delivery, filtered by a search text and a search field
 * picked in a spinner, and opens the details screen for the order the user taps. GetOrders fetches
 * the list on a worker thread and then either creates the list adapter or swaps its data. It runs
 * on every resume as well as from the button and the keyboard's search action. A tap fetches the
 * full order by its number and passes it on as JSON, with the customer's e-mail as a separate
 * extra when there is one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Logistik.Adapters;
using Logistik.Controllers;
using Logistik.Helpers;
using Logistik.Models;
using LogistikService;
using Newtonsoft.Json;

namespace Logistik
{
    /// <summary>
    /// First screen of the order delivery: lists the orders ready for delivery, searchable, and
    /// opens DeliverySignatureOrderDetails for the one tapped.
    /// </summary>
    [Activity(Label = "Order leverans", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class DeliverySignatureSearchOrdersList : Activity
    {
        private Spinner searchSpinner;
        private EditText searchValueTxt;
        private ListView ordersListView;
        private ProgressDialog progressDialog;

        // Spinner positions follow the picking search fields (TSearchOrderForPick 0-4), which the
        // delivery search uses as well.
        private readonly string[] searchFields = new string[] { "Alla", "Speditör", "Ordernr", "Kundnr", "Kundnamn" };

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.ActionBar);
            SetContentView(Resource.Layout.DeliverySignatureSearchOrdersList);

            ActionBar.NavigationMode = ActionBarNavigationMode.Standard;
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            searchSpinner = FindViewById<Spinner>(Resource.Id.deliverySearchFieldSpinner);
            searchValueTxt = FindViewById<EditText>(Resource.Id.deliverySearchValueTxt);
            ordersListView = FindViewById<ListView>(Resource.Id.deliveryOrdersListView);

            var adapter = new ArrayAdapter<string>(this, Resource.Layout.SpinnerItem, searchFields);
            adapter.SetDropDownViewResource(Resource.Layout.SpinnerDropDownItem);
            searchSpinner.Adapter = adapter;

            FindViewById<Button>(Resource.Id.deliveryGetOrdersBtn).Click += async (s, e) => await GetOrders();
            searchValueTxt.EditorAction += async (s, e) =>
            {
                if (e.ActionId == ImeAction.Search || e.ActionId == ImeAction.Done)
                    await GetOrders();
            };
            ordersListView.ItemClick += OrdersListView_ItemClick;
        }

        /// <summary>
        /// The list is fetched again on each return, so a delivered order drops out of it.
        /// </summary>
        protected override async void OnResume()
        {
            base.OnResume();
            await GetOrders();
        }

        /// <summary>
        /// OnResume also calls this right after OnCreate, so the first list is fetched with an
        /// empty search text and spinner position 0, 'Alla'.
        /// </summary>
        private async Task GetOrders()
        {
            if (!WifiHelper.VerifyConnectionState(this))
            {
                Toast.MakeText(this, "Ingen nätverksanslutning", ToastLength.Short).Show();
                return;
            }

            // For example, spinner position 2, 'Ordernr', becomes enum value 2.
            var query = new SearchQueryOrdersForDelivery
            {
                SearchValue = searchValueTxt.Text,
                SearchField = (GetOrdersForDeliverySearchField)searchSpinner.SelectedItemPosition
            };

            // Stays null when the call throws, so the code below then leaves the list as it was.
            List<OrderModel> orders = null;
            progressDialog = ProgressDialog.Show(this, "Vänligen vänta...", "Hämtar order för leverans...", true);
            try
            {
                // The call is synchronous, so it runs off the UI thread.
                orders = await Task.Run(() => ApplicationController.GetOrdersForDelivery_WCF(this, query.SearchValue, query.SearchField));
            }
            catch (Exception ex)
            {
                Toast.MakeText(this, "Hämta order fel: " + ex.Message, ToastLength.Short).Show();
            }
            finally
            {
                progressDialog.Dismiss();
            }

            if (orders == null)
                return;
            if (orders.Count == 0)
                Toast.MakeText(this, "Inga order att leverera", ToastLength.Short).Show();

            // An empty result still reaches the adapter, so earlier hits are cleared. The adapter
            // is made on the first result and after that only gets a new DataSource.
            if (ordersListView.Adapter == null)
                ordersListView.Adapter = new DeliverySignature_SearchOrders_ListAdapter(this, orders);
            else
                (ordersListView.Adapter as DeliverySignature_SearchOrders_ListAdapter).DataSource = orders;
        }

        private async void OrdersListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The row is taken from the adapter's current DataSource by position, so it matches
            // what the list shows.
            var selected = (ordersListView.Adapter as DeliverySignature_SearchOrders_ListAdapter).DataSource[e.Position];

            progressDialog = ProgressDialog.Show(this, "Vänligen vänta...", "Hämtar order " + selected.OrderNo + "...", true);
            try
            {
                // The tapped row itself is not passed on; the order is fetched again by its
                // number, and null means the download failed.
                var order = await ApplicationController.GetSingleOrderForDelivery(this, selected.OrderNo);
                if (order == null)
                {
                    Toast.MakeText(this, "Kunde inte ladda ner order, försök igen", ToastLength.Long).Show();
                    // The return still runs the finally block, so the progress dialog closes on
                    // this path too.
                    return;
                }

                var intent = new Intent(this, typeof(DeliverySignatureOrderDetails));
                intent.PutExtra("orderToDeliver", JsonConvert.SerializeObject(order));
                // The e-mail extra is put only when the order has an address, so otherwise the
                // intent carries no such key at all.
                if (!string.IsNullOrEmpty(order.CustomerEmail))
                {
                    intent.PutExtra("DeliveryCustomerEmail", order.CustomerEmail);
                }
                StartActivity(intent);
            }
            catch (Exception ex)
            {
                Toast.MakeText(this, "Hämta order fel: " + ex.Message, ToastLength.Short).Show();
            }
            finally
            {
                progressDialog.Dismiss();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
