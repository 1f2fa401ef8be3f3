/*
 * Builds an order on an Android screen: it creates or reopens an order stored in the local
 * database and lists its lines in a list (portrait) or a grid (landscape). The user can then
 * change quantities, add text rows, scan or search articles, preview the order and submit it.
 * Order lines are kept in step in three places: the local database, the shared list
 * Globals.Instance.CurrentOrderLines_OOrderEntry and the adapter's DataSource, with
 * Globals.Instance.CurrentOrder_OOrderEntry as the selected line and IsDataChanged marking edits
 * not yet saved. Screen orientation picks the layout and decides which view and adapter every
 * handler reads, and preorderMode switches between the full order and a filtered preview. Most
 * edits change memory first and are written by SaveAllCurrentOrderLinesSQLite before leaving,
 * rotating or submitting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using Newtonsoft.Json;
using Logistik;
using Logistik.Models.OrderEntry.View;
using Logistik.Models;
using Logistik.Adapters;
using Logistik.Barcode;
using Logistik.Controllers;
using Logistik.Helpers;
using Logistik.Models.OrderEntry;
using static Logistik.Helpers.OrderHelper;

using SE.DPAB.ScannerLib;
using Android.Provider;
using Android.Support.V4.Widget;
using Java.Util;
using Android.Webkit;
using Android.Graphics;
using System.Threading;
using OrderEntry = Logistik.Models.OrderEntry;

namespace Logistik
{

    /// <summary>
    /// Scanner input arrives through the OnBarcode event inherited from BarcodeActivity, which
    /// OnCreate subscribes to only after the first load of the lines.
    /// </summary>
    [Activity(Label = "Skapa order")]
    public class OrderEntryCreateOrder : BarcodeActivity
    {
        /// <summary>
        /// Passed as the row layout id to every order-line adapter this activity creates, in both
        /// orientations.
        /// </summary>
        const int orderLineAdapterResourceId = 2131427369;

        /// <summary>
        /// Local database id of the order being edited. It is -1 until OnCreate takes it from
        /// ActiveOrderId or from CreateOrderFromIntent, and it stays -1 if neither of them supplies
        /// one.
        /// </summary>
        int loadedOrderId;
        /// <summary>
        /// True while the preview is shown. The views then hold only lines filtered by save state,
        /// and the edit panel indexes the adapter instead of the shared list. PreviewOrder toggles
        /// it, and it survives recreation through the saved-state bundle.
        /// </summary>
        bool preorderMode;
		/// <summary>
		/// Gate for FindBarcode. It is cleared when handling of a scan starts and set again in its
		/// finally block, so a scan that arrives meanwhile only shows a short notice and is
		/// dropped.
		/// </summary>
		bool allowscan = true;

		//Landscape and Portrait labels    
		TextView customerName, customerNumber, customerLabel, art_nr_Label_Txt, artNr_PopUpTxt, artNamePopUpTxt, artPrice_PopUpTxt, artTextRowLabel, artTextRowText, artUnit_PopUpTxt, artValutaPopUpTxt, artTotalPrice_PopUpTxt;
        TextView orderNrLabel, orderNrText;
        TextView discountTxt, ordersArticleCountTxt, orderTotalPriceTxt, orderTotalCurrenctTxt;
        ImageButton addQtyBtn, removeQtyBtn;
        GridView gridViewarticles;
        ListView listViewarticles, tempartListView;
        CheckBox favorite;
        EditText artQty_PopUpTxt, myarticleQtyDialog;
        LinearLayout editProdLayout;
        LinearLayout totalPriceLayout;

        LinearLayout layoutnew, priceLayout;

        RelativeLayout informationLayout;

        /// <summary>
        /// Menu items cached in OnCreateOptionsMenu. The icon of cartItem is swapped by
        /// OnPrepareOptionsMenu and PreviewOrder to show which mode a tap switches to.
        /// </summary>
        IMenuItem cartItem, searchItem, favoritesItem, homeItem;

        /// <summary>
        /// The one dialog currently open: quantity, long-click, text row or question. Each opener
        /// disposes or drops the previous one, and the closing handlers set it back to null.
        /// </summary>
        Dialog myDialog;
        /// <summary>
        /// Article found by the last scan. FindBarcode fills it, and the dialog, no-dialog and
        /// SaveScanned paths read it afterwards.
        /// </summary>
        OrderEntry.View.Article scannedarticle;
        /// <summary>
        /// Grid adapter kept when RefreshGridView or the landscape preview refresh creates one.
        /// Other code reaches the grid adapter through gridViewarticles.Adapter.
        /// </summary>
        OOrderEntryGridViewAdapter orderentryadapter;

        /// <summary>
        /// aController serves PerformSearch; the scan path and the submit create their own
        /// ApplicationController instances.
        /// </summary>
        ApplicationController aController;
        OrderEntryController oController;
        /// <summary>
        /// Orientation seen at the last getScreenOrientationGlobal call.
        /// PopulateEditLayoutWithNewData and the no-dialog scan path branch on it.
        /// </summary>
        OrderEntryController.ScreenOrientation orientation;
        /// <summary>
        /// Describes the last scan: its barcode type, the code used for the lookup and the QUANTITY
        /// item that scan handling adds to a line. It is also serialized into the intent of the
        /// article-info activity.
        /// </summary>
        ScannerBuffer scannerBuffer;
        /// <summary>
        /// Output slots filled by the parser checks in FindBarcode.
        /// </summary>
        EANParser ep;
        AiParser ai;

        /// <summary>
        /// Sets up the screen in a fixed order: decide which order to show, pick the layout for the
        /// current orientation, wire the views, load the lines from the database, then subscribe to
        /// scans. The whole sequence sits in one try block, so any failure only shows a notice.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.ActionBar);

            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);



            var screenRotation = WindowManager.DefaultDisplay.Rotation;

            oController = new OrderEntryController();
            aController = new ApplicationController();

            try
            {
                // Favorite lookups in FindBarcode and SaveScanned use CurrentOrderTemplate, so it
                // is reset to the default template each time the activity is created.
                Globals.Instance.CurrentOrderTemplate = OrderEntryController.OrderFavoritesTemplate.DefaultTemplate;
                loadedOrderId = -1;
                // An order that is already active takes precedence over the intent. Reopening the
                // screen for an order in progress resumes that order instead of creating a second
                // one for the customer.
                if (OOApplication.OOApplicationData.Instance.OrderData.ActiveOrderId.HasValue)
                {
                    loadedOrderId = OOApplication.OOApplicationData.Instance.OrderData.ActiveOrderId.Value;
                }

                else if (Intent.Extras.ContainsKey(Defs.INPUT_ORDERENTRYORDER_CUSTOMER))
                {
                    // A customer passed as JSON in the intent starts a new order in the local
                    // database and makes it the loaded and active order.
                    CreateOrderFromIntent(Intent);
                }
                else
                {
                    // With neither an active order nor a customer extra, loadedOrderId stays -1
                    // and only this notice is shown.
                    RunOnUiThread(() => { Toast.MakeText(this, "Ingen orderdata.", ToastLength.Long).Show(); });
                }

                // Also stores the orientation in Globals.Instance.ScreenOrientation, which
                // RefreshViewFromDB reads, so this call has to come before the load at the end of
                // this block.
                orientation = getScreenOrientationGlobal();

                if (orientation == OrderEntryController.ScreenOrientation.Landscape)
                {
                    // Landscape uses the wide layout: lines in a grid and the customer number
                    // shown. The text-row fields stay hidden until a line that has a text row is
                    // selected.
                    SetContentView(Resource.Layout.OrderEntryOrderXXLLayout);

                    InitalizeCommonComponents();

                    artTextRowLabel = FindViewById<TextView>(Resource.Id.artTextRowLabel);
                    artTextRowText = FindViewById<TextView>(Resource.Id.artTextRowText);

                    artTextRowLabel.Visibility = ViewStates.Gone;
                    artTextRowText.Visibility = ViewStates.Gone;

                    // The article-number row is hidden in landscape, and NormalModeLayoutEdit
                    // hides it again on every selection.
                    layoutnew.Visibility = ViewStates.Gone;

                    customerLabel.Visibility = ViewStates.Visible;
                    customerNumber.Visibility = ViewStates.Visible;


                    gridViewarticles = FindViewById<GridView>(Resource.Id.gridview_Products);
                    gridViewarticles.ItemClick += GridViewOrderEntryOrderLines_ItemClick;
                    gridViewarticles.ItemLongClick += GridView_LongItemClick;
                }
                else if (orientation == OrderEntryController.ScreenOrientation.Portrait)
                {
                    // Portrait uses the narrow layout: lines in a list, the customer label and
                    // number hidden, and the search-result list hidden until PerformSearch fills
                    // it.
                    SetContentView(Resource.Layout.OrderEntryOrderXLLayout);

                    InitalizeCommonComponents();

                    customerLabel.Visibility = ViewStates.Gone;
                    customerNumber.Visibility = ViewStates.Gone;

                    tempartListView = FindViewById<ListView>(Resource.Id.templstView1);
                    tempartListView.Visibility = ViewStates.Gone;

                    listViewarticles = FindViewById<ListView>(Resource.Id.listview_OrderEntryOrders);
                    listViewarticles.ItemClick += ListView_Item_Click;
                    listViewarticles.ItemLongClick += ListView_LongItemClick;
                    tempartListView.ItemClick += tempListItemClick;                    
                }

                // -1 loads the lines without scrolling to any row.
                RefreshViewFromDB(-1);
                // Subscribed last, so a scan cannot arrive before the views and the line list
                // exist.
                OnBarcode += OrderEntryBarcode;
            }
            catch (Exception ex)
            {
                // A failure at any step leaves the screen only partly built, and the user sees
                // only this notice.
                RunOnUiThread(() => { Toast.MakeText(this, ("Misslyckades att visa aktivitet. " + ex.Message), ToastLength.Long).Show(); });
            }
        }

        /// <summary>
        /// Finds the views that both layouts share and wires their events. Every id looked up here
        /// must therefore exist in both layouts, and this must run right after SetContentView. It
        /// also starts the screen with the edit panel, empty-order notice, order number and back
        /// strip hidden.
        /// </summary>
        private void InitalizeCommonComponents()
        {
            customerName = FindViewById<TextView>(Resource.Id.TxtVw_Order_CustomerName);
            customerNumber = FindViewById<TextView>(Resource.Id.TxtVw_Order_CustomerNumber);
            customerLabel = FindViewById<TextView>(Resource.Id.customerLabel);            

            editProdLayout = FindViewById<LinearLayout>(Resource.Id.layout_OrderedArticle_edit);
            totalPriceLayout = FindViewById<LinearLayout>(Resource.Id.layout_OrderEntry_ProductEdit_TotalPrice);

            artNamePopUpTxt = FindViewById<TextView>(Resource.Id.TextVw_OrderEntry_OrderLineArtName);
            artNr_PopUpTxt = FindViewById<TextView>(Resource.Id.TextVw_OrderEntry_OrderLineArtNr);
            artQty_PopUpTxt = FindViewById<EditText>(Resource.Id.TextVw_OrderEntry_OrderLineQty);
            
            artPrice_PopUpTxt = FindViewById<TextView>(Resource.Id.TextVw_OrderEntry_OrderLine_Price);
            artValutaPopUpTxt = FindViewById<TextView>(Resource.Id.TextVw_OrderEntry_OrderLineValuta);
            artUnit_PopUpTxt = FindViewById<TextView>(Resource.Id.TextVw_OrderEntry_OrderLineUnit);
            artTotalPrice_PopUpTxt = FindViewById<TextView>(Resource.Id.TextVw_OrderEntry_OrderLine_TotalPrice);
            discountTxt = FindViewById<TextView>(Resource.Id.discountTxt);

            addQtyBtn = FindViewById<ImageButton>(Resource.Id.art_quantityIncreaseBtn);
            removeQtyBtn = FindViewById<ImageButton>(Resource.Id.art_quantityDecreaseBtn);

            layoutnew = FindViewById<LinearLayout>(Resource.Id.layout_OrderEntry_ProductEdit_Artnr);
            priceLayout = FindViewById<LinearLayout>(Resource.Id.layout_OrderEntry_ProductEdit_Price);

            ordersArticleCountTxt = FindViewById<TextView>(Resource.Id.orderArticleCountTextView);
            orderTotalPriceTxt = FindViewById<TextView>(Resource.Id.orderTotalPriceTextView);
            orderTotalCurrenctTxt = FindViewById<TextView>(Resource.Id.orderTotalCurrencyTextView);

            Button backtoCustomer = FindViewById<Button>(Resource.Id.backToCustomerBtn);
            Button addNewCustomerBtn = FindViewById<Button>(Resource.Id.addNewCustomerBtn);
            Button btn_createOrder_Printing = FindViewById<Button>(Resource.Id.backToArticelInfoBtn);
            Button btn_createOrder_SaveOrder = FindViewById<Button>(Resource.Id.btn_orderEntry_SaveOrder_xlView);
            ImageButton btn_OrderEntry_SearchByBarcode = FindViewById<ImageButton>(Resource.Id.btn_OrderEntry_SearchByBarcode);

            RelativeLayout backbutton_container = FindViewById<RelativeLayout>(Resource.Id.relativeLayout_orderEntryOrder_backbtn);
            View createorderstrip = FindViewById<View>(Resource.Id.createOrder_strip);
            art_nr_Label_Txt = FindViewById<TextView>(Resource.Id.Txtvw_OrderEntry_artnrLabel);

            RelativeLayout emptyart = FindViewById<RelativeLayout>(Resource.Id.emptyarticle_layout);

            informationLayout = FindViewById<RelativeLayout>(Resource.Id.information_layout);
            orderNrLabel = FindViewById<TextView>(Resource.Id.orderNrLabel);
            orderNrText = FindViewById<TextView>(Resource.Id.orderNrText);

            orderNrText.Visibility = ViewStates.Gone;
            informationLayout.Visibility = ViewStates.Gone;
            orderNrLabel.Visibility = ViewStates.Gone;

            backbutton_container.Visibility = ViewStates.Gone;
            createorderstrip.Visibility = ViewStates.Gone;

            InputMethodManager imm = (InputMethodManager)GetSystemService(Context.InputMethodService);

            // Hides the soft keyboard and clears focus, so the quantity field of the edit panel
            // does not start in edit mode.
            RunOnUiThread(() => { imm.HideSoftInputFromWindow(artQty_PopUpTxt.WindowToken, 0); });
            
            artQty_PopUpTxt.ClearFocus();

            editProdLayout.Visibility = ViewStates.Gone;
            totalPriceLayout.Visibility = ViewStates.Gone;



            //Events                      
            artQty_PopUpTxt.AfterTextChanged += QuantityChanged_Txt;
            // Every change of the field's text, including text set from code, reaches
            // QuantityChanged_Txt. That handler compares the text with the stored quantity to skip
            // changes that alter nothing.
            artQty_PopUpTxt.ImeOptions = Android.Views.InputMethods.ImeAction.Done;

            //Buttons
            addQtyBtn.Click += addQuantityBtn_Click;
            removeQtyBtn.Click += removeQuantityBtn_Click;

            //backbutton        
            backtoCustomer.Click += (c, d) =>
            {
                // Going back to the order head screen passes the current customer as JSON under
                // the same extra key that OnCreate reads, with NewOrder as the action state.
                var store = new Intent(this, typeof(OrderEntryOrderHeadInfo));

                var json = JsonConvert.SerializeObject(OOApplication.OOApplicationData.Instance.OrderData.CurrentOOCustomer);
                store.PutExtra(Defs.INPUT_ORDERENTRYORDER_CUSTOMER, json);
                store.PutExtra("OrderActionState", Defs.OrderEntryActivities.NewOrder.ToString());
                StartActivity(store);
            };
            // Submitting runs asynchronously; SaveOrderToGalbemex catches its own errors and shows
            // its own messages.
            btn_createOrder_SaveOrder.Click += async (c, d) => { await SaveOrderToGalbemex();};

            //add new customer btn
            addNewCustomerBtn.Click += (c, d) =>
            {
                // Opens the contacts screen with NewOrder as the action state; the current order
                // stays active.
                var store = new Intent(this, typeof(OrderEntryContacts));
                store.PutExtra("OrderActionState", Defs.OrderEntryActivities.NewOrder.ToString());
                StartActivity(store);
            };

            //Printing btn
            btn_createOrder_Printing.Click += (c, d) =>
            {
                var store = new Intent(this, typeof(OrderEntryPrinting));
                // The printing screen receives the active order id as a string under "orderId".
                store.PutExtra("orderId", OOApplication.OOApplicationData.Instance.OrderData.ActiveOrderId.ToString());
                StartActivity(store);               
            };

            //OrderEntry By Barcode
            btn_OrderEntry_SearchByBarcode.Click += async (c, d) =>
            {
                // The barcode button acts on the selected line only; with no line selected it does
                // nothing.
                if (Globals.Instance.CurrentOrder_OOrderEntry == null)
                    return;
                await GetarticleInfo(Globals.Instance.CurrentOrder_OOrderEntry.ArtNr);
            };
        }

        /// <summary>
        /// Asks before leaving the order. "Tillbaka till order" keeps the user on the screen.
        /// "Lämna order" writes pending line edits, clears ActiveOrderId and finishes the activity.
        /// </summary>
        private void ConfirmNavigation(Intent intent)
        {
            var builder = new AlertDialog.Builder(this);
            builder.SetTitle("Info");
            builder.SetMessage("Vill du lämna order?");

            builder.SetPositiveButton("Tillbaka till order", (sender, args) =>
            {
                builder.Dispose();
            });

            builder.SetNeutralButton("Lämna order", (sender, args) =>
            {
                try
                {
                    SaveAllCurrentOrderLinesSQLite();
                    // Clearing ActiveOrderId before Finish means the next OnCreate takes the
                    // intent path instead of reopening this order.
                    OOApplication.OOApplicationData.Instance.OrderData.ActiveOrderId = null;                    
                    Finish();
                    builder.Dispose();
                }
                catch (Exception ex)
                {
                    RunOnUiThread(() => { Toast.MakeText(this, "Problem vid navigering.", ToastLength.Long).Show(); });
                    Log.Error("OrderEntryOrder.ConfirmTrash", ex.Message);
                }
            });

            builder.Create().Show();
        }

        /// <summary>
        /// Back first closes the edit panel and clears the row highlight. Only when the panel is
        /// already hidden does it ask whether to leave the order.
        /// </summary>
        public override void OnBackPressed()
        {
            if (editProdLayout.Visibility == ViewStates.Visible)
            {
                editProdLayout.Visibility = ViewStates.Gone;

                // The orientation decides whether the highlight belongs to the grid adapter or to
                // the list adapter.
                var orientation = getScreenOrientationGlobal();
                if (orientation == OrderEntryController.ScreenOrientation.Landscape)
                {
                    RunOnUiThread(() =>
                    {
                        var adapter = (gridViewarticles.Adapter as OOrderEntryGridViewAdapter);
                        adapter.SetActiveBackground(null);
                    });

                }
                else if (orientation == OrderEntryController.ScreenOrientation.Portrait)
                {
                    RunOnUiThread(() =>
                    {
                        var adapter = (listViewarticles.Adapter as OOrderEntryListViewAdapter);
                        adapter.SetActiveBackground(null);
                    });
                }
            }
            else
            {
                var store = new Intent(this, typeof(Activities.OrderEntrySearchCustomer));
                ConfirmNavigation(store);               
            }
        }

        /// <summary>
        /// Runs on first start and whenever the user returns from a screen this activity opened. It
        /// resets the edit panel and the empty-order notice, reloads the lines from the database so
        /// that lines saved by those screens show up, and recomputes the totals from the reloaded
        /// shared list.
        /// </summary>
        protected override void OnResume()
        {

            if (editProdLayout.Visibility == ViewStates.Visible)
            {
                editProdLayout.Visibility = ViewStates.Gone;
            }
            informationLayout.Visibility = ViewStates.Gone;
            RefreshViewFromDB(-1);
            RunOnUiThread(() => { SetOrdersTotalCountAndPrice(); });
            base.OnResume();
        }

        /// <summary>
        /// Stores preview mode and writes unsaved line edits. A rotation recreates the activity and
        /// reloads the lines from the database, so unwritten edits would otherwise be lost.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutBoolean("preordermode", preorderMode);
            SaveAllCurrentOrderLinesSQLite();
            base.OnSaveInstanceState(outState);
        }


        /// <summary>
        /// Android calls this after OnCreate and before OnResume. OnCreate has therefore already
        /// loaded in normal mode, and the reload in OnResume then uses the restored preview flag.
        /// </summary>
        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {

            orientation = getScreenOrientationGlobal();
            
            preorderMode = savedInstanceState.GetBoolean("preordermode");
        }



        /// <summary>
        /// Barcode scanned, do something
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event.</param>
        public void OrderEntryBarcode(object sender, BarcodeEventArgs e)
        {
            // Scan handling starts on a new thread so the event returns at once. FindBarcode is
            // async void, so that thread ends at its first await and the rest runs wherever the
            // await resumes, which is why its UI work goes through RunOnUiThread.
            Thread disp = new Thread(new ThreadStart(() => { FindBarcode(e); }));
            disp.Start();
        }


        /// <summary>
        /// Do the job when a barcode is scanned, but is threaded to not clutter the UIThread
        /// in order to prevent ANR
        /// </summary>
        /// <param name="e">Event.</param>
        public async void FindBarcode(BarcodeEventArgs e)
        {
			// Only one scan is handled at a time. A second scan while the first is still searching
			// is rejected with a short notice.
			if (!allowscan)
			{
				RunOnUiThread(() => { Toast.MakeText(this, "Aktiv scanning", ToastLength.Short).Show(); });
				return;
			}
			try
			{
				allowscan = false;
				// Article lookups need the network, so without a connection the scan only shows a
				// notice.
				if (WifiHelper.VerifyConnectionState(this))
				{
					OOrderEntryGridViewAdapter gridViewAdapter = null;
					OOrderEntryListViewAdapter listViewAdapter = null;
					List<OrderEntry.View.Order.OrderLine> orderLinesInView = new List<OrderEntry.View.Order.OrderLine>();
					OrderEntry.View.Order.OrderLine match = null;
					AiCode aicodes = null;
					var positionScanned = -1;

					// Classification order: GS1 application identifiers first, then the EAN
					// variants; anything else is searched as scanned, with type NONE.
					if (BarcodeHelper.AiParserVerifyBarcode(e, out ai))
					{
						aicodes = ai.GetAiCode();
						scannerBuffer = ScannerBuffer.newInstance(BCType.GS1, Defs.ApplicationName.OrderOnline);

						// When the GS1 data carries a GTIN, the lookup uses the GTIN alone;
						// otherwise it uses the whole scanned string.
						if (!string.IsNullOrEmpty(aicodes.GTIN))
						{
							scannerBuffer.OriginalBarcode = aicodes.GTIN;
						}
						else
						{
							scannerBuffer.OriginalBarcode = e.Barcode;
						}
					}
					else if (BarcodeHelper.EANParserVerifyBarcode(e.Barcode, out ep))
					{
						EanBarcode result = ep.GetBarcode(e.Barcode);
						if (result.TypeOfBarcode == EanBarcode.BarcodeType.EAN13)
						{
							scannerBuffer = ScannerBuffer.newInstance(BCType.EAN13, Defs.ApplicationName.OrderOnline);
							scannerBuffer.OriginalBarcode = e.Barcode;
						}
						else if (result.TypeOfBarcode == EanBarcode.BarcodeType.Weight)
						{
							scannerBuffer = ScannerBuffer.newInstance(BCType.EAN_WEIGHT, Defs.ApplicationName.OrderOnline);
							// For a weight barcode the lookup code is rebuilt from the composite
							// article number between a fixed prefix and fixed trailing digits, so
							// every weighing of the same article finds the same article. The
							// measured quantity parsed from the barcode is stored in the QUANTITY
							// item instead.
							scannerBuffer.OriginalBarcode = "20" + result.CompositeArtno + "00000";
							scannerBuffer.Items[DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo(Convert.ToDecimal(result.Quantity));
						}
						else if (result.TypeOfBarcode == EanBarcode.BarcodeType.EAN13Price)
						{
							scannerBuffer = ScannerBuffer.newInstance(BCType.EAN_PRICE, Defs.ApplicationName.OrderOnline);
							scannerBuffer.OriginalBarcode = e.Barcode;
						}
						else
						{
							scannerBuffer = ScannerBuffer.newInstance(BCType.NONE, Defs.ApplicationName.OrderOnline);
							scannerBuffer.OriginalBarcode = e.Barcode;
						}
					}
					else
					{
						scannerBuffer = ScannerBuffer.newInstance(BCType.NONE, Defs.ApplicationName.OrderOnline);
						scannerBuffer.OriginalBarcode = e.Barcode;
					}

					// Searches the barcode field of the articles, with surrounding whitespace
					// trimmed from the lookup code.
					var articles = await new ApplicationController().SearchArticlesAsync(scannerBuffer.OriginalBarcode.Trim(), OO4Service.SearchArticleFields.BarCode);

					// With no hit the scan ends here, and the finally block still reopens
					// scanning.
					if (articles == null || articles.Count() == 0)
					{
						RunOnUiThread(() => { Toast.MakeText(this, "Ingen artikel hittades.", ToastLength.Long).Show(); });
						return;
					}

					// When the search returns several articles, only the first one is used.
					var art = articles.First();

					scannedarticle = art;

					// The article takes the current customer's currency, which is later copied
					// onto the matching order line.
					scannedarticle.Currency = OOApplication.OOApplicationData.Instance.OrderData.CurrentOOCustomer.Currency;

					// Quantity to add. GS1 scans get it from the settings helper, which is given
					// the parsed identifiers. EAN_WEIGHT keeps the weight already stored. Every
					// other type uses the configured increase-mode quantity.
					if(scannerBuffer.BCType == BCType.GS1)
					{
						scannerBuffer.Items[DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo(OrderHelper.SetQuantity_By_Settings_OrderOnline(aicodes, scannedarticle));
					}
					else if (scannerBuffer.BCType != BCType.EAN_WEIGHT)
					{
						scannerBuffer.Items[DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo(OrderHelper.GetQuantity_Settings_IncreaseMode());
					}

					// A second fetch by article number returns the article details, such as price,
					// price list, unit and stock. The dialog and no-dialog paths copy these onto
					// the scanned article or onto its line.
					var articleitem = await ApplicationController.GetArticle(articles.First().ArtNr);

					// Marks the scanned article as a favorite when the current template already
					// lists it.
					if (SQLiteController.SearchIfFavorite(scannedarticle.ArtNr, (int)Globals.Instance.CurrentOrderTemplate) != null)
					{
						scannedarticle.Favorite = true;
					}

					// Orientation is read again because the device may have rotated since
					// OnCreate.
					orientation = getScreenOrientationGlobal();

					// Looks for a shown line with the same article number. A match gives the
					// scanned article its current quantity and its line id, and its position is
					// the row that gets updated and highlighted. No match sets Id to -1, which
					// marks a new line.
					if (orientation == OrderEntryController.ScreenOrientation.Portrait)
					{
						listViewAdapter = SetListViewAdapter();
						orderLinesInView = OrderLinesForListViewFromAdapter();
						match = SearchScannedArticleInView(orderLinesInView);


						if (match != null)
						{
							positionScanned = listViewAdapter.GetPosition(match);
							scannedarticle.Quantity = Convert.ToDecimal(match.QuantityOrdered);
							scannedarticle.Id = match.Id;
						}
						else
							scannedarticle.Id = -1;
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
							scannedarticle.Id = -1;
					}

					// The empty-order notice is hidden because the scan will add or update a line.
					if (informationLayout.Visibility == ViewStates.Visible)
					{
						RunOnUiThread(() =>
						{
							informationLayout.Visibility = ViewStates.Gone;
						});
					}					

					// The settings choose between always opening the quantity dialog activity and
					// adding the scanned quantity directly.
					if (OOApplication.OOApplicationData.Instance.SettingsOO4.showScanningDialog == OrderEntry.ShowScanningDialogActivity.Always) 
						StartActivityDialog(articleitem);

					else
						IncreaseQuantityValue_WithoutDialog(gridViewAdapter, listViewAdapter, orderLinesInView, match, positionScanned, articleitem);
				}
				else
				{
					RunOnUiThread(() => { Toast.MakeText(this, "Ingen nätverksanslutning", ToastLength.Short).Show(); });
				}
			}
			//End of scan
			catch (Exception ex)
			{
				RunOnUiThread(() => { Toast.MakeText(this, string.Format("Error while scanning: {0}", ex.Message), ToastLength.Long).Show(); });
			}
			finally
			{
				// Reopens scanning on every way out of the method, including the no-hit return and
				// exceptions.
				allowscan = true;
			}

		}

        /// <summary>
        /// Applies a scan without a dialog. If the article is already on the order, the matching
        /// line's quantity grows, its row total is recomputed and the line is written to the
        /// database; its row is then refreshed, scrolled to and highlighted. Otherwise the article
        /// is inserted as a new line and the view is reloaded. Landscape and portrait differ only
        /// in which view and adapter they touch. Afterwards pending edits are written and the
        /// totals recomputed.
        /// </summary>
        private void IncreaseQuantityValue_WithoutDialog(OOrderEntryGridViewAdapter gridViewAdapter, OOrderEntryListViewAdapter listViewAdapter, List<OrderEntry.View.Order.OrderLine> orderLinesInView, OrderEntry.View.Order.OrderLine match, int positionScanned, OrderEntry.View.Article artdetails)
        {
            if (orientation == OrderEntryController.ScreenOrientation.Landscape)
            {
                if (match != null)
                {
                    if(artdetails != null)
                    {                                                
                        // When the fetched price differs from the line's reference price, the
                        // reference price is updated. Price and CalculatedPrice follow it only
                        // when no price was set by hand, that is when Price is null. Example:
                        // reference 100, Price null, fetched 110 gives 110 in all three fields;
                        // with Price already 90, only the reference becomes 110.
                        if(artdetails.Price != match.GalbemexPrice)
                        {
                            match.GalbemexPrice = artdetails.Price;
                            if (!match.Price.HasValue)
                            {
                                match.CalculatedPrice = artdetails.Price;
                                match.Price = artdetails.Price;
                            }
                        }
                    }


                    // Example: a line at 3 with a scanned QUANTITY of "1" becomes 4, and the row
                    // total is recalculated for 4. A null quantity stays null after +=, and the
                    // total is then computed for 0.
                    match.QuantityOrdered += SVCultureInvaraint.ConvertToDecimalCultureInfo(scannerBuffer.Items[DataType.QUANTITY].Value);
                    match.TotalSumma = (OrderHelper.CalcRowTotalAfterChanged(match, match.QuantityOrdered ?? 0));
                    match.Currency = scannedarticle.Currency;
                    Globals.Instance.IsDataChanged = true;
                    // The shared list is pointed at the view's own list, so the next write saves
                    // exactly what the view shows.
                    Globals.Instance.CurrentOrderLines_OOrderEntry = orderLinesInView;
                    // The changed line is written immediately instead of waiting for the next bulk
                    // write.
                    oController.UpdateOrderLineInDatabase(match);
                    RunOnUiThread(() =>
                    {
                        // Adapter and view changes are posted to the UI thread because this method
                        // is reached from the scan's background continuation.
                        gridViewAdapter.DataSource[positionScanned] = match;
                        gridViewAdapter.NotifyDataSetChanged();
                        gridViewarticles.SmoothScrollToPosition(positionScanned);
                        var adapter = (gridViewarticles.Adapter as OOrderEntryGridViewAdapter);
                        adapter.SetActiveBackground(positionScanned);

                        if (editProdLayout.Visibility == ViewStates.Visible)
                        {
                            PopulateEditLayoutWithNewData(positionScanned);
                        }
                    });
                }
                else
                {
                    if(artdetails != null)
                    {
                        // The new line takes the price and price list from the detailed fetch
                        // before it is inserted.
                        scannedarticle.Price = artdetails.Price;
                        scannedarticle.PriceList = artdetails.PriceList;
                    }              

                    scannedarticle.Quantity = SVCultureInvaraint.ConvertToDecimalCultureInfo(scannerBuffer.Items[DataType.QUANTITY].Value);
                    // AddarticleToOrder inserts the line, then posts a reload from the database
                    // that scrolls to the row count taken before the insert.
                    AddarticleToOrder(scannedarticle);
                    Globals.Instance.IsDataChanged = true;

                    RunOnUiThread(() =>
                    {
                        gridViewAdapter.NotifyDataSetChanged();
                        // Scrolls to the end and highlights the last row, where the appended line
                        // is expected to show.
                        gridViewarticles.SmoothScrollToPosition(gridViewAdapter.Count);
                        var adapter = (gridViewarticles.Adapter as OOrderEntryGridViewAdapter);
                        adapter.SetActiveBackground(gridViewAdapter.Count - 1);

                    });

                }
                // Writes the shared list when IsDataChanged is set, which both paths above do.
                SaveAllCurrentOrderLinesSQLite();
            }
            else
            {
                if (match != null)
                {
                    if (artdetails != null)
                    {
                        if (artdetails.Price != match.GalbemexPrice)
                        {
                            match.GalbemexPrice = artdetails.Price;
                            if (!match.Price.HasValue)
                            {
                                match.CalculatedPrice = artdetails.Price;
                                match.Price = artdetails.Price;
                            }
                        }
                    }

                    match.QuantityOrdered += SVCultureInvaraint.ConvertToDecimalCultureInfo(scannerBuffer.Items[DataType.QUANTITY].Value);
                    // Same steps as in landscape. Here a null quantity is converted by
                    // Convert.ToDecimal, which also gives 0 for the total.
                    match.TotalSumma = (OrderHelper.CalcRowTotalAfterChanged(match, Convert.ToDecimal(match.QuantityOrdered)));

                    match.Currency = scannedarticle.Currency;

                    
                    
                    Globals.Instance.IsDataChanged = true;
                    Globals.Instance.CurrentOrderLines_OOrderEntry = orderLinesInView;
                    oController.UpdateOrderLineInDatabase(match);
                    RunOnUiThread(() =>
                    {
                        listViewAdapter.DataSource[positionScanned] = match;
                        listViewAdapter.NotifyDataSetChanged();
                        listViewarticles.SmoothScrollToPosition(positionScanned);
                        var adapter = (listViewarticles.Adapter as OOrderEntryListViewAdapter);
                        adapter.SetActiveBackground(positionScanned);

                        if (editProdLayout.Visibility == ViewStates.Visible)
                        {
                            PopulateEditLayoutWithNewData(positionScanned);
                        }
                    });
                }
                else
                {
                    if (artdetails != null)
                    {
                        scannedarticle.Price = artdetails.Price;
                        scannedarticle.PriceList = artdetails.PriceList;
                    }

                    scannedarticle.Quantity = SVCultureInvaraint.ConvertToDecimalCultureInfo(scannerBuffer.Items[DataType.QUANTITY].Value);
                    AddarticleToOrder(scannedarticle);

                    Globals.Instance.IsDataChanged = true;

                    RunOnUiThread(() =>
                    {
                        listViewAdapter.NotifyDataSetChanged();
                        listViewarticles.SmoothScrollToPosition(listViewAdapter.Count);
                        var adapter = (listViewarticles.Adapter as OOrderEntryListViewAdapter);
                        adapter.SetActiveBackground(listViewAdapter.Count - 1);
                    });
                }
                SaveAllCurrentOrderLinesSQLite();
            }
            // Totals are recomputed from the shared list after either path.
            RunOnUiThread(() => { SetOrdersTotalCountAndPrice(); });
        }


        /// <summary>
        /// Starting Activity for article scan/search result
        /// </summary>
        /// <param name="artdetails">Article.</param>
        private void StartActivityDialog(OrderEntry.View.Article artdetails)
        {
            // Looks up the article's existing database line in this order and reconciles its
            // reference price as the no-dialog path does. It then copies the fetched details onto
            // the scanned article and opens the quantity activity. The extras are "articleInfo"
            // (article JSON), "orderLine" (line JSON, or an empty string for a new article),
            // "orderId" and "ScannerBuffer" (the scan description with its quantity).
            var foundOrder = SQLiteController.GetOrderLineByartNr(artdetails.ArtNr, loadedOrderId.ToString());

            string m = string.Empty;

            if (artdetails != null)
            {
                if(foundOrder != null)
                {
                    if (artdetails.Price != foundOrder.GalbemexPrice)
                    {
                        foundOrder.GalbemexPrice = artdetails.Price;

                        //If no manual price is set 
                        if (!foundOrder.Price.HasValue)
                        {
                            foundOrder.Price = artdetails.Price;
                            foundOrder.CalculatedPrice = artdetails.Price;
                        }
                    }

                }


                // Stock, unit, weight and price come from the detailed fetch and replace what the
                // barcode search returned.
                scannedarticle.Unit = artdetails.Unit;
                scannedarticle.Currency = artdetails.Currency;
                scannedarticle.QuantityInStock = artdetails.QuantityInStock;
                scannedarticle.QuantityOrderedInStock = artdetails.QuantityOrderedInStock;
                scannedarticle.QuantityAvailable = artdetails.QuantityAvailable;
                scannedarticle.Weight = artdetails.Weight;
                scannedarticle.Price = artdetails.Price;
                scannedarticle.PriceList = artdetails.PriceList;


                string article = JsonConvert.SerializeObject(scannedarticle);
                var store = new Intent(this, typeof(OrderEntryArticleInfoQuantity));

                if (foundOrder != null)
                {
                    m = JsonConvert.SerializeObject(foundOrder);
                    store.PutExtra("orderLine", m);
                }
                else
                {
                    store.PutExtra("orderLine", string.Empty);
                }

                store.PutExtra("articleInfo", article);
                store.PutExtra("orderId", loadedOrderId);
                store.PutExtra("ScannerBuffer", JsonConvert.SerializeObject(scannerBuffer));
                StartActivity(store);

            }
            else
            {
                RunOnUiThread(() => { Toast.MakeText(this, "Misslyckades att hämta utökad artikelinformation...", ToastLength.Short).Show(); });

                string art = JsonConvert.SerializeObject(scannedarticle);
                m = JsonConvert.SerializeObject(foundOrder);
                var store = new Intent(this, typeof(OrderEntryArticleInfoQuantity));

                store.PutExtra("articleInfo", art);
                store.PutExtra("orderId", loadedOrderId);
                store.PutExtra("orderLine", m);
                store.PutExtra("ScannerBuffer", JsonConvert.SerializeObject(scannerBuffer));
                StartActivity(store);
            }


        }

        /// <summary>
        /// Returns the grid's attached adapter, or a new empty adapter that is not attached to the
        /// view. With the empty one no line can match, so the scan takes the new-line path.
        /// </summary>
        private OOrderEntryGridViewAdapter SetGridViewAdapter()
        {
            if (gridViewarticles.Adapter != null)
            {
                return (gridViewarticles.Adapter as OOrderEntryGridViewAdapter);
            }
            else
            {
                return (new OOrderEntryGridViewAdapter(this, orderLineAdapterResourceId, new List<OrderEntry.View.Order.OrderLine>()));
            }
        }

        /// <summary>
        /// Returns the list's attached adapter, or a new empty one that is not attached; as with
        /// the grid, an empty adapter leads to the new-line path.
        /// </summary>
        private OOrderEntryListViewAdapter SetListViewAdapter()
        {
            if (listViewarticles.Adapter != null)
            {
                return (listViewarticles.Adapter as OOrderEntryListViewAdapter);
            }
            else
            {
                return (new OOrderEntryListViewAdapter(this, orderLineAdapterResourceId, new List<OrderEntry.View.Order.OrderLine>()));
            }
        }

        /// <summary>
        /// Returns the first shown line with the scanned article number. When an article appears on
        /// several lines, a scan updates only the first of them.
        /// </summary>
        private OrderEntry.View.Order.OrderLine SearchScannedArticleInView(List<OrderEntry.View.Order.OrderLine> myorderLines)
        {
            return myorderLines.Where(x => x.ArtNr == scannedarticle.ArtNr).FirstOrDefault();
        }

        private List<OrderEntry.View.Order.OrderLine> OrderLinesForGridViewFromAdapter(OOrderEntryGridViewAdapter gridadapter)
        {
            return gridadapter.DataSource;
        }

        private List<OrderEntry.View.Order.OrderLine> OrderLinesForListViewFromAdapter()
        {
            return (listViewarticles.Adapter as OOrderEntryListViewAdapter).DataSource;
        }

        /// <summary>
        /// Builds the add-to-order dialog. It shows the article number and description, gives the
        /// quantity field focus with the keyboard shown, and pre-checks the favorite box when the
        /// article is already a favorite. Saving by button or by Enter in the quantity field goes
        /// through SaveScanned.
        /// </summary>
        private void ShowarticleQtyDialog(OrderEntry.View.Article article)
        {
            if (myDialog != null)
            {
                myDialog = null;
            }

            myDialog = new Dialog(this);
            myDialog.SetContentView(Resource.Layout.OrderEntryAddarticleToOrder);

            TextView artinfo = myDialog.FindViewById<TextView>(Resource.Id.artinfo);
            myarticleQtyDialog = myDialog.FindViewById<EditText>(Resource.Id.quantityOrderLine);
            favorite = myDialog.FindViewById<CheckBox>(Resource.Id.FavoriteButton);

            myDialog.SetTitle("Lägg till på order");
            artinfo.Text = "ArtNr: " + article.ArtNr + " | " + article.Description;

            Button btn_Add_OrderLine = myDialog.FindViewById<Button>(Resource.Id.saveOrderLineBtn);
            Button btn_cancel_new_orderLine = myDialog.FindViewById<Button>(Resource.Id.cancelOrderLineBtn);

            myDialog.Window.SetSoftInputMode(Android.Views.SoftInput.StateVisible);

            myarticleQtyDialog.RequestFocus();

            if (article.Favorite)
            {
                favorite.Checked = true;
            }

            myDialog.Show();

            btn_Add_OrderLine.Click += saveOrderLineButton_Click;
            btn_cancel_new_orderLine.Click += cancelCreateOrderLine_Click;

            myarticleQtyDialog.KeyPress += (object sender, View.KeyEventArgs e) =>
            {
                // Other keys pass through; only an Enter key-down saves and is consumed.
                e.Handled = false;
                if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
                {
                    SaveScanned();
                    e.Handled = true;
                }
            };

        }

        /// <summary>
        /// Long-click dialog for one line. For an article line it shows name and number and edits
        /// the text row attached to the line; for a text line it edits the description instead.
        /// Save writes the text into the adapter's line, points the shared list at the adapter's
        /// list, marks the data as changed and writes it to the database. Delete removes the line
        /// from the shared list and from the database. Always returns true.
        /// </summary>
        private bool showTextRowsWithArticleDialog(Android.Widget.AdapterView.ItemLongClickEventArgs e)
        {
            try
            {

                OrderEntry.View.Order.OrderLine myarticle = new OrderEntry.View.Order.OrderLine();
                var getorientation = getScreenOrientationGlobal();

                // The line is taken from the adapter of the current orientation, so in preview it
                // is one of the filtered copies.
                switch (getorientation)

                {
                    case OrderEntryController.ScreenOrientation.Portrait:
                        myarticle = (listViewarticles.Adapter as OOrderEntryListViewAdapter).DataSource[e.Position];
                        Globals.Instance.CurrentOrder_OOrderEntry = myarticle;
                        break;
                    case OrderEntryController.ScreenOrientation.Landscape:
                        myarticle = (gridViewarticles.Adapter as OOrderEntryGridViewAdapter).DataSource[e.Position];
                        Globals.Instance.CurrentOrder_OOrderEntry = myarticle;
                        break;
                }

                // Disposing the old dialog may throw. Such failures are ignored, and the reference
                // is dropped either way.
                if (myDialog != null)
                {
                    try
                    {
                        myDialog.Dispose();
                    }
                    catch
                    {

                    }
                    myDialog = null;
                }

                myDialog = new Dialog(this);
                myDialog.SetTitle("Artikel info");
                myDialog.SetContentView(Resource.Layout.OrderEntryOrderLongClick);

                Button btn_Save_Txtrow = myDialog.FindViewById<Button>(Resource.Id.orderline_lwc_save);
                Button btn_cancel_TxtRow = myDialog.FindViewById<Button>(Resource.Id.orderline_lwc_cancel);
                Button btn_orderline_delete = myDialog.FindViewById<Button>(Resource.Id.orderline_lwc_delete);

                TextView artDescription = myDialog.FindViewById<TextView>(Resource.Id.TxtVw_OrderEntry_orderline_artname);
                TextView artNr = myDialog.FindViewById<TextView>(Resource.Id.TxtVw_OrderEntry_orderline_artnr);
                EditText textRowTxt = myDialog.FindViewById<EditText>(Resource.Id.TxtTw_OrderEntry_orderline_textRow);

                if (myarticle.RowType == Defs.TypeOfRow.art)
                {
                    artDescription.Text = myarticle.Description;
                    artNr.Text = myarticle.ArtNr;
                    textRowTxt.Text = (string.IsNullOrEmpty(myarticle.TextRow)) ? string.Empty : myarticle.TextRow;
                    // Puts the cursor after the existing text, so typing appends to it.
                    textRowTxt.SetSelection(textRowTxt.Text.Length);
                }

                else if (myarticle.RowType == Defs.TypeOfRow.Text )
                {
                    textRowTxt.Text = myarticle.Description;
                }

                btn_cancel_TxtRow.Click += (object c, EventArgs d) =>
                {
                    myDialog.Dismiss();
                    try
                    {
                        myDialog.Dispose();
                    }
                    catch
                    { }
                    myDialog = null;
                };

                btn_Save_Txtrow.Click += (object c, EventArgs d) =>
                {
                    // The keyboard is hidden before the dialog is dismissed, while the field still has a window.
                    ShowHideKeyboard.HideKeyboard(textRowTxt, this);

                    // getorientation is the orientation captured when the dialog opened, and it
                    // picks the view that gets updated on save.
                    if (getorientation == OrderEntryController.ScreenOrientation.Portrait)
                    {
                        if (myarticle.RowType == Defs.TypeOfRow.art)
                        {
                            var adapter = (listViewarticles.Adapter as OOrderEntryListViewAdapter);
                            adapter.DataSource[e.Position].TextRow = textRowTxt.Text;
                            Globals.Instance.CurrentOrderLines_OOrderEntry = adapter.DataSource;
                            Globals.Instance.CurrentOrder_OOrderEntry = adapter.DataSource[e.Position];
                            Globals.Instance.IsDataChanged = true;
                            adapter.NotifyDataSetChanged();
                            myDialog.Dismiss();

                            try
                            {
                                myDialog.Dispose();
                            }
                            catch { }
                            myDialog = null;
                        }
                        else if (myarticle.RowType == Defs.TypeOfRow.Text)
                        {
                            var adapter = (listViewarticles.Adapter as OOrderEntryListViewAdapter);
                            adapter.DataSource[e.Position].Description = textRowTxt.Text;
                            Globals.Instance.CurrentOrderLines_OOrderEntry = adapter.DataSource;
                            Globals.Instance.CurrentOrder_OOrderEntry = adapter.DataSource[e.Position];
                            Globals.Instance.IsDataChanged = true;
                            adapter.NotifyDataSetChanged();
                            myDialog.Dismiss();

                            try
                            {
                                myDialog.Dispose();
                            }
                            catch { }
                            myDialog = null;
                        }
                        SaveAllCurrentOrderLinesSQLite();
                    }
                    else if (getorientation == OrderEntryController.ScreenOrientation.Landscape)
                    {

                        if (myarticle.RowType == Defs.TypeOfRow.art)
                        {
                            var adapter = (gridViewarticles.Adapter as OOrderEntryGridViewAdapter);
                            adapter.DataSource[e.Position].TextRow = textRowTxt.Text;
                            Globals.Instance.CurrentOrderLines_OOrderEntry = adapter.DataSource;
                            Globals.Instance.CurrentOrder_OOrderEntry = adapter.DataSource[e.Position];
                            Globals.Instance.IsDataChanged = true;
                            adapter.NotifyDataSetChanged();
                            myDialog.Dismiss();

                            try
                            {
                                myDialog.Dispose();
                            }
                            catch { }
                            myDialog = null;
                            // In landscape, saving an article line re-runs the item click, so the
                            // edit panel shows the new text row.
                            gridViewarticles.PerformItemClick(gridViewarticles, e.Position, e.Id);
                        }
                        else if (myarticle.RowType == Defs.TypeOfRow.Text)
                        {
                            var adapter = (gridViewarticles.Adapter as OOrderEntryGridViewAdapter);
                            adapter.DataSource[e.Position].Description = textRowTxt.Text;
                            Globals.Instance.CurrentOrderLines_OOrderEntry = adapter.DataSource;
                            Globals.Instance.CurrentOrder_OOrderEntry = adapter.DataSource[e.Position];
                            Globals.Instance.IsDataChanged = true;
                            adapter.NotifyDataSetChanged();
                            myDialog.Dismiss();

                            try
                            {
                                myDialog.Dispose();
                            }
                            catch { }
                            myDialog = null;
                        }
                        SaveAllCurrentOrderLinesSQLite();

                    }

                };

                btn_orderline_delete.Click += (object c, EventArgs d) =>
                {
                    OOrderEntryListViewAdapter listadapter;
                    OOrderEntryGridViewAdapter gridadapter;

                    //Remove from global and sqlite
                    Globals.Instance.CurrentOrderLines_OOrderEntry.Remove(Globals.Instance.CurrentOrder_OOrderEntry);
                    // The line is removed from the shared list by reference, which finds it only
                    // when that list holds the same object the long click selected. It is removed
                    // from the database by its Id, and the selection is then cleared.
                    SQLiteController.RemoveOrderLine(Globals.Instance.CurrentOrder_OOrderEntry.Id);
                    Globals.Instance.CurrentOrder_OOrderEntry = null;


                    if (getorientation == OrderEntryController.ScreenOrientation.Portrait)
                    {

                        listadapter = listViewarticles.Adapter as OOrderEntryListViewAdapter;
                        // Points the adapter at the shared list so the deleted row disappears.
                        listadapter.DataSource = Globals.Instance.CurrentOrderLines_OOrderEntry;
                        Globals.Instance.IsDataChanged = true;
                        listadapter.NotifyDataSetChanged();

                        myDialog.Dismiss();

                        //try to dispose dialog object
                        try
                        {
                            myDialog.Dispose();
                        }
                        catch { }

                        myDialog = null;
                    }

                    else if (getorientation == OrderEntryController.ScreenOrientation.Landscape)
                    {

                        gridadapter = gridViewarticles.Adapter as OOrderEntryGridViewAdapter;
                        gridadapter.DataSource = Globals.Instance.CurrentOrderLines_OOrderEntry;
                        Globals.Instance.IsDataChanged = true;
                        gridadapter.NotifyDataSetChanged();

                        myDialog.Dismiss();

                        try
                        {
                            myDialog.Dispose();
                        }
                        catch { }

                        myDialog = null;
                    }
                };
                myDialog.Show();
                // Opens the keyboard for the text field as soon as the dialog shows.
                ShowHideKeyboard.ShowKeyboard(textRowTxt, this);
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => { Toast.MakeText(this, ex.Message, ToastLength.Short).Show(); });
            }
            return true;
        }

        /// <summary>
        /// Will popup a textrow dialog(Landscape/Portrait)
        /// </summary>
        private void ShowTextRowDialog()
        {

            // Text-row dialog from the menu. A non-empty text is inserted into the database as a
            // text line of this order, gets the returned id and is appended to the shared list.
            // Whatever was typed, the visible adapter is then pointed at the shared list and
            // refreshed.
            if (myDialog != null)
            {
                try
                {
                    myDialog.Dispose();
                }
                catch
                { }
                myDialog = null;
            }
            myDialog = new Dialog(this);
            myDialog.SetTitle("Infoga textrad");

            myDialog.SetContentView(Resource.Layout.ordereentryTextRow);

            Button btn_insert_textRow = myDialog.FindViewById<Button>(Resource.Id.orderline_lwc_save);
            Button btn_cancel_TxtRow = myDialog.FindViewById<Button>(Resource.Id.orderline_lwc_cancel);
            EditText textRowTxt = myDialog.FindViewById<EditText>(Resource.Id.TxtTw_OrderEntry_orderline_textRow);



            btn_cancel_TxtRow.Click += (object c, EventArgs d) =>
            {
                myDialog.Dismiss();
                try
                {
                    myDialog.Dispose();
                }
                catch
                { }
            };

            btn_insert_textRow.Click += (object c, EventArgs d) =>
            {

                // gridViewAdapter here holds the portrait list adapter whenever a list view
                // exists; the landscape grid is used only when there is no list view.
                var gridViewAdapter = (listViewarticles != null) ? (listViewarticles.Adapter as OOrderEntryListViewAdapter) : null;
                if (!String.IsNullOrEmpty(textRowTxt.Text))
                {
                    var orderLine = new OrderEntry.View.Order.OrderLine()
                    {
                        Description = textRowTxt.Text,
                        RowType = Defs.TypeOfRow.Text,
                        OrderId = loadedOrderId
                    };

                    // Storing the database id lets later updates and deletes of this line reach
                    // the right row.
                    int id = oController.AddOrderLineToOrderInDatabase(orderLine);
                    orderLine.Id = id;

                    Globals.Instance.CurrentOrderLines_OOrderEntry.Add(orderLine);
                }

                Globals.Instance.IsDataChanged = true;
                if (gridViewAdapter != null)
                {
                    gridViewAdapter.DataSource = Globals.Instance.CurrentOrderLines_OOrderEntry;
                    gridViewAdapter.NotifyDataSetChanged();
                }
                else if (gridViewarticles != null && gridViewarticles.Adapter != null)
                {
                    var landscapeAdapter = (gridViewarticles.Adapter as OOrderEntryGridViewAdapter);
                    landscapeAdapter.DataSource = Globals.Instance.CurrentOrderLines_OOrderEntry;
                    landscapeAdapter.NotifyDataSetChanged();
                }

                myDialog.Dismiss();

                try
                {
                    myDialog.Dispose();
                }
                catch
                { }
            };

            ShowHideKeyboard.ShowKeyboard(textRowTxt, this);

            myDialog.Show();

        }




        /// <summary>
        /// Does search and starts activity with article info
        /// </summary>
        /// <returns>The article info.</returns>
        /// <param name="nr">Nr.</param>
        private async Task GetarticleInfo(string nr)
        {
            // Opens the article-info activity for the selected line. A fresh NONE scan buffer
            // carries the article's barcode. The article takes the selected line's quantity and
            // id, so the next screen edits that line.
            scannerBuffer = ScannerBuffer.newInstance(BCType.NONE, Defs.ApplicationName.OrderOnline);

            var article = await ApplicationController.GetArticle(nr);

            // If the article cannot be fetched, the user gets a notice and nothing opens.
            if (article == null)
            {

                RunOnUiThread(() => { Toast.MakeText(this, "Ingen artikel hittades.", ToastLength.Long).Show(); });
                return;
            }

            var orderLine = SQLiteController.GetOrderLineByartNr(article.ArtNr, loadedOrderId.ToString());

            scannerBuffer.OriginalBarcode = article.Barcode;
            // Copies quantity and id from the selected line; the barcode button checks that a line
            // is selected before calling this.
            article.Quantity = Convert.ToDecimal(Globals.Instance.CurrentOrder_OOrderEntry.QuantityOrdered);
            article.Id = Globals.Instance.CurrentOrder_OOrderEntry.Id;

            string m = JsonConvert.SerializeObject(article);

            var store = new Intent(this, typeof(OrderEntryArticleInfoQuantity));
            store.PutExtra("articleInfo", m);

            
            if (orderLine != null)
            {     
                // Reconciles prices with the stored line. A changed fetched price updates the
                // reference price. With no manual price, Price and CalculatedPrice take the new
                // price too; with a manual price that differs from the new reference,
                // CalculatedPrice keeps the manual price. Example: reference 100, Price 90,
                // fetched 110 gives reference 110 and CalculatedPrice 90.
                if(article.Price != orderLine.GalbemexPrice)
                {
                    orderLine.GalbemexPrice = article.Price;
                    //If no manual price is set, calculate what to display default
                    if (!orderLine.Price.HasValue)
                    {
                        orderLine.Price = article.Price;
                        orderLine.CalculatedPrice = article.Price;                       
                    }
                    else
                    {
                        if(orderLine.Price != orderLine.GalbemexPrice)
                        {
                            orderLine.CalculatedPrice = orderLine.Price;
                        }
                    }
                }

                string moderline = JsonConvert.SerializeObject(orderLine);
                store.PutExtra("orderLine", moderline);
            }
            else
            {
                store.PutExtra("orderLine", string.Empty);
            }

            store.PutExtra("orderId", loadedOrderId);
            store.PutExtra("ScannerBuffer", JsonConvert.SerializeObject(scannerBuffer));
            StartActivity(store);
        }

        /// <summary>
        /// Displays an dialog alert
        /// </summary>
        /// <returns><c>true</c>, if dialog questions was displayed, <c>false</c> otherwise.</returns>
        /// <param name="title">Title.</param>
        /// <param name="message">Message.</param>
        private bool displayDialogQuestions(string title, string message)
        {
            // Question dialog with a custom title. "Tillbaka till order" closes it through
            // showOrder; "Lämna order" writes pending edits and leaves through closeDialogBox. The
            // dialog is stored in myDialog so those handlers can dismiss it. Always returns true.
            var builder = new AlertDialog.Builder(this);

            var titleView = new TextView(this);
            titleView.Text = title;
            titleView.SetTextSize(ComplexUnitType.Dip, 18);

            builder.SetCustomTitle(titleView);
            builder.SetMessage(message);

            builder.SetPositiveButton("Tillbaka till order", new EventHandler<DialogClickEventArgs>(showOrder));
            builder.SetNeutralButton("Lämna order", new EventHandler<DialogClickEventArgs>(closeDialogBox));

            if (myDialog != null)
                myDialog = null;

            myDialog = builder.Create();
            myDialog.Show();

            return true;
        }

        /// <summary>
        /// Deletes the order from the local database, clears ActiveOrderId and finishes the
        /// activity, then closes the dialog.
        /// </summary>
        private void deleteOrder(object sender, DialogClickEventArgs e)
        {
            DismissOrder();
            Finish();
            myDialog.Dismiss();

            try
            {
                myDialog.Dispose();
            }
            catch
            { }
            myDialog = null;
        }

        /// <summary>
        /// Leaves the order but keeps it stored: pending edits are written, and ActiveOrderId is
        /// cleared so the next start does not resume this order.
        /// </summary>
        private void closeDialogBox(object sender, DialogClickEventArgs e)
        {
            SaveAllCurrentOrderLinesSQLite();
            OOApplication.OOApplicationData.Instance.OrderData.ActiveOrderId = null;
            Finish();
            myDialog.Dismiss();
            try
            {
                myDialog.Dispose();
            }
            catch
            { }
            myDialog = null;
        }

        private void showOrder(object sender, DialogClickEventArgs e)
        {
            myDialog.Dismiss();
            try
            {
                myDialog.Dispose();
            }
            catch
            { }
            myDialog = null;
        }




        //Callback btn in addLineTo order
        private void saveOrderLineButton_Click(object sender, System.EventArgs e)
        {
            SaveScanned();
        }

		/// <summary>
		/// Adds the scanned article with the quantity typed in the dialog, then closes the dialog
		/// in every case. The favorite box and the current template are applied before the article
		/// is added.
		/// </summary>
		private void SaveScanned()
		{		  		    
			try
			{
				if (myDialog != null)
				{
					decimal value;
					// Parsed with Defs.LOCALE and only a decimal point allowed, so a sign or a
					// thousands separator makes parsing fail. On failure the user sees a notice,
					// but the article is still added with the quantity it already had.
					if (decimal.TryParse(myarticleQtyDialog.Text, System.Globalization.NumberStyles.AllowDecimalPoint, Defs.LOCALE, out value))
					{
						scannedarticle.Quantity = value;
					}

					else
						RunOnUiThread(() => { Toast.MakeText(this, "Ogiltigt värde.", ToastLength.Long).Show(); });

					// A checked box also stores the article as a favorite of the current template.
					if (favorite.Checked)
					{
						scannedarticle.Favorite = true;

						oController.AddorUpdateFavoriteToSqlite(scannedarticle);
					}
					scannedarticle.Template = (int)Globals.Instance.CurrentOrderTemplate;
					AddarticleToOrder(scannedarticle);
					
				}
			}
			catch (Exception ex)
			{
				Log.Error("save scanned article in orderlist", ex.Message);
			}
			finally
			{
				myDialog.Dismiss();
				
				try
				{
					myDialog.Dispose();
				}
				catch
				{ }
				myDialog = null;
			}
		}

        /// <summary>
        /// Closes the add dialog without adding anything.
        /// </summary>
        private void cancelCreateOrderLine_Click(object sender, System.EventArgs e)
        {

            if (myDialog != null)
            {
                myDialog.Dismiss();

                try
                {
                    myDialog.Dispose();
                }
                catch
                { }
                myDialog = null;
            }

        }


        /// <summary>
        /// Adds the article to the order in the database and refreshes the view
        /// </summary>
        /// <param name="art"></param>
        private void AddarticleToOrder(OrderEntry.View.Article art)
        {
            // Inserts the line through the controller, then reloads the view from the database on
            // the UI thread. The row count is read before the reload and used as the scroll
            // target. Example: with 4 rows the view scrolls to position 4, the fifth row, which is
            // where the new line appears if the reloaded list ends with it. With no adapter the
            // count is -1, and no scrolling happens.
            oController.AddToOrderLineInDatabase(art, loadedOrderId, art.Quantity);
            int pos = GetAdapterCount();
            RunOnUiThread(() => { RefreshViewFromDB(pos); });
        }

        /// <summary>
        /// Refreshes the preview list.
        /// </summary>
        /// <param name="myOrderLines">My order lines.</param>
        /// <param name="position">Position.</param>
        private void RefreshListView(List<OrderEntry.View.Order.OrderLine> myOrderLines, int position)
        {
            // Reuses the attached adapter by replacing its DataSource, or creates and attaches one
            // on first use. In both cases a position of -1 means no scrolling.
            if (listViewarticles.Adapter != null)
            {
                (listViewarticles.Adapter as OOrderEntryListViewAdapter).DataSource = myOrderLines;

                if (position != -1)
                {
                    listViewarticles.SmoothScrollToPosition(position);
                }
            }

            if (listViewarticles.Adapter == null)
            {
                var adapter = new OOrderEntryListViewAdapter(this, orderLineAdapterResourceId, myOrderLines);
                listViewarticles.Adapter = adapter;
                if (position != -1)
                {
                    listViewarticles.SmoothScrollToPosition(position);
                }
            }
        }

        /// <summary>
        /// Refreshes the preview list.
        /// </summary>
        /// <param name="myOrderLines">My order lines.</param>
        /// <param name="position">Position.</param>
        private void RefreshGridView(List<OrderEntry.View.Order.OrderLine> myOrderLines, int position)
        {
            // Works like RefreshListView for the grid, and additionally keeps a newly created
            // adapter in orderentryadapter.
            if (gridViewarticles.Adapter == null)
            {
                orderentryadapter = new OOrderEntryGridViewAdapter(this, orderLineAdapterResourceId, myOrderLines);
                gridViewarticles.Adapter = orderentryadapter;
                if (position != -1)
                {
                    gridViewarticles.SmoothScrollToPosition(position);
                }
            }
            else
            {
                (gridViewarticles.Adapter as OOrderEntryGridViewAdapter).DataSource = myOrderLines;
                if (position != -1)
                {
                    gridViewarticles.SmoothScrollToPosition(position);
                }
            }
        }

        /// <summary>
        /// Refreshes the preview grid.
        /// </summary>
        /// <param name="myOrderLines">My order lines.</param>
        private void RefreshGridViewPreorderMode(List<OrderEntry.View.Order.OrderLine> myOrderLines)
        {
            // The preview shows only lines with a quantity above zero. Null quantities fail the
            // comparison and are dropped as well. Example: quantities 2, 0 and null leave one row.
            var t = myOrderLines.Where(x => x.QuantityOrdered > 0 && x.QuantityOrdered != null).ToList();

            if (gridViewarticles.Adapter == null)
            {
                orderentryadapter = new OOrderEntryGridViewAdapter(this, orderLineAdapterResourceId, t);
                gridViewarticles.Adapter = orderentryadapter;
            }
            else
            {
                (gridViewarticles.Adapter as OOrderEntryGridViewAdapter).DataSource = t;
            }
        }
        

        /// <summary>
        /// Refreshes the preview list.
        /// </summary>
        /// <param name="myOrderLines">My order lines.</param>
        private void RefreshListViewPreorderMode(List<OrderEntry.View.Order.OrderLine> myOrderLines)
        {
            var t = myOrderLines.Where(x => x.QuantityOrdered > 0 && x.QuantityOrdered != null).ToList();

            if ((listViewarticles.Adapter) != null)
            {
                (listViewarticles.Adapter as OOrderEntryListViewAdapter).DataSource = t;
            }

            if (listViewarticles.Adapter == null)
            {
                var adapter = new OOrderEntryListViewAdapter(this, orderLineAdapterResourceId, t);
                listViewarticles.Adapter = adapter;
            }
        }




        /// <summary>
        /// Refreshes the preview list.
        /// </summary>
        private void RefreshViewLocalData()
        {
            // Redraws from the shared in-memory list without reading the database, in preview or
            // normal form depending on preorderMode. QuantityChanged_Txt uses it after every
            // quantity edit.
            OrderEntryController.ScreenOrientation screenOrientation = Globals.Instance.ScreenOrientation;
            switch (screenOrientation)
            {
                case OrderEntryController.ScreenOrientation.Portrait:
                    if(!preorderMode)
                        RefreshListView(Globals.Instance.CurrentOrderLines_OOrderEntry, -1);
                    else
                    {
                        RefreshListViewPreorderMode(Globals.Instance.CurrentOrderLines_OOrderEntry);
                    }
                    break;

                case OrderEntryController.ScreenOrientation.Landscape:
                    if(!preorderMode)
                        RefreshGridView(Globals.Instance.CurrentOrderLines_OOrderEntry, -1);
                    else
                    {
                        RefreshGridViewPreorderMode(Globals.Instance.CurrentOrderLines_OOrderEntry);
                    }
                    break;
            }
        }


        /// <summary>
        /// Refreshes the preview list.
        /// </summary>
        /// <param name="position">Position.</param>
        private void RefreshViewFromDB(int position)
        {
            // Reloads from the database for the orientation stored in
            // Globals.Instance.ScreenOrientation, so that value must be current. Normal mode loads
            // every line of loadedOrderId; preview mode loads only lines whose save state is Added
            // or DecideForMe. position is the row to scroll to, or -1 for none.
            OrderEntryController.ScreenOrientation screenOrientation = Globals.Instance.ScreenOrientation;

            switch (Globals.Instance.ScreenOrientation)
            {
                case OrderEntryController.ScreenOrientation.Portrait:

                    if (!preorderMode)
                        PopulateOrderFromDbPortrait(loadedOrderId, position);
                    else
                    {
                        PopulateListViewPreviewOrder_Portrait(position);
                    }
                    break;

                case OrderEntryController.ScreenOrientation.Landscape:
                    if (!preorderMode)
                        PopulateOrderFromDbLandscape(loadedOrderId, position);
                    else
                    {
                        PopulateListViewPreviewOrder_Landscape(position);
                    }
                    break;
            }
        }

        /// <summary>
        ///  get the phone orientation and set to global
        /// 
        /// </summary>
        /// <returns>The screen orientation global.</returns>
        private OrderEntryController.ScreenOrientation getScreenOrientationGlobal()
        {
            // Maps the Android configuration to the app's orientation and stores it globally. Any
            // other configuration value leaves the global value as it was.
            var orientation = Resources.Configuration.Orientation;

            switch (orientation)
            {
                case Android.Content.Res.Orientation.Portrait:
                    Globals.Instance.ScreenOrientation = OrderEntryController.ScreenOrientation.Portrait;
                    break;
                case Android.Content.Res.Orientation.Landscape:
                    Globals.Instance.ScreenOrientation = OrderEntryController.ScreenOrientation.Landscape;
                    break;
            }
            return Globals.Instance.ScreenOrientation;
        }

        /// <summary>
        /// Button click event
        /// </summary>
        private void addQuantityBtn_Click(object sender, EventArgs e)
        {
            // Plus button: adds 1 to the selected line's quantity and writes the result into the
            // quantity field. Click handlers run on the UI thread, where RunOnUiThread runs at
            // once. The text is therefore already set when it is read below, and
            // QuantityChanged_Txt has already updated and saved the line. A null quantity plus one
            // stays null, so the field does not change.
            int add = 1;
            var artLine = Globals.Instance.CurrentOrder_OOrderEntry;

            decimal? i = artLine.QuantityOrdered + add;

            if (i != null)
            {
                var text = SVCultureInvaraint.ToStringCultureInfo(i);
                RunOnUiThread(() => { artQty_PopUpTxt.Text = text; });
            }

            if(!String.IsNullOrEmpty(artQty_PopUpTxt.Text))
            {
                artLine.QuantityOrdered = SVCultureInvaraint.ConvertToDecimalCultureInfo(artQty_PopUpTxt.Text);
                Globals.Instance.CurrentOrder_OOrderEntry = new OrderEntry.View.Order.OrderLine();
                Globals.Instance.CurrentOrder_OOrderEntry = artLine;
            }           

            Globals.Instance.IsDataChanged = true;
        }

        /// <summary>
        /// Button click event
        /// </summary>
        private void removeQuantityBtn_Click(object sender, EventArgs e)
        {
            // Minus button: subtracts 1 but never goes below zero, and a null quantity becomes 0.
            // Examples: 3 gives 2, 0 gives 0 and 0.5 gives 0.
            var artLine = Globals.Instance.CurrentOrder_OOrderEntry;

            var i = artLine.QuantityOrdered - 1;


            if (i == null)
            {
                i = 0;
            }

            if (i < 0 && i != null)
            {
                i = 0;
            }

            RunOnUiThread(() => { artQty_PopUpTxt.Text = SVCultureInvaraint.ToStringCultureInfo(i); });

            if (!String.IsNullOrEmpty(artQty_PopUpTxt.Text))
            {
                artLine.QuantityOrdered = SVCultureInvaraint.ConvertToDecimalCultureInfo(artQty_PopUpTxt.Text);
                Globals.Instance.CurrentOrder_OOrderEntry = new OrderEntry.View.Order.OrderLine();
                Globals.Instance.CurrentOrder_OOrderEntry = artLine;
            }

            Globals.Instance.IsDataChanged = true;
        }

        /// <summary>
        /// Quantity changed in textview
        /// </summary>
        private void QuantityChanged_Txt(object sender, EventArgs e)
        {
            // Handles every change of the quantity field, including text set by the edit-panel
            // fillers and by the plus and minus buttons. It acts only for a selected article line,
            // and only when the text differs from the formatted stored quantity, so refilling the
            // panel writes nothing. The new value goes to the selected line and to the first
            // shared-list line with the same article number. That line is then saved and the
            // totals updated.
            try
            {
                if (Globals.Instance.CurrentOrder_OOrderEntry != null && !string.IsNullOrEmpty(Globals.Instance.CurrentOrder_OOrderEntry.ArtNr))
                {
                    if (SVCultureInvaraint.ToStringCultureInfo(Globals.Instance.CurrentOrder_OOrderEntry.QuantityOrdered) != artQty_PopUpTxt.Text)
                    {
                        //check if txtview.text is empty => nullobject, set to 0
                        Globals.Instance.IsDataChanged = true;

                        if (!string.IsNullOrEmpty(artQty_PopUpTxt.Text))
                        {

                            Globals.Instance.CurrentOrder_OOrderEntry.QuantityOrdered = SVCultureInvaraint.ConvertToDecimalCultureInfo(artQty_PopUpTxt.Text);
                            var myitem = Globals.Instance.CurrentOrderLines_OOrderEntry.Where(x => x.ArtNr == Globals.Instance.CurrentOrder_OOrderEntry.ArtNr).FirstOrDefault();
                            myitem.QuantityOrdered = Globals.Instance.CurrentOrder_OOrderEntry.QuantityOrdered;
                            // Example: typing "5" sets both quantities to 5, and the row total is
                            // recalculated for 5.
                            myitem.TotalSumma = (OrderHelper.CalcRowTotalAfterChanged(Globals.Instance.CurrentOrder_OOrderEntry, Convert.ToDecimal(myitem.QuantityOrdered)));
                            RefreshViewLocalData();
                        }
                        else
                        {
                            // An empty field is stored as quantity 0.
                            Globals.Instance.CurrentOrder_OOrderEntry.QuantityOrdered = 0;
                            var myitem = Globals.Instance.CurrentOrderLines_OOrderEntry.Where(x => x.ArtNr == Globals.Instance.CurrentOrder_OOrderEntry.ArtNr).FirstOrDefault();
                            myitem.QuantityOrdered = 0;
                            RefreshViewLocalData();
                        }

                        oController.UpdateOrderLineInDatabase(Globals.Instance.CurrentOrder_OOrderEntry);
                    }
                    RunOnUiThread(() => { SetOrdersTotalCountAndPrice(); });
                }
            }
            catch (Exception ex)
            {
                Log.Error("QuantityEditTextChanged ", ex.Message);

            }
        }

        /// <summary>
        /// stationary barcodescanner & search
        /// </summary>
        private void textViewOrderEntryOrderStarScan_Click(object sender, EventArgs e)
        {

            // Starts an external scanner app through its scan intent with the listed barcode
            // formats, asking for a result with request code 0.
            try
            {
                var intent = new Android.Content.Intent("com.google.zxing.client.android.SCAN");
                intent.PutExtra("SCAN_FORMATS", "EAN13, CODE_39,CODE_93,CODE_128,DATA_MATRIX,ITF,CODABAR");
                this.StartActivityForResult(intent, 0);
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => { Android.Widget.Toast.MakeText(this, "Misslyckades att starta kamera / scanner: " + ex.Message, ToastLength.Long); });
            }

        }

        /// <summary>
        /// Shows total quantity and total price of the current order lines
        /// </summary>
        private void SetOrdersTotalCountAndPrice()
        {
            // Sums over the whole shared list, which also holds all lines in preview mode. The sum
            // of nullable quantities skips nulls, and a null row total counts as 0. Example:
            // quantities 2, 3 and null give 5.
            ordersArticleCountTxt.Text = SVCultureInvaraint.ToStringCultureInfo(Globals.Instance.CurrentOrderLines_OOrderEntry.Sum(x => x.QuantityOrdered));
            orderTotalPriceTxt.Text = SVCultureInvaraint.ToStringCultureInfo(Globals.Instance.CurrentOrderLines_OOrderEntry.Sum(x => x.TotalSumma ?? 0));
            orderTotalCurrenctTxt.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Number of order lines in the current adapter, -1 if no adapter is set
        /// </summary>
        private int GetAdapterCount()
        {
            // Also refreshes the stored orientation before it picks the adapter whose rows it
            // counts.
            int count = -1;
            orientation = getScreenOrientationGlobal();

            if (orientation == OrderEntryController.ScreenOrientation.Portrait)
            {
                if (listViewarticles.Adapter != null)
                {
                    count = (listViewarticles.Adapter as OOrderEntryListViewAdapter).DataSource.Count;
                }
            }
            else if (gridViewarticles.Adapter != null)
            {
                count = (gridViewarticles.Adapter as OOrderEntryGridViewAdapter).DataSource.Count;
            }
            return count;
        }

        /// <summary>
        /// Populate with customerinfo and orderlines for the show button. Same as for GetPreviewOrder_onClick_ButtonHandler
        /// </summary>
        private void PopulateListViewPreviewOrder_Landscape(int position)
        {
            // Preview load for landscape. It copies the lines whose save state is Added or
            // DecideForMe into new objects for the grid and shows the empty notice when none
            // qualify. The shared list is then reset to every line of the order.
            var orderFromDb = SQLiteController.Get_Loaded_Order(loadedOrderId);

            var listOrderLines = orderFromDb.OrderLines.Where(x => x.LineSaveState == Defs.LineSaveStates.Added || x.LineSaveState == Defs.LineSaveStates.DecideForMe).ToList();

            List<Logistik.Models.OrderEntry.View.Order.OrderLine> newOrderlines = new List<Logistik.Models.OrderEntry.View.Order.OrderLine>();

            foreach (var item in orderFromDb.OrderLines)
            {
                if (item.LineSaveState == Defs.LineSaveStates.Added || item.LineSaveState == Defs.LineSaveStates.DecideForMe)
                {
                    newOrderlines.Add(new Logistik.Models.OrderEntry.View.Order.OrderLine()
                    {
                        Id = item.Id,
                        OrderId = item.OrderId,
                        ArtNr = item.ArtNr,
                        Description = item.Description,
                        QuantityOrdered = item.QuantityOrdered,
                        Price = item.Price,
                        GalbemexPrice = item.GalbemexPrice,
                        CalculatedPrice = item.CalculatedPrice,
                        TotalSumma = item.TotalSumma,
                        Discount = item.Discount,
                        DiscountType = item.DiscountType,
                        Unit = item.Unit,
                        TextRow = item.TextRow,
                        GroupNr = item.GroupNr,
                        GroupName = item.GroupName,
                        Weight = item.Weight,
                        KolliNr = item.KolliNr
                    });
                }
            }

            if(newOrderlines.Count == 0)
            {
                informationLayout.Visibility = ViewStates.Visible;
            }

            // The shared list receives all lines while the grid shows only the filtered copies, so
            // in preview the two lists hold different objects and different indexes.
            RepopulateGlobalOrderLines(orderFromDb);
            RefreshGridView(newOrderlines, position);
        }

        /// <summary>
        /// Populate with customerinfo and orderlines for the show button. Same as for GetPreviewOrder_onClick_ButtonHandler
        /// </summary>
        private void PopulateListViewPreviewOrder_Portrait(int position)
        {

            // Preview load for portrait. It filters and copies the lines like the landscape
            // version, also copying Currency, then fills the list view and resets the shared list
            // to all lines.
            var orderFromDb = SQLiteController.Get_Loaded_Order(loadedOrderId);

            var listOrderLines = orderFromDb.OrderLines.Where(x => x.LineSaveState == Defs.LineSaveStates.Added || x.LineSaveState == Defs.LineSaveStates.DecideForMe).ToList();

            List<Logistik.Models.OrderEntry.View.Order.OrderLine> newOrderlines = new List<Logistik.Models.OrderEntry.View.Order.OrderLine>();

            foreach (var item in orderFromDb.OrderLines)
            {
                if (item.LineSaveState == Defs.LineSaveStates.Added || item.LineSaveState == Defs.LineSaveStates.DecideForMe)
                {
                    newOrderlines.Add(new Logistik.Models.OrderEntry.View.Order.OrderLine()
                    {
                        Id = item.Id,
                        OrderId = item.OrderId,
                        ArtNr = item.ArtNr,
                        Description = item.Description,
                        QuantityOrdered = item.QuantityOrdered,
                        Price = item.Price,
                        CalculatedPrice = item.CalculatedPrice,
                        TotalSumma = item.TotalSumma,
                        Discount = item.Discount,
                        DiscountType = item.DiscountType,
                        Unit = item.Unit,
                        TextRow = item.TextRow,
                        Currency = item.Currency,
                        GroupNr = item.GroupNr,
                        GroupName = item.GroupName,
                        Weight = item.Weight,
                        KolliNr = item.KolliNr
                    });
                }
            }

            if(newOrderlines.Count == 0)
            {
                informationLayout.Visibility = ViewStates.Visible;
            }

            RepopulateGlobalOrderLines(orderFromDb);
            RefreshListView(newOrderlines, position);

        }

        /// <summary>
        /// Adding orderlines from SQLite to _{CurrentOrderLines_OOrderEntry}
        /// </summary>
        /// <param name="o"></param>
        private static void RepopulateGlobalOrderLines(OrderEntry.Order o)
        {
            // Rebuilds the shared list as fresh copies of every line of the stored order, with the
            // order's own id as OrderId.
            Globals.Instance.CurrentOrderLines_OOrderEntry = new List<OrderEntry.View.Order.OrderLine>();

            foreach (var item in o.OrderLines)
            {
                Globals.Instance.CurrentOrderLines_OOrderEntry.Add(new OrderEntry.View.Order.OrderLine()
                {
                    ArtNr = item.ArtNr,
                    Description = item.Description,
                    Price = item.Price,
                    GalbemexPrice = item.GalbemexPrice,
                    CalculatedPrice = item.CalculatedPrice,
                    TotalSumma = item.TotalSumma,
                    Discount = item.Discount,
                    DiscountType = item.DiscountType,
                    QuantityOrdered = item.QuantityOrdered,
                    Unit = item.Unit,
                    OrderId = o.Id,
                    Id = item.Id,
                    TextRow = item.TextRow,
                    Currency = item.Currency,
                    GroupNr = item.GroupNr,
                    GroupName = item.GroupName,
                    Weight = item.Weight,
                    KolliNr = item.KolliNr
                });
            }

        }

        /// <summary>
        /// Populate order form DB in Portrait mode.
        /// </summary>        
        private void PopulateOrderFromDbPortrait(int orderid, int position)
        {
            try
            {
                // Normal-mode load for portrait. It reads the order, shows the customer, and sets
                // both the shared list and the view to the order's lines. It shows the empty
                // notice when there are no lines, makes this order the active one, and clears
                // IsDataChanged because memory now matches the database.
                var myParcedOrder = oController.Get_Loaded_Order_FromDatabase(orderid);

                // A missing order is raised as an exception, so the catch below shows it as a
                // notice.
                if (myParcedOrder == null)
                    throw new Exception("No order has been loaded for id " + orderid.ToString());

                //populate customer info.
                customerName.Text = myParcedOrder.CustomerName;
                customerNumber.Text = myParcedOrder.CustomerNumber;

                //Populate orderlines...
                var myOrderLines = myParcedOrder.OrderLines;

                if (myOrderLines != null)
                {
                    // The shared list becomes a new list of the same line objects the adapter
                    // shows, in the same order, so NormalModeLayoutEdit can index it with an
                    // adapter position.
                    Globals.Instance.CurrentOrderLines_OOrderEntry = myOrderLines.ToList();
                    RefreshListView(myOrderLines, position);
                }

                if (myOrderLines.Count == 0 || myOrderLines == null)
                {
                    informationLayout.Visibility = ViewStates.Visible;
                }

                OOApplication.OOApplicationData.Instance.OrderData.ActiveOrderId = myParcedOrder.Id;
                Globals.Instance.IsDataChanged = false;

            }
            catch (Exception e)
            {
                RunOnUiThread(() => { Android.Widget.Toast.MakeText(this, " Populate order from sqlite: " + e.Message, ToastLength.Long).Show(); });
            }

        }

        /// <summary>
        /// Populate order form DB in Landscape mode.
        /// </summary>        
        private void PopulateOrderFromDbLandscape(int orderId, int position)
        {
            try
            {
                // Same load as the portrait version, filling the grid and setting the same shared
                // state.
                var myParcedOrder = oController.Get_Loaded_Order_FromDatabase(orderId);

                if (myParcedOrder == null)
                    throw new Exception("No order was loaded for id" + orderId.ToString());

                //populate customer info.
                customerName.Text = myParcedOrder.CustomerName;
                customerNumber.Text = myParcedOrder.CustomerNumber;

                //Populate orderlines...
                var myOrderLines = myParcedOrder.OrderLines;

                if (myOrderLines != null)
                {
                    Globals.Instance.CurrentOrderLines_OOrderEntry = myOrderLines.ToList();
                    RefreshGridView(myOrderLines.ToList(), position);
                }

                if (myOrderLines.Count == 0 || myOrderLines == null)
                {
                    informationLayout.Visibility = ViewStates.Visible;
                }

                OOApplication.OOApplicationData.Instance.OrderData.ActiveOrderId = myParcedOrder.Id;
                Globals.Instance.IsDataChanged = false;

            }
            catch (Exception e)
            {
                RunOnUiThread(() => { Android.Widget.Toast.MakeText(this, e.Message, ToastLength.Short).Show(); });

            }

        }
        /// <summary>
        /// Populateviews from global data
        /// </summary>
        private void PopulateView_Portrait_LocalData()
        {
            // Redraws the list from the shared list and clears IsDataChanged without saving
            // anything.
            RefreshListView(Globals.Instance.CurrentOrderLines_OOrderEntry, -1);
            Globals.Instance.IsDataChanged = false;
        }
        /// <summary>
        /// Populateviews from global data
        /// </summary>
        private void PopulateView_Landscape_LocalData()
        {
            RefreshGridView(Globals.Instance.CurrentOrderLines_OOrderEntry, -1);
            Globals.Instance.IsDataChanged = false;
        }



        /// <summary>
        /// Inflates the order menu and caches its items; the main-menu item is hidden from the
        /// start.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            base.OnCreateOptionsMenu(menu);
            this.MenuInflater.Inflate(Resource.Menu.actionBarOrderEntryOrder, menu);

            cartItem = menu.FindItem(Resource.Id.action_confirm);

            searchItem = menu.FindItem(Resource.Id.action_searchArticle);
            favoritesItem = menu.FindItem(Resource.Id.action_Favorites);
            homeItem = menu.FindItem(Resource.Id.action_openMainmenu);
            homeItem.SetVisible(false);

            return true;
        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {

            // The confirm item's icon shows the mode a tap switches to: edit in preview, eye in
            // normal mode. It runs each time the menu is prepared, so the icon stays right after a
            // rotation.
            if(preorderMode)
            {
                cartItem.SetIcon(Resource.Drawable.edit_btn);
            }
            else
            {
                cartItem.SetIcon(Resource.Drawable.eye_btn);
            }
            return base.OnPrepareOptionsMenu(menu);
        }
        
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);

            switch (item.ItemId)
            {
                // Favorites and article search write pending edits first. OnResume reloads the
                // lines from the database on return, which would otherwise discard edits held only
                // in memory.
                case Resource.Id.action_Favorites:
                    SaveAllCurrentOrderLinesSQLite();
                    Intent sorting = new Intent(this, typeof(OrderEntrySortarticles));
                    StartActivity(sorting);
                    break;
                case Resource.Id.action_searchArticle:
                    SaveAllCurrentOrderLinesSQLite();
                    Intent storeWithResult = new Intent(this, typeof(Activities.OrderEntryarticleSearch));
                    storeWithResult.PutExtra("ActionClickState", "ActionClickState.AddToOrder");
                    storeWithResult.PutExtra("OrderActionState", Defs.OrderEntryActivities.NewOrder.ToString());
                    StartActivity(storeWithResult);
                    break;
                
                // Toggles between the full order and the preview of lines whose save state is
                // Added or DecideForMe.
                case Resource.Id.action_confirm:

                    informationLayout.Visibility = ViewStates.Gone;
                    PreviewOrder();
                    break;

                case Resource.Id.action_about:
                  
                    Intent i = new Intent(this, typeof(Activities.About));
                    StartActivity(i);
                    break;

                case Resource.Id.action_usersettings:
                   
                    Intent u = new Intent(this, typeof(UserSettings));
                    StartActivity(u);
                    break;

                case Resource.Id.action_instertTextRow:
                
                    ShowTextRowDialog();
                    break;

                case Resource.Id.action_openMainmenu:
                  
                    // The main menu that opens depends on which app the server settings enable,
                    // checked in this order; with neither enabled, nothing happens.
                    if (Globals.Instance.ServerGeneralSettings.LogistikAppStatus)
                    {
                        Intent main = new Intent(this, typeof(MainActivity));
                        StartActivity(main);
                    }
                    else if (Globals.Instance.ServerGeneralSettings.OrderOnlineAppStatus)
                    {
                        Intent main = new Intent(this, typeof(OrderEntryMainView));
                        StartActivity(main);
                    }
                    break;

                // The action-bar up arrow behaves like the back key.
                case Android.Resource.Id.Home:
                    OnBackPressed();
                    break;
            }
            return true;
        }

        /// <summary>
        /// Writes pending edits and hides the edit panel, then toggles preview mode. From normal
        /// mode it loads the filtered preview; from preview it reloads the full order from the
        /// database. The icon switches along with the mode.
        /// </summary>
        private void PreviewOrder()
        {
            SaveAllCurrentOrderLinesSQLite();

            if (editProdLayout.Visibility == ViewStates.Visible)
            {
                editProdLayout.Visibility = ViewStates.Gone;
            }

            var screenorientation = getScreenOrientationGlobal();


            if (screenorientation == OrderEntryController.ScreenOrientation.Portrait)
            {
                if (!preorderMode)
                {
                    cartItem.SetIcon(Resource.Drawable.edit_btn);
                    PopulateListViewPreviewOrder_Portrait(-1);
                    preorderMode = true;
                }
                else
                {
                    if (preorderMode)
                    {
                        cartItem.SetIcon(Resource.Drawable.eye_btn);
                        PopulateOrderFromDbPortrait(loadedOrderId, -1);
                        preorderMode = false;
                    }
                }

            }
            else if (screenorientation == OrderEntryController.ScreenOrientation.Landscape)
            {
                if (!preorderMode)
                {
                    preorderMode = true;
                    cartItem.SetIcon(Resource.Drawable.edit_btn);
                    PopulateListViewPreviewOrder_Landscape(-1);
                }
                else
                {
                    if (preorderMode)
                    {
                        cartItem.SetIcon(Resource.Drawable.eye_btn);
                        PopulateOrderFromDbLandscape(loadedOrderId, -1);
                        preorderMode = false;
                    }
                }
            }
        }

        /// <summary>
        /// Saves the order to Galbemex
        /// </summary>
        private async Task<int> SaveOrderToGalbemex()
        {
            
            // Submits the stored order. It needs a connection, an order in the database and at
            // least one shared-list line with a quantity above zero. A progress dialog shows the
            // messages collected in sb: the submit result, the optional customer update, then
            // order acknowledgment, delivery note and pick list, each printed and then emailed. A
            // successful submit ends in the print and email summary dialog, a failed one in the
            // stay-or-leave question. Always returns 0.
            try
            {
                List<OrderEntry.View.PrintingModel> listPrintModel = new List<OrderEntry.View.PrintingModel>();
                StringBuilder sb = new StringBuilder();
                if (WifiHelper.VerifyConnectionState(this))
                {
                    var order = oController.Get_Loaded_Order_FromDatabase(loadedOrderId);

                    if (order == null)
                        throw new Exception("No order loaded for id " + loadedOrderId.ToString());

                    // Text lines and lines at zero do not count. An order with no line above zero
                    // only gets a notice, shown directly because this check runs before any await.
                    if (Globals.Instance.CurrentOrderLines_OOrderEntry.Where(x => x.QuantityOrdered > 0).Any())
                    {
                        RunOnUiThread(() =>
                        {
                            StartProgressDialog("Sparar order till Galbemex...");
                        });


                        // Writes pending edits, so the stored lines match the screen before the
                        // order id is submitted.
                        if (Globals.Instance.IsDataChanged)
                        {
                            SaveAllCurrentOrderLinesSQLite();
                        }

                        string custmessage = string.Empty;
                        string ordermessage = string.Empty;

                        ApplicationController application = new ApplicationController();

                        // Success means a non-null response whose Nr is not -1. Even then, an
                        // error message carried by the response is appended to the summary.
                        var response = (await application.CreateNewOrderGalbemex(loadedOrderId));

                        //If order saved successfully
                        if (response != null && response.Nr != -1)
                        {

                            ordermessage = "Skapade order " + response.Nr;

                            sb.AppendLine(ordermessage);

                            if (!string.IsNullOrEmpty(response.ErrorMessage))
                            {
                                sb.AppendLine("Fel - " + response.ErrorMessage);
                                ordermessage = sb.ToString();
                            }




                            RunOnUiThread(() =>
                            {
                               progressDialog.SetMessage(sb.ToString());
                            });

                            //Update customer after order is saved
                            if (OOApplication.OOApplicationData.Instance.OrderData.UpdateCustomerWithOrderSave)
                            {
                                // Runs only while the update flag is set, and clears the flag
                                // afterwards, so each raise of the flag leads to one update. A
                                // State of -1 counts as failure and is reported with the returned
                                // message.
                                var res = await ApplicationController.UpdateCustomer(order.OrderHead);

                                if (res.State != -1)
                                {
                                    custmessage = "Kund " + OOApplication.OOApplicationData.Instance.OrderData.CurrentOOCustomer.Nr + " - " + res.Message;

                                    sb.AppendLine("Kund " + OOApplication.OOApplicationData.Instance.OrderData.CurrentOOCustomer.Nr + " - " + res.Message);
                                }
                                else
                                {
                                    custmessage = "Det gick inte att uppatera kund -" + res.Message;

                                    sb.AppendLine("Det gick inte att uppatera kund -" + res.Message);
                                }

                                RunOnUiThread(() =>
                                {
                                   progressDialog.SetMessage(sb.ToString());
                                });

                                OOApplication.OOApplicationData.Instance.OrderData.UpdateCustomerWithOrderSave = false;
                            }

                            //Update ordernr on order.
                            order.OrderHead.ordernr = Convert.ToInt32(response.Nr);

                            //Print
                            await OrderHelper.PrintOrderAck(order, sb, listPrintModel);
                            // Each print and email step appends its outcome to sb and adds to
                            // listPrintModel, and the progress text is refreshed after each step.
                            RunOnUiThread(() =>
                            {                               
                                progressDialog.SetMessage(sb.ToString());
                            });

                            //Email
                            await OrderHelper.EmailOrderAck(order, sb, listPrintModel);
                            RunOnUiThread(() =>
                            {                              
                                progressDialog.SetMessage(sb.ToString());
                            });

                            //Print
                            await OrderHelper.DeliveryNotePrint(order, sb, listPrintModel);
                            RunOnUiThread(() =>
                            {                              
                                progressDialog.SetMessage(sb.ToString());
                            });

                            //Email
                            await OrderHelper.DeliveryNoteEmail(order, sb, listPrintModel);
                            RunOnUiThread(() =>
                            {                              
                                 progressDialog.SetMessage(sb.ToString());
                            });

                           
                             //Print
                             await OrderHelper.PicklistPrint(order, sb, listPrintModel);
                             
                            RunOnUiThread(() => {
                                progressDialog.SetMessage(sb.ToString());          
                            });

                            //Email
                            await OrderHelper.PicklistEmail(order, sb, listPrintModel);
                            RunOnUiThread(() => {
                                progressDialog.SetMessage(sb.ToString());
                            });

                            // Dismissal is posted through DismissProgressDialog, so the summary
                            // dialog opened next can appear just before the progress dialog
                            // closes.
                            RunOnUiThread(() => {
                                DismissProgressDialog();
                            });


                            PrintAndEmailDialogHelper dialogHelper = new PrintAndEmailDialogHelper();
                            RunOnUiThread(() =>
                            {
                                dialogHelper.DisplayPrintEmailDialog(this, order, listPrintModel, ordermessage, custmessage);                               
                            });

                        }
                        else
                        {
                            // A null response adds no error text to the message.
                            sb.Append("Något gick fel,kunde inte spara order- " + ((response == null) ? string.Empty : response.ErrorMessage));

                            RunOnUiThread(() =>
                            {
                                DismissProgressDialog();                               
                            });


                            // Offers to stay on the order or to leave it with pending edits saved.
                            RunOnUiThread(() => { displayDialogQuestions("Info", sb.ToString());});

                        }
                    }
                    else
                        Toast.MakeText(this, "Välj antal för artiklar innan du väljer att spara ordern", ToastLength.Long).Show();
                }

                else
                {
                    RunOnUiThread(() => { Toast.MakeText(this, "Kunde inte spara order i Galbemex, anslutningen kunde inte upprättas.", ToastLength.Long).Show(); });
                }
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => { Toast.MakeText(this, "Error " + ex.Message, ToastLength.Long).Show(); });
            }

            return 0;
        }


        /// <summary>
        /// The single progress dialog used while submitting. StartProgressDialog replaces it, and
        /// DismissProgressDialog closes it and sets it to null.
        /// </summary>
        Android.App.ProgressDialog progressDialog;

        private void DismissOrder()
        {
            oController.RemoveOrderFromDatabase(loadedOrderId);
            OOApplication.OOApplicationData.Instance.OrderData.ActiveOrderId = null;
        }

        /// <summary>
        /// Disposes any previous progress dialog, then keeps the indeterminate dialog returned by
        /// ProgressDialog.Show.
        /// </summary>
        private void StartProgressDialog(string message)
        {

            if (progressDialog != null)
            {
                try
                {
                    progressDialog.Dispose();
                }
                catch
                {

                }
                progressDialog = null;
            }

            progressDialog = new Android.App.ProgressDialog(this, 1); // Context, Theme

            progressDialog = Android.App.ProgressDialog.Show(this, "Vänligen vänta...", message, true);
        }

        private void DismissProgressDialog()
        {
            if (progressDialog != null)
            {
                // Dismissal goes through a short-lived thread that posts back to the UI thread, so
                // it always runs later on the UI thread and never inside the caller.
                var thread = new Thread(new ThreadStart(() =>
                {

                    RunOnUiThread(() =>
                    {
                        progressDialog.Dismiss();

                        try
                        {
                            progressDialog.Dispose();
                        }
                        catch
                        {
                        }
                        progressDialog = null;
                    });

                }));

                thread.Start();
            }
        }



        /// <summary>
        /// Depending on settings in app, populate the layoutedit with new infomation
        /// </summary>
        /// <param name="position"></param>
        private void PopulateEditLayoutWithNewData(int position)
        {
            // Normal mode reads the line from the shared list by position. Preview reads it from
            // the adapter, because in preview the shared list holds all lines while the view holds
            // only the filtered ones.
            if(!preorderMode)
                NormalModeLayoutEdit(position);
            else
            {
                if(orientation == OrderEntryController.ScreenOrientation.Portrait)
                {
                    PreoredMode_Portrait_LayoutEdit(position);
                }
                else
                {
                    PreorderMode_Landscape_LayoutEdit(position);
                }
            }
            
        }

        /// <summary>
        /// Edit panel in preview for landscape. An article line becomes the selection and fills
        /// name, number, quantity, price with discount and unit, and the text-row fields when it
        /// has a text row; the article-number row stays hidden. A text line shows only its
        /// description, full width and in smaller text, with price and total hidden.
        /// </summary>
        private void PreorderMode_Landscape_LayoutEdit(int position)
        {
            var me = (gridViewarticles.Adapter as OOrderEntryGridViewAdapter).DataSource[position];

            if (me != null)
            {
                if (me.RowType == Defs.TypeOfRow.art)
                {
                    Globals.Instance.CurrentOrder_OOrderEntry = new OrderEntry.View.Order.OrderLine();
                    Globals.Instance.CurrentOrder_OOrderEntry = me;
                    editProdLayout.Visibility = ViewStates.Visible;
                    layoutnew.Visibility = ViewStates.Gone;
                    artNamePopUpTxt.Visibility = ViewStates.Visible;
                    ViewGroup.LayoutParams LP = artNamePopUpTxt.LayoutParameters;
                    LP.Width = ViewGroup.LayoutParams.WrapContent;
                    LP.Height = ViewGroup.LayoutParams.WrapContent;
                    artNamePopUpTxt.SetTextSize(ComplexUnitType.Dip, 18);
                    artNamePopUpTxt.LayoutParameters = LP;

                    art_nr_Label_Txt.Text = "Artnr:";
                    artNamePopUpTxt.Text = Globals.Instance.CurrentOrder_OOrderEntry.Description;
                    artNr_PopUpTxt.Text = Globals.Instance.CurrentOrder_OOrderEntry.ArtNr;
                    // Setting the quantity text fires QuantityChanged_Txt, which does nothing here
                    // because the text equals the formatted stored quantity.
                    artQty_PopUpTxt.Text = SVCultureInvaraint.ToStringCultureInfo(Globals.Instance.CurrentOrder_OOrderEntry.QuantityOrdered);

                    if (Globals.Instance.CurrentOrder_OOrderEntry.Price != null)
                    {
                        priceLayout.Visibility = ViewStates.Visible;
                        artPrice_PopUpTxt.Text = SVCultureInvaraint.ToStringCultureInfo(Globals.Instance.CurrentOrder_OOrderEntry.Price);

                        // Discount text appears only when a discount is set and its type is not
                        // NewPrice. A percentage discount adds "%", a currency discount adds
                        // "(valuta)", and other types add nothing after the value.
                        if (Globals.Instance.CurrentOrder_OOrderEntry.Discount != null && Globals.Instance.CurrentOrder_OOrderEntry.DiscountType != DiscountModel.DiscountType.NewPrice)
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.Append("| Rabatt:");
                            sb.Append(SVCultureInvaraint.ToStringCultureInfo(Globals.Instance.CurrentOrder_OOrderEntry.Discount));

                           switch(Globals.Instance.CurrentOrder_OOrderEntry.DiscountType)
							{
                                case DiscountModel.DiscountType.Percentage:
                                    sb.Append("%");
                                    break;
                                case DiscountModel.DiscountType.Currency:
                                    sb.Append("(valuta)");
                                    break;
							}                       

                            discountTxt.Text = sb.ToString();
                        }
                        else
                            discountTxt.Text = string.Empty;


                        if (!string.IsNullOrEmpty(Globals.Instance.CurrentOrder_OOrderEntry.Unit))
                        {
                            artUnit_PopUpTxt.Text = " /" + Globals.Instance.CurrentOrder_OOrderEntry.Unit;
                        }

                        artValutaPopUpTxt.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        priceLayout.Visibility = ViewStates.Gone;
                    }

                    if (this.orientation == OrderEntryController.ScreenOrientation.Landscape)
                    {
                        if (string.IsNullOrEmpty(Globals.Instance.CurrentOrder_OOrderEntry.TextRow))
                        {
                            artTextRowLabel.Visibility = ViewStates.Gone;
                            artTextRowText.Visibility = ViewStates.Gone;
                            return;
                        }

                        artTextRowText.Text = Globals.Instance.CurrentOrder_OOrderEntry.TextRow;
                        artTextRowLabel.Visibility = ViewStates.Visible;
                        artTextRowText.Visibility = ViewStates.Visible;
                        return;
                    }
                }

                else
                {
                    editProdLayout.Visibility = ViewStates.Visible;
                    ViewGroup.LayoutParams LP = artNamePopUpTxt.LayoutParameters;
                    LP.Width = ViewGroup.LayoutParams.MatchParent;
                    LP.Height = ViewGroup.LayoutParams.WrapContent;
                    artNamePopUpTxt.SetTextSize(ComplexUnitType.Dip, 16);
                    artNamePopUpTxt.LayoutParameters = LP;
                    // The description comes from CurrentOrder_OOrderEntry, which the click
                    // handlers set to the clicked line before calling here.
                    artNamePopUpTxt.Text = Globals.Instance.CurrentOrder_OOrderEntry.Description + "\n";
                    artNr_PopUpTxt.Text = string.Empty;
                    art_nr_Label_Txt.Text = string.Empty;
                    layoutnew.Visibility = ViewStates.Gone;
                    priceLayout.Visibility = ViewStates.Gone;
                    totalPriceLayout.Visibility = ViewStates.Gone;


                }
            }

        }

        /// <summary>
        /// Edit panel in preview for portrait. It works like the landscape version, except that the
        /// article-number row is shown and there are no text-row fields; the return after the price
        /// fields ends the method there.
        /// </summary>
        private void PreoredMode_Portrait_LayoutEdit(int position)
        {        
            var me = (listViewarticles.Adapter as OOrderEntryListViewAdapter).DataSource[position];

            if (me != null)
            {
                if (me.RowType == Defs.TypeOfRow.art)
                {
                    Globals.Instance.CurrentOrder_OOrderEntry = new OrderEntry.View.Order.OrderLine();
                    Globals.Instance.CurrentOrder_OOrderEntry = me;
                    editProdLayout.Visibility = ViewStates.Visible;
                    layoutnew.Visibility = ViewStates.Visible;
                    artNamePopUpTxt.Visibility = ViewStates.Visible;
                    art_nr_Label_Txt.Text = "Artnr:";
                    ViewGroup.LayoutParams LP = artNamePopUpTxt.LayoutParameters;
                    LP.Width = ViewGroup.LayoutParams.WrapContent;
                    LP.Height = ViewGroup.LayoutParams.WrapContent;
                    artNamePopUpTxt.SetTextSize(ComplexUnitType.Dip, 18);
                    artNamePopUpTxt.LayoutParameters = LP;

                    artNamePopUpTxt.Text = Globals.Instance.CurrentOrder_OOrderEntry.Description;
                    artNr_PopUpTxt.Text = Globals.Instance.CurrentOrder_OOrderEntry.ArtNr;
                    artQty_PopUpTxt.Text = SVCultureInvaraint.ToStringCultureInfo(Globals.Instance.CurrentOrder_OOrderEntry.QuantityOrdered);

                    if (Globals.Instance.CurrentOrder_OOrderEntry.Price != null)
                    {
                        priceLayout.Visibility = ViewStates.Visible;
                        artPrice_PopUpTxt.Text = SVCultureInvaraint.ToStringCultureInfo(Globals.Instance.CurrentOrder_OOrderEntry.Price);

                        if (Globals.Instance.CurrentOrder_OOrderEntry.Discount != null && Globals.Instance.CurrentOrder_OOrderEntry.DiscountType != DiscountModel.DiscountType.NewPrice)
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.Append("| Rabatt:");
                            sb.Append(SVCultureInvaraint.ToStringCultureInfo(Globals.Instance.CurrentOrder_OOrderEntry.Discount));


                            switch (Globals.Instance.CurrentOrder_OOrderEntry.DiscountType)
                            {
                                case DiscountModel.DiscountType.Percentage:
                                    sb.Append("%");
                                    break;
                                case DiscountModel.DiscountType.Currency:
                                    sb.Append("(valuta)");
                                    break;
                            }


                            discountTxt.Text = sb.ToString();
                        }
                        else
                            discountTxt.Text = string.Empty;


                        if (!string.IsNullOrEmpty(Globals.Instance.CurrentOrder_OOrderEntry.Unit))
                        {
                            artUnit_PopUpTxt.Text = " /" + Globals.Instance.CurrentOrder_OOrderEntry.Unit;
                        }

                        artValutaPopUpTxt.Visibility = ViewStates.Gone;
                        return;
                    }              
                    else
                    {
                        priceLayout.Visibility = ViewStates.Gone;
                    }
                }

                else
                {
                    editProdLayout.Visibility = ViewStates.Visible;
                    ViewGroup.LayoutParams LP = artNamePopUpTxt.LayoutParameters;
                    LP.Width = ViewGroup.LayoutParams.MatchParent;
                    LP.Height = ViewGroup.LayoutParams.WrapContent;
                    artNamePopUpTxt.SetTextSize(ComplexUnitType.Dip, 16);
                    artNamePopUpTxt.LayoutParameters = LP;

                    artNamePopUpTxt.Text = Globals.Instance.CurrentOrder_OOrderEntry.Description + "\n";
                    artNr_PopUpTxt.Text = string.Empty;
                    art_nr_Label_Txt.Text = string.Empty;
                    layoutnew.Visibility = ViewStates.Gone;
                    priceLayout.Visibility = ViewStates.Gone;
                    totalPriceLayout.Visibility = ViewStates.Gone;
                }
            }


        }

        /// <summary>
        /// Edit panel in normal mode. It selects the line at position in the shared list, which in
        /// normal mode has the same order as the view. Article lines fill name, number, quantity,
        /// price, discount and unit; text lines show only their description.
        /// </summary>
        private void NormalModeLayoutEdit(int position)
        {
            Globals.Instance.CurrentOrder_OOrderEntry = new OrderEntry.View.Order.OrderLine();
            Globals.Instance.CurrentOrder_OOrderEntry = Globals.Instance.CurrentOrderLines_OOrderEntry[position];

            if (Globals.Instance.CurrentOrder_OOrderEntry.RowType == Defs.TypeOfRow.art)
            {
                editProdLayout.Visibility = ViewStates.Visible;
                layoutnew.Visibility = ViewStates.Visible;
                artNamePopUpTxt.Visibility = ViewStates.Visible;

                art_nr_Label_Txt.Text = "Artnr:";
                ViewGroup.LayoutParams LP = artNamePopUpTxt.LayoutParameters;
                LP.Width = ViewGroup.LayoutParams.WrapContent;
                LP.Height = ViewGroup.LayoutParams.WrapContent;
                artNamePopUpTxt.SetTextSize(ComplexUnitType.Dip, 18);
                artNamePopUpTxt.LayoutParameters = LP;
                artNamePopUpTxt.Text = Globals.Instance.CurrentOrder_OOrderEntry.Description;
                artNr_PopUpTxt.Text = Globals.Instance.CurrentOrder_OOrderEntry.ArtNr;
                // As in the preview fillers, this text equals the formatted stored quantity, so
                // QuantityChanged_Txt changes nothing.
                artQty_PopUpTxt.Text = SVCultureInvaraint.ToStringCultureInfo(Globals.Instance.CurrentOrder_OOrderEntry.QuantityOrdered);

                if (Globals.Instance.CurrentOrder_OOrderEntry.Price != null)
                {
                    priceLayout.Visibility = ViewStates.Visible;
                    artPrice_PopUpTxt.Text = SVCultureInvaraint.ToStringCultureInfo(Globals.Instance.CurrentOrder_OOrderEntry.Price);

                    if (Globals.Instance.CurrentOrder_OOrderEntry.Discount != null && Globals.Instance.CurrentOrder_OOrderEntry.DiscountType != DiscountModel.DiscountType.NewPrice)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append("| Rabatt:");
                        sb.Append(SVCultureInvaraint.ToStringCultureInfo(Globals.Instance.CurrentOrder_OOrderEntry.Discount));

                        switch (Globals.Instance.CurrentOrder_OOrderEntry.DiscountType)
                        {
                            case DiscountModel.DiscountType.Percentage:
                                sb.Append("%");
                                break;
                            case DiscountModel.DiscountType.Currency:
                                sb.Append("(valuta)");
                                break;
                        }

                        discountTxt.Text = sb.ToString();
                    }
                    else
                        discountTxt.Text = string.Empty;


                    if (!string.IsNullOrEmpty(Globals.Instance.CurrentOrder_OOrderEntry.Unit))
                    {
                        artUnit_PopUpTxt.Text = " /" + Globals.Instance.CurrentOrder_OOrderEntry.Unit;
                    }

                    artValutaPopUpTxt.Visibility = ViewStates.Gone;
                }
                else
                {
                    priceLayout.Visibility = ViewStates.Gone;
                }


                // In landscape the text-row fields show the line's text row when it has one, and
                // the article-number row is hidden.
                if (this.orientation == OrderEntryController.ScreenOrientation.Landscape)
                {
                    if (string.IsNullOrEmpty(Globals.Instance.CurrentOrder_OOrderEntry.TextRow))
                    {
                        artTextRowLabel.Visibility = ViewStates.Gone;
                        artTextRowText.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        artTextRowText.Text = Globals.Instance.CurrentOrder_OOrderEntry.TextRow;
                        artTextRowLabel.Visibility = ViewStates.Visible;
                        artTextRowText.Visibility = ViewStates.Visible;
                    }
                    layoutnew.Visibility = ViewStates.Gone;

                    return;
                }
            }

            else
            {
                editProdLayout.Visibility = ViewStates.Visible;
                ViewGroup.LayoutParams LP = artNamePopUpTxt.LayoutParameters;
                LP.Width = ViewGroup.LayoutParams.MatchParent;
                LP.Height = ViewGroup.LayoutParams.WrapContent;
                artNamePopUpTxt.SetTextSize(ComplexUnitType.Dip, 16);
                artNamePopUpTxt.LayoutParameters = LP;

                artNamePopUpTxt.Text = Globals.Instance.CurrentOrder_OOrderEntry.Description + "\n";
                art_nr_Label_Txt.Text = string.Empty;
                artNr_PopUpTxt.Text = string.Empty;
                layoutnew.Visibility = ViewStates.Gone;
                priceLayout.Visibility = ViewStates.Gone;
                totalPriceLayout.Visibility = ViewStates.Gone;
            }


        }


        /// <summary>
        /// Saves the selected line when IsDataChanged is set, then clears the flag and copies the
        /// line's quantity and text row onto the first shared-list line with the same article
        /// number. The click handlers call it before changing the selection, so it saves the line
        /// the user is leaving.
        /// </summary>
        private void SaveOrderLineinSQLiteAfterChanged()
        {
            if (Globals.Instance.IsDataChanged == true)
            {
                if (Globals.Instance.CurrentOrder_OOrderEntry != null && !string.IsNullOrEmpty(Globals.Instance.CurrentOrder_OOrderEntry.ArtNr))
                {
                    oController.UpdateOrderLineInDatabase(Globals.Instance.CurrentOrder_OOrderEntry);

                    Globals.Instance.IsDataChanged = false;

                    var myitem = Globals.Instance.CurrentOrderLines_OOrderEntry.Where(x => x.ArtNr == Globals.Instance.CurrentOrder_OOrderEntry.ArtNr).FirstOrDefault();

                    myitem.QuantityOrdered = Globals.Instance.CurrentOrder_OOrderEntry.QuantityOrdered;

                    myitem.TextRow = Globals.Instance.CurrentOrder_OOrderEntry.TextRow;
                }
            }

        }

        /// <summary>
        /// Writes the whole shared list to the database only when IsDataChanged is set. The flag is
        /// cleared afterwards and set again on failure, so the next call retries.
        /// </summary>
        private void SaveAllCurrentOrderLinesSQLite()
        {
            try
            {
                if (Globals.Instance.IsDataChanged)
                {
                    oController.UpdateOrderLineInDatabases(Globals.Instance.CurrentOrderLines_OOrderEntry);
                }
                Globals.Instance.IsDataChanged = false;
            }

            catch (Exception e)
            {
                Log.Error("Error while saving orderLines in SQLite", e.Message);
                Globals.Instance.IsDataChanged = true;
            }
        }



        /// <summary>
        /// OnClickhandler for OrderLines
        /// </summary>      
        private void ListView_Item_Click(object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
        {
            // Highlights the tapped row, saves the previously selected line, then makes the tapped
            // line the selection and fills the edit panel. The save has to come before the
            // selection changes, because it writes whatever CurrentOrder_OOrderEntry holds at that
            // moment.
            try
            {
                int pos = e.Position;
                RunOnUiThread(() =>
                {
                    var adapter = (listViewarticles.Adapter as OOrderEntryListViewAdapter);
                    adapter.SetActiveBackground(pos);
                });

                var orderLine = (listViewarticles.Adapter as OOrderEntryListViewAdapter).DataSource[e.Position];

                //Save changes in article from last click
                SaveOrderLineinSQLiteAfterChanged();
                Globals.Instance.CurrentOrder_OOrderEntry = orderLine;

                RunOnUiThread(() => { PopulateEditLayoutWithNewData(e.Position); });
            }
            catch (Exception ex)
            {
                Log.Error("", ex.Message);
            }
        }

        /// <summary>
        /// OnLongclick handler for orderlines
        /// </summary>
        private void ListView_LongItemClick(object sender, Android.Widget.AdapterView.ItemLongClickEventArgs e)
        {
            try
            {
                showTextRowsWithArticleDialog(e);
            }
            catch (Exception ex)
            {
                Log.Error("", ex.Message);
            }

        }

        //Onclick grid or list
        private void GridViewOrderEntryOrderLines_ItemClick(object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
        {
            // Grid version of the row tap, in the same order: highlight, save the previous line,
            // select the tapped line, fill the panel.
            try
            {
                int pos = e.Position;

                RunOnUiThread(() => 
                {                        
                    var adapter = (gridViewarticles.Adapter as OOrderEntryGridViewAdapter);
                    adapter.SetActiveBackground(pos);
                });

                var orderLine = (gridViewarticles.Adapter as OOrderEntryGridViewAdapter).DataSource[e.Position];


                //Save changes in article from last click
                SaveOrderLineinSQLiteAfterChanged();
                Globals.Instance.CurrentOrder_OOrderEntry = orderLine;

                RunOnUiThread(() => { PopulateEditLayoutWithNewData(e.Position); });
            }
            catch (Exception ex)
            {
                Log.Error("", ex.Message);
            }
        }

        private void GridView_LongItemClick(object sender, Android.Widget.AdapterView.ItemLongClickEventArgs e)
        {
            try
            {
                // The long-click dialog is built through RunOnUiThread; since click events arrive
                // on the UI thread, it runs immediately.
                RunOnUiThread(() =>
                {
                    showTextRowsWithArticleDialog(e);
                });

            }
            catch (Exception ex)
            {
                Log.Error("GridViewLOngClick", ex.Message);
            }
        }

        private void tempListItemClick(object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
        { }

        /// <summary>
        /// Does the search for article
        /// </summary>
        /// <returns>The search.</returns>
        /// <param name="val">Sök värde.</param>
        public async Task<int> PerformSearch(string val)
        {
            // Searches articles by description and shows the results in the portrait search list
            // while hiding the order list, so it relies on the portrait views. Returns 1 when
            // results are shown, and 0 when offline or on error.
            try
            {
                if (WifiHelper.VerifyConnectionState(this))
                {
                    var searchField = OO4Service.SearchArticleFields.Description;
                    var art = await aController.SearchArticlesAsync(val, searchField);
      
                    tempartListView.Visibility = ViewStates.Visible;
                    listViewarticles.Visibility = ViewStates.Gone;

                    var articlesAdapter = new OOrderEntryRowWithButtonsAdapter(this, Resource.Layout.OrderEntryOrderEntryOrderSearchResult, art.ToList()); 

                    tempartListView.Adapter = articlesAdapter;
                    tempartListView.ItemsCanFocus = true;
                    return 1;
                }
                else
                    RunOnUiThread(() => { Toast.MakeText(this, "Ingen nätverksanslutning aktiv!", ToastLength.Long).Show(); });
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => { Toast.MakeText(this, "Problem med att söka artiklar", ToastLength.Long).Show(); });
                Android.Util.Log.Error("OrderEntryarticleSearch.PerformSearch", ex.Message);
            }

            return 0;
        }

        private void CreateOrderFromIntent(Intent intent)
        {
            try
            {

                // Builds the customer from the JSON extra, creates a new order for it in the local
                // database and makes that order both the loaded and the active one. A missing
                // customer is raised as an error, so the catch logs it and shows a notice;
                // loadedOrderId then stays -1.
                OrderEntry.View.Customer customer = OrderEntry.View.Customer.CreateFromJSON(intent.GetStringExtra(Defs.INPUT_ORDERENTRYORDER_CUSTOMER));
                if (customer != null)
                {
                    OOApplication.OOApplicationData.Instance.OrderData.CurrentOOCustomer = customer;
                    //Creates an order in the local sql-db
                    var orderId = oController.CreateOrderInDatabaseUsingStrategy(customer);
                    this.loadedOrderId = orderId;
                    OOApplication.OOApplicationData.Instance.OrderData.ActiveOrderId = orderId;
                }
                else
                    throw new Exception("Saknar kunduppgifter för att skapa order");


            }
            catch (Exception ex)
            {
                Log.Error("OrderEntryOrder.CreateOrderFromIntent", ex.Message);
                RunOnUiThread(() => { Toast.MakeText(this, string.Format("Kunde inte skapa order, fel:{0}", ex.Message), ToastLength.Long).Show(); });
            }

        }

        private void PerformarticleSelection(OrderEntry.View.Article article)
        {

            // Builds an article line from the given article, with OrderId taken from the active
            // order or -1 and RowNumber -1, and inserts it into the database. The returned id is
            // set only on the local object. Failures show a notice and are logged.
            try
            {
                OrderEntry.View.Article tempart = article;

                var me = new OrderEntry.View.Order.OrderLine
                {
                    ArtNr = tempart.ArtNr,
                    OrderId = OOApplication.OOApplicationData.Instance.OrderData.ActiveOrderId ?? -1,
                    RowNumber = -1,
                    RowType = Defs.TypeOfRow.art,
                    Unit = tempart.Unit,
                    QuantityOrdered = tempart.Quantity,
                    Description = tempart.Description,
                    Price = tempart.Price,
                    TextRow = tempart.TextRow,
                    Weight = tempart.Weight
                };

                int id = oController.AddOrderLineToOrderInDatabase(me);
                me.Id = id;

            }
            catch (Exception e)
            {
                RunOnUiThread(() => { Toast.MakeText(this, string.Format("Kunde inte lägga till orderrad."), ToastLength.Long).Show(); });
                Android.Util.Log.Error("OrderEntryarticleSearch.HandlearticleOnclick", e.Message);
            }
        }
    }
}
