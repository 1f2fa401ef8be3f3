/*
 * Android activity for searching articles over the network and returning the chosen ones to the
 * activity that opened it. A search typed into the SearchView runs on a background task against
 * the field picked in the spinner, and that choice is saved in shared preferences. The result
 * decides what happens next: no hits shows a toast, one hit goes straight to
 * SearchArticleInfoQuantityLogistik, and several hits fill the list. Tapping a row either opens
 * the quantity activity for it, or, after the menu switches on multiple selection, marks the row
 * and lets the edit panel's buttons and text field change its quantity through lastClickPosition.
 * The marked rows are then returned as JSON under "articleInfo". Results coming back from the
 * quantity activity are passed on to the caller according to the request code this activity was
 * started with.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Preferences;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Newtonsoft.Json;
using Logistik.Adapters;
using Logistik.Controllers;
using Logistik.Helpers;
using Logistik.Models;
using Logistik.Models.OrderEntry.View;
using Android.Util;
using Android.Content;

#endregion

// ReSharper disable CheckNamespace
namespace Logistik.Activities
{
    [Activity(Label = "Sök artikel")]
    public class SearchArticleLogistik : Activity
    {
        private SearchView mySearchView;
        private EditText artQtyTxtEdit;
        private EditText myEdittext;
        private Spinner spinnerSearchView;
        private ImageButton addQtyBtn;
        private ImageButton removeQtyBtn;
        private CheckBox favoriteDialogCheckBox;
        public LinearLayout EditLayout;
        private CheckBox favoriteEditLayoutCB;
        public TextView artNrTxtEdit;
        private ListView listViewOrderEntrySearcharticlesResultList;
        /// <summary>
        /// Gates both the row-click branches and the select-all marking; in this file only
        /// ShowAddToOrderAction assigns it, setting it to AddToOrder.
        /// </summary>
        private OrderEntryarticleSearch.ActionClickState actionClickState;
        private TextView artNameTxtEdit;
        private RelativeLayout lin1;
        /// <summary>
        /// Request code this activity was started with, cast from the "requestCode" extra.
        /// OnActivityResult uses it to decide whether to forward a result, and it is reused as the
        /// request code when starting the quantity activity.
        /// </summary>
        private Defs.ActivitiesIntentRequest activityRequest;
        /// <summary>
        /// Preferences store the spinner label under the key "searchArticleLogistik";
        /// PopulateSpinner assigns the field before SaveSpinnerSelection reads it.
        /// </summary>
        private ISharedPreferences _prefs;
        private ISharedPreferencesEditor _editor;
        /// <summary>
        /// Both menu items are captured in OnPrepareOptionsMenu; until the menu has been prepared
        /// they remain null.
        /// </summary>
        IMenuItem selectMultiple = null;
        private IMenuItem selectAll = null;
        /// <summary>
        /// Toggled by each press of the select-all menu item, so the next press undoes the previous
        /// one.
        /// </summary>
        private bool allSelected = false;
        /// <summary>
        /// When true, a row tap marks the row instead of opening the quantity activity, and the
        /// menu shows "Spara", which saves.
        /// </summary>
        private bool multipleSelection = false;
        /// <summary>
        /// Holds the fetched product list; SearchArticleAsync replaces it with an empty list before
        /// checking the result, and with the hits when there are several.
        /// </summary>
        List<ProductInfoModel> products = null;
        private ProgressDialog progressDialog;
        /// <summary>
        /// Index into adapter.Lines that the add and remove buttons and the quantity text watcher
        /// all write to; it is set on every row tap.
        /// </summary>
        private int lastClickPosition;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.OrderEntryArticleSearch);
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            // When the extra is missing this defaults to 0 before the cast to the enum.
            activityRequest = (Defs.ActivitiesIntentRequest)Intent.GetIntExtra("requestCode", 0);
            mySearchView = FindViewById<SearchView>(Resource.Id.searchView1);
            spinnerSearchView = FindViewById<Spinner>(Resource.Id.spinnerSearchView);
            listViewOrderEntrySearcharticlesResultList = FindViewById<ListView>(Resource.Id.listViewOrderEntrySearcharticlesResultList);
            addQtyBtn = FindViewById<ImageButton>(Resource.Id.quantityAddButton);
            removeQtyBtn = FindViewById<ImageButton>(Resource.Id.quantityRemoveButton);
            favoriteEditLayoutCB = FindViewById<CheckBox>(Resource.Id.favoriteEditLayoutCB);
            EditLayout = FindViewById<LinearLayout>(Resource.Id.EditLayout);
            artNrTxtEdit = FindViewById<TextView>(Resource.Id.eArtNoTxtEdit);
            artNameTxtEdit = FindViewById<TextView>(Resource.Id.eArtNameTxtEdit);
            artQtyTxtEdit = FindViewById<EditText>(Resource.Id.QuantyDialogEditTxt);
            lin1 = FindViewById<RelativeLayout>(Resource.Id.lin1);

            favoriteEditLayoutCB.Visibility = ViewStates.Gone;

            // Finds the SearchView's inner EditText through the platform id
            // "android:id/search_src_text", so its IME action can be set and its text read
            // directly.
            int id = mySearchView.Context.Resources.GetIdentifier("android:id/search_src_text", null, null);
            myEdittext = FindViewById<EditText>(id);

            EditLayout.Visibility = ViewStates.Gone;
            lin1.Visibility = ViewStates.Gone;
            // Sets Iconified to false so the search field is shown expanded and ready for input.
            mySearchView.Iconified = false;
            myEdittext.ImeOptions = ImeAction.Search;

            PopulateSpinner();

            /*Search view events*/
            myEdittext.EditorAction += (sender, e) =>
            {
                if (e.ActionId == ImeAction.Search)
                {
                    // The search runs on the thread pool. Any view work that follows must
                    // therefore go through RunOnUiThread, which the search methods do for toasts,
                    // dialogs and the list.
                    Task.Run(async () => { await PerformSearchWithSearchView(mySearchView.Query); });
                }
            };

            mySearchView.SearchClick += (c, d) =>
            {
                // The field spinner is made visible when the search icon is clicked.
                spinnerSearchView.Visibility = ViewStates.Visible;
            };
            /*Edittext events*/
            listViewOrderEntrySearcharticlesResultList.ItemClick += ListViewOrderEntrySearcharticlesResultList_ItemClick;
            // All three quantity controls act on the row at lastClickPosition, so they only make
            // sense after a row has been tapped.
            addQtyBtn.Click += addQuantityBtn_Click;
            removeQtyBtn.Click += removeQuantityBtn_Click;
            artQtyTxtEdit.AfterTextChanged += QuantityChanged_Txt;
        }

        public override void OnBackPressed()
        {
            // Back always reports Result.Canceled to the caller, with an intent that carries no
            // extras.
            var i = new Intent(this, typeof(PurchaseDetails));
            SetResult(Result.Canceled, i);
            base.OnBackPressed();
        }


        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Results are forwarded only when this activity was opened for Purchase or
            // DeliveryNewItem. For any other request code, the returned data is ignored and the
            // activity stays open.
            if (activityRequest == Defs.ActivitiesIntentRequest.Purchase)
            {
                // The first test is implied by the second, so this branch runs exactly when
                // resultCode is Ok.
                if (resultCode != Result.Canceled && (int)resultCode == (int)Result.Ok)
                {
                    var i = new Intent(this, typeof(PurchaseDetails));
                    // The quantity activity's "articleInfo" JSON is passed through unchanged.
                    // Finish then closes the search so the caller receives it straight away.
                    i.PutExtra("articleInfo", data.GetStringExtra("articleInfo"));
                    this.SetResult(Result.Ok, i);
                    Finish();
                }
            }
            else if (activityRequest == Defs.ActivitiesIntentRequest.DeliveryNewItem)
            {
                if (resultCode == Result.Ok)
                {
                    var i = new Intent(this, typeof(DeliverySignatureOrderDetails));
                    i.PutExtra("articleInfo", data.GetStringExtra("articleInfo"));
                    this.SetResult(Result.Ok, i);
                    Finish();
                }
            }
        }

        /// <summary>
        ///     Method that listens to an item click
        /// </summary>
        private void ListViewOrderEntrySearcharticlesResultList_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // A fresh buffer with BCType.NONE is made on every tap, and the tapped row's barcode
            // is copied into it below.
            ScannerBuffer buffer = ScannerBuffer.newInstance(BCType.NONE, Defs.ApplicationName.OrderOnline);
            // The position is stored before branching, so later quantity edits target the row that
            // was just tapped.
            lastClickPosition = e.Position;
            if (multipleSelection)
            {
                if (actionClickState == OrderEntryarticleSearch.ActionClickState.AddToOrder)
                {
                    // Multi-select tap: shows the edit panel with the row's number and name,
                    // resets the quantity to 1, marks the row as selected and redraws the list.
                    var adapter = listViewOrderEntrySearcharticlesResultList.Adapter as OrderEntrySearchArticleItemAdapter;
                    var item = adapter.Lines[e.Position];
                    EditLayout.Visibility = ViewStates.Visible;
                    artNrTxtEdit.Text = item.ArtNr;
                    artNameTxtEdit.Text = item.Description;
                    buffer.OriginalBarcode = item.Barcode;
                    item.Quantity = 1;
                    // Assigning the text fires AfterTextChanged, so QuantityChanged_Txt runs and
                    // writes the parsed value back to Lines[lastClickPosition], which is this same
                    // row.
                    artQtyTxtEdit.Text = SVCultureInvaraint.ToStringCultureInfoNonZero(item.Quantity);
                    // Moves the cursor to the end of the quantity text so further typing appends
                    // to it.
                    artQtyTxtEdit.SetSelection(artQtyTxtEdit.Text.Length);
                    item.IsSelected = true;
                    adapter.Lines[e.Position].IsSelected = true;
                    adapter.NotifyDataSetChanged();
                }
            }
            else
            {
                var adapter = listViewOrderEntrySearcharticlesResultList.Adapter as OrderEntrySearchArticleItemAdapter;

                Article item = adapter.Lines[e.Position];
                buffer.OriginalBarcode = item.Barcode;
                // In single-selection mode a tap only opens the quantity activity when
                // actionClickState is AddToOrder; otherwise it does nothing.
                if (actionClickState == OrderEntryarticleSearch.ActionClickState.AddToOrder)
                {
                    GotoQuantityDialogActivity(item, 0, buffer);
                }

            }
        }

        /// <summary>
        ///     Verify, first if network is up.
        ///     Args:
        ///     query:
        /// </summary>
        private async Task PerformSearchWithSearchView(string query)
        {
            // The network state is checked first. Without a connection, only a toast is shown and
            // nothing is searched or saved.
            if (WifiHelper.VerifyConnectionState(this))
            {
                // The spinner's label text picks the field: "Artnr" gives artnr_fuzzy, "Benämning"
                // gives ben and "Streckkod" gives streckkod. Any other label leaves SearchField as
                // SearchQueryProducts sets it.
                var barcode = spinnerSearchView.SelectedItem.ToString();

                var search = new SearchQueryProducts();
                // The search text is read from the inner EditText.
                search.SearchName = myEdittext.Text;

                switch (barcode)
                {
                    case "Artnr":
                        search.SearchField = TLogArtikelsokFalt.artnr_fuzzy;
                        break;
                    case "Benämning":
                        search.SearchField = TLogArtikelsokFalt.ben;
                        break;
                    case "Streckkod":
                        search.SearchField = TLogArtikelsokFalt.streckkod;
                        break;
                }

                // The progress dialog is posted to the UI thread from a separate thread, so it
                // appears independently of the search that starts right after.
                new Thread(() =>
                    {
                        RunOnUiThread(() =>
                                          {
                                              StartProgressDialog("Hämtar artiklar från Administration...");
                                          });
                    }).Start();
                // The spinner choice is saved before the search, so it is kept even when the
                // search fails.
                SaveSpinnerSelection();
                await SearchArticleAsync(search);
            }
            else
            {
                RunOnUiThread(() =>
                                  {
                                      Toast.MakeText(this, "Ingen nätverksanslutning aktiv!", ToastLength.Long).Show();
                                  });
            }
        }

        private void PopulateSpinner()
        {
            // Spinner options come from the SearchArticleOrderEntryOptions string array resource.
            var adapter = ArrayAdapter.CreateFromResource(this, Resource.Array.SearchArticleOrderEntryOptions, Resource.Layout.support_simple_spinner_dropdown_item);

            adapter.SetDropDownViewResource(Resource.Layout.spinner_middle_item);
            spinnerSearchView.Adapter = adapter;

            ///Get saved spinner selection         
            _prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            // An empty string means nothing has been saved yet, so the spinner keeps its default
            // selection. Otherwise the saved label is looked up among the options to restore it.
            string res = _prefs.GetString("searchArticleLogistik", string.Empty);
            if (!string.IsNullOrEmpty(res))
            {
                int spinnerPosition = adapter.GetPosition(res);
                spinnerSearchView.SetSelection(spinnerPosition);
            }
        }

        /// <summary>
        /// Save spinner's selected item so that it will be selected upon reopen.
        /// </summary>
        private void SaveSpinnerSelection()
        {
            _editor = _prefs.Edit();
            _editor.PutString("searchArticleLogistik", spinnerSearchView.SelectedItem.ToString());
            // Commit writes the preference synchronously before returning.
            _editor.Commit();
        }

        /// <summary>
        ///     Populates the list
        /// </summary>
        /// <param name="result">Lines from service</param>
        private void PopulateList(Article[] result)
        {
            // Posted to the UI thread because this method is called from the background search.
            RunOnUiThread(() =>
                {
                    if (result.Count() > 0)
                    {
                        // The "select multiple" item is shown once there is at least one result.
                        selectMultiple.SetVisible(true);
                    }
                    // The first result set creates the adapter. Later searches replace Lines on
                    // the existing adapter instead of creating a new one.
                    if (listViewOrderEntrySearcharticlesResultList.Adapter == null)
                    {
                        OrderEntrySearchArticleItemAdapter listAdapter = new OrderEntrySearchArticleItemAdapter(this,
                         Resource.Layout.OrderEntrySearchListItem, new List<Article>(result));
                        listViewOrderEntrySearcharticlesResultList.Adapter = listAdapter;
                    }
                    else
                    {
                        var adapter = listViewOrderEntrySearcharticlesResultList.Adapter as OrderEntrySearchArticleItemAdapter;
                        adapter.Lines = result;
                    }
                });
        }

        private void addQuantityBtn_Click(object sender, EventArgs e)
        {
            // Adds 1 to the row's decimal? quantity. If the quantity is null, the sum is null too
            // and the text field is left as it was. Example: 2 becomes 3, which is shown and then
            // parsed back.
            int quantity = 1;
            var adapter = listViewOrderEntrySearcharticlesResultList.Adapter as OrderEntrySearchArticleItemAdapter;
            Article line = adapter.Lines[lastClickPosition];
            decimal? qty = line.Quantity + quantity;
            if (qty != null)
            {
                artQtyTxtEdit.Text = SVCultureInvaraint.ToStringCultureInfo(qty);
            }
            // The quantity is parsed back from the text, so the row stores exactly what the field
            // shows.
            if (!string.IsNullOrEmpty(artQtyTxtEdit.Text))
            {
                line.Quantity = SVCultureInvaraint.ConvertToDecimalCultureInfo(artQtyTxtEdit.Text);
                adapter.Lines[lastClickPosition] = line;
                adapter.NotifyDataSetChanged();

            }
        }

        /// <summary>
        ///     Remove quantity
        /// </summary>
        /// <param name="sender">button</param>
        private void removeQuantityBtn_Click(object sender, EventArgs e)
        {
            var adapter = listViewOrderEntrySearcharticlesResultList.Adapter as OrderEntrySearchArticleItemAdapter;
            Article line = adapter.Lines[lastClickPosition];
            // Subtracts 1 and clamps at zero: 1 becomes 0, and 0 gives -1, which is reset to 0. A
            // null quantity stays null, because null < 0 is false.
            decimal? qty = line.Quantity - 1;
            if (qty < 0)
            {
                qty = 0;
            }
            artQtyTxtEdit.Text = SVCultureInvaraint.ToStringCultureInfo(qty);
            if (!string.IsNullOrEmpty(artQtyTxtEdit.Text))
            {
                line.Quantity = SVCultureInvaraint.ConvertToDecimalCultureInfo(artQtyTxtEdit.Text);
                adapter.Lines[lastClickPosition] = line;
                adapter.NotifyDataSetChanged();

            }
        }


        /// <summary>
        ///     Decimal value has changed through text editor
        /// </summary>
        /// <param name="sender">EditText</param>
        /// <param name="e">EventArgs</param>
        private void QuantityChanged_Txt(object sender, EventArgs e)
        {
            // Any exception here, for example from parsing partly typed text or from indexing
            // Lines, is only logged and the edit is not applied.
            try
            {
                var adapter = listViewOrderEntrySearcharticlesResultList.Adapter as OrderEntrySearchArticleItemAdapter;
                Article line = adapter.Lines[lastClickPosition];
                if (!string.IsNullOrEmpty(artQtyTxtEdit.Text))
                {
                    line.Quantity = SVCultureInvaraint.ConvertToDecimalCultureInfo(artQtyTxtEdit.Text);
                    adapter.Lines[lastClickPosition] = line;
                    adapter.NotifyDataSetChanged();

                }
            }
            catch (Exception ex)
            {
                Log.Error("QuantityEditTextChanged ", ex.Message);
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            base.OnCreateOptionsMenu(menu);
            MenuInflater.Inflate(Resource.Menu.MenuLogistik, menu);
            return true;
        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            // The items are looked up each time the menu is prepared, which keeps the fields used
            // by PopulateList and OnOptionsItemSelected current.
            var selectItem = menu.FindItem(Resource.Id.menu_select_multiple);
            this.selectMultiple = selectItem;
            this.selectAll = menu.FindItem(Resource.Id.menu_select_all);
            // With an empty list, both items are hidden.
            if (listViewOrderEntrySearcharticlesResultList.Count == 0)
            {
                selectMultiple.SetVisible(false);
                selectAll.SetVisible(false);
            }

            // In multi-select the item reads "Spara" and select-all is shown; otherwise the item
            // reads "Välj flera".
            if (multipleSelection == true)
            {
                selectMultiple.SetTitle("Spara");
                selectAll.SetVisible(true);
            }
            else
            {
                selectMultiple.SetTitle("Välj flera");
            }
            return base.OnPrepareOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The method returns true for every item, so all menu selections count as handled
            // here.
            base.OnOptionsItemSelected(item);
            int id = item.ItemId;
            switch (id)
            {
                case Resource.Id.menu_select_multiple:
                    // The first press changes the title and shows select-all. Multi-select itself
                    // only turns on when actionClickState is already AddToOrder. Once multi-select
                    // is on, the next press saves and returns the marked rows.
                    if (!multipleSelection)
                    {
                        item.SetTitle("Spara");
                        selectAll.SetVisible(true);
                        if (actionClickState == OrderEntryarticleSearch.ActionClickState.AddToOrder)
                        {
                            ShowAddToOrderAction();
                            multipleSelection = true;
                        }
                    }
                    else
                    {
                        SaveArticlesSetResult();
                    }
                    break;
                case Resource.Id.menu_select_all:
                    // Select-all toggles. Selecting sets IsSelected and a quantity of 1 on each
                    // line, but only in the AddToOrder state. Deselecting clears IsSelected and
                    // Favorite on every line, whatever the state.
                    var adapter = listViewOrderEntrySearcharticlesResultList.Adapter as OrderEntrySearchArticleItemAdapter;
                    var lines = adapter.Lines;
                    if (!allSelected)
                    {
                        allSelected = true;
                        foreach (Article line in lines)
                        {
                            if (actionClickState == OrderEntryarticleSearch.ActionClickState.AddToOrder)
                            {
                                line.IsSelected = true;
                                line.Quantity = 1;
                                favoriteEditLayoutCB.Checked = true;
                            }
                        }
                    }
                    else
                    {
                        allSelected = false;
                        foreach (Article line in lines)
                        {
                            line.IsSelected = false;
                            favoriteEditLayoutCB.Checked = false;
                            line.Favorite = false;
                        }
                    }
                    adapter.Lines = lines;
                    adapter.NotifyDataSetChanged();
                    listViewOrderEntrySearcharticlesResultList.InvalidateViews();
                    // Using select-all always switches the activity into multi-select, so the next
                    // press of the other item saves.
                    multipleSelection = true;
                    break;
                // Up navigation goes through OnBackPressed, so it also returns Result.Canceled.
                case Android.Resource.Id.Home:
                    OnBackPressed();
                    break;
            }
            return true;
        }

        private void SaveArticlesSetResult()
        {
            var adapter = listViewOrderEntrySearcharticlesResultList.Adapter as OrderEntrySearchArticleItemAdapter;
            // Only marked rows are returned. With none marked nothing happens and the activity
            // stays in multi-select.
            List<Article> selectedArticles = adapter.Lines.Where(x => x.IsSelected == true).ToList();
            if (selectedArticles.Any())
            {
                // The marked rows are sent as a JSON list under "articleInfo", the same key the
                // single-article path forwards in OnActivityResult.
                string json = JsonConvert.SerializeObject(selectedArticles);
                var intent = new Intent(this, typeof(PurchaseDetails));
                intent.PutExtra("articleInfo", json);
                this.SetResult(Result.Ok, intent);
                multipleSelection = false;
                Finish();
            }
        }

        private void ShowAddToOrderAction()
        {
            actionClickState = OrderEntryarticleSearch.ActionClickState.AddToOrder;
            var adapter = listViewOrderEntrySearcharticlesResultList.Adapter as OrderEntrySearchArticleItemAdapter;
            // Switches the adapter's row mode to AddToOrder and redraws the visible rows.
            adapter.ActionMode = OrderEntrySearchArticleItemAdapter.ActionModes.AddToOrder;
            adapter.NotifyDataSetChanged();
            listViewOrderEntrySearcharticlesResultList.InvalidateViews();
        }

        private void ShowToClickAction()
        {
            // Switches the adapter back to Click mode and redraws the visible rows.
            var adapter = listViewOrderEntrySearcharticlesResultList.Adapter as OrderEntrySearchArticleItemAdapter;
            adapter.ActionMode = OrderEntrySearchArticleItemAdapter.ActionModes.Click;
            listViewOrderEntrySearcharticlesResultList.InvalidateViews();
        }

        private async Task SearchArticleAsync(SearchQueryProducts search)
        {
            // res stays null when the fetch throws or returns null, and that case produces the
            // communication-error toast below.
            SearchBarcodeResults res = null;
            try
            {
                try
                {
                    // Fetches the products for the search text and field through
                    // ApplicationController. Exceptions here are caught and logged so that the
                    // result handling still runs.
                    products = await ApplicationController.GetarticleFromGalbemexProductInfoModel(search.SearchName, this, search.SearchField);
                    if (products != null)
                    {
                        res = new SearchBarcodeResults() { items = products.Cast<object>().ToList(), buffer = search.buffer };
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("BackgroundWorkerProducts exception", ex.Message);
                }
                try
                {
                    products = new List<ProductInfoModel>();
                    if (res == null)
                    {
                        RunOnUiThread(() =>
                            {
                                Toast.MakeText(this, "Kommunikationen med servern fungerar inte", ToastLength.Short).Show();
                                DismissProgressDialog();
                            });
                        return;
                    }

                    // No hits: a toast names the typed text and the progress dialog is closed.
                    if (res.items.Cast<ProductInfoModel>().ToList().Count == 0)
                    {
                        RunOnUiThread(() =>
                        {
                            Toast.MakeText(this, "Fann ingen artikel med nr  " + myEdittext.Text, ToastLength.Short).Show();
                            DismissProgressDialog();
                        });
                        return;
                    }

                    // Exactly one hit skips the list and opens the quantity activity directly,
                    // with a new buffer for Defs.ApplicationName.Logistik.
                    if (res.items.Cast<ProductInfoModel>().ToList().Count == 1)
                    {
                        DismissProgressDialog();
                        var product = ConvertArticleModel(res.items.Cast<ProductInfoModel>().ToList()).FirstOrDefault();
                        var bufferResult = ScannerBuffer.newInstance(BCType.NONE, Defs.ApplicationName.Logistik);
                        GotoQuantityDialogActivity(product, 0, bufferResult);
                        return;
                    }

                    // Several hits: they are kept in products, converted to Article rows and shown
                    // in the list.
                    if (res.items.Cast<ProductInfoModel>().ToList().Count > 1)
                    {
                        DismissProgressDialog();
                        products = res.items.Cast<ProductInfoModel>().ToList();
                        List<Article> articleItems = ConvertArticleModel(products);
                        PopulateList(articleItems.ToArray());
                    }

                }
                catch (Exception ex)
                {
                    Log.Error("BackgroundWorkerProductsEX", ex.Message);
                }
            }
            catch (Exception ex)
            {
                Log.Error("StartBackgroundWorkerEx", ex.Message);
            }
        }


        /// <summary>
        /// Copies each product's number, name, barcode, unit, extra text, stock place and supplier
        /// into a new Article. In-stock and available quantities go through
        /// SVCultureInvaraint.ConvertToDecimalCultureInfo.
        /// </summary>
        private List<Article> ConvertArticleModel(List<ProductInfoModel> products)
        {
            List<Article> articleItems = new List<Article>();
            foreach (ProductInfoModel p in products)
            {
                articleItems.Add(new Article
                {
                    ArtNr = p.ProdNo,
                    Description = p.ProdName,
                    Barcode = p.Barcode,
                    Unit = p.Unit,
                    ExtraDescription = p.ExtraDescription,
                    QuantityInStock = SVCultureInvaraint.ConvertToDecimalCultureInfo(p.QuantityInStock),
                    QuantityAvailable = SVCultureInvaraint.ConvertToDecimalCultureInfo(p.AvailableInStock),
                    StockPlace = p.StockPlace,
                    MainSupplier = p.MainSupplier
                });
            }
            return articleItems;
        }


        /// <summary>
        ///     Open quantity deliverydialog
        /// </summary>
        /// <param name="article">The article</param>
        /// <param name="ordernr">order number</param>
        /// <param name="buffer">contains info about barcode type and from where scan comes from.</param>
        private void GotoQuantityDialogActivity(Article article, int ordernr, ScannerBuffer buffer)
        {
            // Overwrites the passed article's Id with -1 and copies its barcode into the buffer
            // before both are serialized into the intent.
            article.Id = -1;
            buffer.OriginalBarcode = article.Barcode;
            var temp = JsonConvert.SerializeObject(article);
            var intent = new Intent(this, typeof(SearchArticleInfoQuantityLogistik));
            intent.PutExtra("articleInfo", temp);
            intent.PutExtra("ScannerBuffer", JsonConvert.SerializeObject(buffer));

            // The result comes back to OnActivityResult, which branches on the activityRequest
            // field rather than on the requestCode argument.
            StartActivityForResult(intent, (int)this.activityRequest);
        }


        /// <summary>
        ///     Stops the progress dialog
        /// </summary>
        private void DismissProgressDialog()
        {
            // Dismisses only when a dialog exists and is showing, posting the dismissal to the UI
            // thread so it can be called from the background search.
            if (progressDialog != null && progressDialog.IsShowing)
            {
                RunOnUiThread(() =>
                {
                    progressDialog.Dismiss();
                });
            }

        }

        /// <summary>
        ///     Starts a progress dialog
        /// </summary>
        /// <param name="message">The message</param>
        private void StartProgressDialog(string message)
        {
            if (progressDialog != null)
            {
                progressDialog = null;
            }
            progressDialog = new ProgressDialog(this, 1);
            // ProgressDialog.Show creates and displays an indeterminate dialog, and this reference
            // is what DismissProgressDialog and the key handler later close.
            progressDialog = ProgressDialog.Show(this, "Vänligen vänta...", message, true);
            progressDialog.KeyPress += progressDialog_KeyPress;
        }

        private void progressDialog_KeyPress(object sender, DialogKeyEventArgs e)
        {
            // Back on the dialog only closes it, posted to the UI thread from a new thread; a
            // search already running continues.
            if (e.KeyCode == Keycode.Back)
            {
                if (progressDialog != null)
                {
                    new Thread(() =>
                    {
                        RunOnUiThread(() =>
                        {
                            progressDialog.Dismiss();
                        });
                    }).Start();
                }
            }
        }


    }
}
