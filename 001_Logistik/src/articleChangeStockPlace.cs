/*
 * Lets a user find an article by scanning a barcode or by typing a search in the action bar, then
 * update its barcode and stock place and save both through ApplicationController. Each scan
 * arrives in Helper_OnBarcode, which branches on the shared product field. If no product is
 * loaded, the scan becomes a search query for SearchArticlesAsync. If a product is loaded, the
 * scan fills the barcode or the stock place, depending on which field has focus. One search hit
 * fills the view directly, and several open a pick list whose click handler sets product. A
 * successful save calls ClearTheView, which puts the screen back into lookup mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Logistik.Adapters;
using Logistik.Barcode;
using Logistik.Controllers;
using Logistik.Helpers;
using Logistik.Models;

namespace Logistik
{
    [Activity(Label = "", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class articleChangeStockPlace : BarcodeActivity
    {
        /// <summary>
        /// Trimmed text of the latest scan; SetStockPlaceBarcode reads it, so Helper_OnBarcode must
        /// set it first.
        /// </summary>
        string BarcodeData;
        String Symbology;
        EditText stockTxt, artBarcode;
        TextView artNr, artName, infoTxt;
        /// <summary>
        /// Article being edited. Whether its ProdNo and Barcode are empty decides how
        /// Helper_OnBarcode treats the next scan.
        /// </summary>
        ProductInfoModel product;
        /// <summary>
        /// Latest search results, kept so ItemClicked can map the chosen list row back to a model.
        /// </summary>
        List<ProductInfoModel> products;
        /// <summary>
        /// Rows of the pick list, built in the same order as products so a row position matches the
        /// search result it came from.
        /// </summary>
        List<Tuple<string, string, string>> items;

        /// <summary>
        /// Shared by every dialog in the activity; the dismiss handlers close whichever dialog was
        /// assigned here most recently.
        /// </summary>
        public Dialog _dialog;
        ActionBar actionBar;
        LinearLayout linearLayotInfo, frameLayout;
        ISharedPreferences _prefs;
        ISharedPreferencesEditor _editor;

        ProgressDialog _progressDialog;
        SearchView searchView;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.article_changeStock);

            artNr = FindViewById<TextView>(Resource.Id.articleNo);
            artName = FindViewById<TextView>(Resource.Id.articleName);
            artBarcode = FindViewById<EditText>(Resource.Id.articleSearch);
            stockTxt = FindViewById<EditText>(Resource.Id.barcodeTxt);
            infoTxt = FindViewById<TextView>(Resource.Id.infoTxt);

            linearLayotInfo = FindViewById<LinearLayout>(Resource.Id.linearLayoutInfo);
            frameLayout = FindViewById<LinearLayout>(Resource.Id.framelayoutEditArticle);
            actionBar = this.ActionBar;
            // List navigation turns the action bar into a dropdown whose selected index (0, 1 or
            // 2) picks the search field in PerformSearch.
            actionBar.NavigationMode = ActionBarNavigationMode.List;
            this.ActionBar.SetHomeButtonEnabled(true);
            this.ActionBar.SetDisplayHomeAsUpEnabled(true);
            ArrayAdapter adapter = ArrayAdapter.CreateFromResource(
                this, Resource.Array.darStocks, Resource.Layout.support_simple_spinner_dropdown_item);

            adapter.SetDropDownViewResource(Resource.Layout.shared_spinner_dropdown_item);
            // No callback is given because the selection is only read when a search starts.
            actionBar.SetListNavigationCallbacks(adapter, null);
            _prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            // The index is stored as text, so "2" selects the third entry; an empty value means
            // nothing was saved yet and the default entry stays selected.
            var selectSpinner = _prefs.GetString("searcharticleStockPlace", string.Empty);
            if (!string.IsNullOrEmpty(selectSpinner))
            {
                this.ActionBar.SetSelectedNavigationItem(Convert.ToInt32(selectSpinner));
            }
            // The edit area stays hidden until an article is loaded.
            frameLayout.Visibility = ViewStates.Gone;
            infoTxt.Text = "Skanna för att hitta artikeln";
            // Starting with an empty model makes the first scan a lookup, because Helper_OnBarcode
            // checks for an empty ProdNo.
            product = new ProductInfoModel();
            OnBarcode += Helper_OnBarcode;
            stockTxt.ImeOptions = Android.Views.InputMethods.ImeAction.Done;
            // Focus on the stock field decides which field the next scan fills, and the hint text
            // is switched to match.
            stockTxt.FocusChange += StockTxt_FocusChange;
            stockTxt.EditorAction += StockTxt_EditorAction;

        }

        /// <summary>
        /// Checks stockTxt.HasFocus instead of the event arguments, so gaining focus and losing
        /// focus each set the matching hint.
        /// </summary>
        private void StockTxt_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (stockTxt.HasFocus)
            {
                RunOnUiThread(() => infoTxt.Text = "Skanna för att uppdatera lagerplats");
            }
            else
            {
                RunOnUiThread(() =>
                {
                    infoTxt.Text = "Skanna för att uppdatera streckkod";
                });
            }
        }

        /// <summary>
        /// Runs when the keyboard's Done action is used on the stock field. The typed stock place
        /// and the current text of the barcode field are saved together, so a hand-edited barcode
        /// is stored as well.
        /// </summary>
        private async void StockTxt_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            if (e.ActionId == Android.Views.InputMethods.ImeAction.Done)
            {
                // Stock places are limited to 6 characters. For example, "A12-045B" has 8
                // characters and only shows the warning, while "A12-04" has 6 and is saved.
                if (stockTxt.Text.Count() > 6)
                {
                    RunOnUiThread(() => DisplayDialogQuestions("Fältet är bara 6 tecken långt", "Vänligen ange ett kortare namn"));
                }
                else
                {
                    product.StockPlace = stockTxt.Text;
                    product.Barcode = artBarcode.Text;
                    if (await SaveToGalbemexChanges(product))
                    {
                        // A successful save clears the view, ready for the next article.
                        RunOnUiThread(() => ClearTheView());
                    }
                    else
                    {
                        RunOnUiThread(() => DisplayDialogQuestions("Något gick fel", " Kunde inte spara till Galbemex"));
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches a scan based on the loaded product and on which field has focus. Any
        /// exception is logged and that scan is dropped.
        /// </summary>
        protected void Helper_OnBarcode(object sender, BarcodeEventArgs e)
        {
            try
            {
                StopScannerAfterButtonClick();
                
                BarcodeData = e.Barcode.Trim();
                Symbology = e.Symbology;

                // QR codes are ignored in every state.
                if (!Symbology.Equals("QRCode"))
                {
                    // When both ProdNo and Barcode are set, a scan equal to the current barcode
                    // does nothing. Any other scan goes to the field that has focus.
                    if (!string.IsNullOrEmpty(product.ProdNo) && !string.IsNullOrEmpty(product.Barcode))
                    {
                        if (BarcodeData != product.Barcode && stockTxt.HasFocus)
                        {
                            // Blocks this handler until the stock place has been saved or
                            // rejected.
                            Task.Run(async () => await SetStockPlaceBarcode()).Wait();
                        }
                        else if (BarcodeData != product.Barcode && artBarcode.HasFocus)
                        {
                            // Replacing an existing barcode needs confirmation; the raw scan is
                            // passed and trimmed later.
                            WriteOverBarcode("Info", "Skriv över befintlig streckkod?", e.Barcode);
                        }
                    }
                    else if (!string.IsNullOrEmpty(product.ProdNo) && string.IsNullOrEmpty(product.Barcode))
                    {
                        // The product has no barcode yet, so a scan into the barcode field is
                        // applied without asking, since nothing is overwritten.
                        if (artBarcode.HasFocus)
                        {
                            RunOnUiThread(() => SetArticleBarcode_UpdateView(e.Barcode));
                        }
                        else
                        {
                            // Any other focus treats the scan as a stock place.
                            Task.Run(async () => await SetStockPlaceBarcode()).Wait();
                        }
                    }
                    else if (string.IsNullOrEmpty(product.ProdNo))
                    {
                        var search = new SearchQueryProducts();
                       
                        SE.DPAB.ScannerLib.EANParser eanParser;
                        // The parsers are tried in order: EAN first, then GS1 application
                        // identifiers, then plain barcode handling as the fallback.
                        if (BarcodeHelper.EANParserVerifyBarcode(e.Barcode, out eanParser))
                        {
                            search = BarcodeHelper.EAN_Read_Create_SearchQuery(eanParser, e.Barcode, Defs.ApplicationName.Logistik);
                        }
                        else
                        {
                            //GS1
                            SE.DPAB.ScannerLib.AiParser aiParser;
                            if (BarcodeHelper.AiParserVerifyBarcode(e, out aiParser))
                            {
                                search = BarcodeHelper.GS1_Read_Create_SearchQuery(e, aiParser, Defs.ApplicationName.Logistik);
                            } else
                            {
                                search = BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
                            }
                        }
                        // search now
                        if (WifiHelper.VerifyConnectionState(this))
                        {
                            RunOnUiThread(() => {
                                StartProgressDialog("Hämtar artikel från Administration ...");

                                // The progress dialog is shown first and the search runs on a
                                // background task. SearchArticlesAsync dismisses the dialog when
                                // it finishes.
                                Task.Run(async () => await SearchArticlesAsync(search));
                            });
                        }
                        else
                        {
                            RunOnUiThread(() => Toast.MakeText(this, "Ingen nätverksanslutning", ToastLength.Short).Show());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("ScaningEX", ex.Message);
            }
        }

        /// <summary>
        /// Saves the scanned BarcodeData as the stock place, using the same 6-character limit as
        /// manual entry.
        /// </summary>
        private async Task SetStockPlaceBarcode()
        {
            if (BarcodeData.Length <= 6)
            {
                RunOnUiThread(() => stockTxt.Text = BarcodeData);
                // Only StockPlace changes here; the barcode saved with it is whatever product
                // already holds.
                product.StockPlace = BarcodeData;
                if (await SaveToGalbemexChanges(product))
                {
                    RunOnUiThread(() => ClearTheView());
                }
                else
                {
                    RunOnUiThread(() => DisplayDialogQuestions("Något gick fel", " Kunde inte spara till Galbemex"));
                }
            }
            else
            {
                RunOnUiThread(() => DisplayDialogQuestions("Fältet i är bara 6 tecken långt", "Vänligen ange ett kortare namn"));
            }
        }

        /// <summary>
        /// Writes the trimmed barcode to both the field and the model, then moves focus to the
        /// stock field so the next scan becomes the stock place.
        /// </summary>
        private void SetArticleBarcode_UpdateView(String barcode)
        {
            artBarcode.Text = barcode.Trim();
            product.Barcode = artBarcode.Text;
            stockTxt.RequestFocus();
        }

        /// <summary>
        /// Asks before overwriting a barcode. JA applies the scanned barcode, and NEJ closes the
        /// dialog without changing anything.
        /// </summary>
        private void WriteOverBarcode(String title, String message, String barcode)
        {
            var builder = new Android.App.AlertDialog.Builder(this);
            TextView titleView = new TextView(this);
            titleView.Text = title;
            titleView.SetTextSize(Android.Util.ComplexUnitType.Sp, (float)18.0);
            builder.SetCustomTitle(titleView);
            builder.SetMessage(message);
            builder.SetPositiveButton("JA", (object sender, DialogClickEventArgs args) =>
            {
                RunOnUiThread(() => SetArticleBarcode_UpdateView(barcode));
            });
            builder.SetNegativeButton("NEJ", (object sender, DialogClickEventArgs args) => _dialog.Dismiss());
            _dialog = builder.Create();
            _dialog.Show();
        }

        /// <summary>
        /// Shows a message with a single OK button. The return value is true in every case and no
        /// caller reads it.
        /// </summary>
        private bool DisplayDialogQuestions(string title, string message)
        {
            var builder = new Android.App.AlertDialog.Builder(this);
            TextView titleView = new TextView(this);
            titleView.Text = title;
            titleView.SetTextSize(Android.Util.ComplexUnitType.Sp, (float)18.0);
            builder.SetCustomTitle(titleView);
            builder.SetMessage(message);
            builder.SetPositiveButton("OK", closeDialogBox);
            _dialog = builder.Create();
            _dialog.Show();
            return true;
        }

        private void closeDialogBox(object sender, Android.Content.DialogClickEventArgs e)
        {
            _dialog.Dismiss();
        }

        private void CancelSavingStockPlace(object sender, Android.Content.DialogClickEventArgs e)
        {
            _dialog.Dismiss();
        }   
        
        /// <summary>
        /// Fetches matching articles and updates the UI from a background task. The first stage
        /// leaves res null if the controller returns null or throws. The second stage branches on
        /// how many items were returned.
        /// </summary>
        private async Task SearchArticlesAsync(SearchQueryProducts search)
        {
            SearchBarcodeResults res = null;
            try
            {
                try
                {
                    products = await ApplicationController.GetarticleFromGalbemexProductInfoModel(search.SearchName, this, search.SearchField);
                    
                    if (products != null)
                    {
                        res = new SearchBarcodeResults { items = products.Cast<object>().ToList(), buffer = search.buffer};
                    }

                }
                catch (Exception ex)
                {
                    Android.Util.Log.Error("BackgroundWorkerProducts exception", ex.Message);
                }

                try
                {
                    // Clears the previous results so old entries are not left behind if this
                    // search fails.
                    products = new List<ProductInfoModel>();
                    SearchBarcodeResults result = res;

                    // A null result means the first stage failed, so the user is told the server
                    // could not be reached.
                    if (result == null)
                    {
                        RunOnUiThread(() => Toast.MakeText(this, "Kommunikationen med servern fungerar inte", ToastLength.Short).Show());
                        DismissProgressDialog();
                        return;
                    }
                    if (result.items.Cast<ProductInfoModel>().ToList().Count == 0)
                    {
                        // OriginalBarcode comes from the query buffer, so a typed search shows the
                        // typed text here.
                        RunOnUiThread(() => Toast.MakeText(this, "Fann ingen artikel med streckod " + result.buffer.OriginalBarcode, ToastLength.Short).Show());
                        DismissProgressDialog();
                        return;
                    }
                    else if (result.items.Cast<ProductInfoModel>().ToList().Count == 1)
                    {
                        // Exactly one match becomes the edited product without asking the user.
                        products = result.items.Cast<ProductInfoModel>().ToList();
                        
                        ProductInfoModel model = new ProductInfoModel();
                        model = products.FirstOrDefault();
                        product = model;

                        RunOnUiThread(() => PopulateView(model));
                        DismissProgressDialog();
                        return;
                    }
                    else
                    {
                        if (result.items.Cast<ProductInfoModel>().ToList().Count > 1)
                        {
                            // Several matches are kept in products so ItemClicked can look up the
                            // row the user picks.
                            products = result.items.Cast<ProductInfoModel>().ToList();
                            RunOnUiThread(() =>
                            {
                                
                                PopulateListView(products);
                                DismissProgressDialog();
                            });
                                
                        }
                        return;
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("BackgroundWorkerProductsEX", ex.Message);
                    return;
                }
            }
            catch (Exception ex)
            {
                Log.Error("StartBackgroundWorkerEx", ex.Message);
            }
        }

        /// <summary>
        /// Fills the edit area from a model. If the article already has a barcode, focus goes to
        /// the stock field. Otherwise focus goes to the barcode field, so the first scan supplies
        /// the missing barcode.
        /// </summary>
        private void PopulateView(ProductInfoModel prod)
        {
            artNr.Text = prod.ProdNo;
            artName.Text = prod.ProdName;
            
            artBarcode.Text = prod.Barcode;
            stockTxt.Enabled = true;
            stockTxt.Text = prod.StockPlace;
            if (!string.IsNullOrEmpty(prod.Barcode))
            {
                stockTxt.RequestFocus();
                infoTxt.Text = "Skanna för att uppdatera lagerplats";
            }
            else
            {
                artBarcode.RequestFocus();
                infoTxt.Text = "Skanna för att uppdatera streckkod";
            }
            RunOnUiThread(() => frameLayout.Visibility = ViewStates.Visible);
        }
        
        /// <summary>
        /// Replacing product with an empty model puts Helper_OnBarcode back into lookup mode for
        /// the next scan.
        /// </summary>
        private void ClearTheView()
        {
            product = new ProductInfoModel();
            artNr.Text = string.Empty;
            artName.Text = string.Empty;
            artBarcode.Text = string.Empty;
            stockTxt.Text = string.Empty;
            infoTxt.Text = "Skanna för att hitta artikeln";
            frameLayout.Visibility = ViewStates.Gone;
        }

        private void StartProgressDialog(string message)
        {
            if (_progressDialog != null)
            {
                _progressDialog = null;
            }
            _progressDialog = new ProgressDialog(this, (int)ProgressDialogStyle.Horizontal);

            // ProgressDialog.Show creates and shows an indeterminate dialog; this reference
            // replaces the one created on the line above.
            _progressDialog = ProgressDialog.Show(this, "Vänligen vänta...",
                message, true);

            // Lets the Back key close the dialog while a search is running.
            _progressDialog.KeyPress += progressDialog_KeyPress;
        }

        /// <summary>
        /// Posts the dismissal to the UI thread, so it can be called from the background search
        /// task. It does nothing if no dialog is showing.
        /// </summary>
        private void DismissProgressDialog()
        {
            if (_progressDialog != null && _progressDialog.IsShowing)
            {
                RunOnUiThread(() => _progressDialog.Dismiss());
            }
        }

        /// <summary>
        /// Save product barcode and stock place to Galbemex
        /// </summary>
        private async Task<bool> SaveToGalbemexChanges(ProductInfoModel product)
        {
            // Returns true only when the controller reports success. A false result or an
            // exception both return false, and the exception is logged.
            try
            {
                if (await ApplicationController.ArticleChange_Barcode_Stock(this, product))
                {
                    RunOnUiThread(() => Toast.MakeText(this, "Lyckades att spara ändringar i Galbemex", ToastLength.Short).Show());
                    return true;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Misslyckades att spara lagerplats", ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Back closes the progress dialog and clears the reference, so a later
        /// DismissProgressDialog call finds null and does nothing. The key is marked handled so the
        /// dialog does not process it further.
        /// </summary>
        private void progressDialog_KeyPress(object sender, DialogKeyEventArgs e)
        {
            if (e.KeyCode == Keycode.Back)
            {
                if (_progressDialog != null && _progressDialog.IsShowing)
                {
                    RunOnUiThread(() =>
                    {
                        _progressDialog.Dismiss();
                        _progressDialog = null;
                    });
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Inflates the menu and wires the search view. Submitting a query runs PerformSearch with
        /// the selected search field.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            base.OnCreateOptionsMenu(menu);
            this.MenuInflater.Inflate(Resource.Menu.article_menu, menu);
            var searchItem = menu.FindItem(Resource.Id.action_search);
            searchView = searchItem.ActionView.JavaCast<SearchView>();
            searchView.QueryTextSubmit += (sender, e) =>
            {
                // Disabled while the search is started to block repeated submissions; re-enabled at
                // the end of PerformSearch, and the progress dialog covers the screen until the
                // search ends.
                searchView.Enabled = false;
                PerformSearch(e.Query);
            };
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The action bar's up arrow behaves like the Back key.
                case Android.Resource.Id.Home:
                    this.OnBackPressed();
                    break;
                default:
                    return base.OnOptionsItemSelected(item);
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Builds a query from typed text. The dropdown index picks the field: 0 for article number
        /// (fuzzy), 1 for name, 2 for barcode. Any other index leaves SearchField at its default.
        /// </summary>
        private void PerformSearch(string query)
        {
            var search = new SearchQueryProducts();
            search.SearchName = query;

            switch (actionBar.SelectedNavigationIndex)
            {   // 0 Artikelnummer
                case 0:
                    search.SearchField = TLogArtikelsokFalt.artnr_fuzzy;
                    break;
                // 1 Benämning
                case 1:
                    search.SearchField = TLogArtikelsokFalt.ben;
                    break;
                // 2 Streckkod
                case 2:
                    search.SearchField = TLogArtikelsokFalt.streckkod;
                    break;
            }
            // The buffer uses BCType.NONE because the query was typed, not scanned.
            // OriginalBarcode holds the typed text for the not-found message.
            search.buffer = ScannerBuffer.newInstance(BCType.NONE, Defs.ApplicationName.Logistik);
            search.buffer.OriginalBarcode = query;
            string message = "Hämtar artikeln från Administration...";
            RunOnUiThread(() =>
            {
                StartProgressDialog(message);

                Task.Run(async () => await SearchArticlesAsync(search));
            });
            // Storing the dropdown index lets OnCreate preselect it the next time the activity
            // starts.
            SaveSpinnerSelection();
            searchView.Enabled = true;
        }

        /// <summary>
        /// Builds the pick list dialog around the given list view; the caller is responsible for
        /// showing it.
        /// </summary>
        private void CreateDialog(ListView modeList)
        {
            if (_dialog != null)
            {
                _dialog = null;
            }
            _dialog = new Dialog(this);
            var builder = new Android.App.AlertDialog.Builder(this);
            builder.SetTitle("Välj artikel");
            builder.SetView(modeList);
            _dialog = builder.Create();
        }

        /// <summary>
        /// Builds one row per product as (ProdNo, ProdName, StockPlace), in result order. It then
        /// shows the pick list and attaches the click handler.
        /// </summary>
        private void PopulateListView(List<ProductInfoModel> products)
        {
            items = new List<Tuple<string, string, string>>();
            ListView listView = new ListView(this);
            if (products.Count > 1)
            {
                foreach (ProductInfoModel prod in products)
                {
                    items.Add(new Tuple <string, string, string>(prod.ProdNo, prod.ProdName, prod.StockPlace));
                }

                if (listView.Adapter == null)
                {
                    listView.Adapter = new InventoryAdapter(this, items);
                }
                else
                {
                    (listView.Adapter as InventoryAdapter).DataSource = items;
                }
                // Create dialog
                CreateDialog(listView);
                //Show dialog
                _dialog.Show();
                listView.ItemClick += ItemClicked;
            }
        }

        /// <summary>
        /// Maps the clicked row back to a model by matching ProdNo, makes it the edited product and
        /// fills the view.
        /// </summary>
        private void ItemClicked(object sender, AdapterView.ItemClickEventArgs e)
        {
            var item = items[e.Position];
            ProductInfoModel model = new ProductInfoModel();
            // If two results share a ProdNo, the first one in products wins, even when the second
            // row was clicked.
            model = products.Where(x => x.ProdNo == item.Item1).FirstOrDefault();
            product = model;
            RunOnUiThread(() => PopulateView(product));
            _dialog.Dismiss();
        }

        /// <summary>
        /// Saves the dropdown index as text under the same key OnCreate reads. Commit writes the
        /// value before returning.
        /// </summary>
        private void SaveSpinnerSelection()
        {
            _editor = _prefs.Edit();
            _editor.PutString("searcharticleStockPlace", this.ActionBar.SelectedNavigationIndex.ToString());
            _editor.Commit();
        }
    }
}
