/*
 * Runs the delivery-out screen, where a scanned barcode or a typed search becomes a
 * SearchQueryProducts query. SearchProductAsync fetches the matching products and opens
 * DeliveryOutProduct with them and the scanner buffer. A scanned QR code takes a separate path: it
 * offers to store new server settings and then opens the server settings screen. OnResume reloads
 * past deliveries from SQLite into the history list, and the menu can wipe that history after a
 * confirmation. The progress dialog field is shared by the start, dismiss and back-key handlers,
 * so each new search replaces the reference the dismiss paths close. The two query builders are
 * static and internal, so they depend on no state of this screen.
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
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Util;
using Android.Graphics;
using Logistik.Barcode;
using Logistik.Controllers;
using Logistik.Helpers;
using Logistik.Models;
using Logistik.Adapters;
using Newtonsoft.Json;

namespace Logistik.Activities
{

    [Activity(Label = "Utleverans", ScreenOrientation = ScreenOrientation.Portrait)]
    public class DeliveryOut : BarcodeActivity
    {
        /// <summary>
        /// The single progress dialog this screen tracks; StartProgressDialog replaces it on every
        /// search, and every dismiss path closes whichever one is current.
        /// </summary>
        private ProgressDialog _progressDialog;
        /// <summary>
        /// Trimmed text of the last scan; it feeds QR parsing and the EAN query.
        /// </summary>
        private string Barcode;
        /// <summary>
        /// Symbology of the last scan; the value "QRCode" switches to the server-settings path
        /// instead of a product search.
        /// </summary>
        public string Symbology;
        /// <summary>
        /// Result of the last product lookup; it stays null when the lookup returned null.
        /// </summary>
        private List<ProductDeliveryModel> products;

        /// <summary>
        /// Rows for the history list: product number, quantity as text, delivery date, an empty
        /// fourth field and the icon resource id.
        /// </summary>
        private List<Tuple<string, string, string, string, int>> _items;
        private List<ProductDeliveryModel> HistoryProds;
        private TextView textHistory;
        private View view2;
        private ListView HistoryListView;
        /// <summary>
        /// Search dialog built once in OnCreate; it hosts the search-field spinner and the text box
        /// read by SearchArticle.
        /// </summary>
        private Dialog _myDialog;
        private Spinner spinner;
        private EditText spinnerText;
        private AlertDialog _removeHistoryDialog;
        /// <summary>
        /// Default shared preferences; they are assigned in PopulateSpinnerDialog and
        /// SaveServerInfo, and SaveSpinnerSelection relies on the first of these having run.
        /// </summary>
        private ISharedPreferences _prefs;
        private ISharedPreferencesEditor _editor;

        /// <summary>
        /// Android requires RequestWindowFeature before SetContentView, and every FindViewById
        /// below needs the layout to be set. The barcode handler is attached last, once the views
        /// it touches exist.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            RequestWindowFeature(WindowFeatures.ActionBar);

            SetContentView(Resource.Layout.DeliveryOut);

            ActionBar.NavigationMode = ActionBarNavigationMode.Standard;
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            textHistory = FindViewById<TextView>(Resource.Id.textViewDeliveryHistory);
            view2 = (View)FindViewById<View>(Resource.Id.view1);
            HistoryListView = FindViewById<ListView>(Resource.Id.listViewHistoryDelOut);

            var btnScan = FindViewById<Button>(Resource.Id.btnDeliveryOutScan);
            var btnSearchArticle = FindViewById<Button>(Resource.Id.btnSearchArticle);

            btnScan.Click += ScanBtn_Clicked;
            btnSearchArticle.Click += Searcharticle_Clicked;
            InitializeSpinnerDialog();

            //Barcode event initialize
            OnBarcode += DeliveryOut_OnBarcode;
        }

        /// <summary>
        /// As an async void event handler it catches and logs everything, because an exception
        /// escaping here would have no awaiting caller. The scanner is stopped first so further
        /// scans do not start overlapping searches while this one runs.
        /// </summary>
        private async void DeliveryOut_OnBarcode(object sender, BarcodeEventArgs e)
        {
            try
            {

                string message = "Hämtar alla artiklar med streckkod ";

                StopScannerAfterButtonClick();

                // Only the trimmed copy is stored; ScanSearchQuery still tests the untrimmed
                // e.Barcode.
                Barcode = e.Barcode.Trim();
                Symbology = e.Symbology;
                
                if (Symbology.Equals("QRCode"))
                {
                    PopulateServerInfoQRCode(Barcode);
                    // A QR code never reaches the product search.
                    return;
                }

                // With no server settings loaded, the ?. chain yields null for the allowed types,
                // and ScanSearchQuery then falls back to a plain barcode search.
                SearchQueryProducts myPL = ScanSearchQuery(e, Barcode, Globals.Instance.ServerGeneralSettings.ServerSettings?.manual_delivery_out_settings.BarcodeTypesAllowed);

                RunOnUiThread(() =>
                {
                    // The progress message is the fixed prefix followed by the scanned barcode
                    // text.
                    StartProgressDialog(message, e);
                });


                // The network check runs only after the progress dialog has been shown.
                if (WifiHelper.VerifyConnectionState(this))
                {
                    await SearchProductAsync(myPL);
                }
                else
                {
                    RunOnUiThread(() =>
                    {
                        Toast.MakeText(this, "Ingen nätverksanslutning", ToastLength.Short).Show();
                    });
                }
            }
            catch (Exception ex)
            {
                Log.Error("ScaningEX", ex.Message);
            }
        }

        /// <summary>
        /// The search for a scanned article code under the given barcode settings (those of
        /// delivery out here; DeliveryIn passes those of delivery in).
        /// </summary>
        internal static SearchQueryProducts ScanSearchQuery(BarcodeEventArgs e, string Barcode, TBarcodeTypesAllowed allowed)
        {
            SearchQueryProducts myPL = new SearchQueryProducts();

            // EAN is tried before GS1 AI parsing, so a code that passes both checks is handled
            // as EAN. In every branch, missing settings or a disabled barcode type
            // falls back to a plain barcode search.
            if (BarcodeHelper.EANParserVerifyBarcode(e.Barcode, out var eanObject))
            {
                if (allowed != null && allowed.EANEnabled)
                {
                    // Only the EAN branch receives the trimmed barcode separately; the GS1 and
                    // plain branches read the code from the event args.
                    myPL = BarcodeHelper.EAN_Read_Create_SearchQuery(eanObject, Barcode, Defs.ApplicationName.Logistik);
                }
                else
                {
                   myPL = BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
                }

            } 
            else if(BarcodeHelper.AiParserVerifyBarcode(e, out var aiObject))
            {
                if (allowed != null && allowed.AiCodeEnabled)
                {
                    myPL = BarcodeHelper.GS1_Read_Create_SearchQuery(e, aiObject, Defs.ApplicationName.Logistik);
                }
                else
                {
                    myPL = BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
                }
            }
            else
            {
                myPL = BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
            }

            return myPL;
        }

        /// <summary>
        /// A prompt appears only when the parsed data has a non-empty URL; otherwise nothing
        /// visible happens. The dialog is built on the UI thread because this runs from the barcode
        /// handler. Answering Yes saves the settings; answering No only closes the dialog.
        /// </summary>
        private void PopulateServerInfoQRCode(string BarcodeData) {
            try
            {
                QRCodeInfoData qRCodeInfoModel = BarcodeHelper.PopulateQRCodeServerInfo(BarcodeData);

                if (!string.IsNullOrEmpty(qRCodeInfoModel.FullURL))
                {
                    RunOnUiThread(() =>
                    {
                        AlertDialog.Builder confirmServer = new AlertDialog.Builder(this);
                        confirmServer.SetTitle("Serverinställningar");
                        confirmServer.SetMessage("Spara ny serveradress?\n" + qRCodeInfoModel.FullURL);
                        confirmServer.SetPositiveButton("Ja", (s, a) => SaveServerInfo(qRCodeInfoModel));
                        confirmServer.SetNegativeButton("Nej", (s, a) => { });
                        confirmServer.Create().Show();
                    });
                }
            }
            catch (Exception ex)
            {
                Log.Error("PopulateServerInfoQRCode", ex.Message);
            }
        }

        private void SaveServerInfo(QRCodeInfoData qRCodeInfoModel)
        {
            try
            {
                // Both values are committed synchronously before the server settings screen opens.
                // That screen can then read them under the keys "Galbemex Service Host" and
                // "AccessKey".
                _prefs = PreferenceManager.GetDefaultSharedPreferences(this);
                _editor = _prefs.Edit();

                _editor.PutString("Galbemex Service Host", qRCodeInfoModel.FullURL);
                _editor.PutString("AccessKey", qRCodeInfoModel.AccessKey);
                _editor.Commit();

                Intent i = new Intent(this, typeof(GalbemexServerSettings));
                StartActivity(i);
            }
            catch (Exception ex)
            {
                Log.Error("PopulateServerInfoQRCode", ex.Message);
            }
        }

        /// <summary>
        /// Wires OK, Cancel and the keyboard's search key into the same SearchArticle path. The
        /// method is called once from OnCreate, so each handler is attached once.
        /// </summary>
        private void InitializeSpinnerDialog()
        {
            if (_myDialog != null)
            {
                _myDialog = null;
            }

            _myDialog = new Dialog(this);
            _myDialog.SetTitle("Sök artiklar");
            _myDialog.SetContentView(Resource.Layout.myDialog);
            spinner = _myDialog.FindViewById<Spinner>(Resource.Id.spinnerSearchArticle);
            spinnerText = _myDialog.FindViewById<EditText>(Resource.Id.myDialogText);
            var btnDialogOk = (Button)_myDialog.FindViewById(Resource.Id.btnDialogOk);
            var btnDialogCancel = (Button)_myDialog.FindViewById(Resource.Id.btnDialogCancel);
            btnDialogOk.Click += SpinnerDialogOk_Click;
            btnDialogCancel.Click += SpinnerDialogCancel_Click;
            spinnerText.EditorAction += SpinnerText_EditorAction;
            PopulateSpinnerDialog();

        }

        /// <summary>
        /// The spinner's choices come from a resource array. The last chosen label, stored under
        /// "searchArticleInfo", is looked up by text and reselected; for example, a stored
        /// "Benämning" selects that entry's index.
        /// </summary>
        private void PopulateSpinnerDialog()
        {
            var adapter = ArrayAdapter.CreateFromResource(this, Resource.Array.searchArticleFilters, Resource.Layout.simple_spinner_item);
            adapter.SetDropDownViewResource(Resource.Layout.spinner_item);
            spinner.Adapter = adapter;

            _prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            var selectedItem = _prefs.GetString("searchArticleInfo", string.Empty);
            if (!string.IsNullOrEmpty(selectedItem))
            {
                int pos = adapter.GetPosition(selectedItem);
                spinner.SetSelection(pos);
            }
        }

        /// <summary>
        /// Stores the visible label, not the index, so PopulateSpinnerDialog can find it again by
        /// text.
        /// </summary>
        private void SaveSpinnerSelection()
        {
            _editor = _prefs.Edit();
            _editor.PutString("searchArticleInfo", spinner.SelectedItem.ToString());
            _editor.Commit();
        }

        /// <summary>
        /// Only the IME Search action starts a search; other editor actions are ignored. This path
        /// does not save the spinner selection, unlike the OK button.
        /// </summary>
        private async void SpinnerText_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            if (e.ActionId == ImeAction.Search)
            {
                await SearchArticle();
            }
        }

        private void SpinnerDialogCancel_Click(object sender, EventArgs e)
        {
            _myDialog.Dismiss();
        }

        /// <summary>
        /// The dialog is dismissed in finally even when the search throws; SearchArticle also
        /// dismisses it on its own.
        /// </summary>
        private async void SpinnerDialogOk_Click(object sender, EventArgs e)
        {
            try
            {
                SaveSpinnerSelection();
                await SearchArticle();
            }
            catch (System.Exception ex)
            {
                Log.Error("SearcharticleEx", ex.Message);
            }
            finally
            {
                if (_myDialog != null)
                {
                    _myDialog.Dismiss();
                }
            }
        }

        /// <summary>
        /// The search for a typed article text under the chosen search field (DeliveryIn and Inventory use it too).
        /// </summary>
        internal static SearchQueryProducts TypedSearchQuery(string searchName, string field)
        {
            SearchQueryProducts myPL = new SearchQueryProducts();
            myPL.SearchName = searchName;
            myPL.buffer = ScannerBuffer.newInstance(BCType.NONE, Defs.ApplicationName.Logistik);
            switch (field)
            {
                case "Artnr":
                    myPL.SearchField = TLogArtikelsokFalt.artnr_fuzzy;
                    break;
                case "Benämning":
                    myPL.SearchField = TLogArtikelsokFalt.ben;
                    break;
                case "Streckkod":
                    myPL.SearchField = TLogArtikelsokFalt.streckkod;
                    myPL.buffer.OriginalBarcode = myPL.SearchName;
                    break;
            }
            return myPL;
        }

        /// <summary>
        /// The empty BarcodeEventArgs has a null barcode, so the progress message shows only the
        /// fixed text. Errors are swallowed, and the search dialog is always dismissed.
        /// </summary>
        private async Task SearchArticle() {
            try
            {
                SearchQueryProducts myPL = TypedSearchQuery(spinnerText.Text, spinner.SelectedItem.ToString());

                // The progress dialog is posted to the UI thread from a helper thread, while the
                // lookup below is awaited on the current path.
                System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(delegate
                {
                    RunOnUiThread(() => {
                        StartProgressDialog("Hämtar artiklar från Administration...", new BarcodeEventArgs() { });
                    });
                }));
                t.Start();

                await SearchProductAsync(myPL);
            }
            catch (System.Exception) { }
            finally
            {
                _myDialog.Dismiss();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            // History is reloaded on every resume, so deliveries saved by the product screen show
            // up on return.
            PopulateHistoryInvTable();
        }

        /// <summary>
        /// The header text, its size and the white divider are set only when history has rows. With
        /// no rows, the header, divider and adapter are left as they were.
        /// </summary>
        private void PopulateHistoryInvTable()
        {
            try
            {
                _items = new List<Tuple<string, string, string, string, int>>();
                SQLiteController sqLiteController = new SQLiteController();

                HistoryProds = new List<ProductDeliveryModel>();
                HistoryProds = sqLiteController.GetDeliveryOutHistory();
                if (HistoryProds.Count > 0)
                {
                    textHistory.Text = "Tidigare utleveranser";
                    textHistory.SetTextSize(ComplexUnitType.Dip, 16);
                    view2.SetBackgroundColor(Color.White);

                    foreach (var item in HistoryProds)
                    {
                        _items.Add(new Tuple<string, string, string, string, int>(item.ProdNo, item.Quantity.ToString(), item.DateDelivery, string.Empty, Resource.Drawable.deliveryIconGray));
                    }

                    // The adapter is created on the first load; later loads swap its DataSource
                    // instead of creating a new adapter.
                    if (HistoryListView.Adapter == null)
                    {
                        HistoryListView.Adapter = new HistoryLayoutAdapter(this, _items);
                    }
                    else
                    {
                        (HistoryListView.Adapter as HistoryLayoutAdapter).DataSource = _items;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.Error("PopulateHistoryDelIn", ex.Message);
            }
        }

        /// <summary>
        /// The text box is cleared so the dialog never opens with the previous query, and the
        /// keyboard is raised for immediate typing.
        /// </summary>
        private void Searcharticle_Clicked(object sender, EventArgs e)
        {
            spinnerText.Text = string.Empty;
            ShowHideKeyboard.ShowKeyboard(spinnerText, this);
            _myDialog.Show();
        }

        /// <summary>
        /// Lets the Back key close the progress dialog while a search is still running.
        /// </summary>
        private void progressDialog_KeyPress(object sender, DialogKeyEventArgs e)
        {
            if (e.KeyCode == Keycode.Back && _progressDialog != null)
            {
                System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(delegate
                {
                    RunOnUiThread(() => {
                        _progressDialog.Dismiss();
                    });
                }));
                t.Start();
            }
        }

        private void ScanBtn_Clicked(object sender, EventArgs e)
        {
            try
            {
                StartScannersOnButtonClick();
            }
            catch (System.Exception ex)
            {
                Log.Error("BtnScanClickedEx", ex.Message);
            }
        }

        public override bool OnCreateOptionsMenu(Android.Views.IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.main, menu);
            base.OnCreateOptionsMenu(menu);
            return true;
        }

        /// <summary>
        /// Every item, including unknown ones, returns true; Home behaves like the Back key.
        /// </summary>
        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            base.OnOptionsItemSelected(item);
            switch (item.ItemId)
            {
                case Resource.Id.menu_mainActivity:
                    Intent i = new Intent(this, typeof(MainActivity));
                    StartActivity(i);
                    break;
                case Resource.Id.menu_userSettings:
                    Intent ii = new Intent(this, typeof(UserSettings));
                    StartActivity(ii);
                    break;
                case Resource.Id.menu_deleteHistory:
                    DeleteHistory();
                    break;
                case Android.Resource.Id.Home:
                    OnBackPressed();
                    break;
            }
            return true;
        }

        /// <summary>
        /// Deletion happens only through DeleteHistoryYes after the user confirms in this dialog.
        /// </summary>
        private void DeleteHistory()
        {
            AlertDialog.Builder removeHistory = new AlertDialog.Builder(this);
            removeHistory.SetTitle("Ta bort historik");
            removeHistory.SetMessage("Är du säker?");
            removeHistory.SetPositiveButton("Ja", DeleteHistoryYes);
            removeHistory.SetNegativeButton("Nej", DeleteHistoryNo);
            _removeHistoryDialog = removeHistory.Create();
            _removeHistoryDialog.Show();
        }

        private void DeleteHistoryNo(object sender, DialogClickEventArgs e)
        {
            _removeHistoryDialog.Dismiss();
        }

        /// <summary>
        /// Deletes the stored rows, then empties the on-screen list. Any failure is shown to the
        /// user as a toast containing the exception message.
        /// </summary>
        private void DeleteHistoryYes(object sender, DialogClickEventArgs e)
        {
            try
            {
                SQLiteController.DeleteDeliveryOutHistory();
                ResetListView();
            }
            catch (Exception ex)
            {
                Toast.MakeText(this, ex.Message, ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Mirrors PopulateHistoryInvTable for the empty case: an empty data source, no header text
        /// and a transparent divider.
        /// </summary>
        private void ResetListView()
        {
            _items = new List<Tuple<string, string, string, string, int>>();
            if (HistoryListView.Adapter == null)
            {
                HistoryListView.Adapter = new HistoryLayoutAdapter(this, _items);
            }
            else
            {
                (HistoryListView.Adapter as HistoryLayoutAdapter).DataSource = _items;
            }

            textHistory.Text = string.Empty;
            view2.SetBackgroundColor(Color.Transparent);
        }

        /// <summary>
        /// Posts the dismissal to the UI thread, so callers on any thread can use it. It does
        /// nothing when no dialog was ever started.
        /// </summary>
        private void DismissProgressDialog()
        {
            if (_progressDialog != null)
            {
                System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(delegate
                {
                    RunOnUiThread(() => {
                        _progressDialog.Dismiss();
                    });
                }));
                t.Start();
            }
        }

        /// <summary>
        /// Works in two phases. The first fetches products and wraps them with the query's buffer;
        /// a null result returns at once, and a fetch error shows a toast and closes the progress
        /// dialog. The second phase checks the count, completes the GS1 quantity and opens the
        /// product screen.
        /// </summary>
        private async Task SearchProductAsync(SearchQueryProducts search)
        {
            SearchBarcodeResults data = null;

            try
            {
                products = await ApplicationController.GetarticleFromGalbemexDeliveryModel(search.SearchName, this, search.SearchField);

                if (products == null)
                {
                    return;
                }
                else
                {
                    data = new SearchBarcodeResults()
                    {
                        items = products.Cast<object>().ToList(),
                        buffer = search.buffer
                    };
                }
            }
            catch (System.Exception ex)
            {
                Log.Error("BackgroundWorkerProducts exception", ex.Message);
                Toast.MakeText(this, "Fel vid hämtning av artiklar", ToastLength.Short).Show();
                DismissProgressDialog();
                return;
            }

            try
            {
                List<ProductDeliveryModel> myProducts = new List<ProductDeliveryModel>();
                if (data == null)
                {
                    Toast.MakeText(this, "Kommunikationen med servern fungerar inte", ToastLength.Short).Show();
                    DismissProgressDialog();
                }
                else if (data.items.Cast<ProductDeliveryModel>().ToList().Count == 0)
                {
                    // An empty but non-null result means the server answered without any match.
                    Toast.MakeText(this, "Ingen artikel hittades", ToastLength.Short).Show();
                    DismissProgressDialog();
                }
                else if (data.items.Cast<ProductDeliveryModel>().ToList().Count >= 1)
                {
                    myProducts = data.items.Cast<ProductDeliveryModel>().ToList();

                    // For GS1 scans, the original barcode is parsed again to get its AI code.
                    // OrderHelper derives the quantity from that code and the first product, and
                    // it is stored as a culture-invariant string in the buffer's QUANTITY item.
                    if (data.buffer.BCType == BCType.GS1)
                    {
                        if (BarcodeHelper.AiParserVerifyBarcode(new BarcodeEventArgs { Barcode = data.buffer.OriginalBarcode }, out var aiObject))
                        {
                            var aiCode = aiObject.GetAiCode();
                            data.buffer.Items[DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo(OrderHelper.Set_GS1_Quantity_By_Settings(aiCode, myProducts.FirstOrDefault()));
                        }
                    }

                    // The products travel as a parcelable array under "ProductsDelivery", and the
                    // buffer travels as a JSON string under "ScannerBuffer". The receiving screen
                    // must read these same keys.
                    var activity2 = new Intent(this, typeof(DeliveryOutProduct));
                    activity2.PutParcelableArrayListExtra("ProductsDelivery", myProducts.ToArray());
                    activity2.PutExtra("ScannerBuffer", JsonConvert.SerializeObject(data.buffer));
                    // The progress dialog is dismissed before the next screen starts.
                    DismissProgressDialog();
                    StartActivity(activity2);

                }
            }
            catch(System.Exception ex)
            {
                Log.Error("BackgroundWorkerProductsEX", ex.Message);
            }
        }

        /// <summary>
        /// Must run on the UI thread, which is why every caller posts it through RunOnUiThread. It
        /// shows an indeterminate dialog whose message is the given text plus the event's barcode,
        /// and it hooks the key handler for Back dismissal.
        /// </summary>
        private void StartProgressDialog(string message, BarcodeEventArgs e)
        {
            if (_progressDialog != null)
            {
                _progressDialog = null;
            }
            _progressDialog = new ProgressDialog(this, 1);
            _progressDialog = ProgressDialog.Show(this, "Vänligen vänta...", message + e.Barcode, true);
            _progressDialog.KeyPress += progressDialog_KeyPress;
        }
    }
}
