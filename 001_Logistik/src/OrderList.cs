/*
 * Shows a list of orders fetched from the server, lets the user search, sort and pick them, and
 * opens OrderDetails for the chosen orders. A search starts from the Get orders button, the
 * keyboard Search action, the refresh menu item or OnResume. Each one goes through
 * getOrdersBtn_Click, GetSearchFieldsFromDialogSpinner and a BackgroundWorker that calls
 * ApplicationController. The completed handler then feeds PopulateListViewItems, which finally
 * reapplies the saved sort through PopulateSpinnerSort. Picking depends on the global
 * MultipleOrderPicking flag, which VerifyPickingModeFromServer sets in OnCreate before anything
 * reads it: in single mode a row click fetches that order, and in multi mode rows are checked and
 * the next button fetches all checked orders. Shared preferences keep the chosen search field and
 * sort mode between runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Logistik.Adapters;
using Logistik.Controllers;
using Logistik.Helpers;
using Logistik.Models;
using Newtonsoft.Json;
using static Logistik.OOApplication;
using static Android.Views.View;

namespace Logistik
{
    [Activity(Label = "Välj order", ScreenOrientation = ScreenOrientation.Portrait)]
    public class OrderList : Activity
    {
        #region fields
        private static OrderList instance;
        /// <summary>
        /// Adapter rows built by PopulateListViewItems; replaced by a new list on every load rather
        /// than cleared, so the adapter ends up holding the same list instance.
        /// </summary>
        public List<OrderListAdapterItem> items1;
        /// <summary>
        /// Result of the latest search; BackgroundWorkerGetOrders_DoWork assigns it on the worker
        /// thread and hands it on as the worker result.
        /// </summary>
        public List<OrderModel> orders;
        public List<OrderLineModel> orderItems;
        /// <summary>
        /// Set by OnItemClick from the clicked row, then overwritten in BackgroundWorker_GetOrder
        /// by a fresh model and, in single mode, by the server's copy.
        /// </summary>
        public OrderModel order;

        /// <summary>
        /// One dialog reference shared by the search flow and the order-fetch flow;
        /// ShowProgressDialog replaces it and the completion handlers dismiss whatever it points to
        /// at that moment.
        /// </summary>
        ProgressDialog progressDialog;
        ListView listview;
        Spinner searchSpinner;
        private LinearLayout spinnersortLayout;
        EditText searchValueTxt;
        Button nextMultiplePick;
        Spinner spinnerSort;

        SearchQueryOrders searchQuery;
        TextView PickCountTxt;
        /// <summary>
        /// Order number of the last clicked row; BackgroundWorker_GetOrder reads it in single-order
        /// mode, so it must be set before StartBackgroundWorker runs.
        /// </summary>
        public string OrderNo { get; set; }

        string selectedSpinnerText;
        /// <summary>
        /// Filled in just before each progress dialog is shown, so it holds the text of the most
        /// recent request.
        /// </summary>
        string dialogMessage = string.Empty;
        string dialogTitle = "Vänligen vänta...";

        /// <summary>
        /// count and spinnerOldpos let SpinnersortLayout_LayoutChange tell a new sort choice
        /// (position changed) from repeated layout changes on the same choice, which flip the
        /// direction; count starts at -1 and is reset to 0 on every new choice.
        /// </summary>
        int count = -1;
        int spinnerOldpos = -1;

        /// <summary>
        /// Current sort direction, used only by the toggling path; a new sort field resets it to
        /// Ascending.
        /// </summary>
        Defs.Sort sort;

        #endregion

        #region Background_Worker_Field_Maintenence
        /// <summary>
        /// getOrdersBackgroundWorker runs the order search and backgroundWorker fetches the
        /// order(s) to open; each is replaced by a new instance on every request.
        /// </summary>
        BackgroundWorker getOrdersBackgroundWorker;
        BackgroundWorker backgroundWorker;
        /// <summary>
        /// Preferences and editor are fetched again in each method that uses them, so these fields
        /// only keep the last instance.
        /// </summary>
        ISharedPreferences _prefs;
        ISharedPreferencesEditor _editor;

        #endregion

        #region oncreate
        /// <summary>
        /// Builds the screen and wires the handlers. The picking mode must be settled before the
        /// next button's visibility is decided, and PopulateSpinner restores the last search field
        /// before the user can search; any exception is shown as a toast and leaves the screen
        /// partly wired.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);

                // Android requires window features to be requested before SetContentView, so this
                // call has to stay above it.
                RequestWindowFeature(WindowFeatures.ActionBar);
                SetContentView(Resource.Layout.SelectOrders);

                // Set the application icon to be an On (up) / Off(app icon) affordance
                ActionBar.NavigationMode = ActionBarNavigationMode.Standard;
                ActionBar.SetHomeButtonEnabled(true);
                ActionBar.SetDisplayHomeAsUpEnabled(true);

                items1 = new List<OrderListAdapterItem>();
                orders = new List<OrderModel>();

                listview = FindViewById<ListView>(Resource.Id.custom_listview);

                searchSpinner = FindViewById<Spinner>(Resource.Id.searchFieldSpinner);
                searchValueTxt = FindViewById<EditText>(Resource.Id.txtSearchValue);

                var getOrdersbtn = FindViewById<Button>(Resource.Id.btnGetOrders);
                var sortButton = FindViewById<Button>(Resource.Id.btnSortorders);
                spinnerSort = FindViewById<Spinner>(Resource.Id.spinnerSort);
                spinnersortLayout = FindViewById<LinearLayout>(Resource.Id.lytSortLayout);
                // A layout change of the sort row is what drives sorting, rather than the
                // spinner's item-selected event; see SpinnersortLayout_LayoutChange.
                spinnersortLayout.LayoutChange += SpinnersortLayout_LayoutChange;
                PickCountTxt = FindViewById<TextView>(Resource.Id.tvPickOrdersCount);

                nextMultiplePick = FindViewById<Button>(Resource.Id.btnnext);

                //hide spinnersortlayout
                spinnersortLayout.Visibility = ViewStates.Gone;

                //Verify from the server if microlog is in single or multipick
                VerifyPickingModeFromServer();

                // The next button only has a purpose when several checked orders can be fetched
                // together, so it is hidden in single-order mode.
                if (Globals.Instance.ServerGeneralSettings.MultipleOrderPicking)
                {
                    nextMultiplePick.Visibility = ViewStates.Visible;
                }
                else
                {
                    nextMultiplePick.Visibility = ViewStates.Gone;
                }
                searchQuery = new SearchQueryOrders();

                listview.ItemClick += OnItemClick;
                nextMultiplePick.Click += OnNextClicked;
                // Lets the keyboard's Search key start the same search as the Get orders button.
                searchValueTxt.EditorAction += SearchValueTxt_EditorAction;

                PopulateSpinner();

                getOrdersbtn.Click += getOrdersBtn_Click;
                searchValueTxt.ClearFocus();
                sortButton.Click += SortordersBtn_Click;
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => Toast.MakeText(this, string.Format("Fel: {0}", ex.Message), ToastLength.Short).Show());
            }
        }

        #endregion

        #region spinnersortlayout

        /// <summary>
        /// Called on every layout change of the sort row. When the spinner position differs from
        /// spinnerOldpos, it is a new choice: the mode is saved, the list is sorted ascending,
        /// count resets to 0 and the row is hidden. When the position is unchanged, the first
        /// change only raises count from 0 to 1, and every later one with count above 0 flips the
        /// direction and sorts again. Example: after choosing position 2, the next layout change
        /// with 2 still selected gives count 1, and the one after that sorts Customernr descending.
        /// </summary>
        private void SpinnersortLayout_LayoutChange(object sender, LayoutChangeEventArgs e)
        {
            try
            {
                _prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this);
                var sortMethod = _prefs.GetString("picklistSortMode", Defs.PickListSortMode.DeliveryDate.ToString());
                _editor = _prefs.Edit();

                // Same position as before: either count the change or, once count is above 0,
                // toggle the direction; this branch neither hides the row nor saves the direction.
                if (spinnerSort.SelectedItemPosition == spinnerOldpos)
                {
                    if (count > 0)
                    {
                        spinnerOldpos = spinnerSort.SelectedItemPosition;

                        if (sort == Defs.Sort.Descending)
                            sort = Defs.Sort.Ascending;
                        else
                            sort = Defs.Sort.Descending;

                        // Positions 0 to 4 must line up with the order of the labels
                        // PopulateSpinnerSort puts into the spinner.
                        switch (spinnerOldpos)
                        {
                            case 0:
                                SortOrderListBy(Defs.PickListSortMode.DeliveryDate, sort);
                                break;
                            case 1:
                                SortOrderListBy(Defs.PickListSortMode.Ordernr, sort);
                                break;
                            case 2:
                                SortOrderListBy(Defs.PickListSortMode.Customernr, sort);
                                break;
                            case 3:
                                SortOrderListBy(Defs.PickListSortMode.Customername, sort);
                                break;
                            case 4:
                                SortOrderListBy(Defs.PickListSortMode.Dispather, sort);
                                break;
                        }
                    }
                    else
                    {
                        count++;
                    }
                }
                else
                {
                    // New choice: remember the position so later layout changes on it count as
                    // reselection.
                    spinnerOldpos = spinnerSort.SelectedItemPosition;
                    count = 0;
                    switch (spinnerOldpos)
                    {
                        case 0:
                            _editor.PutString("picklistSortMode", Defs.PickListSortMode.DeliveryDate.ToString());
                            SortOrderListBy(Defs.PickListSortMode.DeliveryDate);
                            break;
                        case 1:
                            _editor.PutString("picklistSortMode", Defs.PickListSortMode.Ordernr.ToString());
                            SortOrderListBy(Defs.PickListSortMode.Ordernr);
                            break;
                        case 2:
                            _editor.PutString("picklistSortMode", Defs.PickListSortMode.Customernr.ToString());
                            SortOrderListBy(Defs.PickListSortMode.Customernr);
                            break;
                        case 3:
                            _editor.PutString("picklistSortMode", Defs.PickListSortMode.Customername.ToString());
                            SortOrderListBy(Defs.PickListSortMode.Customername);
                            break;
                        case 4:
                            _editor.PutString("picklistSortMode", Defs.PickListSortMode.Dispather.ToString());
                            SortOrderListBy(Defs.PickListSortMode.Dispather);
                            break;
                    }
                    sort = Defs.Sort.Ascending;
                    // Commit writes the chosen mode synchronously, so PopulateSpinnerSort can
                    // restore it after the next load.
                    _editor.Commit();
                    spinnersortLayout.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => Toast.MakeText(this, string.Format("Fel: {0}", ex.Message), ToastLength.Short).Show());
            }
        }

        /// <summary>
        /// Sorts the adapter's current rows by one field in the given direction and puts the sorted
        /// list back into the adapter. With no adapter, or a null or empty list, it does nothing.
        /// LINQ OrderBy is stable, so rows with equal keys keep their current relative order. The
        /// adapter update, the refresh and the scroll to the top are posted to the UI thread in
        /// that order.
        /// </summary>
        private void SortOrderListBy(Defs.PickListSortMode sortmode, Defs.Sort sort)
        {
            try
            {
                if (listview.Adapter != null)
                {
                    var items = (listview.Adapter as OrderListAdapter).DataSource;

                    if (items != null && items.Any())
                    {
                        switch (sortmode)
                        {
                            case Defs.PickListSortMode.DeliveryDate:
                                if (sort == Defs.Sort.Ascending)
                                    items = items.OrderBy(x => x.DeliveryDate).ToList();
                                else
                                    items = items.OrderByDescending(x => x.DeliveryDate).ToList();
                                break;
                            case Defs.PickListSortMode.Customernr:
                                if (sort == Defs.Sort.Ascending)
                                    items = items.OrderBy(x => x.CustomerNo).ToList();
                                else
                                    items = items.OrderByDescending(x => x.CustomerNo).ToList();
                                break;
                            case Defs.PickListSortMode.Customername:
                                if (sort == Defs.Sort.Ascending)
                                    items = items.OrderBy(x => x.CustomerName).ToList();
                                else
                                    items = items.OrderByDescending(x => x.CustomerName).ToList();
                                break;
                            case Defs.PickListSortMode.Ordernr:
                                if (sort == Defs.Sort.Ascending)
                                    items = items.OrderBy(x => x.OrderNo).ToList();
                                else
                                    items = items.OrderByDescending(x => x.OrderNo).ToList();
                                break;
                            case Defs.PickListSortMode.Dispather:
                                if (sort == Defs.Sort.Ascending)
                                    items = items.OrderBy(x => x.Dispatcher).ToList();
                                else
                                    items = items.OrderByDescending(x => x.Dispatcher).ToList();
                                break;
                        }

                        if (listview.Adapter == null)
                        {
                            var adapter = new OrderListAdapter(this, items);
                            RunOnUiThread(() => listview.Adapter = adapter);
                            RunOnUiThread(() => listview.SetSelection(0));
                        }
                        else
                        {
                            RunOnUiThread(() => (listview.Adapter as OrderListAdapter).DataSource = items);
                            RunOnUiThread(() => (listview.Adapter as OrderListAdapter).NotifyDataSetChanged());
                            RunOnUiThread(() => listview.SetSelection(0));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => Toast.MakeText(this, string.Format("Fel: {0}", ex.Message), ToastLength.Short).Show());
            }
        }

        /// <summary>
        /// Collects the DescriptionAttribute text of every public member of T that has one, in the
        /// order reflection returns the members; members without the attribute add nothing. The
        /// result fills the sort spinner's labels.
        /// </summary>
        public static IEnumerable<string> GetDescriptions<T>()
        {
            return typeof(T).GetMembers()
                            .SelectMany(member => member.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute),
                                                                             true)
                                                        .Cast<System.ComponentModel.DescriptionAttribute>())
                            .ToList()
                            .Select(x => x.Description);
        }

        /// <summary>
        /// Reverse lookup for an enum: returns the first field whose Description equals the text
        /// exactly, or, for a field without the attribute, whose name equals it. It throws
        /// InvalidOperationException when T is not an enum and ArgumentException when nothing
        /// matches.
        /// </summary>
        public static T GetValueFromDescription<T>(string description)
        {

            var type = typeof(T);
            if (!type.IsEnum) throw new InvalidOperationException();
            foreach (var field in type.GetFields())
            {
                var attribute = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;
                if (attribute != null)
                {
                    if (attribute.Description == description)
                        return (T)field.GetValue(null);
                }
                else
                {
                    if (field.Name == description)
                        return (T)field.GetValue(null);
                }
            }
            throw new ArgumentException("Not found.", "description");
        }

        private void SpinnerSort_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Making the hidden sort row visible triggers a layout change, and the spinner popup opens
        /// at once so the user can pick a field.
        /// </summary>
        private void SortordersBtn_Click(object sender, EventArgs e)
        {
            spinnersortLayout.Visibility = ViewStates.Visible;
            spinnerSort.PerformClick();
        }
            

        /// <summary>
        /// Runs after every list load. It refills the sort spinner from the enum descriptions,
        /// selects the saved mode, sets spinnerOldpos to that position so the restore is not taken
        /// as a new choice, and sorts ascending by it. If the saved text does not parse, the
        /// selection and sort are left alone and the rows stay in the delivery-date order set by
        /// the completed handler.
        /// </summary>
        private void PopulateSpinnerSort()
        {
            try
            {
                var listD = GetDescriptions<Defs.PickListSortMode>().ToList<string>();
                ArrayAdapter<string> adapter = new ArrayAdapter<string>(this, Resource.Layout.spinner_white_item, listD);

                adapter.SetDropDownViewResource(Resource.Layout.spinner_white_item_configured);

                spinnerSort.Adapter = adapter;


                _prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this);

                // Falls back to DeliveryDate when nothing has been saved yet.
                var tryParseString = Enum.TryParse(_prefs.GetString("picklistSortMode", Defs.PickListSortMode.DeliveryDate.ToString()), out Defs.PickListSortMode sortmode);
                if (tryParseString)
                {
                    switch (sortmode)
                    {
                        case Defs.PickListSortMode.DeliveryDate:
                            spinnerSort.SetSelection(0);
                            spinnerOldpos = 0;
                            SortOrderListBy(Defs.PickListSortMode.DeliveryDate);
                            break;
                        case Defs.PickListSortMode.Ordernr:
                            spinnerSort.SetSelection(1);
                            spinnerOldpos = 1;
                            SortOrderListBy(Defs.PickListSortMode.Ordernr);
                            break;
                        case Defs.PickListSortMode.Customernr:
                            spinnerSort.SetSelection(2);
                            spinnerOldpos = 2;
                            SortOrderListBy(Defs.PickListSortMode.Customernr);
                            break;
                        case Defs.PickListSortMode.Customername:
                            spinnerSort.SetSelection(3);
                            spinnerOldpos = 3;
                            SortOrderListBy(Defs.PickListSortMode.Customername);
                            break;
                        case Defs.PickListSortMode.Dispather:
                            spinnerSort.SetSelection(4);
                            spinnerOldpos = 4;
                            SortOrderListBy(Defs.PickListSortMode.Dispather);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => Toast.MakeText(this, string.Format("Fel: {0}", ex.Message), ToastLength.Short).Show());
            }
        }

        /// <summary>
        /// Ascending-only form of the sort, used when a field is newly chosen or restored; it has
        /// the same empty-list and adapter rules as the two-argument overload.
        /// </summary>
        private void SortOrderListBy(Defs.PickListSortMode sortmode)
        {
            try
            {
                if (listview.Adapter != null)
                {
                    var items = (listview.Adapter as OrderListAdapter).DataSource;

                    if (items != null && items.Any())
                    {
                        switch (sortmode)
                        {
                            case Defs.PickListSortMode.DeliveryDate:
                                items = items.OrderBy(x => x.DeliveryDate).ToList();
                                break;
                            case Defs.PickListSortMode.Customernr:
                                items = items.OrderBy(x => x.CustomerNo).ToList();
                                break;
                            case Defs.PickListSortMode.Customername:
                                items = items.OrderBy(x => x.CustomerName).ToList();
                                break;
                            case Defs.PickListSortMode.Ordernr:
                                items = items.OrderBy(x => x.OrderNo).ToList();
                                break;
                            case Defs.PickListSortMode.Dispather:
                                items = items.OrderBy(x => x.Dispatcher).ToList();
                                break;
                        }

                        if (listview.Adapter == null)
                        {
                            var adapter = new OrderListAdapter(this, items);
                            RunOnUiThread(() => listview.Adapter = adapter);
                            RunOnUiThread(() => listview.SetSelection(0));
                        }
                        else
                        {
                            RunOnUiThread(() => (listview.Adapter as OrderListAdapter).DataSource = items);
                            RunOnUiThread(() => (listview.Adapter as OrderListAdapter).NotifyDataSetChanged());
                            RunOnUiThread(() => listview.SetSelection(0));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => Toast.MakeText(this, "Fel:" + ex.Message, ToastLength.Short).Show());
            }
        }

        #endregion

        /// <summary>
        /// Reacts only to the IME Search action; other editor actions fall through untouched. It
        /// clears the adapter's active customer first, so the new result list starts with no
        /// customer set, then runs the normal search path.
        /// </summary>
        private void SearchValueTxt_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            if (e.ActionId == Android.Views.InputMethods.ImeAction.Search)
            {
                if (listview.Adapter != null)
                {
                    (listview.Adapter as OrderListAdapter).SetActiveCustomer(string.Empty);
                }

                RunOnUiThread(() => getOrdersBtn_Click(new object(), new EventArgs()));
            }
            
        }


        /// <summary>
        /// Turns the server's order settings into the global MultipleOrderPicking flag. Multiple
        /// picking is on only when order_settings exists and its PicklistOrderMode is Multiple;
        /// missing settings mean single-order picking.
        /// </summary>
        private void VerifyPickingModeFromServer()
        {
            try
            {
                //Set this to the Server Setting if it exists
                if (Globals.Instance.ServerGeneralSettings.ServerSettings != null && Globals.Instance.ServerGeneralSettings.ServerSettings.order_settings != null)
                {
                    if (Globals.Instance.ServerGeneralSettings.ServerSettings.order_settings.PicklistOrderMode == TPicklistOrderModes.Multiple)
                    {
                        Globals.Instance.ServerGeneralSettings.MultipleOrderPicking = true;
                    }
                    else
                    {
                        Globals.Instance.ServerGeneralSettings.MultipleOrderPicking = false;
                    }
                }
                else
                {
                    Globals.Instance.ServerGeneralSettings.MultipleOrderPicking = false;
                }
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => Toast.MakeText(this, string.Format("Fel: {0}", ex.Message), ToastLength.Short).Show());
            }
        }

        #region getorders
        /// <summary>
        /// Starts a search: checks the network, builds the query from the search box and field
        /// spinner (which also saves the field), shows the progress dialog and starts the search
        /// worker. Without a connection only a toast appears; exceptions are only written to the
        /// log.
        /// </summary>
        private void getOrdersBtn_Click(object sender, EventArgs e)
        {
            try
            {
                var connected = WifiHelper.VerifyConnectionState(this);
                if (connected)
                {
                    var searchQuery = GetSearchFieldsFromDialogSpinner();

                    dialogMessage = "Hämtar order från Administration... ";
                    // The dialog is posted to the UI thread from a short-lived thread, so it
                    // appears after this handler returns, while the worker is already running.
                    new Thread(() =>
                    {
                        RunOnUiThread(() => ShowProgressDialog(dialogTitle, dialogMessage));
                    }).Start();

                    StartBackgroundWorker_Get_Orders(searchQuery);
                }
                else
                {
                    RunOnUiThread(() => Toast.MakeText(this, "Ingen nätverksanslutning!", ToastLength.Short).Show());
                }
            }
            catch (System.Exception ex)
            {
                Android.Util.Log.Error("GettingOrders", ex.Message);
            }
        }

        /// <summary>
        /// Builds a query from the search box text and the field spinner's label, and saves the
        /// label under "searchOrderField" for PopulateSpinner. The labels are matched as exact
        /// strings, so they must match the entries in Defs.searchOrderField. A label outside the
        /// five cases leaves SearchField at whatever SearchQueryOrders starts with.
        /// </summary>
        private SearchQueryOrders GetSearchFieldsFromDialogSpinner()
        {
            SearchQueryOrders searchQuery = new SearchQueryOrders();
            searchQuery.SearchValue = searchValueTxt.Text;
            selectedSpinnerText = searchSpinner.SelectedItem.ToString();


            _prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this);
            _editor = _prefs.Edit();
            _editor.PutString("searchOrderField", searchSpinner.SelectedItem.ToString());
            _editor.Commit();

            switch (selectedSpinnerText)
            {
                case "Alla":
                    searchQuery.SearchField = TSearchOrderForPick.All;
                    break;
                case "Speditör":
                    searchQuery.SearchField = TSearchOrderForPick.Dispatcher;
                    break;
                case "Ordernr":
                    searchQuery.SearchField = TSearchOrderForPick.OrderNoPartial;
                    break;
                case "Kundnr":
                    searchQuery.SearchField = TSearchOrderForPick.CustomerNo;
                    break;
                case "Kundnamn":
                    searchQuery.SearchField = TSearchOrderForPick.CustomerName;
                    break;
            }

            return searchQuery;
        }

        /// <summary>
        /// Fills the search field spinner from Defs.searchOrderField and reselects the saved label,
        /// defaulting to "Alla". The restore uses the adapter's own position lookup, so it only
        /// works when the saved text matches an entry exactly.
        /// </summary>
        private void PopulateSpinner()
        {
            var list = Defs.searchOrderField;
            ArrayAdapter<string> adapter = new ArrayAdapter<string>(this, Resource.Layout.spinner_white_item, list.ToArray());

            adapter.SetDropDownViewResource(Resource.Layout.spinner_white_item_configured);

            searchSpinner.Adapter = adapter;


            _prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this);
            var searchOrderState = _prefs.GetString("searchOrderField", "Alla");
            if (!String.IsNullOrEmpty(searchOrderState))
            {
                var spinnerPosition = adapter.GetPosition(searchOrderState);
                searchSpinner.SetSelection(spinnerPosition);
            }


        }
        #endregion

        #region menu
        /// <summary>
        /// Inflates the order selection menu; returning true makes it visible.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            base.OnCreateOptionsMenu(menu);

            MenuInflater.Inflate(Resource.Menu.orderselectmenu, menu);
            return true;
        }

        /// <summary>
        /// The refresh item reruns the normal search with the current field and value; Home behaves
        /// like the back button. Every item reports itself as handled.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);

            int id = item.ItemId;
            switch (id)
            {
                case Resource.Id.OID_ForrUppMenu: //Start Menu
                    var startActivity = new Intent(this, typeof(MainActivity));
                    StartActivity(startActivity);

                    break;

                case Resource.Id.OID_PlockLageInstaMenu: //Settings
                    var settingsActivity = new Intent(this, typeof(UserSettings));
                    StartActivity(settingsActivity);
                    break;

                case Resource.Id.refreshOrderListBtn: // RefreshOrderListBtn
                    if (progressDialog != null)
                    {
                        progressDialog = null;
                    }
                    this.getOrdersBtn_Click(new object(), new EventArgs());
                    break;

                case Android.Resource.Id.Home: // http://developer.android.com/reference/android/R.id.html#home
                    OnBackPressed();
                    break;
            }

            return true;
        }
        #endregion

        #region refreshorders

        /// <summary>
        /// Shows its own dialog and searches for all orders with an empty value, whatever the
        /// spinner and search box hold. This dialog gets no back-key handler, unlike the ones from
        /// ShowProgressDialog.
        /// </summary>
        private void RefreshOrder_Clicked(object sender, EventArgs e)
        {
            if (progressDialog != null) { progressDialog = null; }
            progressDialog = new ProgressDialog(this, 1);
            progressDialog = ProgressDialog.Show(this, "Vänligen vänta...", "Hämtar order från Administration... ", true);

            var search = new SearchQueryOrders();
            search.SearchValue = string.Empty;
            search.SearchField = TSearchOrderForPick.All;

            new Thread(delegate ()
            {
                RunOnUiThread(() => StartBackgroundWorker_Get_Orders(search));
            }).Start();
        }

        /// <summary>
        /// Creates a new worker for each search, passes the query as the worker argument and hooks
        /// the completion handler. An earlier worker is only dropped, not cancelled.
        /// </summary>
        private void StartBackgroundWorker_Get_Orders(SearchQueryOrders searchQuery)
        {
            if (getOrdersBackgroundWorker != null) { getOrdersBackgroundWorker = null; }
            getOrdersBackgroundWorker = new BackgroundWorker();
            getOrdersBackgroundWorker.WorkerSupportsCancellation = true;
            getOrdersBackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorkerGetOrders_DoWork);
            List<OrderModel> orders = new List<OrderModel>();
            getOrdersBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompletedGotOrders);
            getOrdersBackgroundWorker.RunWorkerAsync(searchQuery);
        }

        /// <summary>
        /// Handles the search result. A null result covers a null server reply and an exception
        /// caught in DoWork, and shows a communication-error toast. Otherwise the orders are sorted
        /// by ascending delivery date and shown. Either way the progress dialog is dismissed
        /// afterwards.
        /// </summary>
        private void worker_RunWorkerCompletedGotOrders(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                List<OrderModel> tempOrders = e.Result as List<OrderModel>;
                if (tempOrders == null)
                {
                    RunOnUiThread(() => Toast.MakeText(this, "Kommunikationen med servern fungerar inte", ToastLength.Short).Show());
                    new Thread(() =>
                    {
                        RunOnUiThread(() => progressDialog.Dismiss());
                    }).Start();
                    return;
                }
                var sak = tempOrders.OrderBy(w => w.DeliveryDate).ToArray();
                RunOnUiThread(() => PopulateListViewItems(sak)); //Populate the viewholder with the orders
                new Thread(() =>
                {
                    RunOnUiThread(() => progressDialog.Dismiss());
                }).Start();
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => Toast.MakeText(this, "Misslyckades att uppdatera orderlista " + ex.Message, ToastLength.Long).Show());
                return;
            }
        }

        /// <summary>
        /// Runs on the worker thread: copies the query from the argument and blocks on the async
        /// ApplicationController search with Wait. A null reply leaves e.Result unset, so the
        /// completion handler sees null. An exception from the awaited call arrives wrapped in an
        /// AggregateException by Wait, and that wrapper's message is what the toast shows.
        /// </summary>
        private void BackgroundWorkerGetOrders_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var model = new ApplicationController();
                

                var searchQuery = new SearchQueryOrders();
                searchQuery.SearchValue = ((SearchQueryOrders)e.Argument).SearchValue;
                searchQuery.SearchField = ((SearchQueryOrders)e.Argument).SearchField;

                Task.Run(async () => orders = await model.GetOrdersGalbemexWithSearchField(this, searchQuery.SearchValue, searchQuery.SearchField)).Wait();
                if (orders == null)
                {
                    // CancelAsync only sets CancellationPending, which this handler does not read;
                    // the early return is what leaves the result empty.
                    getOrdersBackgroundWorker.CancelAsync();
                    return;
                }
                e.Result = orders;
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("BackgroundWorker GetOrdersRefresh", ex.Message);

                RunOnUiThread(() => Toast.MakeText(this, "Misslyckades att söka efter order: " + ex.Message, ToastLength.Long).Show());
            }

        }

        /// <summary>
        /// Runs on the UI thread, so its RunOnUiThread calls execute at once and the adapter
        /// already holds items1 when PopulateSpinnerSort sorts it. Each order is copied into an
        /// adapter row. An empty array still installs an empty row list, so the old rows go away,
        /// and a toast is shown. It then updates the count label and reapplies the saved sort;
        /// exceptions are shown and rethrown.
        /// </summary>
        private void PopulateListViewItems(OrderModel[] ord)
        {
            try
            {
                items1 = new List<OrderListAdapterItem>();
                if (ord.Count() > 0)
                {
                    foreach (var orderData in ord)
                    {
                        items1.Add(new OrderListAdapterItem()
                        {
                            OrderNo = orderData.OrderNo,
                            CustomerName = orderData.CustomerName,
                            CustomerNo = orderData.CustomerNo,
                            Info1 = orderData.Info,
                            DeliveryDate = orderData.DeliveryDate,
                            Dispatcher = orderData.Dispatcher
                        });
                    }

                    if (listview.Adapter == null)
                    {
                        RunOnUiThread(() => listview.Adapter = new OrderListAdapter(this, items1));
                    }
                    else
                    {
                        RunOnUiThread(() => (listview.Adapter as OrderListAdapter).DataSource = items1);
                    }
                }
                else
                {
                    RunOnUiThread(() => Toast.MakeText(this, "Inga fler order att leverera?", ToastLength.Short).Show());
                    if (listview.Adapter == null)
                    {
                        RunOnUiThread(() => listview.Adapter = new OrderListAdapter(this, items1));
                    }
                    else
                    {
                        RunOnUiThread(() => (listview.Adapter as OrderListAdapter).DataSource = items1);
                    }
                }

                if (ord == null || ord.Count() == 0)
                {
                    PickCountTxt.Text = string.Format("{0}", Resources.GetString(Resource.String.no_orders_to_pick));
                }
                else
                {
                    // The count is appended to the resource text with no separator, for example
                    // the orders_to_pick string followed by "3" for three orders.
                    PickCountTxt.Text = string.Format("{0}{1}", Resources.GetString(Resource.String.orders_to_pick), ord.Count().ToString());
                }

                PopulateSpinnerSort();
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => Toast.MakeText(this, "Ett fel uppstod: " + ex.Message, ToastLength.Short).Show());
                throw;
            }
        }
        #endregion

        #region EventMethods
        /// <summary>
        /// ImplicitOnly hides the keyboard only if it was not opened explicitly by the user.
        /// </summary>
        public void HideKeyboard(View pview)
        {
            pview.ClearFocus();
            var imm = (InputMethodManager)GetSystemService(Context.InputMethodService);
            imm.HideSoftInputFromWindow(pview.WindowToken, HideSoftInputFlags.ImplicitOnly);
        }

        /// <summary>
        /// The back key on the progress dialog closes it and asks both workers to cancel, then
        /// drops their references. CancelAsync only sets CancellationPending, which neither DoWork
        /// handler reads, so a running server call goes on to its end.
        /// </summary>
        private void progressDialog_KeyPress(object sender, DialogKeyEventArgs e)
        {
            if (e.KeyCode == Keycode.Back)
            {
                if (progressDialog != null && progressDialog.IsShowing)
                {
                    new Thread(() =>
                    {
                        RunOnUiThread(() => progressDialog.Dismiss());
                    }).Start();
                }

                if (getOrdersBackgroundWorker != null)
                {
                    getOrdersBackgroundWorker.CancelAsync();
                    getOrdersBackgroundWorker = null;
                }
                if (backgroundWorker != null)
                {
                    backgroundWorker.CancelAsync();
                    backgroundWorker = null;
                }
            }

        }

        /// <summary>
        /// The multi-pick next button fetches every checked row's order; it runs no network check
        /// and shows no progress dialog of its own.
        /// </summary>
        private void OnNextClicked(object sender, EventArgs e)
        {
            StartBackgroundWorker();
        }

        /// <summary>
        /// Copies the clicked row into OrderNo and order, using the current time when the row has
        /// no delivery date. In multi mode it toggles the row's checkbox, stores the state on the
        /// row and passes the row's customer number, or an empty string when the row is unchecked,
        /// to the adapter's SetActiveCustomer before refreshing. In single mode it shows the
        /// progress dialog and fetches the order at once.
        /// </summary>
        private void OnItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                if (WifiHelper.VerifyConnectionState(this))
                {
                    var item = (listview.Adapter as OrderListAdapter).DataSource[e.Position];
                    OrderNo = item.OrderNo;
                    order = new OrderModel()
                    {
                        OrderNo = item.OrderNo,
                        CustomerName = item.CustomerName,
                        CustomerNo = item.CustomerNo,
                        Info = item.Info1,
                        DeliveryDate = item.DeliveryDate.GetValueOrDefault(DateTime.Now),
                        Dispatcher = item.Dispatcher,
                        WayOfDelivery = item.WayofDelivery
                    };
                    if (Globals.Instance.ServerGeneralSettings.MultipleOrderPicking)
                    {
                        #region multipleorderpicking

                        // The checkbox is looked up in the clicked row view, so a click that comes
                        // without a view changes nothing.
                        if (e.View != null)
                        {
                            var v = (View)e.View;
                            var checkBox = (CheckBox)v.FindViewById(Resource.Id.itemCheckbox);
                            checkBox.Checked = !checkBox.Checked;
                            item.IsSelected = checkBox.Checked;

                            var origItem = (listview.Adapter as OrderListAdapter).DataSource[e.Position];
                            var adapter = (listview.Adapter as OrderListAdapter);
                            adapter.DataSource[e.Position].IsSelected = item.IsSelected;
                            if (item.IsSelected)
                            {
                                adapter.SetActiveCustomer(item.CustomerNo);
                            }
                            else
                            {
                                adapter.SetActiveCustomer(string.Empty);
                            }
                            adapter.NotifyDataSetChanged();
                        }
                        #endregion
                    }
                    else
                    {
                        #region singleorderpicking
                        dialogMessage = "Hämtar orderrader... ";
                       
                        new Thread(() =>
                        {
                            RunOnUiThread(() => ShowProgressDialog(dialogTitle, dialogMessage));
                        }).Start();

                        StartBackgroundWorker();
                        #endregion
                    }
                }
                else
                {
                    RunOnUiThread(() => Toast.MakeText(this, "Ingen nätverksanslutning!", ToastLength.Short).Show());
                }
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => Toast.MakeText(this, string.Format("Fel: {0}", ex.Message), ToastLength.Long).Show());
            }
        }
        #endregion

        #region Dialog

        /// <summary>
        /// Shows an indeterminate dialog and hooks the back-key handler that cancels the workers.
        /// The old reference is replaced, not dismissed.
        /// </summary>
        private void ShowProgressDialog(string title, string message)
        {
            if (progressDialog != null) { progressDialog = null; }
            progressDialog = ProgressDialog.Show(this, title, message, true);
            progressDialog.KeyPress += new EventHandler<DialogKeyEventArgs>(progressDialog_KeyPress);
        }

        /// <summary>
        /// Dismisses only a dialog that is still showing, which lets it run after another path has
        /// already closed it.
        /// </summary>
        private void DismissProgressDialog()
        {
            try
            {
                if (progressDialog != null && progressDialog.IsShowing)
                {
                    RunOnUiThread(() => { progressDialog.Dismiss(); });
                }
            }

            catch (Exception ex)
            {
                RunOnUiThread(() => Toast.MakeText(this, string.Format("Misslyckades att stänga dialogen: {0}",ex.Message), ToastLength.Long).Show());
            }
        }

        //Method for plocknextButton
        private void StartBackgroundWorker()
        {
            // BackgroundWorker_GetOrder takes its input from OrderNo in single mode or from the
            // adapter's checked rows in multi mode, not from the worker argument, so those must be
            // set before this call.
            if (backgroundWorker != null) { backgroundWorker = null; }
            backgroundWorker = new BackgroundWorker();
            backgroundWorker.WorkerSupportsCancellation = true;
            backgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_GetOrder);
            List<OrderLineModel> orderLines = new List<OrderLineModel>();
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker_GotOrder);
            backgroundWorker.RunWorkerAsync(orderLines);
        }

        /// <summary>
        /// In multi mode it collects the order numbers of all checked rows, in list order, and
        /// blocks on GetMultipleOrders. In single mode it blocks on GetOrder for OrderNo and wraps
        /// the reply in a one-element list. The single path always produces a list, so a null
        /// result can come only from GetMultipleOrders. Exceptions are rethrown, and
        /// BackgroundWorker then stores them as the completion Error.
        /// </summary>
        private void BackgroundWorker_GetOrder(object sender, DoWorkEventArgs e)
        {
            try
            {
                var orders = new List<OrderModel>();
                var model = new ApplicationController();
                order = new OrderModel();
                orderItems = new List<OrderLineModel>();
                if (Globals.Instance.ServerGeneralSettings.MultipleOrderPicking)
                {
                    var adapter = (listview.Adapter as OrderListAdapter);
                    // The adapter is read on the worker thread here, so the checked state must not
                    // change while the fetch runs.
                    var ordersToPick = adapter.DataSource.Where(x => x.IsSelected).Select(x => x.OrderNo).ToList();
                    Task.Run(async () =>
                    {
                        orders = await model.GetMultipleOrders(ordersToPick, this);
                    }).Wait();
                }
                else
                {
                    Task.Run(async () =>
                   {
                       order = await ApplicationController.GetOrder(OrderNo, this);
                       orders.Add(order);
                   }).Wait();
                    
                }
                
                if (orders == null)
                {
                    backgroundWorker.CancelAsync();
                    return;
                }
                e.Result = orders;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Opens OrderDetails with the fetched orders serialized as JSON in the "orders" extra.
        /// MicrosoftDateFormat writes dates in the \/Date(...)\/ form. An empty list opens nothing.
        /// The finally block always posts DismissProgressDialog, on success, on the null-result
        /// return and after errors.
        /// </summary>
        [Obsolete("Replace pattern here.")]
        private void BackgroundWorker_GotOrder(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                List<OrderLineModel> orderLines = new List<OrderLineModel>();
                List<OrderModel> orders = new List<OrderModel>();
                // Reading e.Result throws when the worker stored an Error, which sends control to
                // the catch block below.
                orders = e.Result as List<OrderModel>;
                if (orders == null)
                {
                    Toast.MakeText(this, "Kommunikationen med servern fungerar inte", ToastLength.Short).Show();
                    new Thread(() =>
                    {
                        RunOnUiThread(() => progressDialog.Dismiss());
                    }).Start();
                    return;
                }

                if (orders.Count > 0)
                {
                    var tempActivity = new Intent(this, typeof(OrderDetails));

                    var settings = new JsonSerializerSettings() { DateFormatHandling = DateFormatHandling.MicrosoftDateFormat };
                    string jsonString = JsonConvert.SerializeObject(orders, settings);
                    tempActivity.PutExtra("orders", jsonString);


                    new Thread(() =>
                    {
                        RunOnUiThread(() => progressDialog.Dismiss());
                    }).Start();

                    StartActivity(tempActivity);
                }
                return;
            }
            catch (Exception ex)
            {
                // A failed fetch arrives as a TargetInvocationException from e.Result, wrapping
                // the AggregateException from Task.Wait, which in turn wraps the server error.
                // That is why "picked by" is searched one and two levels down, so an order locked
                // by another picker gets its own message; any other error shows the first inner
                // message.
                if(ex.InnerException != null)
                {
                    if (ex.InnerException.Message.Contains("picked by"))
                    {
                        RunOnUiThread(() => Toast.MakeText(this, "Order plockas av någon annan.", ToastLength.Long).Show());
                    }
                    else if (ex.InnerException.InnerException != null && ex.InnerException.InnerException.Message.Contains("picked by"))
                    {
                        RunOnUiThread(() => Toast.MakeText(this, "Order plockas av någon annan.", ToastLength.Long).Show());
                    }
                    else
                    {
                        RunOnUiThread(() => Toast.MakeText(this, string.Format("Fel: {0}", ex.InnerException.Message), ToastLength.Long).Show());
                    }
                }
                else
                {
                    RunOnUiThread(() => Toast.MakeText(this, string.Format("Fel: {0}", ex.Message), ToastLength.Long).Show());
                }
                
                return;
            }
            finally
            {
                RunOnUiThread(() => DismissProgressDialog());
            }
        }
        #endregion

        /// <summary>
        /// OnResume also follows OnCreate on first start, so with AutoUpdateOrderList on, the list
        /// loads as soon as the screen opens and again on every return to it, with the adapter's
        /// active customer cleared first.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            
            
            if (OOApplicationData.Instance.OrderPickData.AutoUpdateOrderList)
            {
                if (listview.Adapter != null)
                {
                    (listview.Adapter as OrderListAdapter).SetActiveCustomer(string.Empty);
                }
                getOrdersBtn_Click(new object(), new EventArgs());
            }
        }
    }
}
