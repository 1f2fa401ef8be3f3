/*
 * Runs an order-entry article search screen. The user searches the article service by name,
 * article number or barcode, either with a text field and button or with a SearchView that has its
 * own field spinner; scanned barcodes are parsed into a ScannerBuffer and searched by barcode.
 * Results go into an adapter whose Lines array is shared state: clicks, quantity buttons, the
 * favorite checkbox, select-all and batch saving all read and write it by position. A plain click
 * opens the quantity activity or a favorite dialog, depending on ActionClickState; multi-selection
 * instead marks rows and saves them together to SQLite.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using Logistik.Controllers;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Globalization;
using Logistik.Barcode;
using System.Collections.Generic;
using Logistik.Models.OrderEntry.View;
using Android.Views.InputMethods;
using Newtonsoft.Json;
using Defs = Logistik.Defs;
using Logistik.Helpers;
using Android.Media;
using Android.Content;
using Android.Views;
using Article = Logistik.Models.OrderEntry.View.Article;
using SE.DPAB.ScannerLib;
using Logistik.Adapters;
using Android.Content.Res;

namespace Logistik.Activities
{
    [Activity(Label = "Sök artikel")]
    public class OrderEntryarticleSearch : BarcodeActivity, ActionMode.ICallback
    {
        //the ui components
        private EditText editTextOrderEntrySearcharticlesSearchStr;
        /// <summary>
        /// Quantity field of the inline edit layout; every text change is parsed and written back
        /// to the row at lastClickPosition by QuantityChanged_Txt.
        /// </summary>
        private EditText artQtyTxtEdit;
        private Spinner spinnerOrderEntrySearcharticlesField;
        private Spinner spinnerSearchView;
        private ListView listViewOrderEntrySearcharticlesResultList;
        private Button searcharticlesBtn;
        private ImageButton addQtyBtn;
        private ImageButton removeQtyBtn;
        /// <summary>
        /// Quantity field inside the dialog built by ShowarticleQtyDialog; it is reassigned on each
        /// dialog build and read by Savearticle.
        /// </summary>
        private EditText myarticleQtyDialog;
        private LinearLayout EditLayout;
        private CheckBox favoriteDialogCheckBox;
        private CheckBox favoriteEditLayoutCB;
        /// <summary>
        /// Replaced with a new dialog on every ShowLoadingProgressDialog call, so
        /// HideProgressDialog only dismisses the last one created.
        /// </summary>
        private ProgressDialog searchProgressDialog;
        private TextView artNrTxtEdit;
        private TextView artNameTxtEdit;
        private ActionMode actionMode;
        /// <summary>
        /// Row index that OnCreateActionMode reads to title the action mode; InitiateActionMode
        /// sets it just before StartActionMode.
        /// </summary>
        private int actionModePosition;
        /// <summary>
        /// Decides what a click and a save do. When the intent extra matches neither case in
        /// OnCreate, it keeps the enum default, AddToOrder, the first member.
        /// </summary>
        private ActionClickState actionClickState;
        private ApplicationController aController;
        private OrderEntryController oController;
        private Article scannedarticle;
        /// <summary>
        /// Index into adapter.Lines used by the quantity buttons, the quantity text handler and the
        /// edit-layout favorite checkbox; only the item click handler sets it.
        /// </summary>
        private int lastClickPosition;
        /// <summary>
        /// True while rows are being marked for a batch save; it changes what back, item click and
        /// the select_item menu entry do.
        /// </summary>
        private bool multipleSelection = false;
        /// <summary>
        /// Written to and read from the saved-state bundle together with the list.
        /// </summary>
        private bool _restoreMade;
        private RelativeLayout lin1;
        private SearchView mySearchView;
        /// <summary>
        /// Chooses which application data object supplies the active order id in OnCreate.
        /// </summary>
        private Defs.OrderEntryActivities actionState;
        private EditText myEdittext;
        /// <summary>
        /// Nullable order id. Convert.ToInt32 turns null into 0 when it is passed to the quantity
        /// activity, and new order lines use -1 when it is null.
        /// </summary>
        private int? currentOrderId;
        private EANParser ep;
        private AiParser ai;
        /// <summary>
        /// Shared by the unsaved-changes prompt in OnBackPressed and the article quantity dialog,
        /// so whichever was created last is the one dismissed.
        /// </summary>
        private Dialog myDialog;
        protected override void OnCreate(Bundle bundle)
        {
            // The layout must be set before any FindViewById call below, or those lookups cannot
            // find the views.
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.OrderEntrySearcharticlesLayout);
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            // Both extras arrive as strings; the click state string is mapped to the enum in the
            // switch further down.
            var state = Intent.GetStringExtra("ActionClickState");
            var actionStateString = Intent.GetStringExtra("OrderActionState");
            actionState = OrderHelper.GetStateFromIntent(actionStateString);
            aController = new ApplicationController();
            oController = new OrderEntryController();
            editTextOrderEntrySearcharticlesSearchStr = FindViewById<EditText>(Resource.Id.editTextOrderEntrySearcharticlesSearchStr);
            spinnerOrderEntrySearcharticlesField = FindViewById<Spinner>(Resource.Id.spinnerOrderEntrySearcharticlesField);
            listViewOrderEntrySearcharticlesResultList = FindViewById<ListView>(Resource.Id.listViewOrderEntrySearcharticlesResultList);
            searcharticlesBtn = FindViewById<Button>(Resource.Id.searcharticlesBtn);
            EditLayout = FindViewById<LinearLayout>(Resource.Id.EditLayout);
            artNrTxtEdit = FindViewById<TextView>(Resource.Id.articleNrTxtEdit);
            artNameTxtEdit = FindViewById<TextView>(Resource.Id.articleNameTxtEdit);
            artQtyTxtEdit = FindViewById<EditText>(Resource.Id.articleQtyTxtEdit);
            favoriteEditLayoutCB = FindViewById<CheckBox>(Resource.Id.favoriteCheckBox);
            addQtyBtn = FindViewById<ImageButton>(Resource.Id.addQtyBtn);
            removeQtyBtn = FindViewById<ImageButton>(Resource.Id.removeQtyBtn);
            spinnerSearchView = FindViewById<Spinner>(Resource.Id.spinnerSearchView);
            mySearchView = FindViewById<SearchView>(Resource.Id.mySearchView);
            lin1 = FindViewById<RelativeLayout>(Resource.Id.lin1);
            ((View)spinnerSearchView).Visibility = ViewStates.Gone;
            // Looks up the platform's internal id of the SearchView's text field by name, so that
            // field can be fetched as myEdittext and given an editor-action handler and IME
            // options directly.
            int searchButtonResource = ((View)mySearchView).Context.Resources.GetIdentifier("android:id/search_src_text", null, null);
            // For NewOrder the active id comes from OrderData; every other state reads it from the
            // loaded order data.
            if (actionState == Defs.OrderEntryActivities.NewOrder)
                currentOrderId = OOApplication.OOApplicationData.Instance.OrderData.ActiveOrderId;
            else
                currentOrderId = OOApplication.OOApplicationData.Instance.LoadedGalbemexOrderData.ActiveOrderId;

            myEdittext = FindViewById<EditText>(searchButtonResource);
            ((TextView)myEdittext).EditorAction += delegate (object sender, TextView.EditorActionEventArgs e)
            {
                // Only the Search IME action starts a search; other editor actions pass through
                // this handler without effect.
                if (e.ActionId == ImeAction.Search)
                {
                    // PerformSearchWithSearchView catches its own exceptions, so the handler can
                    // return at once while the search keeps running.
                    PerformSearchWithSearchView(mySearchView.Query);
                    return;
                }
            };
            // The SearchView's field spinner starts hidden (set just above) and only becomes
            // visible after the search icon is clicked.
            mySearchView.SearchClick += (c, d) =>
            {
                ((View)spinnerSearchView).Visibility = ViewStates.Visible;
            };

            ((View)EditLayout).Visibility = ViewStates.Gone;
            ((View)lin1).Visibility = ViewStates.Gone;
            // The intent strings carry the enum type prefix, e.g. "ActionClickState.AddToOrder";
            // any other value leaves actionClickState unchanged.
            switch (state)
            {
                case "ActionClickState.AddToOrder":
                    actionClickState = ActionClickState.AddToOrder;
                    break;
                case "ActionClickState.ToggleTemplate":
                    actionClickState = ActionClickState.ToggleTemplate;
                    break;
            }

            // On a fresh create there is no adapter yet, so an empty one is installed; otherwise
            // the existing adapter is reset to an empty array of lines.
            if (listViewOrderEntrySearcharticlesResultList.Adapter == null)
                listViewOrderEntrySearcharticlesResultList.Adapter = new OrderEntrySearchArticleItemAdapter(this, Resource.Layout.OrderRowStartScreenItemLayout, new List<Article>());
            else
                ((OrderEntrySearchArticleItemAdapter)listViewOrderEntrySearcharticlesResultList.Adapter).Lines = new Article[0];

            // Copies the checkbox state to the row shown in the edit layout, the one at
            // lastClickPosition, and redraws the list.
            favoriteEditLayoutCB.Click += (c, d) =>
            {
                OrderEntrySearchArticleItemAdapter adapter = listViewOrderEntrySearcharticlesResultList.Adapter as OrderEntrySearchArticleItemAdapter;
                adapter.Lines[lastClickPosition].Favorite = favoriteEditLayoutCB.Checked;
                adapter.NotifyDataSetChanged();
            };
            // Scanned barcodes are delivered to OrderEntryBarcode, which hands them to a
            // background thread.
            OnBarcode += new BarcodeActivity.OnBarcodeHandler(OrderEntryBarcode);

            PopulateSpinner();
            addQtyBtn.Click += addQuantityBtn_Click;
            removeQtyBtn.Click += removeQuantityBtn_Click;
            artQtyTxtEdit.AfterTextChanged += QuantityChanged_Txt;
            searcharticlesBtn.Click += searcharticlesBtn_Click;
            listViewOrderEntrySearcharticlesResultList.ItemClick += listViewOrderEntrySearcharticlesResultList_ItemClick;
            // Expanding the SearchView makes its text field usable at once; ImeAction.Search makes
            // the keyboard offer the action that the editor handler above waits for.
            mySearchView.Iconified = false;
            myEdittext.ImeOptions = ImeAction.Search;
        }

        /// <summary>
        /// Back behaves in three ways. In multi-selection with at least one selected row, it asks
        /// whether to save, where the positive button runs SavearticlesToSQlite and the negative
        /// one discards and closes. In multi-selection with nothing selected, it leaves selection
        /// mode and restores the menu. Otherwise the activity closes normally. selectMultiple and
        /// selectAll are assigned in OnPrepareOptionsMenu.
        /// </summary>
        public override void OnBackPressed()
        {
            if (multipleSelection)
            {
                if (((OrderEntrySearchArticleItemAdapter)listViewOrderEntrySearcharticlesResultList.Adapter).Lines.Where(x => x.IsSelected == true).Any())
                {
                    Android.App.AlertDialog.Builder info = new Android.App.AlertDialog.Builder(this);
                    info.SetTitle("Info, det finns ändringar som är inte sparats");
                    info.SetMessage("Vill du spara dem?");
                    info.SetPositiveButton("Spara", SaveChanges);
                    info.SetNegativeButton("Nej", CancelSaving);
                    myDialog = info.Create();
                    myDialog.Show();
                    return;
                }

                // Returns the adapter to plain click mode before the menu title and select-all
                // visibility are reset to match.
                ShowToClickAction();
                selectMultiple.SetTitle("Välj flera");
                selectAll.SetVisible(false);
                multipleSelection = false;
                return;
            }

            base.OnBackPressed();
        }

        /// <summary>
        /// The batch save finishes the activity itself, so nothing follows it here.
        /// </summary>
        private void SaveChanges(object sender, DialogClickEventArgs e)
        {
            SavearticlesToSQlite();
        }

        /// <summary>
        /// Discards the marked rows: closes the prompt and the activity without writing anything.
        /// </summary>
        private void CancelSaving(object sender, DialogClickEventArgs e)
        {
            if (myDialog != null)
                myDialog.Dismiss();
            Finish();
        }

        //some other lifecylce methods to restore list state
        protected override void OnSaveInstanceState(Bundle outState)
        {
            // Stores the current rows as JSON together with the adapter mode and the
            // multi-selection flag, so OnRestoreInstanceState can rebuild the same list after
            // recreation.
            var myAdapter = listViewOrderEntrySearcharticlesResultList.Adapter as OrderEntrySearchArticleItemAdapter;
            OrderEntrySearchArticleItemAdapter.ActionModes itemToRetain = myAdapter.ActionMode;
            _restoreMade = true;
            string objectsAsJson = OrderEntryController.SerializeListOfarticles(((OrderEntrySearchArticleItemAdapter)listViewOrderEntrySearcharticlesResultList.Adapter).Lines.ToList());
            base.OnSaveInstanceState(outState);
            outState.PutString("myobjects", objectsAsJson);
            // ToString gives the enum member name, e.g. "Favorite", which is the text that the
            // switch in OnRestoreInstanceState compares against.
            outState.PutString("actionModeAdapter", itemToRetain.ToString());
            outState.PutBoolean("multiselection", multipleSelection);
            outState.PutBoolean("restore", _restoreMade);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            // Android calls this after OnCreate, so it replaces the empty adapter that OnCreate
            // installed.
            base.OnRestoreInstanceState(savedInstanceState);
            string objectsAsJson = savedInstanceState.GetString("myobjects");
            string queryAdapter = savedInstanceState.GetString("actionModeAdapter");
            multipleSelection = savedInstanceState.GetBoolean("multiselection");
            _restoreMade = savedInstanceState.GetBoolean("restore");
            List<Article> restoredarticles = OrderEntryController.DeserializeStringToarticles(objectsAsJson);
            // An empty restored list keeps the empty adapter from OnCreate, which is already in
            // its default mode.
            if (restoredarticles.Count > 0)
            {
                var adapter =
                    new OrderEntrySearchArticleItemAdapter(
                        this, Resource.Layout.OrderRowStartScreenItemLayout,
                        restoredarticles.ToList());
                // A saved "Favorite" becomes ActionModes.Favorite; a name that matches no case
                // leaves the new adapter in its default mode.
                switch (queryAdapter)
                {
                    case "AddToOrder":
                        adapter.ActionMode = OrderEntrySearchArticleItemAdapter.ActionModes.AddToOrder;
                        break;
                    case "Favorite":
                        adapter.ActionMode = OrderEntrySearchArticleItemAdapter.ActionModes.Favorite;
                        break;
                    case "Click":
                        adapter.ActionMode = OrderEntrySearchArticleItemAdapter.ActionModes.Click;
                        break;
                }
                listViewOrderEntrySearcharticlesResultList.Adapter = adapter;
            }
        }

        //listeners 

        private void searcharticlesBtn_Click(object sender, EventArgs e)
        {
            // The button search reads the plain text field and uses the field chosen in
            // spinnerOrderEntrySearcharticlesField.
            string searchString = editTextOrderEntrySearcharticlesSearchStr.Text;
            PerformSearch(searchString);
        }

        /// <summary>
        /// Starts FindBarcode on a new thread so that parsing and the network lookup do not run in
        /// the scanner callback; FindBarcode posts its toasts through RunOnUiThread.
        /// </summary>
        public void OrderEntryBarcode(object sender, BarcodeEventArgs e)
        {
            Thread thread = new Thread(() => FindBarcode(e));
            thread.Start();

        }

        /// <summary>
        /// Classifies the scan, builds a ScannerBuffer whose OriginalBarcode becomes the search
        /// key, searches by BARCODE and opens the quantity activity for the first hit. GS1 parsing
        /// is tried first, then EAN parsing; anything else is searched as scanned with type NONE.
        /// Exceptions are only logged.
        /// </summary>
        public async void FindBarcode(BarcodeEventArgs e)
        {
            try
            {
                AiCode aicodes = null;
                ScannerBuffer buffer;
                // For GS1 codes the GTIN is the search key when present; otherwise the whole
                // scanned string is used.
                if (BarcodeHelper.AiParserVerifyBarcode(e, out ai))
                {
                    aicodes = ai.GetAiCode();
                    buffer = ScannerBuffer.newInstance(BCType.GS1, Defs.ApplicationName.OrderOnline);
                    if (!string.IsNullOrEmpty(aicodes.GTIN))
                        buffer.OriginalBarcode = aicodes.GTIN;
                    else
                        buffer.OriginalBarcode = e.Barcode;
                }

                else if (BarcodeHelper.EANParserVerifyBarcode(e.Barcode, out ep))
                {
                    // The EAN branch picks the buffer type from the barcode type: plain EAN13,
                    // weight, price, or NONE for any other EAN type.
                    EanBarcode b = ep.GetBarcode(e.Barcode);
                    if (b.TypeOfBarcode == EanBarcode.BarcodeType.EAN13)
                    {
                        buffer = ScannerBuffer.newInstance(BCType.EAN13, Defs.ApplicationName.OrderOnline);
                        buffer.OriginalBarcode = e.Barcode;
                    }
                    else if (b.TypeOfBarcode == EanBarcode.BarcodeType.Weight)
                    {
                        buffer = ScannerBuffer.newInstance(BCType.EAN_WEIGHT, Defs.ApplicationName.OrderOnline);
                        // The search key is rebuilt as "20" plus the composite article number plus
                        // "00000" instead of the scanned code; e.g. CompositeArtno "12345" gives
                        // "201234500000". The quantity encoded in the barcode is stored on the
                        // next line.
                        buffer.OriginalBarcode = "20" + b.CompositeArtno + "00000";
                        buffer.Items[DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo(Convert.ToDecimal(b.Quantity));
                    }
                    else if (b.TypeOfBarcode == EanBarcode.BarcodeType.EAN13Price)
                    {
                        buffer = ScannerBuffer.newInstance(BCType.EAN_PRICE, Defs.ApplicationName.OrderOnline);
                        buffer.OriginalBarcode = e.Barcode;
                    }
                    else
                    {
                        buffer = ScannerBuffer.newInstance(BCType.NONE, Defs.ApplicationName.OrderOnline);
                        buffer.OriginalBarcode = e.Barcode;
                    }
                }
                else
                {
                    buffer = ScannerBuffer.newInstance(BCType.NONE, Defs.ApplicationName.OrderOnline);
                    buffer.OriginalBarcode = e.Barcode;
                }
                // The connection check comes after parsing, so an offline scan still builds the
                // buffer but only shows a toast.
                if (WifiHelper.VerifyConnectionState(this))
                {
                    // The key is trimmed before the search; a null or empty result shows a toast
                    // and stops without opening anything.
                    var artlist = await new ApplicationController().SearchArticlesAsync(buffer.OriginalBarcode.Trim(), OO4Service.SearchArticleFields.BARCODE);
                    if (artlist == null || artlist.Count() == 0)
                    {
                        RunOnUiThread(() =>
                        {
                            Toast.MakeText(this, "Ingen artikel hittades.", ToastLength.Long).Show();
                        });
                        return;
                    }
                    // Only the first match is used. The unsaved article carries just number and
                    // description, while scannedarticle keeps the full result for the quantity
                    // calculation.
                    var article = artlist.First();
                    var unsavedart = new Article()
                    {
                        ArtNr = article.ArtNr,
                        Description = article.Description
                    };
                    scannedarticle = article;
                    // Quantity precedence: GS1 derives it from the AI codes and article settings,
                    // EAN_WEIGHT keeps the weight-based value set earlier, and every other type
                    // uses the increase-mode setting.
                    if (buffer.BCType == BCType.GS1)
                    {
                        buffer.Items[DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo(OrderHelper.SetQuantity_By_Settings_OrderOnline(aicodes, scannedarticle));
                    }
                    else if (buffer.BCType != BCType.EAN_WEIGHT)
                    {
                        buffer.Items[DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo(OrderHelper.GetQuantity_Settings_IncreaseMode());
                    }
                    // A null currentOrderId is passed as 0 here because of Convert.ToInt32.
                    GotoQuantityDialogActivity(unsavedart, Convert.ToInt32(currentOrderId), buffer);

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
                Android.Util.Log.Error("FindBarcode", ex.Message);
            }
        }

        /// <summary>
        /// Closes and disposes the dialog; the myDialog field keeps pointing at the disposed object
        /// until a new dialog replaces it.
        /// </summary>
        private void cancelCreateOrderLine_Click(object sender, EventArgs e)
        {
            if (myDialog != null)
            {
                myDialog.Dismiss();
                myDialog.Dispose();
            }
        }

        /// <summary>
        /// Opens the contextual action mode for the long-pressed row; any failure is logged and
        /// reported with a toast.
        /// </summary>
        private void listViewOrderEntrySearcharticlesResultList_ItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {

            try
            {
                InitiateActionMode(e.View, e.Position);
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("OrderEntryarticleSearch.ItemLongClick", ex.Message);
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "Problem med att visa meny för rad", ToastLength.Short).Show();
                }
            );
            }
        }

        /// <summary>
        /// Behaviour depends on multiple selection and the click state. In AddToOrder
        /// multi-selection the row is marked and loaded into the inline edit layout. In
        /// ToggleTemplate multi-selection the click does nothing. Outside multi-selection the row
        /// quantity is reset to 0, then AddToOrder opens the quantity activity and any other state
        /// opens the favorite dialog.
        /// </summary>
        private void listViewOrderEntrySearcharticlesResultList_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // A new buffer is made for each click; its barcode comes from the clicked row, and its
            // quantity only gets a value on the single-click path.
            ScannerBuffer buffer = ScannerBuffer.newInstance(BCType.NONE, Defs.ApplicationName.OrderOnline);
            // Stored before anything else so the quantity buttons, text handler and favorite
            // checkbox act on this row.
            lastClickPosition = e.Position;
            var title = string.Empty;

            if (multipleSelection)
            {
                if (actionClickState == ActionClickState.AddToOrder)
                {
                    title = "Lägg till på order";
                    var adapter = listViewOrderEntrySearcharticlesResultList.Adapter as OrderEntrySearchArticleItemAdapter;
                    Article line = adapter.Lines[e.Position];
                    ((View)EditLayout).Visibility = ViewStates.Visible;

                    // Filling the edit fields and checkbox from the row lets later quantity and
                    // favorite edits go back to the same row through lastClickPosition.
                    artNrTxtEdit.Text = line.ArtNr;
                    artNameTxtEdit.Text = line.Description;
                    buffer.OriginalBarcode = line.Barcode;

                    // Setting this text also fires QuantityChanged_Txt, which parses it and writes
                    // it back to the row at lastClickPosition.
                    artQtyTxtEdit.Text = SVCultureInvaraint.ToStringCultureInfoNonZero(line.Quantity);
                    line.IsSelected = true;
                    adapter.Lines[e.Position].IsSelected = true;
                    favoriteEditLayoutCB.Checked = adapter.Lines[e.Position].Favorite;
                    adapter.NotifyDataSetChanged();
                    return;
                }
                if (actionClickState == ActionClickState.ToggleTemplate)
                {
                    title = "Lägg till som favorit";
                    return;
                }
            }
            else
            {
                var adapter = listViewOrderEntrySearcharticlesResultList.Adapter as OrderEntrySearchArticleItemAdapter;
                Article line = adapter.Lines[e.Position];
                // The row quantity is cleared because the quantity for a single click travels in
                // the buffer instead, taken from the increase-mode setting.
                line.Quantity = 0.0M;
                buffer.Items[DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo(OrderHelper.GetQuantity_Settings_IncreaseMode());
                buffer.OriginalBarcode = line.Barcode;
                if (actionClickState == ActionClickState.AddToOrder)
                {
                    // The quantity activity path needs the network for the article lookup; without
                    // it only a toast is shown.
                    if (WifiHelper.VerifyConnectionState(this))
                    {
                        GotoQuantityDialogActivity(line, Convert.ToInt32(currentOrderId), buffer);
                    }
                    else
                    {
                        RunOnUiThread(() =>
                        {
                            Toast.MakeText(this, "Ingen nätverksanslutning", ToastLength.Short).Show();
                        }
                        );
                    }

                }
                else
                {
                    title = "Lägg till som favorit";
                    ShowarticleQtyDialog(line, title);
                }
            }

        }

        /// <summary>
        /// Toggles template membership: any Template value of 0 or below becomes 1, and any
        /// positive value becomes 0. The row is then saved to SQLite and redrawn; errors are only
        /// logged.
        /// </summary>
        private void ToggleTemplate(int pos)
        {
            try
            {
                var adapter = listViewOrderEntrySearcharticlesResultList.Adapter as OrderEntrySearchArticleItemAdapter;
                Article line = adapter.GetItem(pos);
                if (line.Template <= 0)
                    line.Template = 1;
                else
                    line.Template = 0;
                oController.AddorUpdateFavoriteToSqlite(line);
                adapter.NotifyDataSetChanged();
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("OrderEntryarticleSearch.ToggleTemplate", ex.Message);
            }

        }

        private void PopulateSpinner()
        {
            // Both spinners share this one adapter. The search methods compare the selected item
            // text with the literal labels "Benämning", "Artnr" and "Streckkod", so the array
            // labels and those cases must match; unmatched text falls back to NAME.
            var adapter = ArrayAdapter.CreateFromResource(this, Resource.Array.OrderEntrySearcharticlesSpinnerItems, Resource.Layout.OrderEntrySearchItemSpinnerLayout);
            adapter.SetDropDownViewResource(Resource.Layout.OrderEntrySearchItemDropDownSpinnerLayout);
            spinnerOrderEntrySearcharticlesField.Adapter = adapter;
            spinnerSearchView.Adapter = adapter;

        }

        /// <summary>
        /// Adds 1 to the row quantity, e.g. 2 becomes 3. It shows the value in the field, then
        /// parses the field back into the row. A null quantity stays null and the field is left
        /// unchanged.
        /// </summary>
        private void addQuantityBtn_Click(object sender, EventArgs e)
        {
            var increase = 1;
            var adapter = listViewOrderEntrySearcharticlesResultList.Adapter as OrderEntrySearchArticleItemAdapter;
            Article article = adapter.Lines[lastClickPosition];
            decimal? qty = article.Quantity + increase;
            // Setting the text fires QuantityChanged_Txt, which writes the same value to the row
            // before the lines below do it again.
            if (qty != null)
                artQtyTxtEdit.Text = SVCultureInvaraint.ToStringCultureInfo(qty);
            if (!string.IsNullOrEmpty(artQtyTxtEdit.Text))
            {
                article.Quantity = SVCultureInvaraint.ConvertToDecimalCultureInfo(artQtyTxtEdit.Text);
                adapter.Lines[lastClickPosition] = article;
                adapter.NotifyDataSetChanged();
            }

        }

        /// <summary>
        /// Subtracts 1 from the row quantity and clamps it at zero, e.g. 0.5 gives -0.5 and is
        /// stored as 0, then writes the formatted value back through the field.
        /// </summary>
        private void removeQuantityBtn_Click(object sender, EventArgs e)
        {
            var adapter = listViewOrderEntrySearcharticlesResultList.Adapter as OrderEntrySearchArticleItemAdapter;

            Article article = adapter.Lines[lastClickPosition];
            decimal? qty = article.Quantity - 1;
            if (qty < 0)
                qty = 0;
            artQtyTxtEdit.Text = SVCultureInvaraint.ToStringCultureInfo(qty);

            if (!string.IsNullOrEmpty(artQtyTxtEdit.Text))
            {
                article.Quantity = SVCultureInvaraint.ConvertToDecimalCultureInfo(artQtyTxtEdit.Text);
                adapter.Lines[lastClickPosition] = article;
                adapter.NotifyDataSetChanged();
            }

        }

        /// <summary>
        /// Parses the edited text into the row at lastClickPosition; empty text is ignored, and a
        /// parse or index failure is logged with the row left unchanged.
        /// </summary>
        private void QuantityChanged_Txt(object sender, EventArgs e)
        {
            try
            {
                var adapter = listViewOrderEntrySearcharticlesResultList.Adapter as OrderEntrySearchArticleItemAdapter;
                Article article = adapter.Lines[lastClickPosition];
                if (!string.IsNullOrEmpty(artQtyTxtEdit.Text))
                {
                    article.Quantity = SVCultureInvaraint.ConvertToDecimalCultureInfo(artQtyTxtEdit.Text);
                    adapter.Lines[lastClickPosition] = article;
                    adapter.NotifyDataSetChanged();
                }
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("QuantityEditTextChanged ", ex.Message);
            }
        }

        /// <summary>
        /// Returns 1 after a successful search and 0 when offline or on error. The finally block
        /// runs on every path, so the button becomes clickable again, the progress dialog is hidden
        /// and the keyboard is closed whether or not the search succeeded.
        /// </summary>
        public async Task<int> PerformSearch(string val)
        {
            try
            {

                if (WifiHelper.VerifyConnectionState(this))
                {
                    // Only clickability is turned off, which stops repeat button searches while
                    // the request runs.
                    DisableSearch();
                    ShowLoadingProgressDialog();
                    OO4Service.SearchArticleFields searchFields;
                    // Maps the selected label to a service field; any label not listed searches by
                    // NAME.
                    switch (spinnerOrderEntrySearcharticlesField.SelectedItem.ToString())
                    {
                        case "Benämning": searchFields = OO4Service.SearchArticleFields.NAME; break;
                        case "Artnr": searchFields = OO4Service.SearchArticleFields.ARTNR; break;
                        case "Streckkod": searchFields = OO4Service.SearchArticleFields.BARCODE; break;
                        default: searchFields = OO4Service.SearchArticleFields.NAME; break;
                    }
                    // PopulateList marks favorites and swaps the adapter lines on the UI thread.
                    Article[] results = await aController.SearchArticlesAsync(val, searchFields);
                    PopulateList(results);
                    EnableSearch();
                    HideProgressDialog();
                    return 1;
                }
                else
                {
                    RunOnUiThread(() =>
                    {
                        Toast.MakeText(this, "Ingen nätverksanslutning aktiv!", ToastLength.Long).Show();
                    });
                }
            }
            catch (Exception ex)
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "Problem med att söka artiklar", ToastLength.Long).Show();
                });
                Android.Util.Log.Error("OrderEntryarticleSearch.PerformSearch", ex.Message);
            }
            finally
            {
                EnableSearch();
                HideProgressDialog();
                InputMethodManager imm = (InputMethodManager)GetSystemService(Context.InputMethodService);
                RunOnUiThread(() =>
                {
                    imm.HideSoftInputFromWindow(editTextOrderEntrySearcharticlesSearchStr.WindowToken, HideSoftInputFlags.None);
                });
            }
            return 0;
        }

        /// <summary>
        /// Fetches articles and groups with argument 0, shows them and stores every one of them
        /// through AddorUpdateFavoriteToSqlite; it always returns 1.
        /// </summary>
        private async Task<int> SearchArticlesAndGroupes()
        {
            Article[] sqlResult = await ApplicationController.GetArticlesAndGroupsFromServer(0);
            PopulateList(sqlResult);
            var local = new OrderEntryController();
            foreach (var item in sqlResult)
                local.AddorUpdateFavoriteToSqlite(item);
            return 1;
        }

        /// <summary>
        /// The SearchView search locks the field and spinner during the request. More than one
        /// result is listed with each quantity set to the increase-mode value (0 when unset).
        /// Exactly one result goes straight to the quantity activity or the favorite dialog. Zero
        /// results leave the list as it was. It returns 1 on success and 0 otherwise.
        /// </summary>
        private async Task<int> PerformSearchWithSearchView(string val)
        {
            try
            {
                var buffer = ScannerBuffer.newInstance(BCType.NONE, Defs.ApplicationName.OrderOnline);
                if (WifiHelper.VerifyConnectionState(this))
                {
                    var t = spinnerSearchView.SelectedItem.ToString();
                    spinnerSearchView.Enabled = false;
                    myEdittext.Enabled = false;
                    OO4Service.SearchArticleFields searchFields;
                    switch (t)
                    {
                        case "Benämning": searchFields = OO4Service.SearchArticleFields.NAME; break;
                        case "Artnr": searchFields = OO4Service.SearchArticleFields.ARTNR; break;
                        case "Streckkod": searchFields = OO4Service.SearchArticleFields.BARCODE; break;
                        default: searchFields = OO4Service.SearchArticleFields.NAME; break;
                    }
                    Article[] searchedArticles = await aController.SearchArticlesAsync(val, searchFields);
                    if (searchedArticles.Count() > 1)
                    {
                        // GetValueOrDefault(0) turns an unset increase-mode setting into a
                        // quantity of 0 for every listed article.
                        searchedArticles.ToList().ForEach(x => x.Quantity = OrderHelper.GetQuantity_Settings_IncreaseMode().GetValueOrDefault(0));
                        PopulateList(searchedArticles);
                    }
                    else if (searchedArticles.Count() == 1)
                    {
                        var article = searchedArticles.FirstOrDefault();
                        // For a single hit the buffer carries the article's barcode but no
                        // quantity value.
                        buffer.OriginalBarcode = article.Barcode;
                        if (actionClickState == ActionClickState.AddToOrder)
                        {
                            GotoQuantityDialogActivity(article, Convert.ToInt32(currentOrderId), buffer);
                        }
                        else
                        {
                            var temptitle = "Lägg till som favorit";
                            ShowarticleQtyDialog(article, temptitle);
                        }
                    }
                    // These re-enable lines run on success. The finally block also re-enables the
                    // SearchView field and spinner after an exception.
                    myEdittext.Enabled = true;
                    spinnerSearchView.Enabled = true;
                    return 1;
                }
                else
                {
                    RunOnUiThread(() =>
                    {
                        Toast.MakeText(this, "Ingen nätverksanslutning aktiv!", ToastLength.Long).Show();
                    });
                }
            }
            catch (Exception ex)
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "Problem med att söka artiklar", ToastLength.Long).Show();
                });
                Android.Util.Log.Error("OrderEntryarticleSearch.PerformSearch", ex.Message);
            }
            finally
            {
                myEdittext.Enabled = true;
                spinnerSearchView.Enabled = true;
            }
            return 0;
        }

        private void ShowLoadingProgressDialog()
        {
            // A new dialog is created on each call, so only the most recent one is reachable
            // through the field.
            searchProgressDialog = new ProgressDialog(this);
            searchProgressDialog.SetTitle("Vänta medan vi söker i Galbemex Administration");
            searchProgressDialog.Show();
        }

        private void HideProgressDialog()
        {
            if (searchProgressDialog != null)
                searchProgressDialog.Dismiss();
        }

        private void DisableSearch()
        {
            // Sets Clickable rather than Enabled, so the button keeps its look while clicks are
            // ignored.
            searcharticlesBtn.Clickable = false;
        }

        private void EnableSearch()
        {
            searcharticlesBtn.Clickable = true;
        }

        /// <summary>
        /// Cross-joins results with saved template articles and marks Favorite on every result
        /// whose ArtNr equals any saved artNr. It never clears the flag; e.g. results A1 and A2
        /// with saved A2 flag only A2.
        /// </summary>
        private static void SetFavoritesForSavedOnes(Article[] result, Models.OrderEntry.Article[] arts)
        {
            foreach (var item in result.SelectMany(x => arts, (x, y) => new { x, y })
                        .Where(a => a.x.ArtNr == a.y.artNr).Select(a => a.x).ToList())
            {
                item.Favorite = true;
            }
        }

        /// <summary>
        /// Shows the select-multiple menu entry when there are results, marks favorites from the
        /// current order template, then replaces the adapter lines on the UI thread. A new adapter
        /// is created only if none exists.
        /// </summary>
        private void PopulateList(Article[] result)
        {
            if (result.Count() > 0)
                selectMultiple.SetVisible(true);
            var arts = oController.GetTemplatearticles((int)Globals.Instance.CurrentOrderTemplate);
            SetFavoritesForSavedOnes(result, arts);

            RunOnUiThread(() =>
            {
                if (listViewOrderEntrySearcharticlesResultList.Adapter == null)
                {
                    OrderEntrySearchArticleItemAdapter adapter = new OrderEntrySearchArticleItemAdapter(this, Resource.Layout.OrderRowStartScreenItemLayout, new List<Article>(result));
                    listViewOrderEntrySearcharticlesResultList.Adapter = adapter;
                }
                else
                    ((OrderEntrySearchArticleItemAdapter)listViewOrderEntrySearcharticlesResultList.Adapter).Lines = result;
            }
            );

        }

        /// <summary>
        /// Writes one article to the local order. If a line for the same article number exists, the
        /// quantities are added, e.g. 3 ordered plus 2 gives 5, and the total is recomputed.
        /// Otherwise a new line is inserted. Returns false when the service has no article or on
        /// error.
        /// </summary>
        private async Task<bool> PerformarticleSelection(Article art)
        {
            try
            {
                Article servicearticle = await ApplicationController.GetArticle(art.ArtNr);
                // Without service data the line cannot be priced, so nothing is written and false
                // is returned.
                if (servicearticle == null)
                {
                    RunOnUiThread(() =>
                    {
                        Toast.MakeText(this, "Det gick inte att få mer infomation för artikelnr " + art.ArtNr, ToastLength.Long).Show();
                    }
                    );
                    return false;
                }

                Models.OrderEntry.Order.OrderLine localOrderLine = SQLiteController.GetOrderLineByartNr(art.ArtNr, currentOrderId.ToString());
                Models.OrderEntry.View.Order.OrderLine newLine = null;
                if (localOrderLine != null)
                {
                    localOrderLine.QuantityOrdered = art.Quantity + localOrderLine.QuantityOrdered;
                    // A price already on the local line is kept and only the service-price field
                    // is refreshed; a missing price is filled from the service for both fields.
                    if (localOrderLine.Price == null)
                    {

                        localOrderLine.Price = servicearticle.Price;
                        localOrderLine.GalbemexPrice = servicearticle.Price;
                    }
                    else
                    {
                        localOrderLine.GalbemexPrice = servicearticle.Price;
                    }
                    // The stored line is copied field by field into the view model type that
                    // UpdateOrderLineInDatabase takes.
                    newLine = new Models.OrderEntry.View.Order.OrderLine
                    {
                        Id = localOrderLine.Id,
                        ArtNr = localOrderLine.ArtNr,
                        OrderId = localOrderLine.OrderId,
                        RowNumber = localOrderLine.RowNumber,
                        RowType = localOrderLine.RowType,
                        Unit = localOrderLine.Unit,
                        Description = localOrderLine.Description,
                        Discount = localOrderLine.Discount,
                        DiscountType = localOrderLine.DiscountType,
                        Price = localOrderLine.Price,
                        GalbemexPrice = localOrderLine.GalbemexPrice,
                        TextRow = localOrderLine.TextRow,
                        GroupNr = localOrderLine.GroupNr,
                        GroupName = localOrderLine.GroupName,
                        QuantityOrdered = localOrderLine.QuantityOrdered,
                        Weight = localOrderLine.Weight,
                        KolliNr = localOrderLine.KolliNr
                    };
                    newLine.TotalSumma = Convert.ToDecimal(OrderHelper.CalcRowTotalAfterChanged(newLine, newLine.QuantityOrdered.GetValueOrDefault(0)));
                    oController.UpdateOrderLineInDatabase(newLine);
                }
                else
                {
                    // A new line gets RowNumber -1 and OrderId -1 when there is no current order;
                    // its total is price times quantity, e.g. 10 × 2 = 20.
                    var orderLine = new Models.OrderEntry.View.Order.OrderLine
                    {
                        ArtNr = servicearticle.ArtNr,
                        OrderId = currentOrderId ?? -1,
                        RowNumber = -1,
                        RowType = Defs.TypeOfRow.art,
                        Unit = servicearticle.Unit,
                        Weight = servicearticle.Weight,
                        QuantityOrdered = art.Quantity,
                        Description = servicearticle.Description,
                        Price = servicearticle.Price,
                        GalbemexPrice = servicearticle.Price,
                        TextRow = servicearticle.TextRow,
                        GroupNr = art.GroupNr,
                        GroupName = art.GroupName,
                        TotalSumma = servicearticle.Price * art.Quantity
                    };
                    var newOrderId = oController.AddOrderLineToOrderInDatabase(orderLine);
                    orderLine.Id = newOrderId;

                }
                return true;
            }
            catch (Exception ex)
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, string.Format("Kunde inte lägga till orderrad."), ToastLength.Long).Show();
                }
                );
                Android.Util.Log.Error("OrderEntryarticleSearch.HandlearticleOnclick", ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Builds a fresh dialog for one article. In ToggleTemplate the quantity row is hidden. The
        /// favorite checkbox ends up showing article.Favorite, because that assignment comes after
        /// the ToggleTemplate pre-check. Save passes the captured article to Savearticle; cancel
        /// closes and disposes the dialog.
        /// </summary>
        private void ShowarticleQtyDialog(Article article, string title)
        {
            if (myDialog != null)
                myDialog = null;
            myDialog = new Dialog(this);
            myDialog.SetContentView(Resource.Layout.OrderRowAddNonArticleLayout);
            myarticleQtyDialog = myDialog.FindViewById<EditText>(Resource.Id.rowAddInfoEditQuantity);
            TextView articleInfoDialogTextView = myDialog.FindViewById<TextView>(Resource.Id.articleInfoDialogTextView);
            LinearLayout rowInfoLayout = myDialog.FindViewById<LinearLayout>(Resource.Id.rowInfoLayout);
            favoriteDialogCheckBox = myDialog.FindViewById<CheckBox>(Resource.Id.favoriteDialogCheckBox);
            if (actionClickState == ActionClickState.ToggleTemplate)
            {
                rowInfoLayout.Visibility = ViewStates.Gone;
                favoriteDialogCheckBox.Checked = true;
            }
            myDialog.SetTitle(title);
            articleInfoDialogTextView.Text = "ArtNr: " + article.ArtNr + " | " + article.Description;
            Button saveBtn = myDialog.FindViewById<Button>(Resource.Id.saveQtyDialogBtn);
            Button cancelSaveBtn = myDialog.FindViewById<Button>(Resource.Id.cancelCreateOrderLineDialogBtn);
            favoriteDialogCheckBox.Checked = article.Favorite;
            myarticleQtyDialog.RequestFocus();
            // Focusing the quantity field and requesting a visible soft input opens the keyboard
            // as the dialog appears.
            myDialog.Window.SetSoftInputMode(SoftInput.StateVisible);
            myDialog.Show();
            saveBtn.Click += (c, d) => { Savearticle(article); };
            cancelSaveBtn.Click += cancelCreateOrderLine_Click;

        }

        /// <summary>
        /// Looks up the article on the service, merges in local order-line data, and starts
        /// OrderEntryArticleInfoQuantity with the article, order id, order line and buffer as JSON,
        /// then finishes. If the service returns null nothing happens and the screen stays open.
        /// </summary>
        private async Task GotoQuantityDialogActivity(Article article, int ordernr, ScannerBuffer buffer)
        {
            Article serviceArticle = await ApplicationController.GetArticle(article.ArtNr);
            if (serviceArticle != null)
            {
                Models.OrderEntry.Order.OrderLine orderLine = SQLiteController.GetOrderLineByartNr(article.ArtNr, currentOrderId.ToString());
                if (orderLine != null)
                {
                    //find out if price was changed in galbemex
                    orderLine.GalbemexPrice = serviceArticle.Price;
                    if (orderLine.Price == null)
                    {
                        orderLine.Price = serviceArticle.Price;
                        orderLine.CalculatedPrice = serviceArticle.Price;
                    }
                    article.Id = orderLine.Id;
                    article.Quantity = Convert.ToDecimal(orderLine.QuantityOrdered);
                }
                else
                {
                    article.Unit = serviceArticle.Unit;
                    article.Price = serviceArticle.Price;
                    article.Weight = serviceArticle.Weight;
                    // Id -1 marks an article with no existing order line, alongside the unit,
                    // price and weight taken from the service.
                    article.Id = -1;
                }
                string articleObj = JsonConvert.SerializeObject(article);
                // With no existing line, orderLine is null and Json.NET writes the text "null"
                // into the extra.
                string orderLinesObj = JsonConvert.SerializeObject(orderLine);
                Intent intent = new Intent(this, typeof(OrderEntryArticleInfoQuantity));
                intent.PutExtra("articleInfo", articleObj);
                intent.PutExtra("orderId", ordernr);
                intent.PutExtra("orderLine", orderLinesObj);
                intent.PutExtra("ScannerBuffer", JsonConvert.SerializeObject(buffer));
                StartActivity(intent);
                Finish();
            }
        }

        /// <summary>
        /// Handles the dialog's save button. In AddToOrder the quantity text is parsed, the article
        /// is saved as a favorite if the box is checked, the order line is written, and the
        /// activity closes. In any other state the article is saved as a favorite of the current
        /// template and the activity closes.
        /// </summary>
        private async void Savearticle(Article article)
        {
            if (myDialog != null)
            {
                if (actionClickState == ActionClickState.AddToOrder)
                {
                    decimal nr;
                    // Only digits and a decimal point in Defs.LOCALE are accepted; a sign or group
                    // separator fails, and the toast below keeps the dialog open for correction.
                    if (decimal.TryParse(myarticleQtyDialog.Text, NumberStyles.AllowDecimalPoint, Defs.LOCALE, out nr))
                    {
                        if (favoriteDialogCheckBox.Checked)
                        {
                            article.Favorite = true;
                            article.Template = (int)Globals.Instance.CurrentOrderTemplate;
                            oController.AddorUpdateFavoriteToSqlite(article);
                        }
                        article.Quantity = nr;
                        // This call is awaited, so Finish runs after the order line has been
                        // written.
                        await PerformarticleSelection(article);
                        if (myDialog != null)
                            myDialog.Dismiss();
                        Finish();
                    }
                    else
                    {
                        RunOnUiThread(
                        () =>
                        {
                            Toast.MakeText(this, "Ogiltigt värde.", ToastLength.Long).Show();
                        });

                        return;
                    }

                }
                else
                {
                    // In the template state the checkbox is not consulted; the article is always
                    // stored as a favorite of the current template.
                    article.Favorite = true;
                    article.Template = (int)Globals.Instance.CurrentOrderTemplate;
                    oController.AddorUpdateFavoriteToSqlite(article);
                    if (myDialog != null)
                        myDialog.Dismiss();

                    Finish();
                }
            }
        }

        /// <summary>
        /// Inflates the row menu and sets the action mode title to the ArtNr of the row at
        /// actionModePosition.
        /// </summary>
        public bool OnCreateActionMode(ActionMode mode, IMenu menu)
        {
            mode.MenuInflater.Inflate(Resource.Menu.menu_on_orderEntry_searchArticles, menu);
            int position = actionModePosition;
            var adapter = listViewOrderEntrySearcharticlesResultList.Adapter as OrderEntrySearchArticleItemAdapter;
            Article line = adapter.GetItem(position);
            mode.Title = line.ArtNr;
            return true;
        }

        /// <summary>
        /// Ends any running action mode first, ignoring errors from that, and records the position
        /// before StartActionMode calls OnCreateActionMode.
        /// </summary>
        private void InitiateActionMode(View v, int pos)
        {
            if (actionMode != null)
            {
                try
                {
                    actionMode.Finish();
                    actionMode = null;
                }
                catch { }
            }
            actionModePosition = pos;
            actionMode = StartActionMode(this);
        }

        /// <summary>
        /// Clears the stored action mode; errors from finishing it are only logged.
        /// </summary>
        public void OnDestroyActionMode(ActionMode mode)
        {
            try
            {
                actionMode.Finish();
                actionMode = null;
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("OrderEntryarticleSearch.OnDestroyActionMode", ex.Message);
            }
        }

        public bool OnPrepareActionMode(ActionMode mode, IMenu menu)
        {
            // Returning false tells Android the menu was not changed.
            return false;
        }

        public bool OnActionItemClicked(ActionMode mode, IMenuItem item)
        {
            // Reports every item as handled without acting on it.
            return true;
        }

        /// <summary>
        /// Assigned in OnPrepareOptionsMenu and used by PopulateList and OnBackPressed to update
        /// the menu entries.
        /// </summary>
        IMenuItem selectMultiple;
        IMenuItem selectAll;
        /// <summary>
        /// Toggle state for select_all: the next press selects all rows when false and clears them
        /// when true.
        /// </summary>
        bool allSelected;

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            base.OnCreateOptionsMenu(menu);
            MenuInflater.Inflate(Resource.Menu.menu_on_orderEntry_searchMultiple, menu);
            return true;
        }

        /// <summary>
        /// Fetches the menu items each time the menu is prepared. Both are hidden for an empty
        /// list, and in multi-selection the first item reads "Spara" while select-all is shown.
        /// </summary>
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            selectMultiple = menu.FindItem(Resource.Id.select_item);
            selectAll = menu.FindItem(Resource.Id.select_all);
            if (listViewOrderEntrySearcharticlesResultList.Count == 0)
            {
                selectMultiple.SetVisible(false);
                selectAll.SetVisible(false);
            }
            if (multipleSelection)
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

        /// <summary>
        /// select_item enters multi-selection on the first press and runs the batch save on the
        /// next. select_all toggles every row. Home is routed to OnBackPressed, so the up button
        /// gets the same unsaved-changes prompt.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);
            switch (item.ItemId)
            {
                case Resource.Id.select_item:
                    if (!multipleSelection)
                    {
                        item.SetTitle("Spara");
                        selectAll.SetVisible(true);
                        // The adapter mode follows the click state: AddToOrder rows show
                        // add-to-order controls, ToggleTemplate rows show favorite controls.
                        if (actionClickState == ActionClickState.AddToOrder)
                        {
                            ShowAddToOrderAction();
                            multipleSelection = true;
                        }
                        else if (actionClickState == ActionClickState.ToggleTemplate)
                        {
                            ShowTemplateAction();
                            multipleSelection = true;
                        }
                    }
                    else
                    {
                        SavearticlesToSQlite();
                    }

                    break;
                case Resource.Id.select_all:

                    var adapter = listViewOrderEntrySearcharticlesResultList.Adapter as OrderEntrySearchArticleItemAdapter;
                    Article[] list = adapter.Lines;
                    // Selecting marks every row. In AddToOrder each quantity is set to the
                    // increase-mode value; otherwise each row becomes a favorite. Clearing unmarks
                    // every row and clears Favorite in both states.
                    if (!allSelected)
                    {
                        allSelected = true;
                        foreach (var article in list)
                        {
                            if (actionClickState == ActionClickState.AddToOrder)
                            {
                                article.IsSelected = true;
                                favoriteEditLayoutCB.Checked = true;
                                article.Quantity = OrderHelper.GetQuantity_Settings_IncreaseMode().GetValueOrDefault(0);
                            }
                            else
                            {
                                article.IsSelected = true;
                                favoriteEditLayoutCB.Checked = true;
                                article.Favorite = true;
                            }
                        }
                    }
                    else
                    {
                        allSelected = false;
                        foreach (var article in list)
                        {
                            article.IsSelected = false;
                            favoriteEditLayoutCB.Checked = false;
                            article.Favorite = false;
                        }
                    }
                    adapter.Lines = list;
                    adapter.NotifyDataSetChanged();
                    listViewOrderEntrySearcharticlesResultList.InvalidateViews();
                    // select_all always leaves the screen in multi-selection, even when pressed
                    // before select_item.
                    multipleSelection = true;
                    break;
                case Android.Resource.Id.Home:
                    OnBackPressed();
                    break;
            }

            return true;
        }

        /// <summary>
        /// Saves the marked rows, then finishes in both states. AddToOrder writes each selected row
        /// as an order line one at a time, awaiting each, then saves those marked favorite.
        /// ToggleTemplate saves every selected row as a favorite whatever its Favorite flag is.
        /// </summary>
        private async Task SavearticlesToSQlite()
        {
            if (actionClickState == ActionClickState.AddToOrder)
            {
                Article[] adapter = (listViewOrderEntrySearcharticlesResultList.Adapter as OrderEntrySearchArticleItemAdapter).Lines;
                List<Article> myItemsToSave = adapter.Where(x => x.IsSelected == true).ToList();

                foreach (Article art in myItemsToSave)
                {
                    await PerformarticleSelection(art);
                }

                foreach (var item in myItemsToSave.Where(x => x.Favorite == true).ToList()) //We need to save as favorites in SQlite
                {
                    oController.AddorUpdateFavoriteToSqlite(item);
                }
                multipleSelection = false;
                Finish();
            }
            else if (actionClickState == ActionClickState.ToggleTemplate)
            {

                Article[] adapter = (listViewOrderEntrySearcharticlesResultList.Adapter as OrderEntrySearchArticleItemAdapter).Lines;
                List<Article> myItemsToSave = adapter.Where(x => x.IsSelected == true).ToList();
                foreach (var item in myItemsToSave) //We need to save as favorites in SQlite
                {
                    oController.AddorUpdateFavoriteToSqlite(item);
                }
                multipleSelection = false;
                Finish();
            }
        }

        private void ShowTemplateAction()
        {
            // Switching the adapter mode and invalidating the views redraws the rows with favorite
            // controls.
            actionClickState = ActionClickState.ToggleTemplate;
            var adapter = listViewOrderEntrySearcharticlesResultList.Adapter as OrderEntrySearchArticleItemAdapter;
            adapter.ActionMode = OrderEntrySearchArticleItemAdapter.ActionModes.Favorite;
            adapter.NotifyDataSetChanged();
            listViewOrderEntrySearcharticlesResultList.InvalidateViews();
        }

        private void ShowAddToOrderAction()
        {
            actionClickState = ActionClickState.AddToOrder;
            var adapter = listViewOrderEntrySearcharticlesResultList.Adapter as OrderEntrySearchArticleItemAdapter;
            adapter.ActionMode = OrderEntrySearchArticleItemAdapter.ActionModes.AddToOrder;
            adapter.NotifyDataSetChanged();
            listViewOrderEntrySearcharticlesResultList.InvalidateViews();
        }

        private void ShowToClickAction()
        {
            // Unlike the other two mode switches, this one skips NotifyDataSetChanged and only
            // invalidates the views.
            var adapter = listViewOrderEntrySearcharticlesResultList.Adapter as OrderEntrySearchArticleItemAdapter;
            adapter.ActionMode = OrderEntrySearchArticleItemAdapter.ActionModes.Click;
            listViewOrderEntrySearcharticlesResultList.InvalidateViews();
        }

        /// <summary>
        /// The first member, AddToOrder, is the default value of any unset ActionClickState field.
        /// </summary>
        public enum ActionClickState
        {
            AddToOrder,
            ToggleTemplate
        }
    }
}
