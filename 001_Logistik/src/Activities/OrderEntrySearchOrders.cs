/*
 * Lets the user pick an order field, type a value and search the ERP's orders over the network,
 * then lists the hits. Tapping a hit fetches the full order and its customer and opens
 * OrderEntryLoadOrderDetail with both as JSON extras. Each search saves the chosen field's spinner
 * position to shared preferences, and OnCreate restores it. SearchOrders fills or refreshes the
 * list adapter, and OrdersListView_ItemClick reads the tapped row back from that adapter's
 * DataSource. Both network paths show a blocking progress dialog held in progressDialog and
 * dismiss it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Logistik.Adapters;
using Logistik.Controllers;
using Logistik.Helpers;
using Logistik.Models.OrderEntry.View;
using Logistik.WS;
using Newtonsoft.Json;
using static Logistik.OOApplication;

namespace Logistik.Activities
{
    /// <summary>
    /// Searches the ERP's orders and loads the one tapped into OrderEntryLoadOrderDetail, with the
    /// order and its customer as JSON extras.
    /// </summary>
    [Activity(Label = "Sök order")]
    public class OrderEntrySearchOrders : Activity
    {
        private Spinner searchSpinner;
        private EditText searchValueTxt;
        private CheckBox deliveredChk;
        private ListView ordersListView;
        /// <summary>
        /// Shared by the search and the item click; each assigns a new dialog before awaiting and
        /// dismisses it in its finally block.
        /// </summary>
        private ProgressDialog progressDialog;
        private ISharedPreferences _prefs;
        private ISharedPreferencesEditor _editor;

        // Spinner positions are the values of SearchOrderFields.
        private readonly string[] searchFields = new string[] { "Ordernr", "Kundnr", "Kundnamn", "Orgnr", "Orderdatum", "Leveransdatum", "Fakturanr", "Smart", "Vår referens", "Leveransnamn" };

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.OrderEntrySearchOrderListLayout);

            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            searchSpinner = FindViewById<Spinner>(Resource.Id.SearchFieldsOrdersSpinner);
            searchValueTxt = FindViewById<EditText>(Resource.Id.orderSearchValueTxt);
            deliveredChk = FindViewById<CheckBox>(Resource.Id.searchOrderDeliveredChk);
            ordersListView = FindViewById<ListView>(Resource.Id.ListViewListOrders);

            var adapter = new ArrayAdapter<string>(this, Resource.Layout.SpinnerItem, searchFields);
            adapter.SetDropDownViewResource(Resource.Layout.SpinnerDropDownItem);
            searchSpinner.Adapter = adapter;
            _prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            // Restores the field of the last search, falling back to Ordernr on first use.
            searchSpinner.SetSelection(_prefs.GetInt(Defs.SharedPrefs.OrderEntryLastSearchValueField, (int)SearchOrderFields.Ordernr));

            // The button and the keyboard's Search or Done action both start the same search.
            FindViewById<Button>(Resource.Id.SearchOrderBtn).Click += async (s, e) => await SearchOrders();
            searchValueTxt.EditorAction += async (s, e) =>
            {
                if (e.ActionId == ImeAction.Search || e.ActionId == ImeAction.Done)
                    await SearchOrders();
            };
            ordersListView.ItemClick += OrdersListView_ItemClick;
        }

        private async Task SearchOrders()
        {
            // The connection check comes before the preference write, so an offline tap does not
            // change the remembered field.
            if (!WifiHelper.VerifyConnectionState(this))
            {
                Toast.MakeText(this, "Ingen nätverksanslutning", ToastLength.Short).Show();
                return;
            }

            _editor = _prefs.Edit();
            // Commit writes synchronously, so the field is stored even if the search below fails.
            _editor.PutInt(Defs.SharedPrefs.OrderEntryLastSearchValueField, searchSpinner.SelectedItemPosition);
            _editor.Commit();

            List<SearchOrderModelResponse> orders;
            // The dialog is indeterminate and covers the screen while the search runs.
            progressDialog = ProgressDialog.Show(this, "Vänligen vänta...", "Söker order...", true);
            try
            {
                // SearchOrder shows its own error toast and then returns null.
                orders = await new ApplicationController().SearchOrder(this, searchValueTxt.Text,
                    (SearchOrderFields)searchSpinner.SelectedItemPosition,
                    new OO4Service.SearchOrderData { levererad = deliveredChk.Checked });
            }
            finally
            {
                // Dismissed in finally so an exception from the search does not leave the dialog
                // up; the exception itself still propagates, since there is no catch.
                progressDialog.Dismiss();
            }

            // A null result means the search failed and was already reported, so the existing list
            // is left unchanged.
            if (orders == null)
                return;
            // An empty result still falls through and replaces the list, so hits from the previous
            // search are cleared.
            if (orders.Count == 0)
                Toast.MakeText(this, "Ingen order hittades", ToastLength.Short).Show();

            // The adapter is created once and later given new DataSource lists. The item click
            // therefore reads the latest results from this same adapter.
            if (ordersListView.Adapter == null)
                ordersListView.Adapter = new OrderEntrySearchOrdersListAdapter(this, orders);
            else
                (ordersListView.Adapter as OrderEntrySearchOrdersListAdapter).DataSource = orders;
        }

        private async void OrdersListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The row is taken from the adapter's current DataSource at the clicked position.
            var selected = (ordersListView.Adapter as OrderEntrySearchOrdersListAdapter).DataSource[e.Position];

            progressDialog = ProgressDialog.Show(this, "Vänligen vänta...", "Hämtar order " + selected.Ordernr + "...", true);
            try
            {
                // The order is loaded with the ERP server's access key, using the order and
                // customer numbers. The customer is then fetched by number; the two calls run one
                // after the other.
                var order = await OO4Helper.LoadOrder(OOApplicationData.Instance.OO4Server.AccessKey, selected.Ordernr, selected.Custnr);
                var customer = await ApplicationController.GetCustomer(selected.Custnr);
                // If either result is null, the method stops with a toast; the return still passes
                // through finally, which dismisses the dialog.
                if (order == null || customer == null)
                {
                    Toast.MakeText(this, "Kunde inte hämta order " + selected.Ordernr, ToastLength.Short).Show();
                    return;
                }

                // A new load replaces any earlier loaded order, as the main view's button does.
                OOApplicationData.Instance.LoadedGalbemexOrderData.ActiveOrderId = null;
                var intent = new Intent(this, typeof(OrderEntryLoadOrderDetail));
                // The order is serialized with Json.NET, while the customer supplies its own JSON.
                // OrderEntryLoadOrderDetail receives them under these two keys.
                intent.PutExtra(Defs.INPUT_ORDERENTRY_ORDER, JsonConvert.SerializeObject(order));
                intent.PutExtra(Defs.INPUT_ORDERENTRYORDER_CUSTOMER, customer.AsJSON());
                StartActivity(intent);
            }
            catch (Exception ex)
            {
                // Any exception from the loads or the intent setup ends here. The handler is async
                // void, so nothing outside would catch it.
                Toast.MakeText(this, "Fel: " + ex.Message, ToastLength.Short).Show();
            }
            finally
            {
                progressDialog.Dismiss();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The up arrow, enabled in OnCreate, behaves like Back.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
