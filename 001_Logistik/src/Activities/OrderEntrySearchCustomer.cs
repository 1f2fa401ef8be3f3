/*
 * Lets the user search customers by name or number through the application controller and pick one
 * to start an order. A search runs when the keyboard's search action fires on the SearchView's
 * inner text field. Several matches fill the ListView. Exactly one match has its full data fetched
 * and opens the order screen directly. Tapping a row fetches that customer and opens the same
 * screen, which is chosen by whether the "newOrderType" extra contains "Normal" or "Grouped". The
 * result list is kept across recreation as JSON in the instance-state bundle, the chosen search
 * field persists in default shared preferences, and one progress dialog field is shared by the
 * search, the row click and the Back-key handler.
 */
namespace Logistik.Activities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using Android.Content;
    using Android.Media;
    using Android.OS;
    using Android.Provider;
    using Android.Util;
    using Android.Views;
    using Android.Views.InputMethods;
    using Android.Widget;

    using Logistik.Adapters;
    using Logistik.Controllers;
    using Logistik.Helpers;
    using Logistik.Models;
    using Logistik.Models.OrderEntry.View;

    using Newtonsoft.Json;

    [Android.App.Activity(Label = "Sök kund")]
    public class OrderEntrySearchCustomer : Android.App.Activity
    {
        // UI
        private ListView listViewOrderEntryCustomers;
        private Button CreatePurchaseBtn;
        /// <summary>
        /// Holds the current search results and is what OnSaveInstanceState serializes; it starts
        /// empty in OnCreate.
        /// </summary>
        private List<Customer> customersList;
        private ApplicationController appController;
        private SearchView mySearchView;
        private Android.App.ProgressDialog progressDialog;
        private Spinner spinnerSearchView;
        private RelativeLayout searchViewlayout;
        private EditText myEdittext;
        /// <summary>
        /// Copied from the "newOrderType" intent extra and tested with Contains("Normal") or
        /// Contains("Grouped") to pick the activity that opens after a customer is chosen.
        /// </summary>
        private string orderToContinue;

        // Shared preferences
        private ISharedPreferences _prefs;
        /// <summary>
        /// Assigned afresh in SaveSpinnerSelection from _prefs, which PopulateSpinner sets;
        /// PopulateSpinner therefore has to run in OnCreate before any search can save a selection.
        /// </summary>
        private ISharedPreferencesEditor _editor;
        private IMenuItem homeItem;

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            this.SetContentView(Resource.Layout.OrderEntrySearchCustomer);

            this.appController = new ApplicationController();

            this.ActionBar.SetHomeButtonEnabled(true);
            this.ActionBar.SetDisplayHomeAsUpEnabled(true);

            this.orderToContinue = this.Intent.GetStringExtra("newOrderType");

            this.CreatePurchaseBtn = this.FindViewById<Button>(Resource.Id.btnOrderEntry_SearchCustomer_CreateNew);
            CreatePurchaseBtn.Visibility = ViewStates.Gone;

            this.spinnerSearchView = this.FindViewById<Spinner>(Resource.Id.searchViewSpinner);
            this.mySearchView = this.FindViewById<SearchView>(Resource.Id.searchView1);
            this.listViewOrderEntryCustomers = this.FindViewById<ListView>(Resource.Id.orderentry_searchcustomer_listview);
            this.searchViewlayout = this.FindViewById<RelativeLayout>(Resource.Id.searchViewlayout);

            // Hidden at start and made visible by the SearchView's SearchClick handler further
            // down.
            this.spinnerSearchView.Visibility = ViewStates.Gone;

            // Resolves the platform id of the SearchView's internal text field so its editor
            // action can be hooked; FindViewById then looks that id up in the whole activity
            // layout.
            var searchViewId = mySearchView.Context.Resources.GetIdentifier("android:id/search_src_text", null, null);

            var navigationParams = mySearchView.LayoutParameters;
            navigationParams.Width = ViewGroup.LayoutParams.WrapContent;
            navigationParams.Height = ViewGroup.LayoutParams.WrapContent;

            mySearchView.LayoutParameters = navigationParams;

            myEdittext = FindViewById<EditText>(searchViewId);
            // Only the IME Search action starts a search; the int returned by the search is
            // awaited but not used here.
            myEdittext.EditorAction += async (sender, e) =>
            {
                if (e.ActionId == ImeAction.Search)
                {
                    await PeformSearchWithSearchView(this.mySearchView.Query);
                }
            };

            this.listViewOrderEntryCustomers.ItemClick += listViewOrderEntryCustomers_ItemClick;

            this.mySearchView.SearchClick += (c, d) =>
                {
                    this.spinnerSearchView.Visibility = ViewStates.Visible;
                    return;
                };

            this.PopulateSpinner();
            this.customersList = new List<Customer>();

            // On a fresh create no adapter exists yet, so an empty one is attached; customersList
            // is empty at this point in both branches.
            if (this.listViewOrderEntryCustomers.Adapter == null)
            {
                ArrayAdapter<Customer> adapter = new ArrayAdapter<Customer>(this, Android.Resource.Layout.SimpleListItem1, new Customer[] { });

                // add the SimpleList item to the list
                this.listViewOrderEntryCustomers.Adapter = adapter;
            }
            else
            {
                ArrayAdapter<Customer> adapter = new ArrayAdapter<Customer>(this, Android.Resource.Layout.SimpleListItem1, this.customersList.ToArray());

                // add the SimpleList item to the list
                this.listViewOrderEntryCustomers.Adapter = adapter;
            }

            // Expands the SearchView at once, so the text field is shown without tapping the
            // search icon.
            this.mySearchView.Iconified = false;
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // Only a non-empty list is written; with no key stored, GetString in
            // OnRestoreInstanceState returns null and the list stays as OnCreate left it.
            if (this.customersList != null && this.customersList.Count > 0)
            {
                var assAsJSON = OrderEntryController.SerializeMyObjects(this.customersList);
                outState.PutString("customersList", assAsJSON);
            }

            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);

            var assAsJson = savedInstanceState.GetString("customersList");

            var cust = new List<Customer>();

            if (assAsJson != null)
            {
                // cust serves only as a type template, so the JSON is read back as a
                // List<Customer>.
                cust = JsonConvert.DeserializeAnonymousType(assAsJson, cust);

                if (cust != null)
                {
                    var customerAdapter = new ArrayAdapter<Customer>(this, Android.Resource.Layout.SimpleListItem1, cust);

                    // add the item to the list
                    this.listViewOrderEntryCustomers.Adapter = customerAdapter;

                    // recreate current asslist
                    this.customersList = cust;
                }
            }
        }

        /// <summary>
        /// Returns 0 only when a single match was found but GetCustomer returned null; a shown
        /// list, zero matches, a caught exception or no network all end with 1. Because of the
        /// finally block, every exit from the try dismisses the dialog and re-enables the spinner
        /// and text field.
        /// </summary>
        private async Task<int> PeformSearchWithSearchView(string val)
        {
            if (WifiHelper.VerifyConnectionState(this))
            {
                try
                {
                    this.RunOnUiThread(() => this.StartProgressDialog(@"Hämtar kunder från Galbemex Administration"));
                    // The spinner's text picks the field: "Kundnr" searches by No, while
                    // "Kundnamn" or any other text falls back to Name.
                    var user = this.spinnerSearchView.SelectedItem.ToString();
                    spinnerSearchView.Enabled = false;
                    myEdittext.Enabled = false;

                    OO4Service.SearchCustomerField searchField;

                    switch (user)
                    {
                        case "Kundnamn":
                            searchField = OO4Service.SearchCustomerField.Name;
                            break;
                        case "Kundnr":
                            searchField = OO4Service.SearchCustomerField.No;
                            break;
                        default:
                            searchField = OO4Service.SearchCustomerField.Name;
                            break;
                    }

                    // The controller call runs off the UI thread, so all view changes after it are
                    // posted through RunOnUiThread.
                    var customers = await Task.Run(() => this.appController.SearchCustomersInAsync(val, searchField));

                    // With 3 matches the list is replaced and saved to customersList. With 1 match
                    // the app goes straight to the order screen. With 0 matches the old list stays
                    // unchanged, yet the spinner choice is still saved.
                    if (customers.Count() > 1)
                    {
                        this.RunOnUiThread(() => this.listViewOrderEntryCustomers.Adapter = new ArrayAdapter<Customer>(this, Android.Resource.Layout.SimpleListItem1, customers));
                        this.customersList = new List<Customer>();
                        this.customersList = customers.ToList();
                    }
                    else if (customers.Count() == 1)
                    {
                        this.RunOnUiThread(() => this.progressDialog.SetMessage(@"Hämtar kunduppgifter ..."));

                        var customer = await ApplicationController.GetCustomer(customers.FirstOrDefault().Nr);

                        if (customer != null)
                        {
                            // Puts the fetched customer into the shared application order data
                            // before navigation; the row-click path instead resets that slot to an
                            // empty Customer.
                            OOApplication.OOApplicationData.Instance.OrderData.CurrentOOCustomer = customer;
                            var customerAsJSON = customer.AsJSON();

                            Intent orderIntent = null;

                            if (orderToContinue.Contains("Normal"))
                            {
                                orderIntent = new Intent(this, typeof(OrderEntryCreateOrder));
                            }
                            else if (orderToContinue.Contains("Grouped"))
                            {
                                orderIntent = new Intent(this, typeof(OrderEntryCreateOrderGroupedArticles));
                            }

                            orderIntent.PutExtra(Defs.INPUT_ORDERENTRYORDER_CUSTOMER, customerAsJSON);

                            orderIntent.SetFlags(ActivityFlags.NewTask);

                            // Closes the dialog by posting to the UI thread from a new thread; the
                            // finally block also calls DismissProgressDialog.
                            var t = new Thread(() => this.RunOnUiThread(() => this.progressDialog.Dismiss()));
                            t.Start();

                            StartActivity(orderIntent);
                        }
                        else
                        {
                            return 0;
                        }
                    }

                    // Reached only when the search completed without throwing and without the
                    // null-customer return.
                    this.SaveSpinnerSelection();

                    return 1;
                }
                catch (Exception e)
                {
                    Log.Error(@"OrderEntrySearchCustomer.PerformSearch", e.Message);

                    this.RunOnUiThread(() => Toast.MakeText(this, "Något gick fel vid hämtningen av kunduppgifter!" + "\r\n" + e.Message, ToastLength.Long).Show());
                }
                finally
                {
                    this.RunOnUiThread(
                        () =>
                            {
                                this.DismissProgressDialog();
                                spinnerSearchView.Enabled = true;
                                myEdittext.Enabled = true;
                            });
                }
            }
            else
            {
                this.RunOnUiThread(() => Toast.MakeText(this, "Ingen nätverksanslutning!", ToastLength.Long).Show());
            }

            return 1;
        }

        /// <summary>
        /// Show creates and displays an indeterminate dialog, replacing whatever the field held.
        /// Both callers post this call through RunOnUiThread, and the KeyPress hook lets Back close
        /// it.
        /// </summary>
        private void StartProgressDialog(string message)
        {
            if (this.progressDialog != null)
            {
                this.progressDialog = null;
            }
            this.progressDialog = new Android.App.ProgressDialog(this, 1);
            this.progressDialog = Android.App.ProgressDialog.Show(this, "Vänligen vänta...", message, true);
            this.progressDialog.KeyPress += this.progressDialog_KeyPress;
        }

        /// <summary>
        /// Does nothing when no dialog has been started yet.
        /// </summary>
        private void DismissProgressDialog()
        {
            if (this.progressDialog != null)
            {
                this.RunOnUiThread(() => this.progressDialog.Dismiss());
            }
        }

        private void progressDialog_KeyPress(object sender, DialogKeyEventArgs e)
        {
            // Back only closes the dialog; the pending fetch keeps running and still navigates or
            // fills the list when it finishes.
            if (e.KeyCode == Keycode.Back)
            {
                if (this.progressDialog != null)
                {
                    var t = new Thread(() => this.RunOnUiThread(() => this.progressDialog.Dismiss()));
                    t.Start();
                }
            }
        }

        /// <summary>
        /// Async void event handler: it resets the shared current customer, reads the tapped row by
        /// position, fetches the full record by Nr, and opens the order screen with the customer as
        /// JSON. Exceptions inside the try become a toast.
        /// </summary>
        private async void listViewOrderEntryCustomers_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (WifiHelper.VerifyConnectionState(this))
            {
                try
                {
                    Intent orderIntent = null;

                    OOApplication.OOApplicationData.Instance.OrderData.CurrentOOCustomer = new Customer();
                    // The position indexes whatever adapter is attached now, whether it came from
                    // a search or from restored state.
                    var item = (this.listViewOrderEntryCustomers.Adapter as ArrayAdapter<Customer>).GetItem(e.Position);

                    if (orderToContinue.Contains("Normal"))
                    {
                        orderIntent = new Intent(this, typeof(OrderEntryCreateOrder));
                    }
                    else if (orderToContinue.Contains("Grouped"))
                    {
                        orderIntent = new Intent(this, typeof(OrderEntryCreateOrderGroupedArticles));
                    }

                    this.RunOnUiThread(() => this.StartProgressDialog(@"Hämtar kunduppgifter ..."));

                    // A null result shows a toast instead of navigating.
                    var customer = await ApplicationController.GetCustomer(item.Nr);

                    if (customer != null)
                    {
                        var customerAsJSON = customer.AsJSON();

                        var t = new Thread(() => this.RunOnUiThread(() => this.progressDialog.Dismiss()));
                        t.Start();

                        orderIntent.PutExtra(Defs.INPUT_ORDERENTRYORDER_CUSTOMER, customerAsJSON);
                        orderIntent.SetFlags(ActivityFlags.NewTask);

                        this.StartActivity(orderIntent);
                    }
                    else
                    {
                        this.RunOnUiThread(() => Toast.MakeText(this, "Kunde inte hitta hämta kunddata", ToastLength.Short).Show());
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(@"OrderEntrySearchCustomer.listViewOrderEntryCustomers_ItemClick", "Unable to get customer from list: " + ex.Message);
                    this.RunOnUiThread(() => Toast.MakeText(this, "Kunde inte hitta kunddata från listan", ToastLength.Short).Show());
                }
            }
            else
            {
                this.RunOnUiThread(() => Toast.MakeText(this, "Ingen nätverksanslutning", ToastLength.Short).Show());
            }
        }

        /// <summary>
        /// The options come from a string-array resource. A previously saved choice is restored by
        /// matching its text with GetPosition; for example, a saved "Kundnr" selects that row. The
        /// method also initialises _prefs for SaveSpinnerSelection.
        /// </summary>
        private void PopulateSpinner()
        {
            var adapter = ArrayAdapter.CreateFromResource(
                this,
                Resource.Array.orderentryCustomerSearch_spinner,
                Resource.Layout.spinner_row);

            adapter.SetDropDownViewResource(Resource.Layout.spinner_dropdown_row);
            this.spinnerSearchView.Adapter = adapter;

            this._prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this);
            // An empty default means nothing was saved yet, and the spinner keeps its first item.
            var savedItem = this._prefs.GetString("orderentrySearchCustomer", string.Empty);

            if (!string.IsNullOrEmpty(savedItem))
            {
                var spinnerPosition = adapter.GetPosition(savedItem);
                this.spinnerSearchView.SetSelection(spinnerPosition);
            }
        }

        /// <summary>
        /// Stores the spinner's text, not its index, so PopulateSpinner can find the item again by
        /// text; Commit writes synchronously.
        /// </summary>
        private void SaveSpinnerSelection()
        {
            this._editor = this._prefs.Edit();
            this._editor.PutString("orderentrySearchCustomer", this.spinnerSearchView.SelectedItem.ToString());
            this._editor.Commit();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            base.OnCreateOptionsMenu(menu);

            this.MenuInflater.Inflate(Resource.Menu.MainMenu, menu);
            // The MainMenu home_settings item is hidden on this screen.
            homeItem = menu.FindItem(Resource.Id.home_settings);
            homeItem.SetVisible(false);

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);

            switch (item.ItemId)
            {
                case Resource.Id.goBackMainMenu:

                    var deliveryidintent = new Intent(this, typeof(UserSettings));
                    this.StartActivity(deliveryidintent);

                    break;
                // The action-bar up button, enabled in OnCreate, acts as Back.
                case Android.Resource.Id.Home:

                    {
                        this.OnBackPressed();
                    }
                    break;
                case Resource.Id.home_settings:
                    {
                        // Prefers MainActivity when the logistics app status flag is set,
                        // otherwise uses OrderEntryMainView when the order-online flag is set;
                        // with neither flag set nothing opens.
                        if (Globals.Instance.ServerGeneralSettings.LogistikAppStatus)
                        {
                            Intent mainActivity = new Intent(this, typeof(MainActivity));
                            this.StartActivity(mainActivity);
                        }
                        else if (Globals.Instance.ServerGeneralSettings.OrderOnlineAppStatus)
                        {
                            Intent orderEntryMainView = new Intent(this, typeof(OrderEntryMainView));
                            this.StartActivity(orderEntryMainView);
                        }
                    }

                    break;
            }

            // Reports every item as handled, including ids that match no case.
            return true;
        }
    }
}
