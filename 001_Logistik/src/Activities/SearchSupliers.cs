/*
 * Searches suppliers over the network by number or name and lists them; a tap opens
 * PurchaseCreateNew with the chosen supplier as JSON. The same screen serves new purchases and
 * dispatch notes, and picks its title from the "CreateType" extra. The suppliers field holds the
 * latest result, and the item click indexes into it. The list rows and that field must therefore
 * stay in step, and both are replaced together at the end of each search. The chosen search field
 * is remembered in shared preferences.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Logistik.Controllers;
using Logistik.Helpers;
using Logistik.Models;
using Newtonsoft.Json;

namespace Logistik.Activities
{
    /// <summary>
    /// Searches suppliers by name or number and opens PurchaseCreateNew for the one tapped. The
    /// "CreateType" extra (NewPurchase or DispatchNote) is passed on unchanged.
    /// </summary>
    [Activity(Label = "Sök leverantör", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class SearchSupliers : Activity
    {
        private Spinner searchSpinner;
        private EditText searchValueTxt;
        private ListView supplierListView;
        private ProgressDialog progressDialog;
        /// <summary>
        /// Replaced by each search and never null after one, because a null result is turned into
        /// an empty list.
        /// </summary>
        private List<Suppliers> suppliers;
        /// <summary>
        /// Read once in OnCreate and forwarded unchanged to PurchaseCreateNew.
        /// </summary>
        private string createType;
        private ISharedPreferences _prefs;
        private ISharedPreferencesEditor _editor;

        // Spinner positions follow TLevSokFalt: 0 = levnr, 1 = levnamn.
        private readonly string[] searchFields = new string[] { "Levnr", "Levnamn" };

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Window features must be requested before SetContentView, so this call has to come
            // first.
            RequestWindowFeature(WindowFeatures.ActionBar);
            SetContentView(Resource.Layout.SearchSupliers);

            ActionBar.NavigationMode = ActionBarNavigationMode.Standard;
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            createType = Intent.GetStringExtra("CreateType");
            // Any result other than DispatchNote gets the new purchase title.
            if (PurhcaseHelper.GetPurchaseType(createType) == Defs.PurchaseTypes.DispatchNote)
                SetTitle(Resource.String.PurchaseDispatchNotesValue);
            else
                SetTitle(Resource.String.NewPurchaseValue);

            searchSpinner = FindViewById<Spinner>(Resource.Id.searchSupplierSpinner);
            searchValueTxt = FindViewById<EditText>(Resource.Id.searchSupplierTxt);
            supplierListView = FindViewById<ListView>(Resource.Id.supplierListView);
            Button searchBtn = FindViewById<Button>(Resource.Id.searchSupplierBtn);

            var adapter = new ArrayAdapter<string>(this, Resource.Layout.SpinnerItem, searchFields);
            adapter.SetDropDownViewResource(Resource.Layout.SpinnerDropDownItem);
            searchSpinner.Adapter = adapter;

            // The last used field wins; without one the server's default search field is used.
            _prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            // levnamn is used only when no server settings are loaded.
            int defaultField = (int)TLevSokFalt.levnamn;
            if (Globals.Instance.ServerGeneralSettings.ServerSettings != null)
                defaultField = (int)Globals.Instance.ServerGeneralSettings.ServerSettings.default_search_supplier;
            // A stored preference, when present, overrides both defaults.
            searchSpinner.SetSelection(_prefs.GetInt(Defs.SharedPrefs.searchSuppliers, defaultField));

            searchBtn.Click += async (s, e) => await SearchSuppliers();
            searchValueTxt.EditorAction += async (s, e) =>
            {
                if (e.ActionId == ImeAction.Search || e.ActionId == ImeAction.Done)
                    await SearchSuppliers();
            };
            supplierListView.ItemClick += SupplierListView_ItemClick;
        }

        private async Task SearchSuppliers()
        {
            // Offline taps stop here, before the chosen field is remembered.
            if (!WifiHelper.VerifyConnectionState(this))
            {
                Toast.MakeText(this, "Ingen nätverksanslutning", ToastLength.Short).Show();
                return;
            }

            // The query object only bundles the two values passed to GetSuppliers below.
            var query = new SearchQuerySuppliers
            {
                SearchName = searchValueTxt.Text,
                SearchField = (TLevSokFalt)searchSpinner.SelectedItemPosition
            };

            _editor = _prefs.Edit();
            _editor.PutInt(Defs.SharedPrefs.searchSuppliers, searchSpinner.SelectedItemPosition);
            _editor.Commit();

            progressDialog = ProgressDialog.Show(this, "Vänligen vänta...", "Hämtar leverantörer...", true);
            try
            {
                // Awaited inside try so the dialog is dismissed in finally even if the call
                // throws; the exception then leaves SearchSuppliers.
                suppliers = await new ApplicationController().GetSuppliers(this, query.SearchName, query.SearchField);
            }
            finally
            {
                progressDialog.Dismiss();
            }

            // GetSuppliers returns null both for no hit and for a failure (it toasts the failure).
            if (suppliers == null)
            {
                // The empty list clears the rows and keeps suppliers non-null for the click
                // handler. A failed search shows both the failure toast and this one.
                suppliers = new List<Suppliers>();
                Toast.MakeText(this, "Ingen leverantör hittades", ToastLength.Short).Show();
            }
            // Rows are the suppliers' ToString texts in result order, so a row's position equals
            // its index in suppliers.
            supplierListView.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, suppliers.Select(x => x.ToString()).ToArray());
        }

        private void SupplierListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var intent = new Intent(this, typeof(PurchaseCreateNew));
            // The supplier is serialized with Json.NET and passed under the "Supplier" key.
            intent.PutExtra("Supplier", JsonConvert.SerializeObject(suppliers[e.Position]));
            intent.PutExtra("CreateType", createType);
            StartActivity(intent);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The up arrow behaves like Back.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
