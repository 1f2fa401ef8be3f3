/*
 * Shows one order from the local SQLite store, lets the user edit its lines, and sends the changes
 * back to the server. The order id comes either from the application-wide active order or from a
 * JSON order in the starting intent. Lines are shown in a grid in landscape and in a list in
 * portrait. Both paths share one global line list
 * (Globals.Instance.CurrentOrderLines_OOrderEntry), one selected line (CurrentOrder_OOrderEntry)
 * and a dirty flag (IsDataChanged). Edits, barcode scans and text-row changes mark the flag, and
 * SaveAllCurrentOrderLinesSQLite writes the global list to SQLite before any step that reads the
 * order back. UpdateOrder reloads the order from SQLite, pushes it to the server, then runs the
 * print and e-mail steps in sequence and reports each result in one growing message.
 */
namespace Logistik
{
    using Adapters;

    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Views;
    using Android.Widget;

    using Logistik.Activities;
    using Logistik.Activities.OrderEntry;
    using Logistik.Barcode;
    using Logistik.Controllers;
    using Logistik.Helpers;
    using Logistik.Models.OrderEntry;
    using Logistik.Models.OrderEntry.View;

    using Newtonsoft.Json;

    using SE.DPAB.ScannerLib;

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;

    using Order = Logistik.Models.OrderEntry.View.Order;
    using OrderLine = Logistik.Models.OrderEntry.View.Order.OrderLine;
    using Article = Logistik.Models.OrderEntry.View.Article;

    /// <summary>
    /// Activity for one loaded order. loadedOrderId must be set before the first refresh. Most
    /// handlers read and write the Globals singleton rather than fields of their own, so other
    /// activities started from here see the same lines and selection.
    /// </summary>
    [Activity(Label = "Order")]
    public class OrderEntryLoadOrderDetail : BarcodeActivity
    {
        // Klassen är til för att hantera inladdningen av en befintlig order och redigering av denna.
        #region Attributes 
        private const int AdapterRowResourceId = 2131427369;

        /// <summary>
        /// Local database key of the order being edited. OnCreate sets it from the active order id,
        /// and CreateOrderFromIntent sets it from the saved intent order. Every load, update,
        /// delete and server update uses it. It stays 0 when neither source supplies an id.
        /// </summary>
        private int loadedOrderId;
        /// <summary>
        /// When true, the refresh paths use the preview and "PreorderMode" variants instead of the
        /// full order. The preview variants copy only lines in the local-loaded or DecideForMe save
        /// states, and the PreorderMode variants drop lines without a positive quantity. The flag
        /// survives recreation through the saved instance state.
        /// </summary>
        private bool preorderMode;

        private RelativeLayout informationLayout;
        private TextView customerName, customerNumber, customerNrLabel;
        private TextView artNr_PopUpTxt, art_nr_Label_Txt, artNamePopUpTxt, artPrice_PopUpTxt, artTextRowLabel, artTextRowText, artUnit_PopUpTxt,
                  artValutaPopUpTxt, artTotalPrice_PopUpTxt, orderNrLabel, orderNrText, discountTxt;
        private TextView ordersArticleCountTxt, orderTotalPriceTxt, orderTotalCurrenctTxt;
        private ImageButton addQtyBtn, removeQtyBtn;
        private GridView gridViewarticles;
        private ListView listViewarticles;
        private ListView tempartListView;
        private CheckBox favorite;
        private EditText artQty_PopUpTxt;
        private EditText myarticleQtyDialog;
        private LinearLayout editProdLayout, totalPriceLayout, layoutnew, priceLayout;
        private IMenuItem cartItem;
        private IMenuItem searchItem;
        private IMenuItem favoritesItem;
        private IMenuItem homeItem;
        private Dialog myDialog;
        private ActionBar actionBar;

        private ScannerBuffer scannerBuffer;
        private EANParser ep;
        private AiParser ai;
        private Article scannedarticle;
        private OOrderEntryGridViewAdapter orderentryadapter;

        ApplicationController aController;

        private OrderEntryController oController;

        private OrderEntryController.ScreenOrientation orientation;

        private List<Models.ProductInfoModel> products;
        private ProgressDialog progressDialog;

        /// <summary>
        /// Gate for FindBarcode. A scan that arrives while the previous one is still being handled
        /// returns at once. The flag is cleared on entry and restored in FindBarcode's finally
        /// block, whatever the outcome.
        /// </summary>
        private bool allowscan = true;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The action bar feature is requested before SetContentView further down, because
            // window features cannot be requested once content has been set.
            this.RequestWindowFeature(WindowFeatures.ActionBar);

            var rotation = this.WindowManager.DefaultDisplay.Rotation;

            this.ActionBar.SetHomeButtonEnabled(true);
            this.ActionBar.SetDisplayHomeAsUpEnabled(true);

            oController = new OrderEntryController();
            aController = new ApplicationController();

            //Check if there is a loaded order that was not dismissed
            if (OOApplication.OOApplicationData.Instance.LoadedGalbemexOrderData.ActiveOrderId != null)
            {
                // An active order that was not dismissed takes precedence over any order in the
                // intent, so returning to this activity resumes the order already stored locally.
                loadedOrderId = OOApplication.OOApplicationData.Instance.LoadedGalbemexOrderData.ActiveOrderId.Value;
            }
            //Create a new order from Intent
            else if (Intent.Extras.ContainsKey(Defs.INPUT_ORDERENTRY_ORDER))
            {
                // Saves the intent's order to SQLite and sets loadedOrderId and the active order
                // id to the new row id.
                CreateOrderFromIntent(this.Intent);
            }
            else
            {
                // loadedOrderId keeps its default of 0. The RefreshViewFromDB call below then
                // looks up that id, and if no order is found it shows a toast and finishes the
                // activity.
                RunOnUiThread(() => Toast.MakeText(this, "Ingen orderdata.", ToastLength.Long).Show());
            }

            // Also stores the orientation in Globals.Instance.ScreenOrientation. RefreshViewFromDB
            // and RefreshViewLocalData branch on that global, so this call must come before them.
            orientation = getScreenOrientationGlobal();

            if (orientation == OrderEntryController.ScreenOrientation.Landscape)
            {
                SetContentView(Resource.Layout.OrderEntryOrderLoadedOrderDetail2);
                // Must follow SetContentView, because every FindViewById in the shared binding
                // searches the layout that was just set.
                InitalizeCommonComponents();

                artTextRowLabel = FindViewById<TextView>(Resource.Id.article_TxtRowLabel);
                artTextRowText = FindViewById<TextView>(Resource.Id.article_TxtRow);
                // The landscape panel never shows the text row or the quantity block (layoutnew).
                // PopulateEditLayoutWithNewData also keeps layoutnew hidden in landscape.
                artTextRowLabel.Visibility = ViewStates.Gone;
                artTextRowText.Visibility = ViewStates.Gone;
                layoutnew.Visibility = ViewStates.Gone;

                gridViewarticles = FindViewById<GridView>(Resource.Id.gridViewarticleListInOrder);
                // A tap selects a line and opens the edit panel. A long press opens the text-row
                // dialog for that line.
                gridViewarticles.ItemClick += GridViewOrderEntryOrderLines_ItemClick;
                gridViewarticles.ItemLongClick += GridView_LongItemClick;

            }
            else if (orientation == OrderEntryController.ScreenOrientation.Portrait)
            {
                SetContentView(Resource.Layout.OrderEntryOrderLoadedOrderDetail1);
                InitalizeCommonComponents();

                tempartListView = FindViewById<ListView>(Resource.Id.listViewSearchResult);
                // The temporary search result list stays hidden until PerformSearch fills it and
                // swaps it in for the order list.
                tempartListView.Visibility = ViewStates.Gone;

                listViewarticles = FindViewById<ListView>(Resource.Id.listViewarticles);
                listViewarticles.ItemClick += ListView_Item_Click;
                // The portrait long-press handler is empty, so the text-row dialog can only be
                // reached in landscape.
                listViewarticles.ItemLongClick += ListView_LongItemClick;
            }

            // Position -1 tells the refresh not to scroll. In preorder mode the preview variant is
            // used instead of the full order.
            RefreshViewFromDB(-1);

            // The barcode handler is attached last, after the views and adapters exist, because
            // FindBarcode reads the adapters directly.
            OnBarcode += new BarcodeActivity.OnBarcodeHandler(OrderEntryBarcode);
        }


        //Bindings and startup logic for all components independent of orientation
        private void InitalizeCommonComponents()
        {
            #region bindnings
            // These bindings rely on the two orientation layouts using the same ids for the shared
            // header, edit panel and totals views.
            customerName = FindViewById<TextView>(Resource.Id.customerName);
            customerNumber = FindViewById<TextView>(Resource.Id.customerNumber);
            customerNrLabel = FindViewById<TextView>(Resource.Id.customerNrLabel);

            editProdLayout = FindViewById<LinearLayout>(Resource.Id.editProduct);
            totalPriceLayout = FindViewById<LinearLayout>(Resource.Id.articleTotalPriceLayout);
            artQty_PopUpTxt = FindViewById<EditText>(Resource.Id.article_Qty);
            artPrice_PopUpTxt = FindViewById<TextView>(Resource.Id.article_Price_Summa);
            artValutaPopUpTxt = FindViewById<TextView>(Resource.Id.article_valuta);
            artUnit_PopUpTxt = FindViewById<TextView>(Resource.Id.article_Unit);
            discountTxt = FindViewById<TextView>(Resource.Id.article_Discount);
            artTotalPrice_PopUpTxt = FindViewById<TextView>(Resource.Id.article_TotalPrice);

            addQtyBtn = FindViewById<ImageButton>(Resource.Id.addQuantityBtn);
            removeQtyBtn = FindViewById<ImageButton>(Resource.Id.removeQuantityBtn);

            layoutnew = FindViewById<LinearLayout>(Resource.Id.linearLayout1);
            priceLayout = FindViewById<LinearLayout>(Resource.Id.priceLayout);

            ordersArticleCountTxt = FindViewById<TextView>(Resource.Id.ordersArticleCountTxt);
            orderTotalPriceTxt = FindViewById<TextView>(Resource.Id.ordersTotalPriceTxt);
            orderTotalCurrenctTxt = FindViewById<TextView>(Resource.Id.ordersCurrencyTxt);

            Button btnEditCustomerInfo = FindViewById<Button>(Resource.Id.btnSearchCustomerInfo);
            Button btnContacts = FindViewById<Button>(Resource.Id.buttonContacts);
            Button btnFormatBtn = FindViewById<Button>(Resource.Id.btnPrinting1);
            Button btnUpdateOrder = FindViewById<Button>(Resource.Id.btnUpdateOrder);
            informationLayout = FindViewById<RelativeLayout>(Resource.Id.informationLayout);
            art_nr_Label_Txt = FindViewById<TextView>(Resource.Id.article_NrLabel);
            artNamePopUpTxt = FindViewById<TextView>(Resource.Id.article_Name);
            artNr_PopUpTxt = FindViewById<TextView>(Resource.Id.article_Nr);
            ImageButton artinfo = FindViewById<ImageButton>(Resource.Id.imageButtonArticleinfo);

            orderNrLabel = FindViewById<TextView>(Resource.Id.orderNrLabel);
            orderNrText = FindViewById<TextView>(Resource.Id.orderNrText);

            var imm = (Android.Views.InputMethods.InputMethodManager)GetSystemService(Context.InputMethodService);

            // Hides the soft keyboard for the quantity field, and ClearFocus below keeps it from
            // reopening when the activity starts.
            RunOnUiThread(() => imm.HideSoftInputFromWindow(artQty_PopUpTxt.WindowToken, 0));
            artQty_PopUpTxt.ClearFocus();

            // The edit panel, price parts and customer number start hidden.
            // PopulateEditLayoutWithNewData makes the panel and price parts visible when a line is
            // selected.
            editProdLayout.Visibility = ViewStates.Gone;
            informationLayout.Visibility = ViewStates.Gone;
            priceLayout.Visibility = ViewStates.Gone;
            totalPriceLayout.Visibility = ViewStates.Gone;
            customerNumber.Visibility = ViewStates.Gone;
            customerNrLabel.Visibility = ViewStates.Gone;

            #endregion bindnings

            #region eventhandling
            // AfterTextChanged fires on typing and also when code sets artQty_PopUpTxt.Text, as
            // the plus/minus buttons and the edit panel fill do. QuantityChanged_Txt therefore
            // compares before it changes anything.
            artQty_PopUpTxt.AfterTextChanged += QuantityChanged_Txt;

            addQtyBtn.Click += (object sender, EventArgs args) => { addQuantityBtn_Click(sender, args); };

            removeQtyBtn.Click += (object sender, EventArgs args) => { removeQuantityBtn_Click(sender, args); };

            btnEditCustomerInfo.Click += (object sender, EventArgs args) =>
            {
                var intent = new Intent(this, typeof(OrderEntryOrderHeadInfo));
                // The head-info activity receives the current customer as JSON and the LoadOrder
                // action state, so it treats the order as a loaded one.
                string customer = JsonConvert.SerializeObject(OOApplication.OOApplicationData.Instance.OrderData.CurrentOOCustomer);
                intent.PutExtra(Defs.INPUT_ORDERENTRYORDER_CUSTOMER, customer);
                intent.PutExtra("OrderActionState", Defs.OrderEntryActivities.LoadOrder.ToString());
                StartActivity(intent);
            };

            btnUpdateOrder.Click += (object sender, EventArgs args) => { UpdateOrder(); };

            btnContacts.Click += (object sender, EventArgs args) =>
            {
                var intent = new Intent(this, typeof(OrderEntryContacts));
                intent.PutExtra("OrderActionState", Defs.OrderEntryActivities.LoadOrder.ToString());
                StartActivity(intent);
            };

            btnFormatBtn.Click += (object sender, EventArgs args) =>
            {
                var intent = new Intent(this, typeof(OrderEntryPrinting));
                // ActiveOrderId is a nullable int, so a null id becomes an empty string in this
                // extra.
                intent.PutExtra("orderId", OOApplication.OOApplicationData.Instance.LoadedGalbemexOrderData.ActiveOrderId.ToString());
                StartActivity(intent);
            };

            // Does nothing until a line has been selected. The task from GetarticleInfo is not
            // awaited, so the handler returns while the article lookup is still running.
            artinfo.Click += (object sender, EventArgs args) => { if (Globals.Instance.CurrentOrder_OOrderEntry == null) return; GetarticleInfo(Globals.Instance.CurrentOrder_OOrderEntry.Id, Globals.Instance.CurrentOrder_OOrderEntry.ArtNr); };

            #endregion eventhandling
        }

        public override void OnBackPressed()
        {
            // Back works in two stages: first it closes an open edit panel and clears the row
            // highlight, and only when the panel is closed does it ask about leaving the order.
            if (editProdLayout.Visibility == ViewStates.Visible)
            {
                editProdLayout.Visibility = ViewStates.Gone;
                var orientation = getScreenOrientationGlobal();
                if (orientation == OrderEntryController.ScreenOrientation.Landscape)
                    RunOnUiThread(() =>
                    {
                        var adapter = (gridViewarticles.Adapter as OOrderEntryGridViewAdapter);
                        adapter.SetActiveBackground(null);
                    });
                else if (orientation == OrderEntryController.ScreenOrientation.Portrait)
                    RunOnUiThread(() =>
                    {
                        var adapter = (listViewarticles.Adapter as OOrderEntryListViewAdapter);
                        adapter.SetActiveBackground(null);
                    });
            }
            else
            {
                // ConfirmNavigation's leave button deletes the local order and finishes the
                // activity. Its other button keeps the user here.
                ConfirmNavigation(new Intent(this, typeof(Logistik.Activities.OrderEntrySearchCustomer)));
            }

            // Closes a progress dialog that UpdateOrder may still be showing.
            if (progressDialog != null)
                DismissProgressDialog();
        }

        protected override void OnResume()
        {
            // Another activity may have changed the order in SQLite while this one was paused, so
            // the panel is closed, because its selection may no longer match, and the lines are
            // reloaded.
            if (editProdLayout.Visibility == ViewStates.Visible)
            {
                editProdLayout.Visibility = ViewStates.Gone;
            }
            RefreshViewFromDB(-1);
            // Totals are computed from the global list, which the refresh just replaced.
            SetOrdersTotalCountAndPrice();
            base.OnResume();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // Pending edits are written to SQLite here, because a recreated activity rebuilds its
            // lines from the database, not from the bundle.
            outState.PutBoolean("preordermode", preorderMode);
            SaveAllCurrentOrderLinesSQLite();
            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {

            // Android calls this after OnCreate, so the first refresh ran with preorderMode false.
            // The restored flag takes effect at the RefreshViewFromDB call in OnResume.
            orientation = getScreenOrientationGlobal();
            preorderMode = savedInstanceState.GetBoolean("preordermode");
        }

        public void OrderEntryBarcode(object sender, BarcodeEventArgs e)
        {
            // The barcode callback returns at once. FindBarcode runs on a new thread and posts its
            // UI work through RunOnUiThread.
            System.Threading.Thread thread = new System.Threading.Thread(() => FindBarcode(e));
            thread.Start();
        }

        /// <summary>
        /// Classifies the scanned code into a ScannerBuffer and searches the server for the
        /// article. It then either opens the article dialog or adds the scanned quantity to the
        /// order. An existing line with the same article number is increased, and a missing one is
        /// added and stored in SQLite.
        /// </summary>
        public async void FindBarcode(BarcodeEventArgs e)
        {
            if (!allowscan)
                return;
            try
            {
                // Set before any work so that a second scan arriving during the awaits below is
                // dropped. Every return path reaches the finally block that sets it back.
                allowscan = false;

                if (WifiHelper.VerifyConnectionState(this))
                {
                    OOrderEntryGridViewAdapter gridViewAdapter = null;
                    OOrderEntryListViewAdapter listViewAdapter = null;

                    List<OrderLine> orderLinesInView = new List<OrderLine>();
                    OrderLine match = null;

                    // Stays -1 unless the article is already on a displayed line. It is then used
                    // as the index for the in-place update.
                    int positionScanned = -1;

                    AiCode aicodes = null;

                    //Check for GS1, this is done first since EAN13 would be confused by some of the GS1barcodes.
                    if (BarcodeHelper.AiParserVerifyBarcode(e, out ai))
                    {
                        aicodes = ai.GetAiCode();

                        scannerBuffer = ScannerBuffer.newInstance(BCType.GS1, Defs.ApplicationName.OrderOnline);
                        // The searched code is the GTIN from the application identifiers when
                        // there is one. Otherwise the whole raw barcode is used.
                        if (!string.IsNullOrEmpty(aicodes.GTIN))
                            scannerBuffer.OriginalBarcode = aicodes.GTIN;
                        else
                            scannerBuffer.OriginalBarcode = e.Barcode;
                    }
                    else if (BarcodeHelper.EANParserVerifyBarcode(e.Barcode, out ep))
                    {
                        var eanCode = ep.GetBarcode(e.Barcode);

                        if (eanCode.TypeOfBarcode == EanBarcode.BarcodeType.EAN13)
                        {
                            scannerBuffer = ScannerBuffer.newInstance(BCType.EAN13, Defs.ApplicationName.OrderOnline);
                            scannerBuffer.OriginalBarcode = e.Barcode;
                        }
                        else if (eanCode.TypeOfBarcode == EanBarcode.BarcodeType.Weight)
                        {
                            scannerBuffer = ScannerBuffer.newInstance(BCType.EAN_WEIGHT, Defs.ApplicationName.OrderOnline);
                            // The weight code is rebuilt from a fixed prefix, CompositeArtno and a
                            // fixed suffix, so the search uses a code without the per-item part.
                            // The quantity is taken from the barcode here, and the later quantity
                            // step skips EAN_WEIGHT so it is not overwritten.
                            scannerBuffer.OriginalBarcode = "20" + eanCode.CompositeArtno + "00000";

                            scannerBuffer.Items[DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo(Convert.ToDecimal(eanCode.Quantity));
                        }
                        //EAN with encoded price
                        else if (eanCode.TypeOfBarcode == EanBarcode.BarcodeType.EAN13Price)
                        {
                            scannerBuffer = ScannerBuffer.newInstance(BCType.EAN_PRICE, Defs.ApplicationName.OrderOnline);
                            scannerBuffer.OriginalBarcode = e.Barcode;
                        }
                        //EAN not recognized, the whole EAN code will be sent to search with not parsing given. EG leading zeros.
                        else
                        {
                            scannerBuffer = ScannerBuffer.newInstance(BCType.NONE, Defs.ApplicationName.OrderOnline);
                            scannerBuffer.OriginalBarcode = e.Barcode;
                        }

                    }
                    //If neither EAN or GS1 it is executed without any parsing. EG leading zeros.
                    else
                    {
                        scannerBuffer = ScannerBuffer.newInstance(BCType.NONE, Defs.ApplicationName.OrderOnline);
                        scannerBuffer.OriginalBarcode = e.Barcode;
                    }

                    // Searches both the article number and barcode fields with the trimmed code. A
                    // code with surrounding spaces therefore still matches.
                    Article[] articles = await new ApplicationController().SearchArticlesAsync(scannerBuffer.OriginalBarcode.Trim(), OO4Service.SearchArticleFields.ArticleNr | OO4Service.SearchArticleFields.Barcode);

                    // No hit ends the scan with a toast. The finally block still re-enables
                    // scanning.
                    if (articles == null || articles.Count() == 0)
                    {
                        RunOnUiThread(() => Toast.MakeText(this, "Ingen artikel hittades.", ToastLength.Long).Show());
                        return;
                    }

                    // With several hits, only the first is used.
                    var first = articles.First();

                    scannedarticle = new Article();

                    scannedarticle = first;

                    if (scannerBuffer.BCType == BCType.GS1)
                    {

                        // For GS1 codes the quantity comes from the settings-based helper, which
                        // receives both the parsed identifiers and the article.
                        scannerBuffer.Items[DataType.QUANTITY].Value =
                            SVCultureInvaraint.ToStringCultureInfo(OrderHelper
                            .SetQuantity_By_Settings_OrderOnline(aicodes, scannedarticle));
                    }
                    else if (scannerBuffer.BCType != BCType.EAN_WEIGHT)
                    {
                        // EAN13, price, and unparsed codes get the configured increase-mode
                        // quantity. Weight codes keep the quantity read from the barcode above.
                        scannerBuffer.Items[DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo(
                            OrderHelper.GetQuantity_Settings_IncreaseMode());
                    }

                    // Favorites are looked up per article number and per current order template,
                    // so the same article can be a favorite in one template and not in another.
                    if (SQLiteController.SearchIfFavorite(first.ArtNr, (int)Globals.Instance.CurrentOrderTemplate) != null)
                    {
                        scannedarticle.Favorite = true;
                    }

                    // Read again because the device may have rotated since OnCreate. The choice
                    // decides which adapter is searched.
                    orientation = getScreenOrientationGlobal();

                    //Get local articleList by adapter and search for scanned artno
                    if (orientation == OrderEntryController.ScreenOrientation.Portrait)
                    {
                        listViewAdapter = SetListViewAdapter();
                        orderLinesInView = OrderLinesForListViewFromAdapter();
                        // Matches on article number only. When two lines share an article number,
                        // the first one in the view gets the scan.
                        match = SearchScannedArticleInView(orderLinesInView);

                        if (match != null)
                        {
                            positionScanned = listViewAdapter.GetPosition(match);
                            // The dialog path below needs the line's current quantity and row id
                            // to edit that row. Id -1 marks an article that is not yet on the
                            // order.
                            scannedarticle.Quantity = Convert.ToDecimal(match.QuantityOrdered);
                            scannedarticle.Id = match.Id;
                        }
                        else
                        {
                            scannedarticle.Id = -1;
                        }

                    }
                    else if (orientation == OrderEntryController.ScreenOrientation.Landscape)
                    {
                        gridViewAdapter = SetGridViewAdapter();
                        orderLinesInView = OrderLinesForGridViewFromAdapter(gridViewAdapter);
                        match = SearchScannedArticleInView(orderLinesInView);

                        if (match != null)
                        {
                            positionScanned = gridViewAdapter.GetPosition(match);
                            scannedarticle.Quantity = Convert.ToDecimal(match.QuantityOrdered);
                            scannedarticle.Id = match.Id;
                        }
                        else
                        {
                            scannedarticle.Id = -1;
                        }
                    }

                    // If Mode is set to always, a dialog is always shown for the article
                    if (OOApplication.OOApplicationData.Instance.SettingsOO4.showScanningDialog == ShowScanningDialogActivity.Always)
                    {
                        Article article = await ApplicationController.GetArticle(articles.First().ArtNr);
                        var intent = new Intent(this, typeof(OrderEntryArticleInfoQuantity));

                        if (match != null) //item found in order; find and send json
                        {
                            // The line is read from SQLite by the id of the displayed match, so
                            // the dialog gets the stored prices rather than the view copy.
                            var orderLine = SQLiteController.GetOrderLine(match.Id);
                            if (orderLine != null)
                            {
                                // When the server price has changed since the line was stored, the
                                // new price is recorded as GalbemexPrice. Price and CalculatedPrice
                                // are replaced only when the line has no price of its own, so a
                                // price already set on the line is kept.
                                if (article.Price != orderLine.GalbemexPrice)
                                {
                                    orderLine.GalbemexPrice = article.Price;
                                    if (!orderLine.Price.HasValue)
                                    {
                                        orderLine.CalculatedPrice = article.Price;
                                        orderLine.Price = article.Price;
                                    }
                                }

                                string jsonOrderLine = JsonConvert.SerializeObject(orderLine);
                                intent.PutExtra("orderLine", jsonOrderLine);
                            }
                            else
                            {
                                // An empty string tells the info activity that no stored line was
                                // found.
                                intent.PutExtra("orderLine", string.Empty);
                            }
                        }

                        //Combine scannedarticle with unwanted datafields after use
                        scannedarticle.Unit = article.Unit;
                        scannedarticle.Weight = article.Weight;
                        scannedarticle.Currency = article.Currency;
                        scannedarticle.QuantityInStock = article.QuantityInStock;
                        scannedarticle.QuantityOrderedInStock = article.QuantityOrderedInStock;
                        scannedarticle.QuantityAvailable = article.QuantityAvailable;
                        scannedarticle.Price = article.Price;
                        scannedarticle.PriceList = article.PriceList;

                        // The article JSON carries the Quantity and Id set above, so the dialog
                        // opens on the existing line's quantity, or on Id -1 for a new one.
                        var articleInfo = JsonConvert.SerializeObject(scannedarticle);
                        intent.PutExtra("articleInfo", articleInfo);
                        intent.PutExtra("orderId", loadedOrderId);
                        intent.PutExtra("ScannerBuffer", JsonConvert.SerializeObject(scannerBuffer));

                        StartActivity(intent);
                        // The lines are not changed here, and the finally block re-enables
                        // scanning.
                        return;
                    }

                    //If landscape layout the adding should be done at the bottom of the gridview if not already in orderLines
                    else if (orientation == OrderEntryController.ScreenOrientation.Landscape)
                    {
                        #region Landscape

                        if (match != null)
                        {
                            // Adds to the existing quantity. For example, a line holding 2 scanned
                            // with a buffer quantity of "1" becomes 3.
                            match.QuantityOrdered += SVCultureInvaraint.ConvertToDecimalCultureInfo(scannerBuffer.Items[DataType.QUANTITY].Value);

                            Globals.Instance.IsDataChanged = true;
                            // The adapter's own list becomes the global list, so the save below
                            // and later quantity edits work on the same line objects the grid
                            // shows.
                            Globals.Instance.CurrentOrderLines_OOrderEntry = orderLinesInView;
                            //Locally saves the new OrderLine for load in this session
                            oController.UpdateOrderLineInDatabase(match);

                            RunOnUiThread(() =>
                            {
                                // List changes and scrolling must run on the UI thread, because
                                // this method is running on the scan thread.
                                gridViewAdapter.DataSource[positionScanned] = match;

                                gridViewAdapter.NotifyDataSetChanged();
                                gridViewarticles.SmoothScrollToPosition(positionScanned);
                                (gridViewarticles.Adapter as OOrderEntryGridViewAdapter).SetActiveBackground(positionScanned);
                                if (editProdLayout.Visibility == ViewStates.Visible)
                                {
                                    // An open edit panel is refilled so that it shows the new
                                    // quantity of the scanned line.
                                    PopulateEditLayoutWithNewData(positionScanned);
                                }
                            });
                        }
                        else
                        {
                            // The buffer quantity becomes the new line's quantity.
                            // AddarticleToOrder stores the line and queues a reload of the view
                            // from SQLite.
                            scannedarticle.Quantity = SVCultureInvaraint.ConvertToDecimalCultureInfo(scannerBuffer.Items[DataType.QUANTITY].Value);
                            AddarticleToOrder(scannedarticle);                                                 //Always add current article to the order
                            Globals.Instance.IsDataChanged = true;

                            RunOnUiThread(() =>
                            {
                                gridViewAdapter.NotifyDataSetChanged();
                                // This runnable is queued after the reload queued by
                                // AddarticleToOrder, so it runs once the adapter holds the
                                // reloaded lines. It then highlights the last row.
                                gridViewarticles.SmoothScrollToPosition(gridViewAdapter.Count);
                                (gridViewarticles.Adapter as OOrderEntryGridViewAdapter).SetActiveBackground(gridViewAdapter.Count - 1);
                            });
                        }
                        // Writes the global list only when IsDataChanged is set, which the
                        // branches above just did, and then clears the flag.
                        SaveAllCurrentOrderLinesSQLite();
                        #endregion Landscape
                    }

                    else
                    {
                        #region Portrait

                        if (match != null)
                        {
                            // Same rule as in landscape: the buffer quantity is added to the first
                            // line with the scanned article number.
                            match.QuantityOrdered += SVCultureInvaraint.ConvertToDecimalCultureInfo(scannerBuffer.Items[DataType.QUANTITY].Value);

                            Globals.Instance.IsDataChanged = true;

                            //Set the global collection to the edited orderLines collection
                            Globals.Instance.CurrentOrderLines_OOrderEntry = orderLinesInView;

                            //Locally saves the new OrderLine for load in this session
                            oController.UpdateOrderLineInDatabase(match);

                            RunOnUiThread(() =>
                            {
                                listViewAdapter.DataSource[positionScanned] = match;

                                listViewAdapter.NotifyDataSetChanged();
                                listViewarticles.SmoothScrollToPosition(positionScanned);
                                (listViewarticles.Adapter as OOrderEntryListViewAdapter).SetActiveBackground(positionScanned);
                                if (editProdLayout.Visibility == ViewStates.Visible)
                                {
                                    PopulateEditLayoutWithNewData(positionScanned);
                                }
                            });
                        }
                        else
                        {
                            scannedarticle.Quantity =
                                SVCultureInvaraint.ConvertToDecimalCultureInfo(
                                    scannerBuffer.Items[DataType.QUANTITY].Value);
                            // Stores the line and queues a reload of the list from SQLite with a
                            // scroll to the old row count.
                            AddarticleToOrder(scannedarticle);

                            Globals.Instance.IsDataChanged = true;

                            RunOnUiThread(() =>
                            {
                                listViewAdapter.NotifyDataSetChanged();
                                listViewarticles.SmoothScrollToPosition(listViewAdapter.Count);
                                (listViewarticles.Adapter as OOrderEntryListViewAdapter).SetActiveBackground(listViewAdapter.Count - 1);
                            });
                        }
                        // Flushes the edited global list to SQLite and clears the dirty flag.
                        SaveAllCurrentOrderLinesSQLite();
                        #endregion Portrait
                    }
                    RunOnUiThread(() =>
                    {
                        // The count and total are computed from the global list after the scan
                        // changed it.
                        SetOrdersTotalCountAndPrice();
                    });

                }
                else
                {
                    // Without a connection no barcode is parsed or searched.
                    RunOnUiThread(() => Toast.MakeText(this, "Ingen nätverksanslutning", ToastLength.Short).Show());
                }
            }
            catch (Exception err)
            {
                // A failed article search ends here, as an async void method must not let it escape.
                RunOnUiThread(() => Toast.MakeText(this, "Kunde inte söka artikel: " + err.Message, ToastLength.Long).Show());
                // Parse, search and save errors all end here. The finally block below still
                // re-enables scanning.
                Android.Util.Log.Error("OrderEntryOrder.FindBarcode", err.Message);
            }
            finally
            {
                // Runs on every exit, including the early returns, so a failed scan never blocks
                // later scans.
                allowscan = true;
            }
        }

        #region helpforBarcodeScan
        /// <summary>
        /// Returns the grid's attached adapter. When there is none, it returns a new empty adapter
        /// that is not attached to the grid, which only gives the scan an empty list to search, so
        /// no match is found.
        /// </summary>
        private OOrderEntryGridViewAdapter SetGridViewAdapter()
        {
            OOrderEntryGridViewAdapter adapter;
            if (gridViewarticles.Adapter != null)
                adapter = gridViewarticles.Adapter as OOrderEntryGridViewAdapter;
            else
                adapter = new OOrderEntryGridViewAdapter(this, AdapterRowResourceId, new List<OrderLine>());

            return adapter;
        }

        /// <summary>
        /// Same rule for the portrait list: the attached adapter, or an empty adapter that is not
        /// attached.
        /// </summary>
        private OOrderEntryListViewAdapter SetListViewAdapter()
        {
            OOrderEntryListViewAdapter adapter;
            if (listViewarticles.Adapter != null)
                adapter = listViewarticles.Adapter as OOrderEntryListViewAdapter;
            else
                adapter = new OOrderEntryListViewAdapter(this, AdapterRowResourceId, new List<OrderLine>());

            return adapter;
        }

        /// <summary>
        /// Compares article numbers against scannedarticle, so it must run after that field is set
        /// for the current scan. It returns null when no line matches.
        /// </summary>
        private OrderLine SearchScannedArticleInView(List<OrderLine> myorderLines)
        {
            return myorderLines.Where(x => x.ArtNr == scannedarticle.ArtNr).FirstOrDefault();
        }

        private List<OrderLine> OrderLinesForGridViewFromAdapter(OOrderEntryGridViewAdapter gridadapter)
        {
            // Returns the adapter's own list, not a copy, so changes to these lines change what
            // the grid shows.
            return gridadapter.DataSource;
        }

        private List<OrderLine> OrderLinesForListViewFromAdapter()
        {
            // Reads the adapter attached to the list view, not an adapter passed in.
            var datasource = (listViewarticles.Adapter as OOrderEntryListViewAdapter).DataSource;
            return datasource;
        }

        #endregion helpforBarcodeScan

        #region Dialogshowers

        /// <summary>
        /// Builds a quantity dialog for one article. The save button and the Enter key both go to
        /// SaveScanned, which reads the quantity field and favorite checkbox bound here into
        /// fields.
        /// </summary>
        private void ShowarticleQtyDialog(Article article)
        {
            if (myDialog != null)
                myDialog = null;

            myDialog = new Dialog(this);

            myDialog.SetContentView(Resource.Layout.OrderEntryarticleQuantityDialog);

            var articleTextView = myDialog.FindViewById<TextView>(Resource.Id.articleNameTextView);
            myarticleQtyDialog = myDialog.FindViewById<EditText>(Resource.Id.txtarticleQuantity);
            favorite = myDialog.FindViewById<CheckBox>(Resource.Id.favorite_checkbox);

            myDialog.SetTitle("Lägg till på order");

            articleTextView.Text = "ArtNr: " + article.ArtNr + " | " + article.Description;

            var saveOrderLineButton = myDialog.FindViewById<Button>(Resource.Id.saveOrderLine);
            var cancelOrderLineButton = myDialog.FindViewById<Button>(Resource.Id.cancelCreateOrderLine);

            // Opens the soft keyboard with the dialog, and the quantity field takes focus so the
            // user can type at once.
            myDialog.Window.SetSoftInputMode(SoftInput.StateVisible);
            myarticleQtyDialog.RequestFocus();

            if (article.Favorite == true)
                favorite.Checked = true;

            myDialog.Show();


            //Set Eventhandler for buttons
            saveOrderLineButton.Click += saveOrderLineButton_Click;
            cancelOrderLineButton.Click += cancelCreateOrderLine_Click;

            // Only Enter on key down saves. Any other key is left unhandled, so normal typing
            // still reaches the field.
            myarticleQtyDialog.KeyPress += (object sender, View.KeyEventArgs e) =>
            {
                e.Handled = false;
                if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
                {
                    SaveScanned();
                    e.Handled = true;
                }
            };
        }


        /// <summary>
        /// Opens a dialog to edit the text row of the long-pressed line. The orientation read here
        /// picks the adapter now and again when Save is pressed.
        /// </summary>
        private bool showTextRowsDialog(AdapterView.ItemLongClickEventArgs e)
        {
            OrderLine orderLine = new OrderLine();
            var getorientation = getScreenOrientationGlobal();

            switch (getorientation)
            {
                case OrderEntryController.ScreenOrientation.Portrait:
                    // The position is an index into the adapter's data source, so it is only valid
                    // while that list is unchanged.
                    orderLine = (listViewarticles.Adapter as OOrderEntryListViewAdapter).DataSource[e.Position];
                    break;
                case OrderEntryController.ScreenOrientation.Landscape:
                    orderLine = (gridViewarticles.Adapter as OOrderEntryGridViewAdapter).DataSource[e.Position];
                    break;
            }

            if (myDialog != null)
                myDialog = null;

            myDialog = new Dialog(this);
            myDialog.SetTitle("artikel info");
            myDialog.SetContentView(Resource.Layout.OrderEntryArticleTextRows);


            var saveTxtRow = myDialog.FindViewById<Button>(Resource.Id.OrderEntryOrderLoadSaveBtn);
            var cancelTxtRow = myDialog.FindViewById<Button>(Resource.Id.OrderEntryOrderLoadCancelBtn);

            var descriptiontxt = myDialog.FindViewById<TextView>(Resource.Id.OrderEntryOrderLoadArticleDescTxt);
            var artNrTxt = myDialog.FindViewById<TextView>(Resource.Id.OrderEntryOrderLoadArticleNr);
            var textRowTxt = myDialog.FindViewById<EditText>(Resource.Id.OrderEntryOrderLoadArticleTextRow);

            descriptiontxt.Text = orderLine.Description;
            artNrTxt.Text = orderLine.ArtNr;
            // A missing text row is shown as an empty field rather than as null.
            textRowTxt.Text = string.IsNullOrEmpty(orderLine.TextRow) ? string.Empty : orderLine.TextRow;

            cancelTxtRow.Click += (object sender, EventArgs eargs) =>
            {
                myDialog.Dismiss();
            };

            saveTxtRow.Click += (object sender, EventArgs eargs) =>
            {
                if (getorientation == OrderEntryController.ScreenOrientation.Portrait)
                {
                    var adapter = listViewarticles.Adapter as OOrderEntryListViewAdapter;
                    // The text is written straight into the adapter's line. The global list is
                    // then set to that adapter list and the flag is marked, so the next full save
                    // stores the text.
                    adapter.DataSource[e.Position].TextRow = textRowTxt.Text;

                    Globals.Instance.CurrentOrder_OOrderEntry = adapter.DataSource[e.Position];
                    Globals.Instance.CurrentOrderLines_OOrderEntry = adapter.DataSource;
                    Globals.Instance.IsDataChanged = true;
                    adapter.NotifyDataSetChanged();

                    myDialog.Dismiss();
                }
                else if (getorientation == OrderEntryController.ScreenOrientation.Landscape)
                {
                    var adapter = gridViewarticles.Adapter as OOrderEntryGridViewAdapter;
                    adapter.DataSource[e.Position].TextRow = textRowTxt.Text;

                    Globals.Instance.CurrentOrder_OOrderEntry = adapter.DataSource[e.Position];
                    Globals.Instance.CurrentOrderLines_OOrderEntry = adapter.DataSource;
                    Globals.Instance.IsDataChanged = true;
                    adapter.NotifyDataSetChanged();
                    myDialog.Dismiss();

                    // In landscape the grid click is triggered again for the same row. That
                    // reopens the edit panel on the updated line and first saves any pending edit
                    // of the previous selection.
                    gridViewarticles.PerformItemClick(gridViewarticles, e.Position, e.Id);
                }
            };

            myDialog.Show();

            return true;
        }

        /// <summary>
        /// Shows the outcome of an order update with a title sized to 18 dip. One button keeps the
        /// user on the order, and the other discards the local copy and closes the activity. It
        /// always returns true.
        /// </summary>
        private bool displayOrderStatusdialog(string title, string message)
        {
            Android.App.AlertDialog.Builder builder = new AlertDialog.Builder(this);

            TextView tv = new TextView(this);
            tv.Text = title;
            tv.SetTextSize(Android.Util.ComplexUnitType.Dip, 18);

            builder.SetCustomTitle(tv);
            builder.SetMessage(message);

            builder.SetPositiveButton("Tillbaka till order", new EventHandler<DialogClickEventArgs>(showOrder));
            builder.SetNegativeButton("Lämna order", new EventHandler<DialogClickEventArgs>(deleteOrder));

            if (myDialog != null)
                myDialog = null;

            myDialog = builder.Create();
            myDialog.Show();


            return true;
        }

        private void showOrder(object sender, DialogClickEventArgs e)
        {
            myDialog.Dismiss();
        }

        private void deleteOrder(object sender, DialogClickEventArgs e)
        {
            // Removes the order from SQLite and clears the active id before finishing, so the next
            // launch does not resume it.
            DismissOrder();
            Finish();
            myDialog.Dismiss();
        }

        #endregion Dialogshowers

        /// <summary>
        /// Check the Dialog controll for the value sent and in getScreenOrientationGlobal
        /// Orientation to identify what list/gridview to perform checks on
        /// </summary>
        private void SaveScanned()
        {
            try
            {
                if (myDialog != null)
                {
                    decimal temp;
                    // The parse allows only digits and a decimal point in the Defs.LOCALE format,
                    // so "-1" or " 2" fail. A failed parse shows a toast but still adds the
                    // article with its earlier quantity.
                    if (decimal.TryParse(myarticleQtyDialog.Text, System.Globalization.NumberStyles.AllowDecimalPoint, Defs.LOCALE, out temp))
                    {
                        scannedarticle.Quantity = temp;
                    }
                    else
                    {
                        RunOnUiThread(() => Toast.MakeText(this, "Ogiltigt värde.", ToastLength.Long).Show());
                    }

                    if (favorite.Checked == true)
                    {
                        scannedarticle.Favorite = true;
                        // A checked box stores the article as a favorite in SQLite. An unchecked
                        // box removes nothing.
                        oController.AddorUpdateFavoriteToSqlite(scannedarticle);

                    }

                    // Records the current order template on the article before it is added, so the
                    // database row and the favorite belong to that template.
                    scannedarticle.Template = (int)Globals.Instance.CurrentOrderTemplate;

                    AddarticleToOrder(scannedarticle);
                }
            }
            catch (Exception error)
            {
                Android.Util.Log.Error("save scanned article in orderlist", error.Message);
            }
            finally
            {
                // The dialog is closed and disposed on every path, including after a failed save.
                myDialog.Dismiss();
                myDialog.Dispose();
            }
        }

        private void saveOrderLineButton_Click(object sender, EventArgs e)
        {
            SaveScanned();
        }

        private void cancelCreateOrderLine_Click(object sender, EventArgs e)
        {
            // Closes the dialog without changing scannedarticle or the order.
            if (myDialog != null)
            {
                myDialog.Dismiss();
                myDialog.Dispose();
            }
        }

        /// <summary>
        /// Either swaps the list of the existing adapter or creates and attaches a new one. A
        /// position of -1 means no scrolling. Once the first block has run the adapter exists, so
        /// the second block is skipped.
        /// </summary>
        private void RefreshListView(List<OrderLine> myOrderLines, int position)
        {
            //If theres an existing adapter (listview)
            if (listViewarticles.Adapter != null)
            {
                (listViewarticles.Adapter as OOrderEntryListViewAdapter).DataSource = myOrderLines;
                if (position != -1)
                    listViewarticles.SmoothScrollToPosition(position);
            }
            //Else theres no existing adapter to the listview
            if (listViewarticles.Adapter == null)
            {
                OOrderEntryListViewAdapter newAdapter = new OOrderEntryListViewAdapter(this, AdapterRowResourceId, myOrderLines);
                listViewarticles.Adapter = newAdapter;
                if (position != -1)
                    listViewarticles.SmoothScrollToPosition(position);
            }

        }

        /// <summary>
        /// Same rule for the grid. A newly created adapter is also kept in orderentryadapter.
        /// </summary>
        private void RefreshGridView(List<OrderLine> myOrderLines, int position)
        {
            if (gridViewarticles.Adapter == null)
            {
                orderentryadapter = new OOrderEntryGridViewAdapter(this, AdapterRowResourceId, myOrderLines);
                gridViewarticles.Adapter = orderentryadapter;
                if (position != -1)
                {
                    this.gridViewarticles.SmoothScrollToPosition(position);
                }
            }
            else
            {
                (gridViewarticles.Adapter as OOrderEntryGridViewAdapter).DataSource = myOrderLines;
                if (position != -1)
                    this.gridViewarticles.SmoothScrollToPosition(position);
            }
        }

        /// <summary>
        /// Shows only lines with a positive quantity: null, zero and negative quantities fail the
        /// comparison. For example, quantities 3, 0 and null leave only the line with 3. There is
        /// no scrolling in this mode.
        /// </summary>
        private void RefreshGridViewPreorderMode(List<OrderLine> myOrderLines)
        {
            //Filters out OrderLines with no quantity
            var orderLinesfiltered = myOrderLines.Where(x => x.QuantityOrdered > 0 && x.QuantityOrdered != null).ToList();
            if (gridViewarticles.Adapter == null)
            {
                orderentryadapter = new OOrderEntryGridViewAdapter(this, AdapterRowResourceId, orderLinesfiltered);
                gridViewarticles.Adapter = orderentryadapter;
            }
            //Update existing adapters dataSource
            else
            {
                (gridViewarticles.Adapter as OOrderEntryGridViewAdapter).DataSource = orderLinesfiltered;
            }
        }

        private void RefreshListViewPreorderMode(List<OrderLine> myOrderLines)
        {
            //Filters out OrderLines with no quantity
            var orderLinesfiltered = myOrderLines.Where(x => x.QuantityOrdered > 0 && x.QuantityOrdered != null).ToList();
            //If theres an existing adapter
            if (listViewarticles.Adapter != null)
            {
                (listViewarticles.Adapter as OOrderEntryListViewAdapter).DataSource = orderLinesfiltered;
            }
            //Check if adapter is null
            if (listViewarticles.Adapter == null)
            {
                OOrderEntryListViewAdapter newAdapter = new OOrderEntryListViewAdapter(this, AdapterRowResourceId, orderLinesfiltered);
                listViewarticles.Adapter = newAdapter;
            }
        }

        /// <summary>
        /// Redraws from the global list without reading SQLite. It branches on the orientation last
        /// stored in Globals, so in-panel edits appear at once.
        /// </summary>
        private void RefreshViewLocalData()
        {
            //If the data loaded is local, only refresh the view and adapter with the datasource
            if (Globals.Instance.ScreenOrientation == OrderEntryController.ScreenOrientation.Portrait)
            {
                if (preorderMode == false)
                    RefreshListView(Globals.Instance.CurrentOrderLines_OOrderEntry, -1);
                else
                    RefreshListViewPreorderMode(Globals.Instance.CurrentOrderLines_OOrderEntry);
            }
            else if (Globals.Instance.ScreenOrientation == OrderEntryController.ScreenOrientation.Landscape)
            {
                if (preorderMode == false)
                    RefreshGridView(Globals.Instance.CurrentOrderLines_OOrderEntry, -1);
                else
                    RefreshGridViewPreorderMode(Globals.Instance.CurrentOrderLines_OOrderEntry);
            }
        }

        /// <summary>
        /// Reloads from SQLite for the stored orientation. In preorder mode the preview variants
        /// are used, and the position is passed on for scrolling. When the stored orientation is
        /// neither value, nothing is refreshed.
        /// </summary>
        private void RefreshViewFromDB(int position)
        {
            //Check wich view should be visible
            if (Globals.Instance.ScreenOrientation == OrderEntryController.ScreenOrientation.Portrait)
            {
                if (preorderMode == false)
                    PopulateOrderFromDbPortrait(loadedOrderId, position);
                else
                    PopulateListViewPreviewOrder_Portrait(position);

            }
            else if (Globals.Instance.ScreenOrientation == OrderEntryController.ScreenOrientation.Landscape)
            {
                if (preorderMode == false)
                    PopulateOrderFromDbLandscape(loadedOrderId, position);
                else
                    PopulateListViewPreviewOrder_Landscape(position);
            }
        }

        private OrderEntryController.ScreenOrientation getScreenOrientationGlobal()
        {
            // Keeps Globals.Instance.ScreenOrientation in step with the device. For any other
            // configuration value the previous global value is returned unchanged.
            switch (this.Resources.Configuration.Orientation)
            {
                case Android.Content.Res.Orientation.Portrait:
                    Globals.Instance.ScreenOrientation = OrderEntryController.ScreenOrientation.Portrait;
                    break;
                case Android.Content.Res.Orientation.Landscape:
                    Globals.Instance.ScreenOrientation = OrderEntryController.ScreenOrientation.Landscape;
                    break;
                default:
                    break;
            }
            return Globals.Instance.ScreenOrientation;
        }

        /// <summary>
        /// Increases the selected line by one. Setting the text raises AfterTextChanged, so
        /// QuantityChanged_Txt also updates the global line, the row total and the totals. A null
        /// quantity stays null, and the text is not changed.
        /// </summary>
        private void addQuantityBtn_Click(object sender, EventArgs e)
        {
            int value = 1;

            OrderLine orderLine = Globals.Instance.CurrentOrder_OOrderEntry;
            var artqty = orderLine.QuantityOrdered + (decimal)value;

            if (artqty != null)
                artQty_PopUpTxt.Text = SVCultureInvaraint.ToStringCultureInfo(artqty);

            if (!String.IsNullOrEmpty(artQty_PopUpTxt.Text))
            {
                orderLine.QuantityOrdered = SVCultureInvaraint.ConvertToDecimalCultureInfo(artQty_PopUpTxt.Text);

                Globals.Instance.CurrentOrder_OOrderEntry = new OrderLine();
                Globals.Instance.CurrentOrder_OOrderEntry = orderLine;
            }

            Globals.Instance.IsDataChanged = true;
        }

        private void removeQuantityBtn_Click(object sender, EventArgs e)
        {
            OrderLine orderLine = Globals.Instance.CurrentOrder_OOrderEntry;

            // Lowered by one, but never below zero: a quantity of 0 stays 0 rather than becoming
            // -1.
            var artqty = orderLine.QuantityOrdered - 1;

            if (artqty < 0)
                artqty = 0;

            // Setting the text runs QuantityChanged_Txt, as in the add handler, before the line's
            // own quantity is set below.
            artQty_PopUpTxt.Text = SVCultureInvaraint.ToStringCultureInfo(artqty);
            if (!String.IsNullOrEmpty(artQty_PopUpTxt.Text))
            {
                orderLine.QuantityOrdered = SVCultureInvaraint.ConvertToDecimalCultureInfo(artQty_PopUpTxt.Text);

                Globals.Instance.CurrentOrder_OOrderEntry = new OrderLine();
                Globals.Instance.CurrentOrder_OOrderEntry = orderLine;
            }

            Globals.Instance.IsDataChanged = true;
        }

        /// <summary>
        /// Moves the text of the quantity field into the selected line and its copy in the global
        /// list. It recomputes the row total, redraws from local data and updates the totals. It
        /// does nothing until a line with an article number is selected.
        /// </summary>
        private void QuantityChanged_Txt(object sender, EventArgs e)
        {
            try
            {
                if (Globals.Instance.CurrentOrder_OOrderEntry != null && !string.IsNullOrEmpty(Globals.Instance.CurrentOrder_OOrderEntry.ArtNr))
                {
                    // When the text already equals the formatted quantity, as after
                    // PopulateEditLayoutWithNewData fills the field, nothing is marked as changed.
                    if (SVCultureInvaraint.ToStringCultureInfo(Globals.Instance.CurrentOrder_OOrderEntry.QuantityOrdered) != artQty_PopUpTxt.Text)
                    {
                        Globals.Instance.IsDataChanged = true;

                        if (!String.IsNullOrEmpty(artQty_PopUpTxt.Text))
                        {
                            Globals.Instance.CurrentOrder_OOrderEntry.QuantityOrdered = SVCultureInvaraint.ConvertToDecimalCultureInfo(artQty_PopUpTxt.Text);

                            // The global line is matched on both article number and
                            // GalbemexRowNumber, so two lines for the same article are edited
                            // separately. If no line matches, the next line throws, and the
                            // exception is logged by the catch below.
                            var orderLine = Globals.Instance.CurrentOrderLines_OOrderEntry.Where(x => x.ArtNr == Globals.Instance.CurrentOrder_OOrderEntry.ArtNr).Where(x => x.GalbemexRowNumber == Globals.Instance.CurrentOrder_OOrderEntry.GalbemexRowNumber).FirstOrDefault();
                            orderLine.QuantityOrdered = Globals.Instance.CurrentOrder_OOrderEntry.QuantityOrdered;
                            // The row total is recomputed by OrderHelper from the selected line
                            // and the new quantity, and stored on the global line.
                            orderLine.TotalSumma = OrderHelper.CalcRowTotalAfterChanged(Globals.Instance.CurrentOrder_OOrderEntry, Convert.ToDecimal(orderLine.QuantityOrdered));

                            RefreshViewLocalData();

                        }
                        else
                        {
                            // An emptied field sets the quantity to zero. This branch matches the
                            // global line on article number only, so the first line with that
                            // article is the one changed.
                            Globals.Instance.CurrentOrder_OOrderEntry.QuantityOrdered = (decimal)0;
                            Globals.Instance.CurrentOrderLines_OOrderEntry.Where(x => x.ArtNr == Globals.Instance.CurrentOrder_OOrderEntry.ArtNr).FirstOrDefault().QuantityOrdered = (decimal)0;

                            RefreshViewLocalData();
                        }
                    }

                    RunOnUiThread(() =>
                    {
                        SetOrdersTotalCountAndPrice();
                    });
                }
            }
            catch (Exception error)
            {
                // A missing matching line or an unreadable number ends here and is only logged.
                // The field keeps whatever was typed.
                Android.Util.Log.Error("QuantityEditTextChanged ", error.Message);
            }
        }

        /// <summary>
        /// Looks up the article, then opens the article info activity with the article, the stored
        /// line (or an empty string), the order id and a NONE-type scanner buffer holding the
        /// article barcode. When no article is found it shows a toast and starts nothing.
        /// </summary>
        private async Task GetarticleInfo(int lineid, string artnr)
        {
            scannerBuffer = ScannerBuffer.newInstance(BCType.NONE, Defs.ApplicationName.OrderOnline);

            var article = await ApplicationController.GetArticle(artnr);
            if (article == null)
            {
                RunOnUiThread(() => Toast.MakeText(this, "Ingen artikel hittades.", ToastLength.Long).Show());
                return;
            }

            var intent = new Intent(this, typeof(OrderEntryArticleInfoQuantity));

            scannerBuffer.OriginalBarcode = article.Barcode;

            // The quantity and row id of the selected line are put on the article so the info
            // activity opens on that line.
            article.Quantity = Convert.ToDecimal(Globals.Instance.CurrentOrder_OOrderEntry.QuantityOrdered);
            article.Id = Globals.Instance.CurrentOrder_OOrderEntry.Id;

            // The article JSON is produced here, so later changes to the article object in this
            // method are not part of this extra.
            var articleInfo = JsonConvert.SerializeObject(article);

            var orderline = SQLiteController.GetOrderLine(lineid);
            if (orderline != null)
            {
                article.Id = orderline.Id;
                // A server price that differs from GalbemexPrice is recorded there, and a line
                // without a price of its own takes it. For example, a line priced 90 with
                // GalbemexPrice 100 and a server price of 110 ends with GalbemexPrice 110, Price
                // 90 and CalculatedPrice 90, through the check below.
                if (article.Price != orderline.GalbemexPrice)
                {
                    orderline.GalbemexPrice = article.Price;
                    if (orderline.Price == null)
                    {
                        orderline.Price = article.Price;
                        orderline.CalculatedPrice = article.Price;
                    }
                }
                // When the line's own price differs from the recorded server price,
                // CalculatedPrice follows the line's price.
                if (orderline.Price != orderline.GalbemexPrice)
                {
                    orderline.CalculatedPrice = orderline.Price;
                }

                var orderLine = JsonConvert.SerializeObject(orderline);
                intent.PutExtra("orderLine", orderLine);
            }
            else
            {
                intent.PutExtra("orderLine", string.Empty);
            }
            intent.PutExtra("articleInfo", articleInfo);
            intent.PutExtra("orderId", loadedOrderId);
            intent.PutExtra("ScannerBuffer", JsonConvert.SerializeObject(scannerBuffer));

            StartActivity(intent);
        }

        /// <summary>
        /// Code for displaying built-in scanner.
        /// http://code.google.com/p/zxing/wiki/ScanningViaIntent
        /// </summary>
        private void textViewOrderEntryOrderStarScan_Click(object sender, EventArgs e)
        {
            // Starts an external scanner by intent action and asks for the listed formats with
            // request code 0. If no installed app handles the action, StartActivityForResult
            // throws and the toast shows the message.
            try
            {
                var intent = new Android.Content.Intent("com.google.zxing.client.android.SCAN");
                intent.PutExtra("SCAN_FORMATS", "EAN13, CODE_39,CODE_93,CODE_128,DATA_MATRIX,ITF,CODABAR");
                StartActivityForResult(intent, 0);
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => Toast.MakeText(this, "Misslyckades att starta kamera / scanner: " + ex.Message, ToastLength.Long).Show());
            }
        }

        /// <summary>
        /// Stores the article as an order line in SQLite, then queues a reload of the view on the
        /// UI thread, because FindBarcode calls this from its scan thread.
        /// </summary>
        private void AddarticleToOrder(Article art)
        {
            //The order created from search is saved in db by this function if not allready in DB
            oController.AddToOrderLineInDatabase(art, loadedOrderId, art.Quantity);

            // The count is taken before the reload. For example, with 5 rows shown it is 5, the
            // index the new row takes if the reload appends it, and the reload scrolls there. With
            // no adapter it is -1 and there is no scroll.
            var pos = GetAdapterCount();
            RunOnUiThread(() =>
            {
                RefreshViewFromDB(pos);
            });
        }

        /// <summary>
        /// Sets the id on the first line in the current view with the article's number. It uses the
        /// orientation field as last stored, not a fresh reading.
        /// </summary>
        private void SetIdToOrderLIne(int id, Article art)
        {
            if (orientation == OrderEntryController.ScreenOrientation.Landscape)
                (gridViewarticles.Adapter as OOrderEntryGridViewAdapter).DataSource.Where(x => x.ArtNr == art.ArtNr).FirstOrDefault().Id = id;
            else if (orientation == OrderEntryController.ScreenOrientation.Portrait)
            {
                (listViewarticles.Adapter as OOrderEntryListViewAdapter).DataSource.Where(x => x.ArtNr == art.ArtNr).FirstOrDefault().Id = id;
            }
        }

        /// <summary>
        /// Protrait: count rows in listView adapter.Data
        /// Landscape: count rows in gridView adapter.Data
        /// </summary>
        /// <returns>Return the count value</returns>
        private int GetAdapterCount()
        {
            // Stays -1 when no adapter is attached, and callers treat -1 as "do not scroll". Any
            // orientation other than portrait counts the grid.
            var cnt = -1;

            orientation = getScreenOrientationGlobal();

            if (orientation == OrderEntryController.ScreenOrientation.Portrait)
            {
                if (listViewarticles.Adapter != null)
                {
                    cnt = (listViewarticles.Adapter as OOrderEntryListViewAdapter)
                        .DataSource.Count;
                }
            }
            else
            {
                if (gridViewarticles.Adapter != null)
                {
                    cnt =
                        (gridViewarticles.Adapter as OOrderEntryGridViewAdapter)
                            .DataSource.Count;
                }
            }
            return cnt;
        }

        /// <summary>
        /// Action to be followed when clicking on the result array list art items
        /// </summary>
        /// <param name="article"></param>
        private void PerformarticleSelection(Article article)
        {

            try
            {
                Article art = article;
                int? orderId = OOApplication.OOApplicationData.Instance.LoadedGalbemexOrderData.ActiveOrderId;

                //Creates a new OrderLine and assign values on ordercreation
                OrderLine newOrderLine = new OrderLine()
                {
                    ArtNr = art.ArtNr,
                    OrderId = orderId != null ? orderId.Value : -1,
                    RowNumber = -1,
                    RowType = Defs.TypeOfRow.art,
                    Unit = art.Unit,
                    Weight = art.Weight,
                    QuantityOrdered = art.Quantity,
                    Description = art.Description,
                    Price = art.Price,
                    TextRow = art.TextRow
                };

                var articleCreated = oController.AddOrderLineToOrderInDatabase(newOrderLine);

                newOrderLine.Id = articleCreated;
            }
            catch (Exception err)
            {
                RunOnUiThread(() => Toast.MakeText(this, string.Format("Kunde inte lägga till orderrad."), ToastLength.Long).Show());
                Android.Util.Log.Error("OrderEntryarticleSearch.HandlearticleOnclick", err.Message);
            }
        }
        #endregion Methods

        protected override void OnNewIntent(Intent intent)
        {
            // Android calls OnResume after this, so the new order is loaded by the
            // RefreshViewFromDB call there, not here.
            base.OnNewIntent(intent);
            CreateOrderFromIntent(intent);
        }

        #region Override
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            base.OnCreateOptionsMenu(menu);

            this.MenuInflater.Inflate(Resource.Menu.ordermenu, menu);

            searchItem = menu.FindItem(Resource.Id.orderSearch);
            favoritesItem = menu.FindItem(Resource.Id.orderFavorites);
            homeItem = menu.FindItem(Resource.Id.orderHome);
            // The home item is hidden, so its case in OnOptionsItemSelected is only reached if
            // something makes it visible again.
            homeItem.SetVisible(false);

            return true;
        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            return base.OnPrepareOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            //Inherit menu items
            base.OnOptionsItemSelected(item);
            //Define menu intents
            int id = item.ItemId;
            // Every item returns true, even when it is not listed here.
            switch (id)
            {
                case Resource.Id.orderFavorites:
                    // Favorites and search both flush edits first, because the activities they
                    // open read the order lines from SQLite.
                    SaveAllCurrentOrderLinesSQLite();
                    var intentfavorites = new Intent(this, typeof(OrderEntrySortarticles));
                    StartActivity(intentfavorites);
                    break;

                case Resource.Id.orderSearch:
                    SaveAllCurrentOrderLinesSQLite();
                    var intent = new Intent(this, typeof(Logistik.Activities.OrderEntryarticleSearch));
                    intent.PutExtra("ActionClickState", "ActionClickState.AddToOrder");
                    intent.PutExtra("OrderActionState", Defs.OrderEntryActivities.LoadOrder.ToString());
                    StartActivity(intent);
                    break;

                case Resource.Id.kolligoodsmenu:
                    // The returned task is not awaited. The kolli lookup finishes after this
                    // handler has returned.
                    GetKolliForOrder();
                    break;

                case Resource.Id.orderAbout:
                    var intentabout = new Intent(this, typeof(Logistik.Activities.About));
                    StartActivity(intentabout);
                    break;

                case Resource.Id.orderConfiguration:
                    var intentconfig = new Intent(this, typeof(UserSettings));
                    StartActivity(intentconfig);
                    break;

                case Resource.Id.orderHome:
                    // The Logistik main view takes precedence when both server settings are on.
                    // When both are off, nothing happens.
                    if (Globals.Instance.ServerGeneralSettings.LogistikAppStatus)
                    {
                        var intentmain = new Intent(this, typeof(MainActivity));
                        StartActivity(intentmain);
                    }
                    else if (Globals.Instance.ServerGeneralSettings.OrderOnlineAppStatus)
                    {
                        var intentmain = new Intent(this, typeof(OrderEntryMainView));
                        StartActivity(intentmain);
                    }
                    break;

                case Android.Resource.Id.Home:
                    // The up arrow follows the same two-stage back logic: it closes the panel
                    // first, then asks before leaving the order.
                    this.OnBackPressed();
                    break;
            }

            return true;
        }

        private async Task GetKolliForOrder()
        {
            // Kolli are looked up by the order number shown in the header, so this needs a loaded
            // order.
            var response = await ApplicationController.GetKolliForOrder(orderNrText.Text);

            if (response != null && response.Count > 0)
            {
                // The kolli activity reads both globals: the kolli list and the current lines as
                // the articles to preview.
                Globals.Instance.ListOfArticlesPerKOlli = response;
                Globals.Instance.PreviewArticlesForKolli = Globals.Instance.CurrentOrderLines_OOrderEntry;
                var intent = new Intent(this, typeof(Logistik.Activities.OrderEntry.OrderEntryKolli));
                StartActivity(intent);
            }
            else
            {
                Toast.MakeText(this, "Det finns ingen kolli för order" + orderNrText.Text, ToastLength.Short).Show();
            }
        }

        private void ConfirmNavigation(Intent intent)
        {

            Android.App.AlertDialog.Builder builder = new AlertDialog.Builder(this);
            // Leaving deletes the local order. The dialog's negative button does the deletion, and
            // its positive button only closes the dialog.
            builder.SetTitle("Bekräfta borttagning av order");
            builder.SetMessage("Detta kommer ta bort ordern");

            builder.SetNegativeButton("Lämna order", delegate
            {
                try
                {
                    DismissOrder();
                    Finish();
                    builder.Dispose();
                }
                catch (Exception err)
                {
                    RunOnUiThread(() => Toast.MakeText(this, "Problem vid navigering.", ToastLength.Long).Show());
                    Android.Util.Log.Error("OrderEntryOrder.ConfirmTrash", err.Message);
                }
            });
            builder.SetPositiveButton("Tillbaka till order", delegate
            {
                builder.Dispose();
            });

            builder.Create().Show();
        }

        #endregion Override

        /// <summary>
        /// Switches between the full order and the preview of locally loaded lines, changing the
        /// cart icon with it. Edits are flushed first, because both views are rebuilt from SQLite.
        /// </summary>
        private void PreviewOrder()
        {
            SaveAllCurrentOrderLinesSQLite();

            if (editProdLayout.Visibility == ViewStates.Visible)
            {
                editProdLayout.Visibility = ViewStates.Gone;
            }

            var orientation = getScreenOrientationGlobal();

            if (orientation == OrderEntryController.ScreenOrientation.Portrait)
            {
                //shift to preordermode
                if (preorderMode == false)
                {
                    cartItem.SetIcon(Resource.Drawable.Goods16BluePreorder);
                    // The preview reloads from SQLite and replaces the global list with fresh
                    // copies of all stored lines.
                    PopulateListViewPreviewOrder_Portrait(-1);
                    preorderMode = true;
                }
                //pressed while in preordermode
                else if (preorderMode == true)
                {
                    cartItem.SetIcon(Resource.Drawable.Goods16);
                    PopulateOrderFromDbPortrait(loadedOrderId, -1);
                    preorderMode = false;
                }
            }
            else if (orientation == OrderEntryController.ScreenOrientation.Landscape)
            {
                //shift to preordermode when pressed
                if (preorderMode == false)
                {
                    preorderMode = true;
                    cartItem.SetIcon(Resource.Drawable.Goods16BluePreorder);
                    PopulateListViewPreviewOrder_Landscape(-1);
                }
                //pressed while in preordermode
                else if (preorderMode == true)
                {
                    cartItem.SetIcon(Resource.Drawable.Goods16);
                    PopulateOrderFromDbLandscape(loadedOrderId, -1);
                    preorderMode = false;
                }
            }
        }

        /// <summary>
        /// Clears the active order id so the next OnCreate does not resume this order. It then
        /// deletes the lines and the head from SQLite, and drops the kolli data kept for this
        /// order.
        /// </summary>
        private void DismissOrder()
        {
            OOApplication.OOApplicationData.Instance.LoadedGalbemexOrderData.ActiveOrderId = null;
            oController.RemoveOrderFromDatabase(loadedOrderId);
            SQLiteController.DeleteOrderHeadByOrderId(loadedOrderId);
            Globals.Instance.ListOfArticlesPerKOlli = null;
            Globals.Instance.PreviewArticlesForKolli = null;
        }

        /// <summary>
        /// Sends the locally stored order to the server. On success it optionally updates the
        /// customer, then runs the print and e-mail steps in order and shows a summary. On failure
        /// it shows a status dialog that offers to leave the order.
        /// </summary>
        public async void UpdateOrder()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                List<PrintingModel> listPrintModel = new List<PrintingModel>();
                //Save all orderlines in current database if data is changed in editmode
                if (Globals.Instance.IsDataChanged == true)
                {
                    // Unsaved edits are written first, because the server update below is sent by
                    // order id and the order is reloaded from SQLite.
                    SaveAllCurrentOrderLinesSQLite();
                }

                //Check current loaded order in SQlite then check collection to avoid sending 0 qty orderlines.
                //Display this toast if there is no order to send with quantity > 0

                Order order = oController.Get_Loaded_Order_FromDatabase(loadedOrderId);
                if (order == null)
                {
                    throw new Exception("No order was loaded for id" + loadedOrderId.ToString());
                }

                var currentOrderLines = order.OrderLines;

                if (currentOrderLines != null)
                {
                    Globals.Instance.CurrentOrderLines_OOrderEntry = currentOrderLines.ToList<OrderLine>();
                }

                // At least one line must have a positive quantity. For example, lines with 0 and
                // null give the hint toast and nothing is sent.
                if (Globals.Instance.CurrentOrderLines_OOrderEntry.Where(x => x.QuantityOrdered > 0).Any())
                {

                    if (WifiHelper.VerifyConnectionState(this))
                    {
                        // The dialog is created on the UI thread. The later calls to SetMessage
                        // rely on it having been shown first.
                        RunOnUiThread(() => StartProgressDialog("Behandlar order..."));

                        string custmessage = string.Empty;
                        string ordermessage = string.Empty;

                        try
                        {
                            OO4Service.CreateOrderResponse response = await ApplicationController.UpdateOrder(loadedOrderId);

                            // Success requires a state other than -1 and no error message. Any
                            // other response takes the failure branch below.
                            if (response.State != -1 && string.IsNullOrEmpty(response.ErrorMessage))
                            {
                                ordermessage = "Order " + response.Nr.ToString() + " är uppdaterad ";
                                sb.AppendLine(ordermessage);

                                RunOnUiThread(() =>
                                {
                                    progressDialog.SetMessage(sb.ToString());
                                });

                                // The customer update runs at most once per request. The flag is
                                // cleared afterwards, whatever the result.
                                if (OOApplication.OOApplicationData.Instance.LoadedGalbemexOrderData.UpdateCustomerWithOrderSave)
                                {
                                    var result = await ApplicationController.UpdateCustomer(order.OrderHead);

                                    if (result.State != -1)
                                    {
                                        custmessage = "Uppdatera kund -" + result.Message;
                                        sb.AppendLine("Uppdatera kund -" + result.Message);
                                    }
                                    else
                                    {
                                        custmessage = "Det gick inte att uppatera kund -" + result.Message;
                                        sb.AppendLine("Det gick inte att uppatera kund -" + result.Message);
                                    }

                                    RunOnUiThread(() =>
                                    {
                                        progressDialog.SetMessage(sb.ToString());
                                    });

                                    OOApplication.OOApplicationData.Instance.LoadedGalbemexOrderData.UpdateCustomerWithOrderSave = false;
                                }

                                // The six steps run one after another. Each appends its result to
                                // sb and its print models to listPrintModel, and the dialog shows
                                // the combined text after every step.
                                await OrderHelper.PrintOrderAck(order, sb, listPrintModel);

                                RunOnUiThread(() =>
                                {
                                    progressDialog.SetMessage(sb.ToString());
                                });

                                await OrderHelper.EmailOrderAck(order, sb, listPrintModel);

                                RunOnUiThread(() =>
                                {
                                    progressDialog.SetMessage(sb.ToString());
                                });

                                await OrderHelper.DeliveryNotePrint(order, sb, listPrintModel);

                                RunOnUiThread(() =>
                                {
                                    progressDialog.SetMessage(sb.ToString());
                                });

                                await OrderHelper.DeliveryNoteEmail(order, sb, listPrintModel);

                                RunOnUiThread(() =>
                                {
                                    progressDialog.SetMessage(sb.ToString());
                                });

                                await OrderHelper.PicklistPrint(order, sb, listPrintModel);

                                RunOnUiThread(() =>
                                {
                                    progressDialog.SetMessage(sb.ToString());
                                });

                                await OrderHelper.PicklistEmail(order, sb, listPrintModel);

                                RunOnUiThread(() =>
                                {
                                    progressDialog.SetMessage(sb.ToString());
                                });

                                RunOnUiThread(() =>
                                {
                                    DismissProgressDialog();
                                });

                                // The summary dialog gets the collected print models together with
                                // the order and customer messages, once the progress dialog has
                                // been dismissed.
                                PrintAndEmailDialogHelper dialogHelper = new PrintAndEmailDialogHelper();

                                RunOnUiThread(() =>
                                {
                                    dialogHelper.DisplayPrintEmailDialog(this, order, listPrintModel, ordermessage, custmessage);
                                });
                            }

                            else
                            {
                                RunOnUiThread(() => DismissProgressDialog());
                                // The failure text includes the order number from the response,
                                // and the status dialog lets the user keep or leave the order.
                                sb.Append("Något gick fel,kunde inte uppdatera order " + response.Nr.ToString());

                                RunOnUiThread(() => displayOrderStatusdialog("Info", sb.ToString()));
                            }

                        }
                        catch (Exception err)
                        {
                            // A server or print step error shows only its message. The finally
                            // block below still closes the progress dialog.
                            RunOnUiThread(() => Toast.MakeText(this, err.Message, ToastLength.Short).Show());
                        }

                    }
                    else
                    {
                        RunOnUiThread(() => Toast.MakeText(this, "Kunde inte spara order i Galbemex, anslutningen kunde inte upprättas.", ToastLength.Long).Show());
                    }
                }
                else
                {
                    // This runs before the first await, so it is still on the click's UI thread
                    // and needs no RunOnUiThread.
                    Toast.MakeText(this, "Välj antal för artiklar innan du väljer att spara order.", ToastLength.Long).Show();
                }
            }
            catch (Exception err)
            {
                RunOnUiThread(() => Toast.MakeText(this, string.Format("Fel uppstod när order skulle sparas: {0}", err.Message), ToastLength.Long).Show());
                Android.Util.Log.Error("OrderEntryOrder.SaveOrderToGalbemex", err.Message);
            }
            finally
            {
                // Runs on every exit. DismissProgressDialog checks for null, so it is also safe
                // when no dialog was started.
                DismissProgressDialog();
            }
        }

        private void StartProgressDialog(string message)
        {
            if (progressDialog != null)
                progressDialog = null;
            progressDialog = new ProgressDialog(this, 1);
            // ProgressDialog.Show both creates and shows the dialog. Its result replaces the
            // instance built on the line above.
            progressDialog = ProgressDialog.Show(this, "Vänligen vänta...", message, true);
        }

        private void DismissProgressDialog()
        {
            if (progressDialog != null)
            {
                // The dismiss is posted from a new thread, so it happens later on the UI thread.
                // The field keeps its reference, so later calls dismiss the same dialog again.
                Thread thread = new Thread(() =>
                {
                    RunOnUiThread(() => { progressDialog.Dismiss(); });
                });
                thread.Start();
            }
        }

        /// <summary>
        /// Fills the edit panel from the line at position in the adapter for the stored orientation
        /// field, and makes that line the global selection. The field is not read again here, so it
        /// must match the visible view.
        /// </summary>
        private void PopulateEditLayoutWithNewData(int position)
        {
            #region This populates my EditProduct Layout
            if (orientation == OrderEntryController.ScreenOrientation.Portrait)
            {
                var orderline = (listViewarticles.Adapter as OOrderEntryListViewAdapter).DataSource[position];
                if (orderline != null)
                {
                    // Article rows get the full panel with quantity and price. Other rows, such as
                    // text rows, show only their description across the full width.
                    if (orderline.RowType == Defs.TypeOfRow.art)
                    {
                        Globals.Instance.CurrentOrder_OOrderEntry = new OrderLine();
                        Globals.Instance.CurrentOrder_OOrderEntry = orderline;

                        editProdLayout.Visibility = ViewStates.Visible;

                        layoutnew.Visibility = ViewStates.Visible;
                        artNamePopUpTxt.Visibility = ViewStates.Visible;
                        art_nr_Label_Txt.Text = "Artnr:";
                        var param = artNamePopUpTxt.LayoutParameters;
                        param.Width = ViewGroup.LayoutParams.WrapContent;
                        param.Height = ViewGroup.LayoutParams.WrapContent;
                        artNamePopUpTxt.SetTextSize(Android.Util.ComplexUnitType.Dip, 18);
                        artNamePopUpTxt.LayoutParameters = param;
                        artNamePopUpTxt.Text = Globals.Instance.CurrentOrder_OOrderEntry.Description;

                        artNr_PopUpTxt.Text = Globals.Instance.CurrentOrder_OOrderEntry.ArtNr;

                        // Setting the text raises AfterTextChanged, but the comparison in
                        // QuantityChanged_Txt finds the value unchanged and does nothing.
                        artQty_PopUpTxt.Text = SVCultureInvaraint.ToStringCultureInfo(Globals.Instance.CurrentOrder_OOrderEntry.QuantityOrdered);

                        if (Globals.Instance.CurrentOrder_OOrderEntry.Price != null)
                        {
                            priceLayout.Visibility = ViewStates.Visible;

                            artPrice_PopUpTxt.Text = SVCultureInvaraint.ToStringCultureInfo(Globals.Instance.CurrentOrder_OOrderEntry.Price);

                            // A discount is shown unless it is a new-price type. For example, 10
                            // as a percentage reads "| Rabatt:10%", and as currency it gets the
                            // "(valuta)" suffix.
                            if (Globals.Instance.CurrentOrder_OOrderEntry.Discount != null && Globals.Instance.CurrentOrder_OOrderEntry.DiscountType != Helpers.OrderHelper.DiscountModel.DiscountType.NewPrice)
                            {
                                StringBuilder discounttext = new StringBuilder();
                                discounttext.Append("| Rabatt:");
                                discounttext.Append(SVCultureInvaraint.ToStringCultureInfo(Globals.Instance.CurrentOrder_OOrderEntry.Discount));

                                switch (Globals.Instance.CurrentOrder_OOrderEntry.DiscountType)
                                {
                                    case Helpers.OrderHelper.DiscountModel.DiscountType.Percentage:
                                        discounttext.Append("%");
                                        break;

                                    case Helpers.OrderHelper.DiscountModel.DiscountType.Currency:
                                        discounttext.Append("(valuta)");
                                        break;
                                }

                                discountTxt.Text = discounttext.ToString();
                            }
                            else
                            {
                                discountTxt.Text = string.Empty;
                            }

                            // A unit is appended as " /" plus the unit. An empty unit leaves the
                            // previous text in place.
                            if (!String.IsNullOrEmpty(Globals.Instance.CurrentOrder_OOrderEntry.Unit))
                                artUnit_PopUpTxt.Text = " /" + Globals.Instance.CurrentOrder_OOrderEntry.Unit;

                            artValutaPopUpTxt.Visibility = ViewStates.Gone;

                        }
                        else
                        {
                            priceLayout.Visibility = ViewStates.Gone;
                            totalPriceLayout.Visibility = ViewStates.Gone;
                        }
                    }
                    else
                    {
                        // The selection is not changed in this branch. The click handlers set the
                        // global selection before calling this method.
                        editProdLayout.Visibility = ViewStates.Visible;
                        var param = artNamePopUpTxt.LayoutParameters;
                        param.Width = ViewGroup.LayoutParams.MatchParent;
                        param.Height = ViewGroup.LayoutParams.WrapContent;
                        artNamePopUpTxt.SetTextSize(Android.Util.ComplexUnitType.Dip, 16);
                        artNamePopUpTxt.LayoutParameters = param;
                        artNamePopUpTxt.Text = Globals.Instance.CurrentOrder_OOrderEntry.Description + "\n";
                        artNr_PopUpTxt.Text = string.Empty;
                        art_nr_Label_Txt.Text = string.Empty;

                        layoutnew.Visibility = ViewStates.Gone;
                        priceLayout.Visibility = ViewStates.Gone;
                        totalPriceLayout.Visibility = ViewStates.Gone;
                    }
                }
            }
            else
            {
                // In landscape only article rows open the panel. For any other row the panel keeps
                // its current state.
                var orderline = (gridViewarticles.Adapter as OOrderEntryGridViewAdapter).DataSource[position];
                if (orderline != null && orderline.RowType == Defs.TypeOfRow.art)
                {
                    Globals.Instance.CurrentOrder_OOrderEntry = new OrderLine();
                    Globals.Instance.CurrentOrder_OOrderEntry = orderline;

                    editProdLayout.Visibility = ViewStates.Visible;

                    layoutnew.Visibility = ViewStates.Gone;
                    artNamePopUpTxt.Text = Globals.Instance.CurrentOrder_OOrderEntry.Description;

                    artNr_PopUpTxt.Text = Globals.Instance.CurrentOrder_OOrderEntry.ArtNr;

                    artQty_PopUpTxt.Text = SVCultureInvaraint.ToStringCultureInfo(Globals.Instance.CurrentOrder_OOrderEntry.QuantityOrdered);

                    if (Globals.Instance.CurrentOrder_OOrderEntry.Price != null)
                    {
                        priceLayout.Visibility = ViewStates.Visible;

                        artPrice_PopUpTxt.Text = SVCultureInvaraint.ToStringCultureInfo(Globals.Instance.CurrentOrder_OOrderEntry.Price);

                        // Landscape shows the discount only when it is above zero, while portrait
                        // shows any non-null discount.
                        if (Globals.Instance.CurrentOrder_OOrderEntry.Discount > 0 && Globals.Instance.CurrentOrder_OOrderEntry.DiscountType != Helpers.OrderHelper.DiscountModel.DiscountType.NewPrice)
                        {

                            StringBuilder discounttext = new StringBuilder();
                            discounttext.Append("| Rabatt:");
                            discounttext.Append(SVCultureInvaraint.ToStringCultureInfo(Globals.Instance.CurrentOrder_OOrderEntry.Discount));

                            switch (Globals.Instance.CurrentOrder_OOrderEntry.DiscountType)
                            {
                                case Helpers.OrderHelper.DiscountModel.DiscountType.Percentage:
                                    discounttext.Append("%");
                                    break;

                                case Helpers.OrderHelper.DiscountModel.DiscountType.Currency:
                                    discounttext.Append("(valuta)");
                                    break;
                            }

                            discountTxt.Text = discounttext.ToString();
                        }
                        else
                        {
                            discountTxt.Text = string.Empty;
                        }
                        if (!String.IsNullOrEmpty(Globals.Instance.CurrentOrder_OOrderEntry.Unit))
                            artUnit_PopUpTxt.Text = " /" + Globals.Instance.CurrentOrder_OOrderEntry.Unit;

                        artValutaPopUpTxt.Visibility = ViewStates.Gone;

                    }
                    else
                    {
                        priceLayout.Visibility = ViewStates.Gone;
                        totalPriceLayout.Visibility = ViewStates.Gone;
                    }
                }
            }
            #endregion Populate edit

        }

        /// <summary>
        /// Called before a new row is selected. It stores the line being left and copies its
        /// quantity, text row and total into the global line with the same article number and
        /// GalbemexRowNumber. It only runs when the dirty flag is set.
        /// </summary>
        private void SaveOrderLineinSQLiteAfterChanged()
        {
            if (Globals.Instance.IsDataChanged == true)
            {
                //Edit locally saved and updated version of current orderline if changed in edit mode
                if (Globals.Instance.CurrentOrder_OOrderEntry != null && !string.IsNullOrEmpty(Globals.Instance.CurrentOrder_OOrderEntry.ArtNr))
                {
                    oController.UpdateOrderLineInDatabase(Globals.Instance.CurrentOrder_OOrderEntry);
                    // Cleared right after this one line is stored, so a later full save skips the
                    // list unless something marks it again.
                    Globals.Instance.IsDataChanged = false;

                    //Update and save the list with latest current article orderline if data is changed
                    OrderLine currentorderline = Globals.Instance.CurrentOrderLines_OOrderEntry
                        .Where(x => x.ArtNr == Globals.Instance.CurrentOrder_OOrderEntry.ArtNr)
                        .Where(x => x.GalbemexRowNumber == Globals.Instance.CurrentOrder_OOrderEntry.GalbemexRowNumber)
                        .FirstOrDefault();

                    currentorderline.QuantityOrdered = Globals.Instance.CurrentOrder_OOrderEntry.QuantityOrdered;
                    currentorderline.TextRow = Globals.Instance.CurrentOrder_OOrderEntry.TextRow;
                    currentorderline.TotalSumma = Globals.Instance.CurrentOrder_OOrderEntry.TotalSumma;
                }
            }
        }

        private void SaveAllCurrentOrderLinesSQLite()
        {
            try
            {
                if (Globals.Instance.IsDataChanged == true)
                {
                    // The whole global list is written in one call. On success the flag is
                    // cleared, and on failure it is set again so the next call retries.
                    oController.UpdateOrderLineInDatabases(Globals.Instance.CurrentOrderLines_OOrderEntry);
                }

                Globals.Instance.IsDataChanged = false;
            }
            catch (Exception err)
            {
                Android.Util.Log.Error("Error while saving orderLines in SQLite", err.Message);
                Globals.Instance.IsDataChanged = true;
            }
        }

        private void ListView_Item_Click(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                var pos = e.Position;
                // The highlight is posted to the UI thread. Pending edits of the line being left are
                // saved, then the tapped line is selected and the panel refilled.
                RunOnUiThread(() => (listViewarticles.Adapter as OOrderEntryListViewAdapter).SetActiveBackground(pos));

                // Read before the save below so that SaveOrderLineinSQLiteAfterChanged still sees
                // the line being left as the global selection.
                var orderlines = (listViewarticles.Adapter as OOrderEntryListViewAdapter).DataSource;
                var selectedOrderItem = orderlines[e.Position];
                SaveOrderLineinSQLiteAfterChanged();
                Globals.Instance.CurrentOrder_OOrderEntry = selectedOrderItem;

                PopulateEditLayoutWithNewData(e.Position);
            }
            catch (Exception err)
            {
                Android.Util.Log.Error("", err.Message);
            }
        }

        private void ListView_LongItemClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {

        }

        private void GridViewOrderEntryOrderLines_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                //Set the background of selected view to see what row is being perfomed
                var pos = e.Position;
                // The highlight is posted to the UI thread. Pending edits of the line being left
                // are then saved before the tapped line becomes the selection.
                RunOnUiThread(() => (gridViewarticles.Adapter as OOrderEntryGridViewAdapter).SetActiveBackground(pos));

                var datasource = (gridViewarticles.Adapter as OOrderEntryGridViewAdapter).DataSource;
                var selectedOrderItem = datasource[e.Position];
                // Must run before the assignment below, because it writes the line that is still
                // the global selection.
                SaveOrderLineinSQLiteAfterChanged();
                Globals.Instance.CurrentOrder_OOrderEntry = selectedOrderItem;

                PopulateEditLayoutWithNewData(e.Position);
            }
            catch (Exception err)
            {
                Android.Util.Log.Error("", err.Message);
            }
        }

        private void GridView_LongItemClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            try
            {
                // The dialog is built on the UI thread. Errors from building it do not reach this
                // catch, because the call only posts the work.
                RunOnUiThread(() => { showTextRowsDialog(e); });
            }
            catch (Exception err)
            {
                Android.Util.Log.Error("GridViewLOngClick", err.Message);
            }
        }

        private void tempListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// Shows only lines whose save state is local-loaded or DecideForMe, each as a new copy.
        /// The global list is rebuilt from all stored lines as separate copies, so the grid and the
        /// global list do not share line objects here.
        /// </summary>
        private void PopulateListViewPreviewOrder_Landscape(int position)
        {
            //wanted in preorderMode. no emptylines
            Logistik.Models.OrderEntry.Order order = SQLiteController.GetOrder(loadedOrderId);
            var olines = order.OrderLines.Where(x => x.LineSaveState == Defs.LineSaveStates.Row_IsLocalDataLoaded || x.LineSaveState == Defs.LineSaveStates.DecideForMe).ToList();

            //Creation of orderLines in views globalcollection of orderlines
            List<OrderLine> templist = new List<OrderLine>();

            foreach (var line in order.OrderLines)
            {
                if (line.LineSaveState == Defs.LineSaveStates.Row_IsLocalDataLoaded || line.LineSaveState == Defs.LineSaveStates.DecideForMe)
                {
                    templist.Add(new OrderLine()
                    {
                        Id = line.Id,
                        OrderId = line.OrderId,
                        ArtNr = line.ArtNr,
                        Description = line.Description,
                        QuantityOrdered = line.QuantityOrdered,
                        CalculatedPrice = line.CalculatedPrice,
                        Price = line.Price,
                        TotalSumma = line.TotalSumma,
                        Unit = line.Unit,
                        TextRow = line.TextRow,
                        RowType = line.RowType,
                        Currency = line.Currency,
                        GroupNr = line.GroupNr,
                        GroupName = line.GroupName,
                        Weight = line.Weight,
                        KolliNr = line.KolliNr
                    });
                }
            }
            // Must come before the grid refresh so that totals and local redraws read the reloaded
            // lines.
            RepopulateGlobalOrderLines(order);
            //pass collection for adapterlist and datalist
            RefreshGridView(templist, position);
        }

        /// <summary>
        /// Portrait preview: the same filtering and copying as the landscape version, shown in the
        /// list view.
        /// </summary>
        private void PopulateListViewPreviewOrder_Portrait(int position)
        {
            //wanted in preorderMode. no emptylines
            Logistik.Models.OrderEntry.Order order = SQLiteController.GetOrder(loadedOrderId);
            var olines = order.OrderLines.Where(x => x.LineSaveState == Defs.LineSaveStates.Row_IsLocalDataLoaded || x.LineSaveState == Defs.LineSaveStates.DecideForMe).ToList();

            //Creation of orderLines in views globalcollection of orderlines
            List<OrderLine> templist = new List<OrderLine>();
            foreach (var line in order.OrderLines)
            {
                if (line.LineSaveState == Defs.LineSaveStates.Row_IsLocalDataLoaded || line.LineSaveState == Defs.LineSaveStates.DecideForMe)
                {
                    templist.Add(new OrderLine()
                    {
                        Id = line.Id,
                        OrderId = line.OrderId,
                        ArtNr = line.ArtNr,
                        Description = line.Description,
                        QuantityOrdered = line.QuantityOrdered,
                        Price = line.Price,
                        CalculatedPrice = line.CalculatedPrice,
                        TotalSumma = line.TotalSumma,
                        Unit = line.Unit,
                        TextRow = line.TextRow,
                        RowType = line.RowType,
                        Currency = line.Currency,
                        GroupNr = line.GroupNr,
                        GroupName = line.GroupName,
                        Weight = line.Weight,
                        KolliNr = line.KolliNr
                    });
                }
            }
            RepopulateGlobalOrderLines(order);
            //pass collection for adapterlist and datalist
            RefreshListView(templist, position);
        }

        /// <summary>
        /// Replaces the global list with new line objects built from the stored order, using the
        /// order's id as OrderId.
        /// </summary>
        private static void RepopulateGlobalOrderLines(Logistik.Models.OrderEntry.Order o)
        {
            Globals.Instance.CurrentOrderLines_OOrderEntry = new List<OrderLine>();
            foreach (var line in o.OrderLines)
            {
                Globals.Instance.CurrentOrderLines_OOrderEntry.Add(new OrderLine()
                {
                    ArtNr = line.ArtNr,
                    Description = line.Description,
                    Price = line.Price,
                    CalculatedPrice = line.CalculatedPrice,
                    TotalSumma = line.TotalSumma,
                    QuantityOrdered = line.QuantityOrdered,
                    Unit = line.Unit,
                    OrderId = o.Id,
                    Id = line.Id,
                    TextRow = line.TextRow,
                    RowType = line.RowType,
                    Currency = line.Currency,
                    GroupNr = line.GroupNr,
                    GroupName = line.GroupName,
                    Weight = line.Weight,
                    KolliNr = line.KolliNr
                });
            }
        }

        /// <summary>
        /// Loads the full order for portrait. A missing order shows a toast and finishes the
        /// activity. Otherwise it fills the header and shows the lines.
        /// </summary>
        private void PopulateOrderFromDbPortrait(int orderid, int position)
        {
            Order order = oController.Get_Loaded_Order_FromDatabase(orderid);
            if (order == null)
            {
                Toast.MakeText(this, "No order was loaded for id" + loadedOrderId.ToString(), ToastLength.Short).Show();
                this.Finish();
                return;
            }
            customerName.Text = order.CustomerName;
            customerNumber.Text = order.CustomerNumber;
            orderNrText.Text = order.OrderNr;

            var orderLines = order.OrderLines;
            if (orderLines != null)
            {
                // ToList makes a new list of the same line objects. Field edits show in both the
                // view and the global list, but adding to one list does not add to the other.
                Globals.Instance.CurrentOrderLines_OOrderEntry = orderLines.ToList<OrderLine>();
                RefreshListView(orderLines, position);
            }

            // Storing the id makes a later OnCreate resume this order. The dirty flag is cleared
            // because the view now matches SQLite.
            OOApplication.OOApplicationData.Instance.LoadedGalbemexOrderData.ActiveOrderId = order.Id;
            Globals.Instance.IsDataChanged = false;
        }

        /// <summary>
        /// Landscape version of the full load, with the same missing-order handling.
        /// </summary>
        private void PopulateOrderFromDbLandscape(int orderId, int position)
        {
            Order order = oController.Get_Loaded_Order_FromDatabase(orderId);
            if (order == null)
            {
                Toast.MakeText(this, "No order was loaded for id" + loadedOrderId.ToString(), ToastLength.Short).Show();
                this.Finish();
                return;
            }

            customerName.Text = order.CustomerName;
            customerNumber.Text = order.CustomerNumber;
            orderNrText.Text = order.OrderNr;

            var orderLines = order.OrderLines;
            if (orderLines != null)
            {
                Globals.Instance.CurrentOrderLines_OOrderEntry = orderLines.ToList<OrderLine>();
                // The grid gets its own list of the same line objects, separate from the global
                // list set above.
                RefreshGridView(orderLines.ToList<OrderLine>(), position);
            }

            OOApplication.OOApplicationData.Instance.LoadedGalbemexOrderData.ActiveOrderId = order.Id;
            Globals.Instance.IsDataChanged = false;
        }

        /// <summary>
        /// Redraws from the global list and marks it clean without writing it, so any unsaved edits
        /// are no longer flagged.
        /// </summary>
        private void PopulateView_Portrait_LocalData()
        {
            RefreshListView(Globals.Instance.CurrentOrderLines_OOrderEntry, -1);

            Globals.Instance.IsDataChanged = false;
        }

        private void PopulateView_Landscape_LocalData()
        {
            RefreshGridView(Globals.Instance.CurrentOrderLines_OOrderEntry, -1);
            Globals.Instance.IsDataChanged = false;

        }

        /// <summary>
        /// Reads the order and customer JSON from the intent, copies delivery date, customer name
        /// and number from the order head, then stores the order. The returned id becomes both
        /// loadedOrderId and the active order id. A missing order is logged and shown as a toast,
        /// and loadedOrderId is left unchanged.
        /// </summary>
        private void CreateOrderFromIntent(Intent intent)
        {
            try
            {
                //Create order from json in extra delivered by intent
                string json = intent.GetStringExtra(Defs.INPUT_ORDERENTRY_ORDER);
                Logistik.Models.OrderEntry.View.Customer customer = Logistik.Models.OrderEntry.View.Customer.CreateFromJSON(intent.GetStringExtra(Defs.INPUT_ORDERENTRYORDER_CUSTOMER));
                //json is a Ooorder, the view model from create order in OO4Serivice
                Order newOrder = Order.CreateFromJSON(json);

                //set loaded orderlines as the globallines
                if (newOrder != null)
                {
                    newOrder.DeliveryDate = newOrder.OrderHead.levdatum;
                    newOrder.CustomerName = newOrder.OrderHead.kundnamn;
                    newOrder.CustomerNumber = newOrder.OrderHead.kundnr;

                    OOApplication.OOApplicationData.Instance.OrderData.CurrentOOCustomer = customer;
                    // The global list is set to the order's lines before the save, so it holds
                    // lines before their database ids are known. The next full load replaces it.
                    Globals.Instance.CurrentOrderLines_OOrderEntry = newOrder.OrderLines;

                    int returnOrderId = oController.SaveLoadedOrderInDatabaseUsingStrategy(newOrder);
                    loadedOrderId = returnOrderId;

                    OOApplication.OOApplicationData.Instance.LoadedGalbemexOrderData.ActiveOrderId = returnOrderId;
                }
                else
                {
                    throw new Exception("Saknar uppgifter för att skapa order");
                }
            }
            catch (Exception err)
            {
                Android.Util.Log.Error("OrderEntryOrder.CreateOrderFromIntent", err.Message);
                RunOnUiThread(() => Toast.MakeText(this, "Kunde inte skapa order", ToastLength.Long).Show());
            }
        }

        private void SetOrdersTotalCountAndPrice()
        {
            // Sum skips null quantities, so quantities 2, null and 3 show 5. A null row total
            // counts as zero in the price total.
            ordersArticleCountTxt.Text = SVCultureInvaraint.ToStringCultureInfo(Globals.Instance.CurrentOrderLines_OOrderEntry.Sum(x => x.QuantityOrdered));
            orderTotalPriceTxt.Text = SVCultureInvaraint.ToStringCultureInfo(Globals.Instance.CurrentOrderLines_OOrderEntry.Sum(x => x.TotalSumma.GetValueOrDefault(decimal.Zero)));
            orderTotalCurrenctTxt.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Searches the server by barcode only and swaps the temporary result list in for the order
        /// list. It returns 1 when results are shown and 0 when there is no network or the search
        /// fails. The temporary list is only bound in portrait.
        /// </summary>
        public async Task<int> PerformSearch(string val)
        {
            try
            {
                if (WifiHelper.VerifyConnectionState(this))
                {
                    var fieldsToSearch = OO4Service.SearchArticleFields.Barcode;
                    var articles = await aController.SearchArticlesAsync(val, fieldsToSearch);

                    tempartListView.Visibility = ViewStates.Visible;
                    listViewarticles.Visibility = ViewStates.Gone;

                    var adapter = new OOrderEntryRowWithButtonsAdapter(this, Resource.Layout.OrderEntryOrderLoaded_TempList, articles.ToList());
                    tempartListView.Adapter = adapter;
                    tempartListView.ItemsCanFocus = true;

                    return 1;
                }
                else
                {
                    RunOnUiThread(() => Toast.MakeText(this, "Ingen nätverksanslutning aktiv!", ToastLength.Long).Show());
                }
            }
            catch (Exception err)
            {
                RunOnUiThread(() => Toast.MakeText(this, "Problem med att söka artiklar", ToastLength.Long).Show());
                Android.Util.Log.Error("OrderEntryarticleSearch.PerformSearch", err.Message);
            }
            return 0;
        }
    }
}
