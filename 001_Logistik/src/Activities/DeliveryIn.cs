/*
 * Starts a manual delivery in by finding articles on the server, either from a scanned barcode or
 * from text typed into a search dialog with a filter chosen in a spinner. Both paths build a
 * SearchQueryProducts through DeliveryOut's static helpers. Both then meet in SearchProductAsync,
 * which fetches the matches behind a progress dialog. When hits come back, the products and the
 * query's scanner buffer, as JSON, go on to DeliveryInProduct. The search dialog is built once in
 * OnCreate and reused, and the chosen filter is stored in shared preferences so it is preselected
 * next time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Preferences;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Logistik.Barcode;
using Logistik.Controllers;
using Logistik.Helpers;
using Logistik.Models;
using Newtonsoft.Json;

namespace Logistik.Activities
{
    /// <summary>
    /// Start of the manual delivery in: finds the article by scan or by a typed search, as
    /// DeliveryOut does, and opens DeliveryInProduct with the hits.
    /// </summary>
    [Activity(Label = "Manuell Inleverans", ScreenOrientation = ScreenOrientation.Portrait)]
    public class DeliveryIn : BarcodeActivity
    {
        private ProgressDialog _progressDialog;
        private Dialog _myDialog;
        private Spinner spinner;
        private EditText spinnerText;
        private ISharedPreferences _prefs;
        private ISharedPreferencesEditor _editor;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.ActionBar);
            SetContentView(Resource.Layout.DeliveryIn);

            ActionBar.NavigationMode = ActionBarNavigationMode.Standard;
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            // The scan button only starts the base class's scanners; the result arrives through
            // OnBarcode, subscribed below.
            FindViewById<Button>(Resource.Id.btnDeliveryInScan).Click += (s, e) => StartScannersOnButtonClick();
            FindViewById<Button>(Resource.Id.btnDeliveryInSearchArticle).Click += Searcharticle_Clicked;

            InitializeSpinnerDialog();
            OnBarcode += DeliveryIn_OnBarcode;
        }

        private async void DeliveryIn_OnBarcode(object sender, BarcodeEventArgs e)
        {
            try
            {
                StopScannerAfterButtonClick();
                // The trimmed code feeds the query, while the progress text below shows e.Barcode
                // untrimmed.
                string barcode = e.Barcode.Trim();
                // DeliveryOut's scan rules, under the delivery-in barcode settings.
                var query = DeliveryOut.ScanSearchQuery(e, barcode, Globals.Instance.ServerGeneralSettings.ServerSettings?.manual_delivery_in_settings.BarcodeTypesAllowed);

                // Without a connection only a toast appears and no progress dialog is opened.
                if (WifiHelper.VerifyConnectionState(this))
                {
                    StartProgressDialog("Hämtar alla artiklar med streckkod " + e.Barcode);
                    await SearchProductAsync(query);
                }
                else
                {
                    Toast.MakeText(this, "Ingen nätverksanslutning", ToastLength.Short).Show();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown out of SearchProductAsync after its progress
                // dialog is dismissed, is only logged and nothing further is shown to the user.
                Log.Error("DeliveryIn scan", ex.Message);
            }
        }

        private void InitializeSpinnerDialog()
        {
            // Built once per activity; Searcharticle_Clicked only clears the text and shows it
            // again, so the spinner keeps its last choice.
            _myDialog = new Dialog(this);
            _myDialog.SetTitle("Sök artiklar");
            _myDialog.SetContentView(Resource.Layout.myDialog);
            spinner = _myDialog.FindViewById<Spinner>(Resource.Id.spinnerSearchArticle);
            spinnerText = _myDialog.FindViewById<EditText>(Resource.Id.myDialogText);
            _myDialog.FindViewById<Button>(Resource.Id.btnDialogOk).Click += async (s, e) => await SearchArticle();
            _myDialog.FindViewById<Button>(Resource.Id.btnDialogCancel).Click += (s, e) => _myDialog.Dismiss();
            // The keyboard's Search or Done action runs the same search as the OK button.
            spinnerText.EditorAction += async (s, e) =>
            {
                if (e.ActionId == ImeAction.Search || e.ActionId == ImeAction.Done)
                    await SearchArticle();
            };

            var adapter = ArrayAdapter.CreateFromResource(this, Resource.Array.searchArticleFilters, Resource.Layout.simple_spinner_item);
            adapter.SetDropDownViewResource(Resource.Layout.spinner_item);
            spinner.Adapter = adapter;

            // The filter choice is shared with DeliveryOut under the same key.
            _prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            // The stored text is matched against the filter array entries by
            // ArrayAdapter.GetPosition; an empty value leaves the spinner at its default position.
            var selectedItem = _prefs.GetString(Defs.SharedPrefs.searchArticleInfo, string.Empty);
            if (!string.IsNullOrEmpty(selectedItem))
                spinner.SetSelection(adapter.GetPosition(selectedItem));
        }

        private void Searcharticle_Clicked(object sender, EventArgs e)
        {
            spinnerText.Text = string.Empty;
            _myDialog.Show();
        }

        private async Task SearchArticle()
        {
            // The chosen filter is saved with a synchronous Commit before the search runs, so it
            // is kept even if the search fails.
            _editor = _prefs.Edit();
            _editor.PutString(Defs.SharedPrefs.searchArticleInfo, spinner.SelectedItem.ToString());
            _editor.Commit();

            var query = DeliveryOut.TypedSearchQuery(spinnerText.Text, spinner.SelectedItem.ToString());
            // The dialog closes before the connection check, so without a network the typed text
            // is dropped and the dialog must be opened again.
            _myDialog.Dismiss();

            if (!WifiHelper.VerifyConnectionState(this))
            {
                Toast.MakeText(this, "Ingen nätverksanslutning", ToastLength.Short).Show();
                return;
            }
            StartProgressDialog("Hämtar artiklar från Administration...");
            await SearchProductAsync(query);
        }

        /// <summary>
        /// Fetches the matches for search.SearchName in search.SearchField and opens
        /// DeliveryInProduct with them. The progress dialog the caller opened is dismissed in the
        /// finally block even when the fetch throws, and the exception then goes on to the caller.
        /// </summary>
        private async Task SearchProductAsync(SearchQueryProducts search)
        {
            List<ProductDeliveryModel> products;
            try
            {
                products = await ApplicationController.GetarticleFromGalbemexDeliveryModel(search.SearchName, this, search.SearchField);
            }
            finally
            {
                DismissProgressDialog();
            }

            // A null list is treated as a communication failure and an empty list as no match;
            // neither opens the next screen.
            if (products == null)
            {
                Toast.MakeText(this, "Kommunikationen med servern fungerar inte", ToastLength.Short).Show();
                return;
            }
            if (products.Count == 0)
            {
                Toast.MakeText(this, "Ingen artikel hittades", ToastLength.Short).Show();
                return;
            }

            // A GS1 code's quantity AI sets the quantity the delivery screen starts with.
            if (search.buffer.BCType == BCType.GS1
                && BarcodeHelper.AiParserVerifyBarcode(new BarcodeEventArgs { Barcode = search.buffer.OriginalBarcode }, out var aiObject))
            {
                // This is only reached with at least one product, so FirstOrDefault yields the
                // first hit. Set_GS1_Quantity_By_Settings computes the quantity from the parsed AI
                // codes and that product, and it is stored as culture-invariant text in the
                // buffer's QUANTITY item.
                search.buffer.Items[DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo(OrderHelper.Set_GS1_Quantity_By_Settings(aiObject.GetAiCode(), products.FirstOrDefault()));
            }

            var intent = new Intent(this, typeof(DeliveryInProduct));
            // The products go as a parcelable array and the buffer, with any quantity set above,
            // as JSON text.
            intent.PutParcelableArrayListExtra("ProductsDelivery", products.ToArray());
            intent.PutExtra("ScannerBuffer", JsonConvert.SerializeObject(search.buffer));
            StartActivity(intent);
        }

        private void StartProgressDialog(string message)
        {
            // The dialog is indeterminate and shows the given message; the reference is kept for
            // DismissProgressDialog.
            _progressDialog = ProgressDialog.Show(this, "Vänligen vänta...", message, true);
        }

        private void DismissProgressDialog()
        {
            // The null check covers a dismissal before any dialog was started; the dismissal
            // itself is posted to the UI thread.
            if (_progressDialog != null)
                RunOnUiThread(() => _progressDialog.Dismiss());
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The action bar's up arrow behaves like the back key.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
