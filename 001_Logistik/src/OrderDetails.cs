/*
 * Shows the order lines of one or several picking orders received as JSON in the "orders" intent
 * extra, and lets the user pick them by scanning or tapping. The received rows are compared with
 * rows kept in SQLite; when earlier changes exist the user chooses between continuing and
 * restarting. OnResume reloads the working list from SQLite each time, sorts it and fills the
 * ListView. A scan is routed by symbology to a GS1, EAN or plain matcher, each of which finds the
 * row by barcode and opens ProductPickingMainView with the row, its submodules and a ScannerBuffer
 * as JSON extras. The static ReturnBookmark records that row so the list can scroll back to it.
 * Saving either hands the changed rows to OrderDetailsKolli or reports them directly and clears
 * their SQLite data; leaving releases every order.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Views;
using Logistik.Adapters;
using Newtonsoft.Json;
using Logistik.Models;
using Logistik.Controllers;
using Defs = Logistik.Defs;
using Logistik.Barcode;
using Logistik.Helpers;
using SQLite;

namespace Logistik
{
    /// <summary>
    /// SingleInstance means a later launch reaches the running instance instead of creating a new
    /// one. OnCreate, and with it the read of the "orders" extra, runs only when a new instance is
    /// created.
    /// </summary>
    [Activity(Icon = "@drawable/save", FinishOnTaskLaunch = true, Label = "Order", ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleInstance)]
    public class OrderDetails : BarcodeActivity
    {
        /// <summary>
        /// Adapter rows behind listView, rebuilt by PopulateListViewWithItems. OrderLine_ItemClick
        /// and OrderLine_ItemLongClick index this list by click position, so it must stay in step
        /// with the adapter's DataSource.
        /// </summary>
        private List<ProductsListAdapterModel> items;
        /// <summary>
        /// Holds the single caption row shown in staticListView above the real rows.
        /// </summary>
        private List<ProductsListAdapterModel> items1;
        /// <summary>
        /// Rows of the "Välj artikel" chooser shown when a scan matches several lines; the
        /// chooser's click handler indexes this list by position.
        /// </summary>
        private List<ProductsListAdapterModel> dialogItems;
        /// <summary>
        /// Working set of order lines across all orders. OnResume loads it from SQLite,
        /// GetCorrectSorting and SortOrderItems reorder it, the scan handlers match against it, and
        /// saving filters it per order.
        /// </summary>
        private List<OrderLineModel> orderLinesToReport;
        /// <summary>
        /// Submodules last read from SQLite for the line being opened.
        /// </summary>
        private List<OrderSubModule> orderLineSubModels;
        private ListView listView;
        private ListView staticListView;
        /// <summary>
        /// Set only when one order is shown: by PopulateDataFromIntent when MultipleOrderPicking is
        /// off, and by HeaderFooterSingleOrder.
        /// </summary>
        private OrderModel order;
        private TextView textview3;
        private Dialog dialogList;
        private RelativeLayout orderHeaderInfoLayout;
        private RelativeLayout orderFooterInfoLayout;
        private LinearLayout expandHeaderLayout;
        private LinearLayout expandFooterLayout;
        /// <summary>
        /// Rows read back from SQLite in PopulateOrderItemsGalbemex. The continue and restart dialog
        /// buttons choose between this list and orderitemsGalbemex.
        /// </summary>
        private List<OrderLineModel> list;
        /// <summary>
        /// Default shared preferences, the store for the chosen sort mode and the row return mode.
        /// </summary>
        private ISharedPreferences _prefs;
        private ISharedPreferencesEditor _editor;
        private TextView headerTxt;
        private TextView footerTxt;
        private TextView orderNoTxt;
        private TextView custnameTxt;
        private TextView custnoTxt;
        private Button CloseFooterBtn;
        private Button expandFooterBtn;
        private Button expandHeaderBtn;
        private Button CloseHeaderBtn;
        /// <summary>
        /// Orders deserialized from the intent. They drive every per-order step: SQLite loads and
        /// deletes, headers and footers, reporting and release.
        /// </summary>
        private List<OrderModel> myOrders;
        /// <summary>
        /// Rows exactly as received in the intent, all orders combined. PopulateOrderItemsGalbemex
        /// compares them with the SQLite copy, and the restart button puts them back.
        /// </summary>
        public List<OrderLineModel> orderitemsGalbemex { get; set; }
        /// <summary>
        /// Order numbers of all received orders, filled only when MultipleOrderPicking is on.
        /// </summary>
        public List<string> OrdNo { get; set; }
        public string CustomerName { get; set; }
        public string CustomerNo { get; set; }
        /// <summary>
        /// Static, so it outlives this instance. It holds the OrderLineNo, as text, of the row last
        /// opened for picking. OnResume scrolls to that row and then clears it; leaving the
        /// activity clears it as well.
        /// </summary>
        public static string ReturnBookmark { get; set; }

        /// <summary>
        /// Out targets of BarcodeHelper.AiParserVerifyBarcode and EANParserVerifyBarcode. They are
        /// overwritten on every scan that reaches those checks.
        /// </summary>
        private SE.DPAB.ScannerLib.AiParser ai;
        private SE.DPAB.ScannerLib.EANParser ep;
        /// <summary>
        /// Created on the first GS1 scan and reset to null at the end of OnResume. A scan carrying
        /// only an SSCC fills it without leaving the screen, so that SSCC is still in the buffer
        /// for the next GS1 scan until the activity resumes again.
        /// </summary>
        private ScannerBuffer gs1buffer;
        /// <summary>
        /// Whichever confirmation dialog was created last. The button callbacks read the field when
        /// clicked, so they dismiss that dialog.
        /// </summary>
        private Dialog _myDialog;
        private ProgressDialog progressDialog;

        /// <summary>
        /// Setup order matters. The views are looked up first because PopulateDataFromIntent writes
        /// straight into the header TextViews. PopulateOrderItemsGalbemex runs after the sort
        /// preference is loaded, but the visible list is only filled in OnResume.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            // The whole setup runs inside a try. Any exception below ends in a single toast, and
            // the lines after the failing step do not run.
            base.OnCreate(bundle);
            try
            {
                // Android requires window features to be requested before SetContentView.
                RequestWindowFeature(WindowFeatures.ActionBar);
                SetContentView(Resource.Layout.ResultScreen);

                ActionBar.NavigationMode = ActionBarNavigationMode.Standard;
                ActionBar.SetHomeButtonEnabled(true);
                ActionBar.SetDisplayHomeAsUpEnabled(true);

                orderNoTxt = FindViewById<TextView>(Resource.Id.ordero);
                custnameTxt = FindViewById<TextView>(Resource.Id.custname);
                custnoTxt = FindViewById<TextView>(Resource.Id.custno);
                Button saveOrders = FindViewById<Button>(Resource.Id.saveOrderBtn);
                Button infobutton = FindViewById<Button>(Resource.Id.infobutton);
                CloseHeaderBtn = FindViewById<Button>(Resource.Id.orderheaderBtnClose);
                expandHeaderBtn = FindViewById<Button>(Resource.Id.orderheaderBtnExpand);
                CloseFooterBtn = FindViewById<Button>(Resource.Id.orderfooterBtnClose);
                expandFooterBtn = FindViewById<Button>(Resource.Id.orderfooterBtnExpand);
                headerTxt = FindViewById<TextView>(Resource.Id.order_header_txt);
                footerTxt = FindViewById<TextView>(Resource.Id.order_footer_txt);
                expandHeaderLayout = FindViewById<LinearLayout>(Resource.Id.orderheaderLayoutExpand);
                expandFooterLayout = FindViewById<LinearLayout>(Resource.Id.orderfooterLayoutExpand);
                orderHeaderInfoLayout = FindViewById<RelativeLayout>(Resource.Id.orderheaderInfoLayout);
                orderFooterInfoLayout = FindViewById<RelativeLayout>(Resource.Id.orderfooterInfoLayout);
                textview3 = FindViewById<TextView>(Resource.Id.textView3);
                listView = FindViewById<ListView>(Resource.Id.listview);
                staticListView = FindViewById<ListView>(Resource.Id.staticListviewLabels);

                // Both "expand" bars start hidden. PopulateHeaderAndFooter decides whether the
                // header and footer panels themselves are shown.
                expandHeaderLayout.Visibility = ViewStates.Gone;
                expandFooterLayout.Visibility = ViewStates.Gone;

                // PopulateDataFromIntent must come first, because PopulateHeaderAndFooter reads
                // the myOrders list it fills.
                PopulateDataFromIntent();
                PopulateHeaderAndFooter();

                // Each panel has a pair of buttons. Close hides the panel and shows a thin expand
                // bar; expand restores the panel only if it is currently hidden, and hides the bar
                // again.
                CloseHeaderBtn.Click += delegate
                {
                    orderHeaderInfoLayout.Visibility = ViewStates.Gone;
                    expandHeaderLayout.Visibility = ViewStates.Visible;
                };
                expandHeaderBtn.Click += delegate
                {
                    if (orderHeaderInfoLayout.Visibility == ViewStates.Gone)
                    {
                        orderHeaderInfoLayout.Visibility = ViewStates.Visible;
                        expandHeaderLayout.Visibility = ViewStates.Gone;
                    }
                };
                CloseFooterBtn.Click += delegate
                {
                    orderFooterInfoLayout.Visibility = ViewStates.Gone;
                    expandFooterLayout.Visibility = ViewStates.Visible;
                };
                expandFooterBtn.Click += delegate
                {
                    if (orderFooterInfoLayout.Visibility == ViewStates.Gone)
                    {
                        orderFooterInfoLayout.Visibility = ViewStates.Visible;
                        expandFooterLayout.Visibility = ViewStates.Gone;
                    }
                };

                _prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this);

                try
                {
                    // The sort mode is stored on the shared OrderController, where
                    // GetCorrectSorting and SortOrderItems read it. When nothing is stored the
                    // value is 5, and if reading the preference fails it is also 5.
                    OrderController.Instance.SortOrderBy = _prefs.GetInt(Defs.SharedPrefs.OrderItemsSort, 5);
                }
                catch
                {
                    OrderController.Instance.SortOrderBy = 5;
                }
                try
                {
                    // The stored int is cast straight to OrderListReturnMode and defaults to 2. If
                    // reading fails, the mode becomes None, which OnResume's return-to-row switch
                    // handles in no case.
                    OrderController.Instance.OrderRowsReturnToMode = (OrderListReturnMode)_prefs.GetInt(Defs.OrderRowListReturnMode, 2);
                }
                catch
                {
                    OrderController.Instance.OrderRowsReturnToMode = OrderListReturnMode.None;
                }

                try
                {
                    PopulateOrderItemsGalbemex();
                }
                catch (Exception ex)
                {
                    // The failure is rethrown with a prefix ("Failed to add rows:") and reaches
                    // the outer catch. The event handlers below are then never attached, so
                    // scanning and tapping do nothing on this screen.
                    throw new Exception("Misslyckades att lägga till rader:" + ex.Message, ex);
                }


                // Handlers are attached last, once every list they use has been set up. Finish
                // detaches the same four.
                saveOrders.Click += SaveOrderBtnClicked;
                OnBarcode += OrderDetails_OnBarcode;
                listView.ItemClick += OrderLine_ItemClick;
                listView.ItemLongClick += OrderLine_ItemLongClick;
                infobutton.Click += GetSorting_Click;

            }
            catch (Exception ex)
            {
                RunOnUiThread(() => Toast.MakeText(this, "Misslyckades att visa fönster: " + ex.Message, ToastLength.Long).Show());
            }
        }

        /// <summary>
        /// Opens the sort settings screen. When the user comes back, OnResume sorts again from
        /// OrderController.Instance.SortOrderBy.
        /// </summary>
        void GetSorting_Click(object sender, EventArgs e)
        {
            var activity = new Intent(this, typeof(Activities.SortPicklistSettings));
            StartActivity(activity);
        }

        protected override void OnStop()
        {
            base.OnStop();
        }

        /// <summary>
        /// Deserializes the orders and fills the header TextViews and orderitemsGalbemex. The two
        /// branches follow the server's MultipleOrderPicking setting.
        /// </summary>
        private void PopulateDataFromIntent()
        {
            myOrders = new List<OrderModel>();

            var settings = new JsonSerializerSettings
            {
                DateFormatHandling = DateFormatHandling.MicrosoftDateFormat
            };

            //  After barcode was scanned, Order was retreived from server and OrderDetails have been started.
            string orders = Intent.GetStringExtra("orders");

            // The extra holds a JSON list of OrderModel with dates in Microsoft date format. A
            // missing or empty extra leaves myOrders without orders, and the steps below then fail
            // into OnCreate's catch.
            myOrders = JsonConvert.DeserializeObject<List<OrderModel>>(orders, settings);

            // In multi-order mode all received orders are combined. Otherwise only the first order
            // is used, even if the list holds more.
            if (Globals.Instance.ServerGeneralSettings.MultipleOrderPicking)
            {
                OrdNo = new List<string>();
                foreach (var item in myOrders)
                {
                    OrdNo.Add(item.OrderNo);
                }

                // Only the first order's customer is shown, whatever customers the other orders
                // have.
                CustomerName = myOrders.Select(x => x.CustomerName).FirstOrDefault();
                CustomerNo = myOrders.Select(x => x.CustomerNo).FirstOrDefault();

                // Shows the order numbers comma-separated, for example "1001,1002".
                orderNoTxt.Text = string.Join(",", OrdNo);
                custnameTxt.Text = CustomerName;
                custnoTxt.Text = CustomerNo;

                // A list of the orders' row lists, one entry per order, flattened below into
                // orderitemsGalbemex.
                var orderrows = myOrders.Select(x => x.OrderRows).ToList();

                orderitemsGalbemex = new List<OrderLineModel>();

                foreach (var group in orderrows)
                {
                    // With more than one order each product name gets its order number appended,
                    // so rows from different orders can be told apart. Example: "Bolt" on order
                    // 1002 becomes "Bolt | #1002".
                    if (myOrders.Count > 1)
                    {
                        foreach (var item in group)
                        {
                            item.ProductName = item.ProductName + " | #" + item.OrderNo;
                        }
                    }

                    orderitemsGalbemex.AddRange(group);
                }
            }
            else
            {
                order = new OrderModel();
                // The freshly created OrderModel is replaced at once by the first deserialized
                // order. A null result fails on the next line.
                order = myOrders.FirstOrDefault();

                CustomerName = order.CustomerName;
                CustomerNo = order.CustomerNo;

                orderNoTxt.Text = order.OrderNo;
                custnameTxt.Text = CustomerName;
                custnoTxt.Text = CustomerNo;


                orderitemsGalbemex = new List<OrderLineModel>();
                // orderitemsGalbemex now refers to the order's own OrderRows list, so changes to
                // either are seen through both.
                orderitemsGalbemex = order.OrderRows;
            }
        }

        /// <summary>
        /// The combined per-order layout is used only when multi-order mode is on and more than one
        /// order arrived. One order is shown the same way in both modes.
        /// </summary>
        private void PopulateHeaderAndFooter()
        {
            if (Globals.Instance.ServerGeneralSettings.MultipleOrderPicking)
            {
                if (myOrders.Count > 1)
                {
                    HeaderFooterMultipleOrders();
                }
                else
                {
                    HeaderFooterSingleOrder();
                }
            }
            else
            {
                HeaderFooterSingleOrder();
            }
        }

        /// <summary>
        /// Each panel is shown only when its list has entries, with the entries joined one per
        /// line.
        /// </summary>
        private void HeaderFooterSingleOrder()
        {
            order = myOrders.FirstOrDefault();

            if (order.OrderHeader.Count() > 0)
            {
                orderHeaderInfoLayout.Visibility = ViewStates.Visible;
                headerTxt.Text = string.Join("\n", order.OrderHeader);
            }
            else
            {
                orderHeaderInfoLayout.Visibility = ViewStates.Gone;
            }

            if (order.OrderFooter.Count() > 0)
            {
                orderFooterInfoLayout.Visibility = ViewStates.Visible;
                footerTxt.Text = string.Join("\n", order.OrderFooter);
            }
            else
            {
                orderFooterInfoLayout.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Builds the header and footer text per order, and only for orders that have such lines.
        /// Example: orders 1001 with header ["A","B"] and 1002 with none give "Ordernr:
        /// 1001\nA\nB\n". The text is appended to whatever the TextView already holds.
        /// </summary>
        private void HeaderFooterMultipleOrders()
        {
            var ordHeaders = myOrders.Where(x => x.OrderHeader.Count() > 0).ToList();

            if (ordHeaders.Any())
            {
                orderHeaderInfoLayout.Visibility = ViewStates.Visible;

                foreach (var ord in ordHeaders)
                {
                    headerTxt.Text += "Ordernr: " + ord.OrderNo + "\n";
                    headerTxt.Text += string.Join("\n", ord.OrderHeader);
                    headerTxt.Text += "\n";
                }
            }
            else
            {
                orderHeaderInfoLayout.Visibility = ViewStates.Gone;
            }

            var ordFooters = myOrders.Where(x => x.OrderFooter.Count() > 0).ToList();

            if (ordFooters.Any())
            {
                orderFooterInfoLayout.Visibility = ViewStates.Visible;

                foreach (var ord in ordFooters)
                {
                    footerTxt.Text += "Ordernr: " + ord.OrderNo + "\n";
                    footerTxt.Text += string.Join("\n", ord.OrderFooter);
                    footerTxt.Text += "\n";
                }
            }
            else
            {
                orderFooterInfoLayout.Visibility = ViewStates.Gone;
            }
        }

        #region BarcodeRead

        /// <summary>
        /// Routes each scan by the scanner's symbology string. QR codes only show a toast. GS1-128
        /// goes to the AI parser when the server enables AI codes, and otherwise to plain matching.
        /// EAN weight, price and 13 go to the EAN parser when EAN is enabled, and otherwise to
        /// plain matching. Listed simple symbologies go to plain matching, and anything else to
        /// NoSymbologyBarcode. When ServerSettings is null every enabled check is false, so GS1 and
        /// EAN scans fall back to plain matching.
        /// </summary>
        void OrderDetails_OnBarcode(object sender, BarcodeEventArgs e)
        {
            try
            {
                if (e.Symbology.Equals("QRCode"))
                {
                    RunOnUiThread(() => Toast.MakeText(this, "QRCode = " + e.Barcode, ToastLength.Short).Show());

                }
                else
                {
                    if (e.Symbology.Contains("GS1_128"))
                    {
                        if (Globals.Instance.ServerGeneralSettings.ServerSettings != null && Globals.Instance.ServerGeneralSettings.ServerSettings.order_settings.BarcodeTypesAllowed_OrderRows.AiCodeEnabled)
                        {
                            // AI codes are enabled but the scan does not parse as GS1. In that
                            // case no plain match is tried: the user only gets a toast.
                            if (BarcodeHelper.AiParserVerifyBarcode(e, out ai))
                            {
                                GS1_BarcodeReadAndParseData(e, ai);
                            }
                            else
                            {
                                RunOnUiThread(() => Toast.MakeText(this, "AIParser fel GS1-128 strecckod: " + e.Barcode, ToastLength.Short).Show());
                            }
                        }
                        else
                        {
                            SimpleCodesReadAndParseData(e);
                        }
                    }
                    else if (e.Symbology.Contains("EAN_Weight") || e.Symbology.Contains("EAN_Price") || e.Symbology.Contains("EAN13"))
                    {
                        if (Globals.Instance.ServerGeneralSettings.ServerSettings != null && Globals.Instance.ServerGeneralSettings.ServerSettings.order_settings.BarcodeTypesAllowed_OrderRows.EANEnabled)
                        {
                            EAN_ReadAndParse(e);
                        }
                        else
                        {
                            SimpleCodesReadAndParseData(e);
                        }
                    }
                    else if (Defs.Simple_BarcodeSymbology.Contains(e.Symbology))
                    {
                        SimpleCodesReadAndParseData(e);
                    }
                    else
                    {
                        NoSymbologyBarcode(e); // Unit Tests etc, real app always send correct symbology
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in a handler below ends here as a short toast, with no change to the
                // list.
                RunOnUiThread(() => Toast.MakeText(this, ex.Message, ToastLength.Short).Show());
                return;
            }
        }

        /// <summary>
        /// Used when no symbology is found from scanner. Not a real scenario for production, used for unit tests etc..
        /// </summary>
        /// <param name="e"></param>
        private void NoSymbologyBarcode(BarcodeEventArgs e)
        {
            // The checks run in order: AI parsing first, then EAN, then plain matching. A code
            // that parses as both GS1 and EAN always takes the GS1 branch.
            if (BarcodeHelper.AiParserVerifyBarcode(e, out ai))
            {
                if (Globals.Instance.ServerGeneralSettings.ServerSettings != null && Globals.Instance.ServerGeneralSettings.ServerSettings.order_settings.BarcodeTypesAllowed_OrderRows.AiCodeEnabled)
                {
                    GS1_BarcodeReadAndParseData(e, ai);
                }
                else
                {
                    SimpleCodesReadAndParseData(e);
                }
            }
            else if (BarcodeHelper.EANParserVerifyBarcode(e.Barcode, out ep))
            {
                if (Globals.Instance.ServerGeneralSettings.ServerSettings != null && Globals.Instance.ServerGeneralSettings.ServerSettings.order_settings.BarcodeTypesAllowed_OrderRows.EANEnabled)
                {
                    EAN_ReadAndParse(e);
                }
                else
                {
                    SimpleCodesReadAndParseData(e);
                }
            }
            else
            {
                SimpleCodesReadAndParseData(e);
            }
        }

        /// <summary>
        /// Matches the scanned text against each row's BarCode, ignoring case and surrounding
        /// spaces, so " abc " matches "ABC". Several matches open the chooser dialog; exactly one
        /// match opens the picking screen right away; no match shows a toast.
        /// </summary>
        private void SimpleCodesReadAndParseData(BarcodeEventArgs e)
        {
            var tempFoundOrderLines = orderLinesToReport.Where(x => x.BarCode.ToUpper().Trim() == e.Barcode.ToUpper().Trim()).ToList();

            if (tempFoundOrderLines.Any())
            {
                // BCType NONE marks a buffer that carries only the raw scan. The quantity is
                // filled from order settings, not from the barcode.
                var buffer = ScannerBuffer.newInstance(BCType.NONE, Defs.ApplicationName.Logistik);
                buffer.OriginalBarcode = e.Barcode;

                OrderLineModel prod = new OrderLineModel();
                List<OrderLineModel> dialogItems = new List<OrderLineModel>();

                if (tempFoundOrderLines.Count() > 1)
                {
                    // The chooser gets the raw barcode and this NONE buffer. After the user
                    // chooses a row, it fills in the quantity for that row.
                    PopulateDialogListView(tempFoundOrderLines.ToList(), e.Barcode, buffer);
                }
                else if (tempFoundOrderLines.Count() == 1)
                {
                    prod = tempFoundOrderLines.FirstOrDefault();

                    // When this return numbers it is due to settings: Order -> Rows -> Skanninsant<-
                    // 0 = nothing will populate fields in app, edit manually
                    // 1 = Count will be one
                    // 2 = Count will be one and Weight = skann
                    // 3 = Count will equal one
                    buffer.Items[DataType.QUANTITY].Value = OrderHelper.Get_SimpleCodes_Quantity_By_Settings_OrderPicking(prod);  // If BCType NONE, no barcode type was registered on server. Use default settings.
                    // Get Order submodules
                    orderLineSubModels = new List<OrderSubModule>();
                    // Submodules saved for this order line are attached when any exist. They
                    // travel as their own "subModules" extra, next to the row itself.
                    orderLineSubModels = SQLiteController.GetOrderSubModule(prod.OrderNo, prod.OrderLineNo.ToString());
                    if (orderLineSubModels != null && orderLineSubModels.Count > 0)
                    {
                        prod.SubModules = orderLineSubModels;
                    }

                    // Records the line so that OnResume can scroll back to it after picking.
                    SetReturnBookMark(prod.OrderLineNo.ToString());

                    var productItemString = JsonConvert.SerializeObject(prod);
                    var productSubModuleItemString = JsonConvert.SerializeObject(prod.SubModules);

                    Intent productPickingScreen = new Intent(this, typeof(Logistik.Activities.ProductPickingMainView));
                    productPickingScreen.PutExtra("subModules", productSubModuleItemString);
                    productPickingScreen.PutExtra("currentProduct", productItemString);
                    productPickingScreen.PutExtra("ScannerBuffer", JsonConvert.SerializeObject(buffer));
                    StartActivity(productPickingScreen);
                }
            }
            else
            {
                RunOnUiThread(() => Toast.MakeText(this, string.Format("Inga artiklar med streckoden: [{0}]", e.Barcode), ToastLength.Long).Show());
                return;
            }

        }

        /// <summary>
        /// Matches rows on the GTIN from the AI codes, not on the whole scanned string, using the
        /// same case- and space-insensitive comparison. Without a GTIN, an SSCC only fills the
        /// shared buffer and the screen stays open; with neither, the full scan goes to plain
        /// matching.
        /// </summary>
        private void GS1_BarcodeReadAndParseData(BarcodeEventArgs e, SE.DPAB.ScannerLib.AiParser ai)
        {
            // Reused across GS1 scans until OnResume resets it, so values from an earlier scan
            // stay in it unless this scan overwrites them.
            if (gs1buffer == null)
            {
                gs1buffer = ScannerBuffer.newInstance(BCType.GS1, Defs.ApplicationName.Logistik);
            }

            SE.DPAB.ScannerLib.AiCode aicodes = ai.GetAiCode();


            if (!string.IsNullOrEmpty(aicodes.GTIN))
            {
                var tempFoundOrderLines = orderLinesToReport.Where(x => x.BarCode.ToUpper().Trim() == aicodes.GTIN.ToUpper().Trim()).ToList();

                if (tempFoundOrderLines.Any())
                {
                    OrderLineModel prod = new OrderLineModel();
                    List<OrderLineModel> dialogItems = new List<OrderLineModel>();

                    if (tempFoundOrderLines.Count() > 1)
                    {
                        // Multiple Order Lines found with GS1/Company prefix from within ai codes.
                        // Save GS1 logic and ai codes to buffer.
                        Globals.Instance.Current_Picklist_OrderLine_Logistik = tempFoundOrderLines.FirstOrDefault();
                        // Globals.Instance.Current_Picklist_OrderLine_Logistik must be set before
                        // this call, because PopulateGS1_ScannerBuffer computes the quantity from
                        // that global. With several matches, the first match is the one whose
                        // settings decide the quantity.
                        PopulateGS1_ScannerBuffer(gs1buffer, aicodes);
                        PopulateDialogListView(tempFoundOrderLines.ToList(), e.Barcode, gs1buffer);
                    }
                    else if (tempFoundOrderLines.Count() == 1)
                    {
                        // Only one orderline, happy days.
                        // Populate Scanner Buffer, and move to product picking UI.
                        prod = tempFoundOrderLines.FirstOrDefault();

                        // Set before the buffer is filled, for the same quantity reason as in the
                        // branch above.
                        Globals.Instance.Current_Picklist_OrderLine_Logistik = prod; // Set current orderline, (GS1-KOLLI level) for app.

                        // The buffer's barcode becomes the GTIN, not the full GS1 string, so the
                        // picking screen sees the same value the row was matched on.
                        gs1buffer.OriginalBarcode = aicodes.GTIN;
                        PopulateGS1_ScannerBuffer(gs1buffer, aicodes);

                        // Get Order submodules
                        orderLineSubModels = new List<OrderSubModule>();
                        // When submodules exist, the picked count is their sum and not the row's
                        // stored value. Example: submodules with 2 and 3 picked give PickedItems =
                        // 5.
                        orderLineSubModels = SQLiteController.GetOrderSubModule(prod.OrderNo, prod.OrderLineNo.ToString());
                        if (orderLineSubModels != null && orderLineSubModels.Count > 0)
                        {
                            Globals.Instance.Current_Picklist_OrderLine_Logistik.SubModules = orderLineSubModels; // Update current orderline with submodules
                            prod.SubModules = orderLineSubModels;
                            prod.PickedItems = orderLineSubModels.Sum(x => x.PickedItems);
                        }

                        SetReturnBookMark(prod.OrderLineNo.ToString());

                        var productItemString = JsonConvert.SerializeObject(prod);
                        var productSubModuleItemString = JsonConvert.SerializeObject(prod.SubModules);

                        Intent productPickingScreen = new Intent(this, typeof(Logistik.Activities.ProductPickingMainView));
                        productPickingScreen.PutExtra("subModules", productSubModuleItemString);
                        productPickingScreen.PutExtra("currentProduct", productItemString);
                        productPickingScreen.PutExtra("ScannerBuffer", JsonConvert.SerializeObject(gs1buffer));
                        StartActivity(productPickingScreen);
                    }
                }
                else
                {
                    // No row has this GTIN. The scan is not tried again as a plain barcode.
                    RunOnUiThread(() => Toast.MakeText(this, "Ingen match med GTIN " + aicodes.GTIN.ToUpper(), ToastLength.Short).Show());
                    return;
                }
            }
            else
            {
                // Missing GTIN, maybe SSCC
                if (!string.IsNullOrEmpty(aicodes.SSCC))
                {
                    // An SSCC-only scan goes into gs1buffer and nothing else happens. The SSCC
                    // waits there for the next GS1 scan that has a GTIN.
                    PopulateGS1_ScannerBuffer(gs1buffer, aicodes);
                }
                else
                {
                    SimpleCodesReadAndParseData(e); // No need for gtin, flow back to simple codes.
                }
            }
        }

        /// <summary>
        /// Fill ScannerBuffer DataTypes with values.
        /// Quantity is filled depending on order settings
        /// </summary>
        /// <param name="gs1buffer"></param>
        /// <param name="aicodes"></param>
        private static void PopulateGS1_ScannerBuffer(ScannerBuffer gs1buffer, SE.DPAB.ScannerLib.AiCode aicodes)
        {
            // A field is written only when its AI value is non-empty, so values left from an
            // earlier scan in a reused buffer survive. The best-before text is converted by
            // DatePickerFragment.GetDateByFormat. Quantity is always written last, formatted by
            // SVCultureInvaraint, from whatever line Globals holds at that moment.
            if (!string.IsNullOrEmpty(aicodes.Batchnr))
            {
                gs1buffer.Items[DataType.BATCHNR].Value = aicodes.Batchnr;
            }

            if (!string.IsNullOrEmpty(aicodes.Serial))
            {
                gs1buffer.Items[DataType.SERIALNR].Value = aicodes.Serial;
            }

            if (!string.IsNullOrEmpty(aicodes.BestByDate))
            {
                gs1buffer.Items[DataType.BESTBEFORE].Value = DatePickerFragment.GetDateByFormat(aicodes.BestByDate);
            }

            if (!string.IsNullOrEmpty(aicodes.SSCC))
            {
                gs1buffer.Items[DataType.SSCC].Value = aicodes.SSCC;
            }

            // Order : Rows: Skanningsant is determining how Quantity should be filled.
            // When this return numbers it is due to settings: Order -> Rows -> Skanninsant<-
            // 0 = nothing will populate fields in app, edit manually
            // 1 = Count will be one
            // 2 = Count will be one and Weight = skann
            // 3 = Count will equal one
            gs1buffer.Items[DataType.QUANTITY].Value = Logistik.Helpers.SVCultureInvaraint.ToStringCultureInfo(OrderHelper.Set_GS1_Quantity_By_Settings(aicodes, Globals.Instance.Current_Picklist_OrderLine_Logistik));
        }


        /// <summary>
        /// Parses the scan as EAN, chooses the buffer type by barcode kind, and matches rows on the
        /// buffer's OriginalBarcode. A weight code matches on a rebuilt key, every other kind on
        /// the scanned text. What happens on several, one or no matches follows the plain-code
        /// path.
        /// </summary>
        private void EAN_ReadAndParse(BarcodeEventArgs e)
        {
            bool iscode = BarcodeHelper.EANParserVerifyBarcode(e.Barcode, out ep);

            string ean_gumx = string.Empty;

            if (iscode)
            {
                ScannerBuffer ean_buffer = null;
                var ean_bc = ep.GetBarcode(e.Barcode);

                if (ean_bc.TypeOfBarcode == SE.DPAB.ScannerLib.EanBarcode.BarcodeType.Weight)
                {

                    ean_buffer = ScannerBuffer.newInstance(BCType.EAN_WEIGHT, Defs.ApplicationName.Logistik);
                    // For weight codes the match key is built from the parsed CompositeArtno
                    // between fixed text, not taken from the scan. Example: CompositeArtno "12345"
                    // gives "201234500000". Rows must carry that form in BarCode to match.
                    ean_buffer.OriginalBarcode = "20" + ean_bc.CompositeArtno + "00000";

                    // The weight read from the barcode becomes the quantity only when it is
                    // positive. Otherwise the buffer keeps the quantity it was created with.
                    if (ean_bc.Quantity > 0)
                    {
                        ean_buffer.Items[DataType.QUANTITY].Value = Logistik.Helpers.SVCultureInvaraint.ToStringCultureInfo(Convert.ToDecimal(ean_bc.Quantity));
                    }

                }
                else if (ean_bc.TypeOfBarcode == SE.DPAB.ScannerLib.EanBarcode.BarcodeType.EAN13Price)
                {
                    ean_buffer = ScannerBuffer.newInstance(BCType.EAN_PRICE, Defs.ApplicationName.Logistik);
                    ean_buffer.OriginalBarcode = e.Barcode;
                }
                else if (ean_bc.TypeOfBarcode == SE.DPAB.ScannerLib.EanBarcode.BarcodeType.EAN13)
                {
                    ean_buffer = ScannerBuffer.newInstance(BCType.EAN13, Defs.ApplicationName.Logistik);
                    ean_buffer.OriginalBarcode = e.Barcode;
                }
                else
                {
                    // Any other parsed kind is handled as a plain EAN13.
                    ean_buffer = ScannerBuffer.newInstance(BCType.EAN13, Defs.ApplicationName.Logistik);
                    ean_buffer.OriginalBarcode = e.Barcode;
                }

                var tempFoundOrderLines = orderLinesToReport.Where(x => x.BarCode.ToUpper().Trim() == ean_buffer.OriginalBarcode.ToUpper().Trim()).ToList();
                if (tempFoundOrderLines.Any())
                {
                    OrderLineModel prod = new OrderLineModel();
                    List<OrderLineModel> dialogItems = new List<OrderLineModel>();

                    if (tempFoundOrderLines.Count() > 1)
                    {
                        // The chooser gets the scanned text, not the rebuilt key. It leaves a
                        // weight buffer's barcode and quantity untouched and fills them only for
                        // the other EAN kinds.
                        PopulateDialogListView(tempFoundOrderLines.ToList(), e.Barcode, ean_buffer);
                    }
                    else if (tempFoundOrderLines.Count() == 1)
                    {
                        prod = tempFoundOrderLines.FirstOrDefault();

                        // Weight codes keep the weight taken from the barcode. All other kinds get
                        // their quantity from the order-row settings.
                        if (ean_buffer.BCType != BCType.EAN_WEIGHT)
                        {
                            // When this return numbers it is due to settings: Order -> Rows -> Skanninsant<-
                            // 0 = nothing will populate fields in app, edit manually
                            // 1 = Count will be one
                            // 2 = Count will be one and Weight = skann
                            // 3 = Count will equal one
                            ean_buffer.Items[DataType.QUANTITY].Value = OrderHelper.Get_SimpleCodes_Quantity_By_Settings_OrderPicking(prod);  // If BCType NONE, no barcode type was registered on server. Use default settings.
                        }

                        // As in the GS1 path, the global current line is set, and below the picked
                        // count is replaced by the sum of the submodules when any exist.
                        Globals.Instance.Current_Picklist_OrderLine_Logistik = prod; // Set current orderline, (GS1-KOLLI level) for app.

                        // Get Order submodules
                        orderLineSubModels = new List<OrderSubModule>();
                        orderLineSubModels = SQLiteController.GetOrderSubModule(prod.OrderNo, prod.OrderLineNo.ToString());
                        if (orderLineSubModels != null && orderLineSubModels.Count > 0)
                        {
                            Globals.Instance.Current_Picklist_OrderLine_Logistik.SubModules = orderLineSubModels; // Update current orderline with submodules
                            prod.SubModules = orderLineSubModels;
                            prod.PickedItems = orderLineSubModels.Sum(x => x.PickedItems);
                        }

                        SetReturnBookMark(prod.OrderLineNo.ToString());

                        var productItemString = JsonConvert.SerializeObject(prod);
                        var productSubModuleItemString = JsonConvert.SerializeObject(prod.SubModules);

                        Intent productPickingScreen = new Intent(this, typeof(Logistik.Activities.ProductPickingMainView));
                        productPickingScreen.PutExtra("subModules", productSubModuleItemString);
                        productPickingScreen.PutExtra("currentProduct", productItemString);
                        productPickingScreen.PutExtra("ScannerBuffer", JsonConvert.SerializeObject(ean_buffer));
                        StartActivity(productPickingScreen);
                    }
                }
                else
                {
                    RunOnUiThread(() => Toast.MakeText(this, "Ingen match med streckkoden " + e.Barcode, ToastLength.Short).Show());
                    return;
                }
            }
            else
            {
                // The scan did not parse as EAN even though its symbology said EAN. Only a toast
                // follows, with no plain fallback.
                RunOnUiThread(() => Toast.MakeText(this, "EAN13 fel strecckod: " + e.Barcode, ToastLength.Short).Show());
                return;
            }
        }


        #endregion BarcodeRead



        #region Menu

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            base.OnCreateOptionsMenu(menu);
            // Adds the order menu items, including "pick all", handled in OnOptionsItemSelected.
            MenuInflater.Inflate(Resource.Menu.order_menu, menu);
            return true;
        }

        /// <summary>
        /// Returns true for every item, including ones not handled here, so no item press is passed
        /// on. Home opens MainActivity on top and leaves this screen in place. The up arrow goes
        /// through the same leave dialog as the back button.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);

            switch (item.ItemId)
            {
                case Resource.Id.menu_home:
                    var homescreen = new Intent(this, typeof(Logistik.MainActivity));
                    StartActivity(homescreen);
                    break;
                case Resource.Id.menu_settings:
                    var settingsscreen = new Intent(this, typeof(Logistik.UserSettings));
                    StartActivity(settingsscreen);
                    break;
                case Android.Resource.Id.Home:
                    OnBackPressed();
                    break;
                case Resource.Id.menu_pickall:
                    CreatePickAllDialog();

                    break;
                default:
                    break;
            }

            return true;
        }

        private void SetReturnBookMark(string bookmark)
        {
            // Writes the static bookmark read by OnResume. An empty string means "do not scroll".
            ReturnBookmark = bookmark;
        }
        #endregion Menu

        /// <summary>
        /// Stores the requested sort, applies it to orderLinesToReport and redraws the list.
        /// Choosing ProductNo while ProductNo is already active flips to descending, so a second
        /// press reverses. The preference keeps the requested value, while OrderController gets the
        /// result, so after a flip they differ. Values other than the three cases are stored, and
        /// the list is redrawn unchanged.
        /// </summary>
        private void SortOrderItems(OrderSorting orderSorting)
        {
            _prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this);
            _editor = _prefs.Edit();
            _editor.PutInt(Defs.SharedPrefs.OrderItemsSort, (int)orderSorting);
            _editor.Commit();
            switch (orderSorting)
            {
                case OrderSorting.PickedItems:
                    // Ascending by picked count, so rows with the least picked come first.
                    orderLinesToReport = orderLinesToReport.OrderBy(q => q.PickedItems).ToList();
                    OrderController.Instance.SortOrderBy = (int)OrderSorting.PickedItems;
                    break;
                case OrderSorting.ProductNo:
                    if (OrderController.Instance.SortOrderBy == (int)OrderSorting.ProductNo)
                    {
                        OrderController.Instance.SortOrderBy = (int)OrderSorting.ProductNoReverse;
                        // AlfanumericalSorting is the comparer used for article numbers and stock
                        // places.
                        orderLinesToReport = orderLinesToReport.OrderByDescending(q => q.ProductNo, new Logistik.Helpers.AlfanumericalSorting()).ToList();
                    }
                    else
                    {
                        OrderController.Instance.SortOrderBy = (int)OrderSorting.ProductNo;
                        orderLinesToReport = orderLinesToReport.OrderBy(q => q.ProductNo, new Logistik.Helpers.AlfanumericalSorting()).ToList();
                    }
                    break;
                case OrderSorting.StockPlace:
                    orderLinesToReport = orderLinesToReport.OrderBy(q => q.StockPlace, new Logistik.Helpers.AlfanumericalSorting()).ToList();
                    OrderController.Instance.SortOrderBy = (int)OrderSorting.StockPlace;
                    break;
            }
            PopulateListViewWithItems(orderLinesToReport);
        }

        /// <summary>
        /// Reports only rows the user changed. At least one row must have ChangesMade and a
        /// ProductNo other than the empty string; otherwise the user is told to pick first. Each
        /// order's OrderRows is replaced in myOrders by its changed rows before anything is
        /// serialized or reported.
        /// </summary>
        private void SaveOrdersToGalbemex()
        {
            try
            {
                var orderitems = (listView.Adapter as ProductsListAdapter).DataSource; // Grouping by ordernumber will be handled after user selects order row
                var settings = Globals.Instance.ServerGeneralSettings.ServerSettings.kollidefaultvalues;

                if (orderLinesToReport.ToList().Where(x => x.ProductNo != string.Empty && x.ChangesMade).Any())
                {
                    // Add only changed rows to ORder for server to report
                    foreach (var ord in myOrders)
                    {
                        var orders = orderLinesToReport.Where(x => x.OrderNo == ord.OrderNo && x.ChangesMade).ToList();

                        // An order without changed rows gets an empty OrderRows list here. It
                        // still goes to the kolli screen in serialized form.
                        ord.OrderRows = orders;
                    }

                    switch (Globals.Instance.ServerGeneralSettings.ServerSettings.order_settings.DisplayKolliDialogMode)
                    {
                        // Both kolli modes do the same thing here: the reduced orders go as JSON
                        // to OrderDetailsKolli, and this screen closes. Any difference between the
                        // modes lies in that screen.
                        case TOrderDisplayKolliDialogModes.SingleAfterRows: // After all Rows
                            var GroupDeliverySingle = new Intent(this, typeof(Logistik.Activities.Picklist.OrderDetailsKolli));
                            var ordersinput = JsonConvert.SerializeObject(myOrders);
                            GroupDeliverySingle.PutExtra("orders", ordersinput);
                            StartActivity(GroupDeliverySingle);
                            Finish(); // Before user edits kolli, allow the user to select a new order to pick.
                            break;
                        case TOrderDisplayKolliDialogModes.ManyAfterAllRows: // After all Rows, separate Kollis
                            var ManyAfterAllRows = new Intent(this, typeof(Logistik.Activities.Picklist.OrderDetailsKolli));
                            var ordersinputAll = JsonConvert.SerializeObject(myOrders);
                            ManyAfterAllRows.PutExtra("orders", ordersinputAll);
                            StartActivity(ManyAfterAllRows);
                            Finish(); // Before user edits kolli, allow the user to select a new order to pick.
                            break;
                        default: // Save to galbemex and DO NOT enter kolli. Used when order has delivery item (for example) and no kollification is needed.
                            // The progress dialog is shown before reporting starts, and
                            // SaveAllOrdersWithoutKolli dismisses it in its finally block.
                            RunOnUiThread(() => StartProgressDialog("Återrapportera order i Galbemex..."));
                            SaveAllOrdersWithoutKolli();
                            break;
                    }
                }
                else
                {
                    Toast.MakeText(this, "Plocka artiklar först", ToastLength.Short).Show();
                    return;
                }

            }
            catch (Exception e)
            {
                Toast.MakeText(this, e.Message, ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Reports the orders one at a time through ApplicationController.ReportPicklist, with an
        /// empty kolli list. The rows per order depend on the back-order mode. A null response or a
        /// negative State stops at that order, shows a toast and leaves the activity open, while
        /// orders already reported stay reported. Every path returns false.
        /// </summary>
        private async Task<bool> SaveAllOrdersWithoutKolli()
        {
            TOrderBackOrderMode orderRest = Globals.Instance.ServerGeneralSettings.ServerSettings.orderbackordermode;
            List<OrderLineModel> ordersToReport = new List<OrderLineModel>();
            try
            {
                foreach (var ord in myOrders)
                {
                    switch (orderRest)
                    {
                        case TOrderBackOrderMode.AlwaysZero:
                            // AlwaysZero reports every row of the order that has a product number,
                            // picked or not. The zero value of the mode reports only changed rows.
                            // For any other mode the switch leaves ordersToReport as it was.
                            ordersToReport = orderLinesToReport.Where(x => !string.IsNullOrWhiteSpace(x.ProductNo) && x.OrderNo == ord.OrderNo).ToList();
                            break;
                        case 0:
                            ordersToReport = orderLinesToReport.Where(x => x.ChangesMade && x.OrderNo == ord.OrderNo && x.ProductNo != string.Empty).ToList();
                            break;
                    }

                    // An order with nothing to report is skipped and keeps its SQLite data.
                    if (ordersToReport.Any())
                    {
                        var response = await new ApplicationController().ReportPicklist(ordersToReport, ord, new List<KolliModel>(), this, true);

                        if (response == null)
                        {
                            RunOnUiThread(() => Toast.MakeText(this, string.Format("Misslyckades att \u0081återrapportera order: {0}.\r\nInget eller felaktigt svar från tjänst.", ord.OrderNo), ToastLength.Short).Show());
                            return false;
                        }
                        else
                        {
                            // A negative State is the backend's error signal, and its ErrorMessage
                            // is shown to the user.
                            if (response.State < 0) // Backend Error: Lagerbantering delivery first
                            {
                                RunOnUiThread(() => Toast.MakeText(this, string.Format("Misslyckades att \u0081återrapportera order: {0}\r\n{1} ", ord.OrderNo, response.ErrorMessage), ToastLength.Short).Show());
                                return false;
                            }
                            else
                            {
                                // For safetys sake, make sure order.IsFinished == true was saved on current order. Could have been alot of layers/intents / methods thus the risk of loss of value.
                                myOrders.Where(x => x.OrderNo == ord.OrderNo).FirstOrDefault().IsFinished = true;
                                // After a successful report the order's kolli, rows and submodules
                                // are removed from SQLite, so reopening the order starts from the
                                // server's data.
                                RunOnUiThread(() => Toast.MakeText(this, string.Format("Återrapporterade order: {0}", ord.OrderNo), ToastLength.Short).Show());
                                SQLiteController.DeleteKolliForOrder(ord.OrderNo);
                                SQLiteController.DeleteOrderItemsForOrder(ord.OrderNo);
                                SQLiteController.DeleteOrderSubModules(ord.OrderNo);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                RunOnUiThread(() => Toast.MakeText(this, e.Message, ToastLength.Short).Show());
            }
            finally
            {
                // Runs on every exit path, including the early returns, so the spinner never stays
                // up.
                RunOnUiThread(() => DismissProgressDialog());
            }
            // Reached after all orders succeed, or after an exception; the early returns above
            // skip it.
            Finish();
            return false;
        }

        private void SaveOrderBtnClicked(object sender, EventArgs e)
        {
            SaveOrdersToGalbemex();
        }

        /// <summary>
        /// Asks before leaving. "Stanna kvar" (stay) only closes the dialog. "Lämna" (leave) clears
        /// the bookmark and releases every order on the server. It then sets the order list to
        /// refresh itself and finishes.
        /// </summary>
        public override void OnBackPressed()
        {
            try
            {
                _myDialog = new Dialog(this);

                AlertDialog.Builder dlg = new AlertDialog.Builder(this);
                dlg.SetTitle("Info");
                dlg.SetMessage("Vill du lämna aktiviteten?");

                dlg.SetPositiveButton("Stanna kvar"
                    , (senderAlert, args) => {
                        _myDialog.Dismiss();
                    });

                dlg.SetNegativeButton("Lämna"
                    , delegate {
                        base.OnBackPressed();
                        SetReturnBookMark(string.Empty);
                        // Release Orders 
                        foreach (var item in myOrders)
                        {
                            // Each release runs on a worker task, and Wait blocks the UI thread
                            // until it ends, so orders are released one after another. A failed
                            // release shows a toast or a log entry and does not stop the next one.
                            Task.Run(async () =>
                            {
                                try
                                {
                                    bool success = await ApplicationController.ReleaseOrder(item, this);

                                    if (!success)
                                    {
                                        RunOnUiThread(() => Toast.MakeText(this, "Misslyckades att släppa ordern " + item.OrderNo, ToastLength.Short).Show());
                                    }
                                }
                                catch (Exception releaseEx)
                                {
                                    Android.Util.Log.Error("ReleaseOrder", releaseEx.Message);
                                }
                            }).Wait();
                        }
                        // Tells the shared order-pick data to refresh its order list, where the
                        // released orders appear again.
                        OOApplication.OOApplicationData.Instance.OrderPickData.AutoUpdateOrderList = true;
                        Finish();
                    });

                _myDialog = dlg.Create();
                _myDialog.Show();
            }
            catch (Exception excep)
            {
                Android.Util.Log.Error("ReleaseOrder", excep.Message);
            }
        }

        /// <summary>
        /// Rebuilds orderLinesToReport from SQLite for each order every time the screen comes to
        /// the front, then sorts and redraws it. Rows are therefore always shown as SQLite stores
        /// them, not as the intent delivered them.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            try
            {
                using (var sqlConn = SQLiteController.GetLogistikDbConn())
                {
                    orderLinesToReport = new List<OrderLineModel>();

                    foreach (var ord in myOrders)
                    {
                        var savedList = sqlConn.Table<OrderLineModel>().Where(v => v.OrderNo == ord.OrderNo).ToList();

                        if (savedList.Any())
                        {
                            orderLinesToReport.AddRange(savedList);
                            List<OrderSubModule> savedSubModules = new List<OrderSubModule>();
                        }
                    }

                    // Sorting must happen before the list is drawn and before the bookmark lookup,
                    // because the scroll position is an index into the sorted list.
                    GetCorrectSorting();
                    PopulateListViewWithItems(orderLinesToReport);

                    #region Return to correct item after picking
                    // Returns to correct item after picking 
                    if (!string.IsNullOrWhiteSpace(ReturnBookmark))
                    {
                        // A blank or "0" bookmark leaves the list where it is.
                        if ("0" != ReturnBookmark)
                        {
                            switch (Logistik.Controllers.OrderController.Instance.OrderRowsReturnToMode)
                            {
                                case OrderListReturnMode.ToLastPickedLine:
                                    {
                                        // Lines are matched on OrderLineNo only, without case.
                                        // With several orders, the first row whose line number
                                        // matches wins, since the bookmark carries no order
                                        // number.
                                        OrderLineModel ExitRow = orderLinesToReport.Where(x => x.OrderLineNo.ToString().ToUpper() == ReturnBookmark.ToUpper()).FirstOrDefault();

                                        if (ExitRow != null)
                                        {
                                            // The adapter rows were built from orderLinesToReport
                                            // in the same order, so this index is also the row
                                            // position in listView.
                                            int returnMarkPosition = orderLinesToReport.IndexOf(ExitRow);

                                            if (-1 != returnMarkPosition)
                                            {
                                                try
                                                {
                                                    SetReturnBookMark(string.Empty); // Will only mark/scroll once per leave and enter, we do not want to "maq" on the same item.
                                                    listView.SetSelection(returnMarkPosition);
                                                    listView.SmoothScrollToPosition(returnMarkPosition);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                    break;
                                // The zero value of OrderListReturnMode scrolls to the top and
                                // keeps the bookmark.
                                case 0:
                                    listView.SetSelection(0);
                                    listView.SmoothScrollToPosition(0);
                                    break;
                            }
                        }
                    }
                    #endregion Return to correct item after picking
                }
            }
            catch (Exception ex)
            {
                Toast.MakeText(this, ex.Message, ToastLength.Long).Show();
            }
            // Any half-filled GS1 buffer is dropped, so the first GS1 scan after returning starts
            // from a new buffer.
            gs1buffer = null;
        }
        /// <summary>
        /// Same question as OnBackPressed, but leaving only closes the dialog and finishes, without
        /// releasing the orders or clearing the bookmark.
        /// </summary>
        private void CreateInfoDialog()
        {
            _myDialog = new Dialog(this);

            AlertDialog.Builder dlg = new AlertDialog.Builder(this);
            dlg.SetTitle("Info");
            dlg.SetMessage("Vill du lämna aktiviteten?");

            dlg.SetPositiveButton("Stanna kvar", StayOnThisActivity);
            dlg.SetNegativeButton("Lämna", LeaveThisActivity);

            _myDialog = dlg.Create();
            _myDialog.Show();
        }
        private void StayOnThisActivity(object sender, DialogClickEventArgs e)
        {
            _myDialog.Dismiss();
        }
        private void LeaveThisActivity(object sender, DialogClickEventArgs e)
        {
            if (_myDialog != null)
            {
                _myDialog.Dismiss();
            }
            Finish();
        }

        /// <summary>
        /// Asks for confirmation before PickAllRows overwrites every row's picked count. "Nej" (no)
        /// only closes the dialog.
        /// </summary>
        private void CreatePickAllDialog()
        {
            _myDialog = new Dialog(this);

            AlertDialog.Builder dlg = new AlertDialog.Builder(this);
            dlg.SetTitle("Info");
            dlg.SetMessage(Resources.GetString(Resource.String.picklist_ask_pickall));

            dlg.SetPositiveButton("Ja", PickAllRows);
            dlg.SetNegativeButton("Nej", delegate
            {
                _myDialog.Dismiss();
            });

            _myDialog = dlg.Create();
            _myDialog.Show();
        }
        private void PickAllRows(object sender, DialogClickEventArgs e)
        {
            PickAllRows();
        }


        /// <summary>
        /// "Börja om" (start over): removes this device's saved rows for every order and goes back
        /// to the rows received in the intent. They are saved to SQLite again, sorted and shown,
        /// replacing whatever OnResume had loaded.
        /// </summary>
        private void NegativeButtonClicked(object sender, DialogClickEventArgs e)
        {
            foreach (var order in myOrders)
            {
                SQLiteController.DeleteOrdersSQLiteByOrderNo(order.OrderNo);
            }
            // list, orderLinesToReport and orderitemsGalbemex now refer to one and the same list
            // object.
            list = orderitemsGalbemex;
            orderLinesToReport = list;

            // If the intent brought no rows, the SQLite rows are still deleted and the shown list
            // is left unchanged.
            if (list.Count > 0)
            {
                SQLiteController.SaveOrderLineItemsSQLite(orderLinesToReport);
                GetCorrectSorting();
                PopulateListViewWithItems(orderLinesToReport); // Populates listview, if list is populated, even when saving to sqlite fails. This gives a valid report of picking that was inputted by the user.
            }
        }
        /// <summary>
        /// "Fortsätt" (continue): shows the rows read from SQLite in PopulateOrderItemsGalbemex,
        /// including the rows appended there for orders that had no SQLite copy. An empty list
        /// changes nothing.
        /// </summary>
        private void PositiveButtonClicked(object sender, EventArgs e)
        {
            if (list.Count > 0)
            {
                orderLinesToReport = list;
                GetCorrectSorting();
                orderLineSubModels = new List<OrderSubModule>();
                PopulateListViewWithItems(orderLinesToReport);
            }
        }








        /// <summary>
        /// Settles which copy of the rows is used: the SQLite one or the one from the intent. When
        /// no SQLite row is marked changed, the intent rows overwrite SQLite. When some are, the
        /// user is asked whether to continue or restart. The dialog does not block, so OnCreate
        /// finishes and OnResume shows the SQLite rows before the user answers.
        /// </summary>
        private void PopulateOrderItemsGalbemex()
        {
            // Ny funktionalitet in, när ordern gör retur från galbemex, kolla först sqlite databasen om det finns lagrat sparade ordrar.
            // Skapa då en diff mellan galbemex och den i sqlite databasen.
            SQLiteController itemsFromSqlLite = new SQLiteController();
            // The caption row is set up here so it exists before any rows are shown.
            PopulateListViewWithStaticValues();

            list = new List<OrderLineModel>();

            foreach (var ord in myOrders)
            {
                list.AddRange(itemsFromSqlLite.GetOrderSqlite(ord));
            }

            // Suffixes product names of the loaded rows with their order number, in memory only,
            // as PopulateDataFromIntent does for the intent rows.
            if (myOrders.Count > 1)
            {
                foreach (var ol in list)
                {
                    ol.ProductName = ol.ProductName + " | #" + ol.OrderNo;
                }
            }


            var changedOnes = list.Where(x => x.ChangesMade).ToList();

            // Fills gaps when some orders have saved progress and others do not. Example: orders A
            // and B, with 3 changed SQLite rows for A and 3+2 intent rows; B's 2 intent rows are
            // appended to list and saved, giving 5 rows.
            if (changedOnes.Any() && list.Count != orderitemsGalbemex.Count && list.Count > 0)
            {
                foreach (var ord in myOrders)
                {
                    var sqliteItems = list.Where(x => x.OrderNo == ord.OrderNo).ToList();
                    if (!sqliteItems.Any())
                    {
                        var myitems = orderitemsGalbemex.Where(x => x.OrderNo == ord.OrderNo).ToList();
                        if (myitems.Any())
                        {
                            list.AddRange(myitems); // Adding order from galbemex where there is no connecting order from sqlite.
                            SQLiteController.SaveOrderLineItemsSQLite(myitems);
                        }
                    }
                }
            }

            if (changedOnes.Any())
            {
                AlertDialog.Builder builderSingle = new AlertDialog.Builder(this);
                builderSingle.SetTitle("Bekräfta");
                builderSingle.SetMessage("Order har redan behandlats tidigare av handdator. Fortsätt eller börja om?");
                builderSingle.SetPositiveButton("Fortsätt", PositiveButtonClicked);
                builderSingle.SetNegativeButton("Börja om", NegativeButtonClicked);
                builderSingle.Create().Show();
            }
            else
            {
                // No earlier changes: the intent rows replace this device's SQLite copy. If the
                // intent brought no rows, SQLite is left as it is.
                if (orderitemsGalbemex.Count > 0)
                {
                    foreach (var ord in myOrders) // Remove old stuff, prevents doublets
                    {
                        SQLiteController.DeleteOrdersSQLiteByOrderNo(ord.OrderNo);
                    }
                    SQLiteController.SaveOrderLineItemsSQLite(orderitemsGalbemex);
                }
                return;
            }
        }

        /// <summary>
        /// Applies OrderController.Instance.SortOrderBy to orderLinesToReport. Unlike
        /// SortOrderItems it never flips direction, so ProductNoReverse stays descending. Any value
        /// with no case, such as the default 5 unless it equals one of them, leaves the rows in
        /// SQLite order. Failures are rethrown with a "failed to sort rows" prefix and end in the
        /// caller's toast.
        /// </summary>
        private void GetCorrectSorting()
        {
            try
            {
                switch (OrderController.Instance.SortOrderBy)
                {
                    case (int)OrderSorting.PickedItems:
                        orderLinesToReport = orderLinesToReport.OrderBy(q => q.PickedItems).ToList();
                        break;
                    case (int)OrderSorting.ProductNo:
                        orderLinesToReport = orderLinesToReport.OrderBy(q => q.ProductNo, new Logistik.Helpers.AlfanumericalSorting()).ToList();
                        break;
                    case (int)OrderSorting.ProductNoReverse:
                        orderLinesToReport = orderLinesToReport.OrderByDescending(q => q.ProductNo, new Logistik.Helpers.AlfanumericalSorting()).ToList();
                        break;
                    case (int)OrderSorting.StockPlace:
                        orderLinesToReport = orderLinesToReport.OrderBy(q => q.StockPlace, new Logistik.Helpers.AlfanumericalSorting()).ToList();
                        break;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Misslyckades att sortera rader: " + ex.Message, ex);
            }
        }

        private void PopulateListViewWithStaticValues()
        {
            try
            {
                // One caption row (article no., stock place, picked, quantity) in the same adapter
                // as the data rows, so the captions use the same column layout.
                items1 = new List<ProductsListAdapterModel>()
                        {
                        new ProductsListAdapterModel
                        {
                        ArtNo = "Artnr.",
                        StockPlace = "Lagerplats",
                        Picked = "Plockat",
                        Ordered = "Antal",
                        Name = string.Empty,
                        TextRows = string.Empty
                        }
                        };

                staticListView.Adapter = new ProductsListAdapter(this, items1);
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("PopulateListViewWithStaticValues", ex.Message);
            }
        }

        /// <summary>
        /// Maps each order line to an adapter row and hands the rows to listView. The first call
        /// creates the adapter; later calls swap its DataSource. items is replaced before the UI
        /// update is posted, so click positions always index the newest rows.
        /// </summary>
        private void PopulateListViewWithItems(List<OrderLineModel> orderItems)
        {
            try
            {
                var errormessage = string.Empty;

                items = new List<ProductsListAdapterModel>();

                foreach (var itm in orderItems)
                {
                    // Picked and Ordered use the default ToString, while the original quantities
                    // go through SVCultureInvaraint. The chooser's click handler parses these
                    // strings back, so their format matters.
                    items.Add(new ProductsListAdapterModel
                    {
                        ArtNo = itm.ProductNo,
                        StockPlace = itm.StockPlace,
                        Picked = itm.PickedItems.ToString(),
                        Ordered = itm.QuantityOrdered.ToString(),
                        QtyOrderedOrigininal = Logistik.Helpers.SVCultureInvaraint.ToStringCultureInfo(itm.QtyOrderedOriginal),
                        QtyDeliveredOriginal = Logistik.Helpers.SVCultureInvaraint.ToStringCultureInfo(itm.QtyDeliveredOriginal),
                        Name = itm.ProductName,
                        TextRows = itm.MyTexts,
                        OrderNo = itm.OrderNo,
                        ChangesMade = itm.ChangesMade,
                        OrderLineNo = itm.OrderLineNo,
                        Barcode = itm.BarCode,
                        Unit = itm.Unit
                    });
                }

                if (listView.Adapter == null)
                {
                    RunOnUiThread(() => this.listView.Adapter = new ProductsListAdapter(this, items));
                }
                else
                {
                    RunOnUiThread(() => (listView.Adapter as ProductsListAdapter).DataSource = items);
                }
            }
            catch (Exception)
            {
            }
        }

        #region ListViewItemSelected
        /// <summary>
        /// Shows a list view inside an alert dialog. Back or a tap outside cancels it, which
        /// dismisses it.
        /// </summary>
        private void CreateDialog(ListView modeList)
        {
            dialogList = new Dialog(this);

            AlertDialog.Builder dlg = new AlertDialog.Builder(this);
            dlg.SetTitle("Välj artikel");
            dlg.SetView(modeList);

            dialogList = dlg.Create();
            dialogList.CancelEvent += dialogList_CancelEvent;
            dialogList.Show();
        }

        private void dialogList_CancelEvent(object sender, EventArgs e)
        {
            dialogList.Dismiss();
        }

        /// <summary>
        /// Opens the chooser for scans that matched several lines; a single product shows nothing.
        /// The chosen row is rebuilt from the chooser's string fields into a new OrderLineModel and
        /// opened for picking with the buffer the scan path prepared. The buffer and the barcode
        /// are captured by the click handler, so the buffer's state at click time is what gets
        /// serialized.
        /// </summary>
        private void PopulateDialogListView(List<OrderLineModel> products, string barcode, ScannerBuffer buffer)
        {
            if (products.Count > 0)
            {
                dialogItems = new List<ProductsListAdapterModel>();

                ListView modeList = new ListView(this);

                if (products.Count > 1)
                {
                    foreach (var item in products)
                    {
                        dialogItems.Add(new ProductsListAdapterModel
                        {
                            ArtNo = item.ProductNo,
                            StockPlace = item.StockPlace,
                            Picked = item.PickedItems.ToString(),
                            Ordered = item.QuantityOrdered.ToString(),
                            QtyOrderedOrigininal = Logistik.Helpers.SVCultureInvaraint.ToStringCultureInfo(item.QtyOrderedOriginal),
                            QtyDeliveredOriginal = Logistik.Helpers.SVCultureInvaraint.ToStringCultureInfo(item.QtyDeliveredOriginal),
                            Name = item.ProductName,
                            OrderNo = item.OrderNo,
                            OrderLineNo = item.OrderLineNo,
                            Barcode = item.BarCode,
                            ChangesMade = item.ChangesMade,
                            Unit = item.Unit
                        });
                    }

                    // modeList is created just above, so its Adapter is always null here and a new
                    // adapter is made each time.
                    if (modeList.Adapter == null)
                    {
                        modeList.Adapter = new ProductsListAdapter(this, dialogItems);
                    }
                    else
                    {
                        (modeList.Adapter as ProductsListAdapter).DataSource = dialogItems;
                    }

                    // The dialog is shown on the UI thread, and the click handler is attached
                    // right after.
                    RunOnUiThread(() => CreateDialog(modeList));

                    modeList.ItemClick += (sender, eventclick) =>
                    {
                        var prod = new OrderLineModel();
                        var selectedItem = dialogItems[eventclick.Position];

                        prod.ProductNo = selectedItem.ArtNo;
                        prod.StockPlace = selectedItem.StockPlace;
                        // Picked and Ordered are parsed back from the adapter strings with
                        // Convert. The original quantities go through SVCultureInvaraint, matching
                        // how PopulateDialogListView formatted them.
                        prod.PickedItems = Convert.ToDecimal(selectedItem.Picked);
                        prod.QuantityOrdered = Convert.ToDouble(selectedItem.Ordered);
                        prod.ProductName = selectedItem.Name;
                        prod.OrderNo = selectedItem.OrderNo;
                        // Only the fields copied here reach the picking screen. Everything else,
                        // such as ChangesMade or the row texts, keeps the OrderLineModel defaults.
                        prod.OrderLineNo = selectedItem.OrderLineNo;
                        prod.BarCode = selectedItem.Barcode;
                        prod.Unit = selectedItem.Unit;
                        prod.QtyDeliveredOriginal = Logistik.Helpers.SVCultureInvaraint.ConvertToDecimalCultureInfo(selectedItem.QtyDeliveredOriginal);
                        prod.QtyOrderedOriginal = Logistik.Helpers.SVCultureInvaraint.ConvertToDecimalCultureInfo(selectedItem.QtyOrderedOrigininal);
                        dialogList.Dismiss();

                        // Get Order submodules
                        orderLineSubModels = new List<OrderSubModule>();
                        // As in the single-match paths, saved submodules replace the picked count
                        // with their sum.
                        orderLineSubModels = SQLiteController.GetOrderSubModule(prod.OrderNo, prod.OrderLineNo.ToString());
                        if (orderLineSubModels != null && orderLineSubModels.Count > 0)
                        {
                            prod.SubModules = orderLineSubModels;
                            prod.PickedItems = orderLineSubModels.Sum(x => x.PickedItems);
                        }

                        // The row is looked up by product and line number only, not by order
                        // number. It is used only to set the bookmark.
                        var foundOrderLine = orderLinesToReport.Where(x => x.ProductNo == prod.ProductNo &&
                                                                            x.OrderLineNo == prod.OrderLineNo).FirstOrDefault();

                        // Only populate buffer with barcode if no gs1 type was found. Fixes some article types that differ, due to gs1 on delivery side.
                        if (buffer.BCType != BCType.GS1 && buffer.BCType != BCType.EAN_WEIGHT)
                        {
                            // GS1 and weight buffers already hold the parsed barcode and quantity,
                            // so only NONE, price and EAN13 buffers get the raw scan and a
                            // settings-based quantity here.
                            buffer.OriginalBarcode = barcode;

                            // When this return numbers it is due to settings: Order -> Rows -> Skanninsant<-
                            // 0 = nothing will populate fields in app, edit manually
                            // 1 = Count will be one
                            // 2 = Count will be one and Weight = skann
                            // 3 = Count will equal one
                            buffer.Items[DataType.QUANTITY].Value = OrderHelper.Get_SimpleCodes_Quantity_By_Settings_OrderPicking(prod);  // If BCType NONE, no barcode type was registered on server. Use default settings.
                        }

                        SetReturnBookMark(foundOrderLine.OrderLineNo.ToString());

                        Intent productPickingScreen = new Intent(this, typeof(Activities.ProductPickingMainView));
                        // The global current line becomes the rebuilt row, not the row object held
                        // in orderLinesToReport.
                        Globals.Instance.Current_Picklist_OrderLine_Logistik = prod;
                        var productItemString = JsonConvert.SerializeObject(prod);
                        var subModuleItemString = JsonConvert.SerializeObject(prod.SubModules); // If this is empty/null, "new" submodules will be saved automatically.
                        productPickingScreen.PutExtra("currentProduct", productItemString);
                        productPickingScreen.PutExtra("subModules", subModuleItemString);
                        productPickingScreen.PutExtra("ScannerBuffer", JsonConvert.SerializeObject(buffer));

                        StartActivity(productPickingScreen);
                    };
                }
            }
        }
        /// <summary>
        /// Opens the tapped row for picking. Rows with no article number are ignored. The row is
        /// looked up by product, line and order number, and opened with a NONE buffer whose barcode
        /// is the row's own, or empty. If no row matches, foundOrderLine is null and the resulting
        /// exception ends in the toast below.
        /// </summary>
        protected void OrderLine_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                var selectedFromList = items[e.Position];

                if (!string.IsNullOrEmpty(selectedFromList.ArtNo))
                {
                    double itemsOrdered = Convert.ToDouble(selectedFromList.Ordered);

                    var foundOrderLine = orderLinesToReport.Where(x => x.ProductNo == selectedFromList.ArtNo && x.OrderLineNo == selectedFromList.OrderLineNo && x.OrderNo == selectedFromList.OrderNo).FirstOrDefault();
                    var buffer = ScannerBuffer.newInstance(BCType.NONE, Defs.ApplicationName.Logistik);

                    // When this Quantity return different values it is due to settings: Order -> Rows -> Skanninsant<-
                    // 0 = nothing will populate fields in app, edit manually
                    // 1 = Count will be one
                    // 2 = Count will be one and Weight = skann
                    // 3 = Count will equal one
                    buffer.Items[DataType.QUANTITY].Value = OrderHelper.Get_SimpleCodes_Quantity_By_Settings_OrderPicking(foundOrderLine);  // If BCType NONE, no barcode type was registered on server. Use default settings.
                    // If no barcode present in order data, replace barcode with an empty string.
                    buffer.OriginalBarcode = string.IsNullOrEmpty(foundOrderLine.BarCode) ? string.Empty : foundOrderLine.BarCode;

                    // Get Order submodules
                    orderLineSubModels = new List<OrderSubModule>();
                    // Submodules are attached as returned, even when there are none. The picked
                    // count is not recalculated from them on this path.
                    orderLineSubModels = SQLiteController.GetOrderSubModule(foundOrderLine.OrderNo, foundOrderLine.OrderLineNo.ToString());
                    foundOrderLine.SubModules = orderLineSubModels;
                    SetReturnBookMark(foundOrderLine.OrderLineNo.ToString());
                    Intent productPickingScreen = new Intent(this, typeof(Logistik.Activities.ProductPickingMainView));
                    var productItemString = JsonConvert.SerializeObject(foundOrderLine);
                    var subModuleItemString = JsonConvert.SerializeObject(foundOrderLine.SubModules);
                    productPickingScreen.PutExtra("currentProduct", productItemString);
                    productPickingScreen.PutExtra("subModules", subModuleItemString);
                    productPickingScreen.PutExtra("ScannerBuffer", JsonConvert.SerializeObject(buffer));
                    StartActivity(productPickingScreen);
                }
            }
            catch (Exception ex)
            {
                Toast.MakeText(this, ex.Message, ToastLength.Long).Show();
            }

        }
        /// <summary>
        /// Long press looks up the article on the server by exact article number and opens
        /// ArticleInformation with the first result. An empty or null result does nothing. The
        /// method is async void, so exceptions thrown after the await are handled only by the catch
        /// below.
        /// </summary>
        private async void OrderLine_ItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            try
            {
                var selectedFromList = items[e.Position];

                if (!string.IsNullOrEmpty(selectedFromList.ArtNo))
                {
                    var itemsOrdered = Logistik.Helpers.SVCultureInvaraint.ConvertToDecimalCultureInfo(selectedFromList.Ordered);

                    var foundOrderLine = orderLinesToReport.Where(x => x.ProductNo.ToUpper() == selectedFromList.ArtNo.ToUpper()).FirstOrDefault();

                    // The lookup uses the tapped row's article number with the
                    // exact-article-number search field.
                    var productlst = await ApplicationController.GetarticleFromGalbemexProductInfoModel(selectedFromList.ArtNo, this, TLogArtikelsokFalt.artnr_exakt);


                    if (productlst != null && productlst.Count > 0)
                    {
                        var productinfo = productlst.FirstOrDefault();
                        Intent ShowinfoIntent = new Intent(this, typeof(Logistik.Activities.ArticleInformation));
                        ShowinfoIntent.PutExtra("Application", "Logistik");
                        ShowinfoIntent.PutExtra("Product", productinfo);
                        StartActivity(ShowinfoIntent);
                    }
                }
            }
            catch (Exception ex)
            {
                // The toast shows the full exception text followed by its message.
                Toast.MakeText(this, ex + ex.Message, ToastLength.Long).Show();
            }

        }

        #endregion ListViewItemSelected

        /// <summary>
        /// Sets every row's picked quantity to its ordered quantity and marks it as changed.
        /// The rows are then saved to SQLite.
        /// </summary>
        private void PickAllRows()
        {
            // Example: a row with QuantityOrdered 2.5 gets PickedItems 2.5. Every row is marked
            // changed, so SaveOrdersToGalbemex accepts them all afterwards.
            foreach (var item in orderLinesToReport)
            {
                item.ChangesMade = true;
                item.PickedItems = Convert.ToDecimal(item.QuantityOrdered);
            }
            foreach (var ord in myOrders) // Remove old stuff, prevents doublets
            {
                SQLiteController.DeleteOrdersSQLiteByOrderNo(ord.OrderNo);
            }
            // SQLite is replaced with the updated rows, and the list is redrawn in its current
            // order without sorting again.
            SQLiteController.SaveOrderLineItemsSQLite(orderLinesToReport);
            PopulateListViewWithItems(orderLinesToReport);
        }

        /// <summary>
        /// Does nothing unless a progress dialog exists and is showing.
        /// </summary>
        private void DismissProgressDialog()
        {
            if (progressDialog != null && progressDialog.IsShowing)
            {
                RunOnUiThread(() => progressDialog.Dismiss());
            }
        }

        /// <summary>
        /// The dialog built with the horizontal style is replaced at once by the indeterminate
        /// dialog that ProgressDialog.Show returns. The back-key handler is attached to that
        /// returned dialog.
        /// </summary>
        private void StartProgressDialog(string message)
        {
            if (progressDialog != null)
            {
                progressDialog = null;
            }
            progressDialog = new ProgressDialog(this, (int)ProgressDialogStyle.Horizontal);
            progressDialog = ProgressDialog.Show(this, "Vänligen vänta...", message, true);
            progressDialog.KeyPress += progressDialog_KeyPress;
        }

        /// <summary>
        /// Back closes the progress dialog. The dismissal is posted to the UI thread from a
        /// short-lived worker thread, and reporting carries on regardless.
        /// </summary>
        void progressDialog_KeyPress(object sender, DialogKeyEventArgs e)
        {
            if (e.KeyCode == Keycode.Back && progressDialog != null)
            {
                new System.Threading.Thread(new System.Threading.ThreadStart(delegate
                {
                    RunOnUiThread(() => progressDialog.Dismiss());
                })).Start();
            }
        }

        /// <summary>
        /// Every exit path calls this: saving, reporting and leaving. It detaches the handlers
        /// OnCreate attached before the base call. Each detach is wrapped on its own, so a failure
        /// in one does not stop the others.
        /// </summary>
        public override void Finish()
        {
            try
            {
                FindViewById<Button>(Resource.Id.saveOrderBtn).Click -= SaveOrderBtnClicked;
            }
            catch
            {

            }
            try
            {
                listView.ItemClick -= OrderLine_ItemClick;
            }
            catch
            {

            }
            try
            {
                listView.ItemLongClick -= OrderLine_ItemLongClick;
            }
            catch
            {

            }
            try
            {
                OnBarcode -= OrderDetails_OnBarcode;
            }
            catch
            {

            }


            base.Finish();
        }
    }
}
