/*
 * Runs the delivery screen for one order: it reads the order from the starting intent, shows its
 * lines, and lets the user add lines by barcode or article search, change a line's quantity,
 * capture a signature, and set email and print options in child activities. Child activities are
 * started with request codes that OnActivityResult dispatches on: 1 for the signature, 2 for email
 * and print settings, 3 for a new article with quantity, and 4 for a quantity on a tapped existing
 * line. The order's lines are mirrored into SQLite as they change. On start, the saved copy is
 * checked to decide whether to resume an earlier session. Reporting uploads the signature image,
 * reports the order, optionally sends email or a server print, prints a receipt locally and, on
 * success, deletes the SQLite copy.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Renderscripts;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Logistik.Adapters;
using Logistik.Activities;
using Logistik.Barcode;
using Logistik.Controllers;
using Logistik.Helpers;
using Logistik.Models;
using Logistik.Models.OrderEntry.View;
using LogistikService;
using Newtonsoft.Json;
using OO4Service;
using SE.DPAB.ScannerLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Logistik
{
    /// <summary>
    /// The activity is locked to portrait. Barcode scans arrive through the inherited OnBarcode
    /// event, which OnCreate subscribes to.
    /// </summary>
    [Activity(Label = "Leverans",ScreenOrientation =Android.Content.PM.ScreenOrientation.Portrait)]
    public class DeliverySignatureOrderDetails : BarcodeActivity
    {
        #region Local Global Variables
        /// <summary>
        /// Holds a single header row of column captions, shown in the separate staticListView above
        /// the scrolling line list.
        /// </summary>
        private List<ProductsListAdapterModel> headerstaticItems { get; set; }
        /// <summary>
        /// Adapter rows for listView, rebuilt from order.OrderRows on each refresh.
        /// ListView_ItemClick indexes this list by the tapped position, so it must stay in the same
        /// order as the rows shown.
        /// </summary>
        private List<ProductsListAdapterModel> orderLinesItems { get; set; }
        private ListView listView, staticListView;
        private TextView textview3;
        private TextView orderNoTxt, custnameTxt, custnoTxt;
        private LinearLayout listLayout, orderDataLayout;
        /// <summary>
        /// Read from the intent before the email defaults are built, and passed on unchanged to the
        /// email settings screen.
        /// </summary>
        private string customerEmail;
        /// <summary>
        /// The email and server-print request sent after a successful delivery report.
        /// PopulateEmailRequestFromDefault replaces it, and the settings screen's result (request
        /// code 2) can replace it again.
        /// </summary>
        private PrintDeliveryClaimRequest EmailRequest = new PrintDeliveryClaimRequest();
        /// <summary>
        /// Null until PopulatePrintRequestFromDefault runs. Only an explicit true triggers a
        /// receipt print or a server print, and null is passed to the settings screen as false.
        /// </summary>
        bool? printReceiptAfterDelivery = null;
        bool? printServerPrinterDelivery = null;
        /// <summary>
        /// Static, and set to the current instance in OnCreate, so each new instance of the screen
        /// overwrites it.
        /// </summary>
        private static Context context;
        /// <summary>
        /// The order being delivered. It is deserialized from the intent, grows as lines are added,
        /// and its OrderRows are replaced wholesale when an earlier SQLite session is resumed.
        /// </summary>
        private OrderModel order { get; set; }
        public List<OrderLineModel> orderitemsGalbemex { get; set; }
        /// <summary>
        /// A copy of the line the user last tapped. OnActivityResult with request code 4 uses its
        /// ProductNo and OrderLineNo to find the row to update.
        /// </summary>
        OrderLineModel lastRowClicked;
        /// <summary>
        /// Results of the last barcode search. ItemClicked looks up the chosen product here by
        /// ProdNo.
        /// </summary>
        List<ProductInfoModel> _products;
        private ProgressDialog _progressDialog;
        /// <summary>
        /// Rows of the product chooser dialog as (ProdNo, ProdName, StockPlace). ItemClicked
        /// indexes it by the tapped position.
        /// </summary>
        List<Tuple<string, string, string>> items;
        /// <summary>
        /// The product chooser dialog, created by CreateDialog and dismissed by ItemClicked after a
        /// pick.
        /// </summary>
        public Dialog dialog;
        /// <summary>
        /// Shared by the finish, retry and leave dialogs. Each new dialog replaces the reference,
        /// so the dismiss handlers act on whichever dialog was created last.
        /// </summary>
        Dialog myDialog = null;
        #endregion

        #region Activity Events
        /// <summary>
        /// Setup order matters. The order and customerEmail must be read before
        /// PopulateEmailRequestFromDefault, which converts order.OrderNo to a number and picks the
        /// default address. The stale signature image is deleted before any report can run, so
        /// ReportDeliveryToGalbemex only finds a signature captured in this session. An exception
        /// during setup is shown as a toast and leaves the activity open.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
            
                base.OnCreate(savedInstanceState);
                context = this;
                // Create your application here
                SetContentView(Resource.Layout.order_delivery_layout);
                ActionBar.NavigationMode = Android.App.ActionBarNavigationMode.Standard;
                ActionBar.SetHomeButtonEnabled(true);
                ActionBar.SetDisplayHomeAsUpEnabled(true);
                customerEmail = Intent.GetStringExtra("DeliveryCustomerEmail");
                orderNoTxt = FindViewById<TextView>(Resource.Id.orderNrTxt);
                custnameTxt = FindViewById<TextView>(Resource.Id.customeerNameText);
                custnoTxt = FindViewById<TextView>(Resource.Id.customerNrText);
                Button deliverOrderBtn = FindViewById<Button>(Resource.Id.delivery_deliverOrderBtn);
                Button signatureBtn = FindViewById<Button>(Resource.Id.delivery_signatureBtn);
                Button emailsettingsBtn = FindViewById<Button>(Resource.Id.delivery_emailSettingsBtn);
                textview3 = FindViewById<TextView>(Resource.Id.textView3);
                listView = FindViewById<ListView>(Resource.Id.listView2);
                staticListView = FindViewById<ListView>(Resource.Id.listView1);
                listLayout = FindViewById<LinearLayout>(Resource.Id.linearLayout10);
                orderDataLayout = FindViewById<LinearLayout>(Resource.Id.orderDataLayout);
                // The order arrives as JSON under the orderToDeliver extra. An order without an
                // order number is handled like a failed download.
                var jsonString = Intent.GetStringExtra("orderToDeliver");
                order = JsonConvert.DeserializeObject<OrderModel>(jsonString);
                if (order != null && !string.IsNullOrEmpty(order.OrderNo))
                {
                    orderNoTxt.Text = order.OrderNo;
                    custnoTxt.Text = order.CustomerNo;
                    custnameTxt.Text = order.CustomerName;
                    // Kept in Globals so OnResume can restore the order if the field is null.
                    Globals.Instance.OrderToDeliverSaved = order;
                }
                else
                {
                    Toast.MakeText(this, "Kunde inte ladda ner order, försök igen", ToastLength.Long).Show();
                    Finish();
                }
                // Finishing asks for confirmation first, and the positive button runs the
                // signature-based report.
                deliverOrderBtn.Click += (c, d) => { DisplayDialogQuestions("Info", "Vill du slutföra leverans?"); };
                emailsettingsBtn.Click += EmailSettingsBtn_Click;
                // Request code 1 opens the Signature activity. Its result only produces a toast;
                // the report later reads the signature from the image path, not from the result
                // intent.
                signatureBtn.Click += (c, d) =>
                {
                    Intent intent = new Intent(this, typeof(Signature));
                    StartActivityForResult(intent, 1);
                };
                PopulateEmailRequestFromDefault();
                PopulatePrintRequestFromDefault();
                OnBarcode += DeliverySignatureOrderDetails_OnBarcode;
                listView.ItemClick += ListView_ItemClick;
                DeleteExistingBitmapSignature();
                PopulateListViewWithStaticValues();
                // Runs last because it needs the loaded order and the list views in place. It
                // either shows the server lines or asks whether to resume a saved session.
                CheckForChangesBeforeInSqlite();
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => { Toast.MakeText(this, ex.Message, ToastLength.Short).Show(); });
            }
        }

        protected override void OnResume()
        {
            // The field is restored from the global copy only when null. That copy is the one
            // CheckForChangesBeforeInSqlite rebuilt, so its rows are the ones stored in SQLite.
            if(order == null)
            {
               order = Globals.Instance.OrderToDeliverSaved;
            }
            base.OnResume();
        }

        /// <summary>
        /// Back never leaves directly; CreateInfoDialog asks first. The action bar Home item also
        /// routes through here.
        /// </summary>
        public override void OnBackPressed()
        {
            CreateInfoDialog();
        }

        /// <summary>
        /// Opens the quantity screen (request code 4) for the tapped line, ignoring rows with an
        /// empty ArtNo. The row's Ordered column holds the current delivered quantity as text. It
        /// is parsed back with SVCultureInvaraint and becomes the starting quantity, so a row
        /// showing 5 opens the screen at 5. lastRowClicked is recreated on every tap, even ignored
        /// ones, so a later request code 4 result is matched against the most recent tap.
        /// </summary>
        private void ListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                lastRowClicked = new OrderLineModel();
                var pickingLine = orderLinesItems[e.Position];
                if (!string.IsNullOrEmpty(pickingLine.ArtNo))
                {
                    lastRowClicked.ProductNo = pickingLine.ArtNo;
                    lastRowClicked.OrderLineNo = pickingLine.OrderLineNo;
                    lastRowClicked.ProductName = pickingLine.Name;
                    lastRowClicked.BarCode = pickingLine.Barcode;
                    lastRowClicked.OrderNo = pickingLine.OrderNo;
                    lastRowClicked.QtyDeliveredOriginal = Helpers.SVCultureInvaraint.ConvertToDecimalCultureInfo(pickingLine.Ordered);
                    lastRowClicked.QuantityOrdered = Helpers.SVCultureInvaraint.ConvertToDouble(pickingLine.Ordered);                
                    // The quantity screen gets a new scanner buffer of type NONE, because the line
                    // was chosen by tapping rather than by scanning.
                    ScannerBuffer buffer = ScannerBuffer.newInstance(BCType.NONE, Defs.ApplicationName.Logistik);
                    var intent = new Intent(this, typeof(SearchArticleInfoQuantityLogistik));
                    var jsonArticleInfo = JsonConvert.SerializeObject(ConvertOrderLineToArticleModel(lastRowClicked).FirstOrDefault());
                    intent.PutExtra("articleInfo", jsonArticleInfo);
                    intent.PutExtra("ScannerBuffer", JsonConvert.SerializeObject(buffer));
                    StartActivityForResult(intent, 4);
                }
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => { Toast.MakeText(this, string.Format("Fel: {0}", ex.Message), ToastLength.Short).Show(); });
            }
        }

        /// <summary>
        /// Wraps the tapped line in a one-element Article list, with a null QtyDeliveredOriginal
        /// becoming 0. The caller uses only the first element.
        /// </summary>
        private List<Article> ConvertOrderLineToArticleModel(OrderLineModel lastRowClicked)
        {
            List<Article> listOfArticle = new List<Article>()
            { new Article {
                ArtNr = lastRowClicked.ProductNo,
                Description = lastRowClicked.ProductName,
                Barcode = lastRowClicked.BarCode,
                Quantity = lastRowClicked.QtyDeliveredOriginal ?? 0,
            }
            };
            return listOfArticle;
        }

        /// <summary>
        /// Turns a scan into a product search query and runs SearchArticlesAsync when the device
        /// reports a connection; QR codes are only echoed in a toast. GS1-listed symbologies use
        /// the AI parser when the server delivery settings allow AI codes and the barcode parses.
        /// EAN symbologies other than EAN8 use the EAN parser when EAN is allowed. Any other
        /// symbology is tried first as an AI code, then as EAN, and every path that cannot use a
        /// parser falls back to the simple barcode query. Being async void, it catches its own
        /// exceptions.
        /// </summary>
        private async void DeliverySignatureOrderDetails_OnBarcode(object sender, BarcodeEventArgs e)
        {
            try
            {
                EANParser _eanParser = null;
                AiParser _aiParser = null;
                SearchQueryProducts searchQuery = new SearchQueryProducts();
                List<Models.OrderLineModel> orderlines = new List<Models.OrderLineModel>();
                if (!e.Symbology.Equals("QRCode"))
                {
                    if (Logistik.Defs.GS1_Symbology.Contains(e.Symbology))
                    {

                        if (Globals.Instance.ServerGeneralSettings.ServerSettings != null && Globals.Instance.ServerGeneralSettings.ServerSettings.delivery_settings.BarcodeTypesAllowed.AiCodeEnabled)
                        {
                            if (Helpers.BarcodeHelper.AiParserVerifyBarcode(e, out _aiParser))
                                searchQuery = Helpers.BarcodeHelper.GS1_Read_Create_SearchQuery(e, _aiParser, Defs.ApplicationName.Logistik);
                            else
                                searchQuery = Helpers.BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
                        }
                        else
                        {
                            searchQuery = Helpers.BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
                        }
                    }

                    else if (Logistik.Defs.EANSymbology.Contains(e.Symbology))
                    {
                        // EAN8 always goes to the simple query, whatever the EAN setting says.
                        if (!e.Symbology.Equals("EAN8"))
                        {
                            if (Globals.Instance.ServerGeneralSettings.ServerSettings != null && Globals.Instance.ServerGeneralSettings.ServerSettings.delivery_settings.BarcodeTypesAllowed.EANEnabled)
                            {
                                if (Helpers.BarcodeHelper.EANParserVerifyBarcode(e.Barcode, out _eanParser))
                                    searchQuery = Helpers.BarcodeHelper.EAN_Read_Create_SearchQuery(_eanParser, e.Barcode, Defs.ApplicationName.Logistik);
                                else
                                    searchQuery = Helpers.BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
                            }
                            else
                            {
                                searchQuery = Helpers.BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
                            }
                        }
                        else
                        {
                            searchQuery = Helpers.BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
                        }
                    }
                    else if (Helpers.BarcodeHelper.AiParserVerifyBarcode(e, out _aiParser))
                    {
                        // For an unlisted symbology, the AI parse is tried before the setting is
                        // checked. A code that parses while AI codes are disabled therefore ends
                        // in the simple query and never reaches the EAN branch.
                        if (Globals.Instance.ServerGeneralSettings.ServerSettings != null && Globals.Instance.ServerGeneralSettings.ServerSettings.delivery_settings.BarcodeTypesAllowed.AiCodeEnabled)
                        {
                            searchQuery = Helpers.BarcodeHelper.GS1_Read_Create_SearchQuery(e, _aiParser, Defs.ApplicationName.Logistik);
                        }
                        else
                        {
                            searchQuery = Helpers.BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
                        }
                    }
                    else if (Helpers.BarcodeHelper.EANParserVerifyBarcode(e.Barcode, out _eanParser))
                    {
                        // Reached only when the AI parse failed, so the EAN parser gets codes that
                        // did not parse as AI codes.
                        if (Globals.Instance.ServerGeneralSettings.ServerSettings != null && Globals.Instance.ServerGeneralSettings.ServerSettings.delivery_settings.BarcodeTypesAllowed.EANEnabled)
                        {
                            searchQuery = Helpers.BarcodeHelper.EAN_Read_Create_SearchQuery(_eanParser, e.Barcode, Defs.ApplicationName.Logistik);
                        }
                        else
                        {
                            searchQuery = Helpers.BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
                        }

                    }
                    else
                    {
                        searchQuery = Helpers.BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
                    }
                    // Without a connection nothing is searched, and the scan is dropped after the
                    // toast.
                    if (WifiHelper.VerifyConnectionState(this))
                    {
                        await SearchArticlesAsync(searchQuery);
                    }
                    else
                    {
                        RunOnUiThread(() => Toast.MakeText(this, "Ingen nätverksanslutning", ToastLength.Short).Show());
                    }
                }
                else
                {
                    RunOnUiThread(() => Toast.MakeText(this, "QRCode = " + e.Barcode, ToastLength.Short).Show());
                }
            }
            catch (Exception exception)
            {
                RunOnUiThread(() => Toast.MakeText(this, string.Format("OnBarcode error: {0}", exception.Message), ToastLength.Short).Show());
            }
        }

        #region handle the progress dialog
        /// <summary>
        /// Does nothing when no dialog exists or it is already hidden. The dismiss is posted to the
        /// UI thread, so it may run after the caller continues.
        /// </summary>
        private void DismissProgressDialog()
        {
            if (_progressDialog != null)
            {
                if (_progressDialog.IsShowing)
                {
                    RunOnUiThread(() => { _progressDialog.Dismiss(); });
                }
            }
        }
        /// <summary>
        /// Replaces the field with a new indeterminate dialog without dismissing any earlier one.
        /// Later SetMessage calls in the report methods target this instance.
        /// </summary>
        private void StartProgressDialog(string message)
        {
            if (_progressDialog != null) { _progressDialog = null; }
            _progressDialog = new ProgressDialog(this, 1);
            _progressDialog = ProgressDialog.Show(this, "Vänligen vänta...", message, true);
            _progressDialog.KeyPress += ProgressDialog_KeyPress;
        }
        /// <summary>
        /// Back closes only the progress dialog. The work behind it is not cancelled, and later
        /// SetMessage calls still target the same dialog object.
        /// </summary>
        private void ProgressDialog_KeyPress(object sender, DialogKeyEventArgs e)
        {
            //if back button is pressed
            if ((e.KeyCode == Android.Views.Keycode.Back) && _progressDialog != null)
            {
                Thread thread = new Thread(new ThreadStart(() =>
               {
                   RunOnUiThread(() => { _progressDialog.Dismiss(); });
               }));
                thread.Start();
            }
        }
        #endregion
        #region BackgroundWorkers methods
        /// <summary>
        /// Maps search results to Articles, parsing stock quantities with SVCultureInvaraint. If a
        /// conversion throws, the error is toasted and the articles converted so far are returned.
        /// </summary>
        private List<Article> ConvertProductInfoToArticleModel(List<Models.ProductInfoModel> products)
        {
            List<Article> listOfArticle = new List<Article>();
            try
            {
                foreach (var product in products)
                {
                    listOfArticle.Add(new Article
                    {
                        ArtNr = product.ProdNo,
                        Description = product.ProdName,
                        Barcode = product.Barcode,
                        Unit = product.Unit,
                        ExtraDescription = product.ExtraDescription,
                        QuantityInStock = Helpers.SVCultureInvaraint.ConvertToDecimalCultureInfo(product.QuantityInStock),
                        QuantityAvailable = Helpers.SVCultureInvaraint.ConvertToDecimalCultureInfo(product.AvailableInStock),
                        StockPlace = product.StockPlace,
                    });
                }
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => { Toast.MakeText(this, string.Format("Fel: {0}", ex.Message), ToastLength.Short).Show(); });
            }
            return listOfArticle;
        }
        /// <summary>
        /// Looks up products for the query and acts on how many were found: none gives a toast,
        /// exactly one opens the quantity screen with request code 3, and several open a chooser
        /// whose pick leads to the same screen. A failed or null lookup leaves res null, which
        /// still opens the quantity screen with an empty article and the scanner buffer. Exceptions
        /// are only logged, not shown to the user.
        /// </summary>
        private async Task SearchArticlesAsync(SearchQueryProducts search)
        {
            SearchBarcodeResults res = null;
            try
            {
                try
                {
                    _products = await ApplicationController.GetarticleFromGalbemexProductInfoModel(search.SearchName, this, search.SearchField);

                    // A null result leaves res null, with the same outcome as a lookup that threw.
                    if (_products != null)
                    {
                        res = new SearchBarcodeResults()
                        {
                            items = _products.Cast<object>().ToList(),
                            buffer = search.buffer
                        };
                    }
                }
                catch (Exception ex)
                {
                    Android.Util.Log.Error("BackgroundWorkerProducts exception", ex.Message);
                }
                try
                {
                    // Resetting _products means a failed or empty search does not leave earlier
                    // results for ItemClicked to pick from.
                    _products = new List<ProductInfoModel>();
                    ProductInfoModel productInfoModel = new ProductInfoModel(); ;
                    Intent resultIntent = new Intent(this, typeof(SearchArticleInfoQuantityLogistik));
                    if (res == null)
                    {
                        RunOnUiThread(() => Toast.MakeText(this, "Fick ingen svar från tjänsten", ToastLength.Short).Show());
                        resultIntent.PutExtra("ArticleInformation", string.Empty);
                        resultIntent.PutExtra("ScannerBuffer", JsonConvert.SerializeObject(search.buffer));
                        StartActivityForResult(resultIntent, 3);
                        DismissProgressDialog();
                        return;
                    }
                    // Zero matches ends here, and the toast shows the original scanned barcode
                    // from the buffer.
                    if (res.items.Cast<ProductInfoModel>().ToList().Count == 0)
                    {
                        RunOnUiThread(() => Toast.MakeText(this, string.Format("Ingen artikel med streckkod {0} hittades i Galbemex ", res.buffer.OriginalBarcode), ToastLength.Short).Show());
                        DismissProgressDialog();
                        return;
                    }
                    else
                    {
                        _products = res.items.Cast<ProductInfoModel>().ToList();
                    }

                    if (_products.Count == 1)
                    {
                        // For a GS1 scan, the barcode is parsed again. The buffer's QUANTITY item
                        // is then overwritten with the quantity
                        // OrderHelper.Set_GS1_Quantity_By_Settings derives from the AI code and
                        // the found product, formatted by SVCultureInvaraint. The quantity screen
                        // receives it inside the serialized buffer.
                        if (res.buffer.BCType == BCType.GS1)
                        {
                            AiParser _aiParser = null;
                            if (Logistik.Helpers.BarcodeHelper.AiParserVerifyBarcode(new BarcodeEventArgs { Barcode = res.buffer.OriginalBarcode }, out _aiParser))
                            {
                                var _aiCode = _aiParser.GetAiCode();
                                res.buffer.Items[DataType.QUANTITY].Value = Helpers.SVCultureInvaraint.ToStringCultureInfo(Helpers.OrderHelper.Set_GS1_Quantity_By_Settings(_aiCode, _products.FirstOrDefault()));
                            }
                        }
                        var productsJson1 = JsonConvert.SerializeObject(ConvertProductInfoToArticleModel(_products).FirstOrDefault());
                        resultIntent.PutExtra("articleInfo", productsJson1);
                        resultIntent.PutExtra("ScannerBuffer", JsonConvert.SerializeObject(res.buffer));
                        StartActivityForResult(resultIntent, 3);
                        DismissProgressDialog();
                        return;
                    }

                    // The chooser takes over from here, and its ItemClicked starts request code 3
                    // itself.
                    if (_products.Count > 1)
                    {
                        //Click on product that is not maching the barcode bs
                        DismissProgressDialog();
                        PopulateView(_products);
                    }
                }
                catch (Exception ex)
                {
                    Android.Util.Log.Error("BackgroundWorkerProductsEX", ex.Message);
                }
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("StartBackgroundWorkerEx", ex.Message);
            }
        }

        /// <summary>
        /// Request code 2 passes the customer address, the current EmailRequest as JSON and the two
        /// print flags, with null sent as false. An Ok result replaces all three.
        /// </summary>
        private void EmailSettingsBtn_Click(object sender, EventArgs e)
        {
            try
            {
                var intent = new Intent(this, typeof(DeliveryEmailSettings));
                intent.PutExtra("DeliveryCustomerEmail", customerEmail);
                var convertedOject = JsonConvert.SerializeObject(EmailRequest);
                intent.PutExtra("DeliverySettings", convertedOject);
                intent.PutExtra("PrintReceipt", printReceiptAfterDelivery ?? false);
                intent.PutExtra("PrintOnServer", printServerPrinterDelivery ?? false);
                StartActivityForResult(intent, 2);
            }
            catch (Exception exception)
            {
                RunOnUiThread(() => Toast.MakeText(this, exception.Message, ToastLength.Long).Show());
            }
        }
        /// <summary>
        /// Dispatches on request code. Code 1 only reports the signature outcome, and code 2
        /// replaces EmailRequest and the print flags. Code 3 appends each returned article as a new
        /// order line and saves it to SQLite, and code 4 adds the returned quantity to the tapped
        /// line. Other codes and non-Ok results change nothing, and an Ok result without a data
        /// intent throws and ends as a toast.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [Android.Runtime.GeneratedEnum] Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);
                // Signture activity result
                if (requestCode == 1)
                {
                    if (resultCode == Result.Ok)
                    {// visa meddelande om spara ok
                        Toast.MakeText(this, "Signaturen har sparats", ToastLength.Long).Show();
                    }
                    else if ((int)resultCode == 0)
                    {
                        // A resultCode of 0 is Result.Canceled.
                        Toast.MakeText(this, "Signaturen sparades int, försöka igen", ToastLength.Long).Show();
                    }
                }
                //Email detaisl retrieved
                else if (requestCode == 2)
                {
                    if (resultCode == Result.Ok)
                    {
                        EmailRequest = new PrintDeliveryClaimRequest();
                        // The settings screen's JSON replaces the whole request, so DocumentNo is
                        // set again from the order. A non-numeric OrderNo throws here.
                        EmailRequest = JsonConvert.DeserializeObject<PrintDeliveryClaimRequest>(data.GetStringExtra("DeliveryClaimRequest"));
                        EmailRequest.DocumentNo = Convert.ToInt64(order.OrderNo);
                        printReceiptAfterDelivery = data.GetBooleanExtra("PrintReceipt", false);
                        printServerPrinterDelivery = data.GetBooleanExtra("PrintOnServer", false);
                    }
                    else if ((int)resultCode == 0)
                    {
                    }
                }
                // Search articles result
                else if (requestCode == 3)
                {
                    // Each returned article becomes a new line marked ChangesMade with the
                    // Delivery ActivityCall, so it is stored as a change for the next start of the
                    // screen. Ordered, picked and delivered quantities all take the article's
                    // quantity, for example 3 for each. Lines are appended even when a row for the
                    // same product already exists.
                    if (resultCode == Result.Ok)
                    {
                        var productsJson = data.GetStringExtra("articleInfo");
                        if (!string.IsNullOrEmpty(productsJson))
                        {
                            List<Article> articleInformation = JsonConvert.DeserializeObject<List<Article>>(productsJson);
                            if (articleInformation.Any())
                            {
                                foreach (var item in articleInformation)
                                {
                                    OrderLineModel orderline = new OrderLineModel
                                    {
                                        ProductName = item.Description,
                                        ProductNo = item.ArtNr,
                                        BarCode = item.Barcode,
                                        ChangesMade = true,
                                        ActivityCall = Convert.ToInt32(Defs.ActivityCall.Delivery),
                                        OrderNo = order.OrderNo,
                                        PickedItems = item.Quantity,
                                        QtyDeliveredOriginal = item.Quantity,
                                        QtyOrderedOriginal = item.Quantity,
                                    };

                                    order.OrderRows.Add(orderline);
                                    SQLiteController.AddNewOrderLineSqlite(orderline);
                                }
                                PopulateListViewWithItems(order.OrderRows);
                            }
                        }
                    }
                }
                else if (requestCode == 4)
                {
                    // Only the first returned article's quantity is used, and it is added to the
                    // matching row's QtyDeliveredOriginal rather than replacing it: a row at 5
                    // with 3 returned becomes 8. Rows are matched on both ProductNo and
                    // OrderLineNo. If QtyDeliveredOriginal was null, the sum stays null, the row
                    // keeps null and 0 is written to SQLite.
                    if (resultCode == Result.Ok)
                    {
                        var productsJson = data.GetStringExtra("articleInfo");
                        if (!string.IsNullOrEmpty(productsJson))
                        {
                            List<Article> articleInformation = JsonConvert.DeserializeObject<List<Article>>(productsJson);
                            if (articleInformation.Any() && lastRowClicked != null)
                            {
                                //check if it's previouslyChanged 

                                var orderLineFound = order.OrderRows.Where(x => x.ProductNo == lastRowClicked.ProductNo).Where(x=>x.OrderLineNo == lastRowClicked.OrderLineNo).FirstOrDefault();
                                if (orderLineFound != null)
                                {
                                    var newQuantity = orderLineFound.QtyDeliveredOriginal += articleInformation.FirstOrDefault().Quantity;
                                    orderLineFound.ChangesMade = true;
                                    PopulateListViewWithItems(order.OrderRows);
                                    SQLiteController.Update_OrderLine_Quantity_QtyDeliveredOriginal(newQuantity ?? 0, orderLineFound, true);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                RunOnUiThread(() => Toast.MakeText(this, string.Format(" OnActivityResult error: {0}", exception.Message), ToastLength.Short).Show());
            }
        }
        #endregion
        #region Listview methods and events

        /// <summary>
        /// Shows one header row of captions in the fixed list above the order lines. The adapter is
        /// set only the first time.
        /// </summary>
        private void PopulateListViewWithStaticValues()
        {
            try
            {
                headerstaticItems = new List<ProductsListAdapterModel>();

                headerstaticItems.Add(new ProductsListAdapterModel
                {
                    ArtNo = "Artnr.",
                    StockPlace = string.Empty,
                    Picked = string.Empty,
                    Ordered = "Antal",
                    Name = "Benämning",
                    TextRows = string.Empty,
                });
                if (staticListView.Adapter == null)
                {
                    staticListView.Adapter = new DeliverySignature_OrderLines_Adapter(this, headerstaticItems);
                }
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("PopulateListViewWithStaticValues", ex.Message);
            }
        }
        /// <summary>
        /// Rebuilds orderLinesItems from all given rows, putting QtyDeliveredOriginal as text in
        /// the Ordered column, which ListView_ItemClick parses back. The first call creates the
        /// adapter, and later calls swap its DataSource. Both are posted to the UI thread, so this
        /// can be called after an await or from a dialog handler.
        /// </summary>
        private void PopulateListViewWithItems(List<OrderLineModel> orderItems)
        {
            try
            {
                orderLinesItems = new List<ProductsListAdapterModel>();
                foreach (var item in orderItems)
                {
                    orderLinesItems.Add(new ProductsListAdapterModel
                    {
                        ArtNo = item.ProductNo,
                        Ordered = item.QtyDeliveredOriginal.ToString(),
                        Name = item.ProductName,
                        TextRows = item.MyTexts,
                        OrderNo = item.OrderNo,
                        OrderLineNo = item.OrderLineNo,
                     
                    });
                }

                if (listView.Adapter == null)
                {

                    RunOnUiThread(() =>
                    {
              
                        listView.Adapter = new DeliverySignature_OrderLines_Adapter(this, orderLinesItems);
                    });
                }
                else
                {
                    // Just reexcute the artikle information
                    RunOnUiThread(() =>
                    {
                        (listView.Adapter as DeliverySignature_OrderLines_Adapter).DataSource = orderLinesItems;
                    });
                }

            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("PopulateListViewWithItems", ex.Message);
            }
        }

        #endregion

        #region Display method
        /// <summary>
        /// Asks whether to finish the delivery: Slutför runs ReportOrderDelivered, and Avbryt only
        /// dismisses. Always returns true.
        /// </summary>
        private bool DisplayDialogQuestions(string title, string message)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            //Title in the message box
            TextView title1 = new TextView(this);
            title1.Text = title;
            title1.SetTextSize(Android.Util.ComplexUnitType.Dip, 18);
            alert.SetCustomTitle(title1);
            alert.SetMessage(message);
            alert.SetPositiveButton("Slutför", ReportOrderDelivered);
            alert.SetNegativeButton("Avbryt", CloseDialogBox);
            if (myDialog != null) { myDialog = null; }
            myDialog = alert.Create();
            myDialog.Show();
            return true;
        }
        /// <summary>
        /// Shown when the signature upload fails. It offers to retry the signed report (which reads
        /// the image again), to report without a signature, or to cancel.
        /// </summary>
        private void DisplaySendSignatureAgain(string title, string message)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            //Title in the message box
            TextView title1 = new TextView(this);
            title1.Text = title;
            title1.SetTextSize(Android.Util.ComplexUnitType.Dip, 18);
            alert.SetCustomTitle(title1);
            alert.SetMessage(message);
            alert.SetPositiveButton("Försök igen", (c, d) =>
            {
                ReportDeliveryToGalbemex();
            });
            alert.SetNegativeButton("Slutför utan signature", (c, d) =>
            {
                ReportOrderDeliveredWithouthSignature();
            });
            alert.SetNeutralButton("Avbryt", (c, d) =>
            {
                myDialog.Dismiss();
            });
            if (myDialog != null) { myDialog = null; }
            myDialog = alert.Create();
            myDialog.Show();
        }
        /// <summary>
        /// Reports the order without uploading a signature, then runs the same follow-ups as the
        /// signed path. Email and server print go out through one SendEmailAfterDeliveryDone call
        /// when either is enabled, and a local receipt is printed when printReceiptAfterDelivery is
        /// true. Each outcome is appended to sb and shown by InfoDialog, whose Ok finishes the
        /// activity. A failed report goes to InfoDialogFailed, which keeps the screen open.
        /// </summary>
        private async void ReportOrderDeliveredWithouthSignature()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                StartProgressDialog("Spara order utan signatur");
                LogistikService.ReportBackDeliveryResponse isDelivered = await ReportOrderDeliveredOnly();
                if (isDelivered != null && isDelivered.Success)
                {
                    _progressDialog.SetMessage(Resources.GetString((Resource.String.answer_delivered_with_success)));
                    sb.AppendLine(Resources.GetString((Resource.String.answer_delivered_with_success)));
                    // Server printing is requested by setting PrintDocument on the same request
                    // before it is sent.
                    if (EmailRequest.SendEmail || printServerPrinterDelivery == true)
                    {
                        StringBuilder builderMsg = new StringBuilder();
                        if (printServerPrinterDelivery == true)
                        {
                            EmailRequest.PrintDocument = true;
                            builderMsg.Append(Resources.GetString(Resource.String.delivery_claim_delivery_sent));
                           
                        }
                        if (EmailRequest.SendEmail)
                        {
                            builderMsg.AppendLine(Resources.GetString(Resource.String.delivery_claim_email_sent));
                        }
                        _progressDialog.SetMessage(builderMsg.ToString());
                        var response = await ApplicationController.SendEmailAfterDeliveryDone(EmailRequest);
                        if (response != null && response.EmailSuccess)
                        {
                            _progressDialog.SetMessage(Resources.GetString(Resource.String.answer_order_email_was_sent));
                            sb.AppendLine(Resources.GetString(Resource.String.answer_order_email_was_sent));
                        }
                        else if (response != null && !response.EmailSuccess)
                        {
                            if (!string.IsNullOrWhiteSpace(response.EmailError))
                            {
                                _progressDialog.SetMessage("Epost: " + response.EmailError);
                                sb.AppendLine("Epost: " + response.EmailError);
                            }
                            else if (!string.IsNullOrWhiteSpace(response.ErrorMessage))
                            {
                                _progressDialog.SetMessage("Epost: " + response.ErrorMessage);
                                sb.AppendLine("Epost: " + response.ErrorMessage);
                            }
                            else
                            {
                                _progressDialog.SetMessage("Epost misslyckades utan att ange orsak\r\nKontrollera serverloggen.");
                                sb.AppendLine("Epost misslyckades utan att ange orsak\r\nKontrollera serverloggen.");
                            }
                        }
                        else if (response != null && response.State != 0)
                        {
                            _progressDialog.SetMessage("Något gick fel: " + response.ErrorMessage);
                            sb.AppendLine("Något gick fel: " + response.ErrorMessage);
                        }
                    }
                    // The receipt is printed locally through PrinterController. A printing
                    // exception is recorded in the summary instead of aborting the report.
                    if (printReceiptAfterDelivery != null && printReceiptAfterDelivery == true)
                    {
                        try
                        {
                            PrinterController.PrintReceipt(order, this);
                            _progressDialog.SetMessage("Orderkvitto skrevs ut ");
                            sb.AppendLine("Orderkvitto skrevs ut ");
                        }
                        catch (Exception exception)
                        {
                            _progressDialog.SetMessage("Det gick inte skriva ut orderkvitto:  " + exception.Message);
                            sb.AppendLine("Det gick inte skriva ut orderkvitto:  " + exception.Message);

                        }
                    }

                    RunOnUiThread(() => { DismissProgressDialog(); });
                    RunOnUiThread(() => { InfoDialog(sb.ToString()); });
                }
                else
                {
                    RunOnUiThread(() => { DismissProgressDialog(); });
                    sb.AppendLine(string.Format("Misslyckades att leverera order, fel: {0}", isDelivered.ErrorMessage));
                    RunOnUiThread(() => { InfoDialogFailed(sb.ToString()); });
                }
            }
            catch (Exception ex)
            {

                RunOnUiThread(() => { Toast.MakeText(this, string.Format("Fel: {0}", ex.Message), ToastLength.Short).Show(); });
            }
        }
        private void CloseDialogBox(object sender, DialogClickEventArgs e)
        {
            myDialog.Dismiss();
        }
        /// <summary>
        /// Dismisses the question dialog right after starting the report. The report runs on its
        /// own and shows its own progress and result dialogs.
        /// </summary>
        private void ReportOrderDelivered(object sender, DialogClickEventArgs e)
        {
            ReportDeliveryToGalbemex();
            myDialog.Dismiss();
        }
        /// <summary>
        /// Removes rows whose ProductNo is exactly an empty string from order.OrderRows before
        /// sending, so they are gone for the rest of this screen. Returns the service response, or
        /// null after any exception, which is shown as a toast.
        /// </summary>
        private async Task<LogistikService.ReportBackDeliveryResponse> ReportOrderDeliveredOnly()
        {
            LogistikService.ReportBackDeliveryResponse response = null;
            try
            {
                order.OrderRows.RemoveAll(x => x.ProductNo == string.Empty);
                response = await ApplicationController.ReportOrderDelivery(order);
                return response;
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => { Toast.MakeText(this, ex.Message, ToastLength.Long).Show(); });
                return response;
            }
        }
        /// <summary>
        /// Signed delivery report, whose steps depend on each other in order. The signature image
        /// must exist, and its bytes are uploaded under the order number from
        /// Globals.Instance.OrderToDeliveryOriginal. Only after a successful upload is the order
        /// itself reported, and then the optional email or server print and the local receipt
        /// follow. Returns false on every path, so outcomes are shown only in dialogs and toasts.
        /// </summary>
        private async Task<bool> ReportDeliveryToGalbemex()
        {
            LogistikService.ReportBackDeliveryResponse orderReported = null;
            try
            {
                StringBuilder sb = new StringBuilder();
                string filePath = Helpers.ShellHelper.GetExternalStorageImagePath(Defs.deliveryImageName);
                if (!File.Exists(filePath))
                {
                    RunOnUiThread(() => { Toast.MakeText(this, string.Format("Det finns ingen signatur sparat"), ToastLength.Short).Show(); });
                    return false;
                }
                var bitmp = File.ReadAllBytes(filePath);
                RunOnUiThread(() => { StartProgressDialog("Sparar signaturen..."); });
                if (!await ApplicationController.ReportSignature(Globals.Instance.OrderToDeliveryOriginal.Orderhuvud.ordernr.ToString(),
                    bitmp, this))
                {
                    // A failed upload stops here before the order is reported. The retry dialog
                    // lets the user try again or report without a signature.
                    DisplaySendSignatureAgain("Fel", "Kunde inte skicka signaturen!");
                    RunOnUiThread(() => { DismissProgressDialog(); });
                    return false;
                }
                _progressDialog.SetMessage(Resources.GetString(Resource.String.logistik_label_delivered_reported));
                orderReported = await ReportOrderDeliveredOnly();

                if (orderReported != null && orderReported.Success)
                {
                    _progressDialog.SetMessage(Resources.GetString((Resource.String.answer_delivered_with_success)));
                    sb.AppendLine(Resources.GetString((Resource.String.answer_delivered_with_success)));
                    if (EmailRequest.SendEmail || printServerPrinterDelivery == true)
                    {
                        StringBuilder builderMsg = new StringBuilder();
                        if (printServerPrinterDelivery == true)
                        {
                            EmailRequest.PrintDocument = true;
                            builderMsg.Append(Resources.GetString(Resource.String.delivery_claim_delivery_sent));
                           
                        }
                        if (EmailRequest.SendEmail)
                        {
                            builderMsg.AppendLine(Resources.GetString(Resource.String.delivery_claim_email_sent));
                        }
                        _progressDialog.SetMessage(builderMsg.ToString());
                        // A single call carries both email and print, and their outcomes are
                        // checked separately through EmailSuccess and PrintSuccess.
                        var response = await ApplicationController.SendEmailAfterDeliveryDone(EmailRequest);
                        if (EmailRequest.SendEmail)
                        {
                            if (response != null && response.EmailSuccess)
                            {
                                _progressDialog.SetMessage(Resources.GetString(Resource.String.answer_order_email_was_sent));
                                sb.AppendLine(Resources.GetString(Resource.String.answer_order_email_was_sent));
                            }
                            else if (response != null && !response.EmailSuccess)
                            {
                                if (!string.IsNullOrWhiteSpace(response.EmailError))
                                {
                                    _progressDialog.SetMessage("Epost: " + response.EmailError);
                                    sb.AppendLine("Epost: " + response.EmailError);
                                }
                                else if (!string.IsNullOrWhiteSpace(response.ErrorMessage))
                                {
                                    _progressDialog.SetMessage("Epost: " + response.ErrorMessage);
                                    sb.AppendLine("Epost: " + response.ErrorMessage);
                                }
                                else
                                {
                                    _progressDialog.SetMessage("Epost misslyckades utan att ange orsak\r\nKontrollera serverloggen.");
                                    sb.AppendLine("Epost misslyckades utan att ange orsak\r\nKontrollera serverloggen.");
                                }
                            }
                            else if (response != null && response.State != 0)
                            {
                                _progressDialog.SetMessage("Något gick fel: " + response.ErrorMessage);
                                sb.AppendLine("Något gick fel: " + response.ErrorMessage);
                            }
                        }
                        // PrintDocument can be true because of the server-print flag above, or
                        // because the settings screen returned it set.
                        if (EmailRequest.PrintDocument)
                        {
                            if (response != null && response.PrintSuccess)
                            {
                                _progressDialog.SetMessage(Resources.GetString(Resource.String.answer_delivery_print_was_sent));
                                sb.AppendLine(Resources.GetString(Resource.String.answer_delivery_print_was_sent));
                            }
                            else if (response != null && !response.PrintSuccess)
                            {
                                if (!string.IsNullOrWhiteSpace(response.PrintError))
                                {
                                    _progressDialog.SetMessage("Följesedeln: " + response.PrintError);
                                    sb.AppendLine("Följesedeln: " + response.PrintError);
                                }
                                else if (!string.IsNullOrWhiteSpace(response.ErrorMessage))
                                {
                                    _progressDialog.SetMessage("Följesedeln: " + response.ErrorMessage);
                                    sb.AppendLine("Följesedeln: " + response.ErrorMessage);
                                }
                                else
                                {
                                    _progressDialog.SetMessage("Följesedeln misslyckades utan att ange orsak\r\nKontrollera serverloggen.");
                                    sb.AppendLine("Följesedeln misslyckades utan att ange orsak\r\nKontrollera serverloggen.");
                                }
                            }
                            else if (response != null && response.State != 0)
                            {
                                _progressDialog.SetMessage("Något gick fel: " + response.ErrorMessage);
                                sb.AppendLine("Något gick fel: " + response.ErrorMessage);
                            }
                        }
                    }
                    if (printReceiptAfterDelivery != null && printReceiptAfterDelivery == true)
                    {
                        try
                        {
                            PrinterController.PrintReceipt(order, this);
                            _progressDialog.SetMessage("Orderkvitto skrevs ut ");
                            sb.AppendLine("Orderkvitto skrevs ut ");
                        }
                        catch (Exception exception)
                        {
                            _progressDialog.SetMessage("Det gick inte skriva ut orderkvitto:  " + exception.Message);
                            sb.AppendLine("Det gick inte skriva ut orderkvitto:  " + exception.Message);

                        }
                    }

                    RunOnUiThread(() => { DismissProgressDialog(); });
                    RunOnUiThread(() => { InfoDialog(sb.ToString()); });
                }
                else
                {
                    sb.AppendLine(string.Format("Misslyckades att leverera order, fel: {0}", orderReported.ErrorMessage));
                    RunOnUiThread(() => { InfoDialogFailed(sb.ToString()); });
                }
            }
            catch (Exception ex)
            {

                RunOnUiThread(() => { Toast.MakeText(this, ex.Message, ToastLength.Long).Show(); });
            }
            finally
            {
                // Runs on every path, including the early returns. The progress dialog is
                // dismissed, and the SQLite copy is deleted only after a successful order report,
                // so an interrupted delivery keeps its stored lines.
                RunOnUiThread(() => { DismissProgressDialog(); });
                if (orderReported != null && orderReported.Success)
                {
                    SQLiteController.DeleteOrderFromSqlite(order);

                }
            }
            return false;
        }
        /// <summary>
        /// Ok finishes the activity, which ends the delivery screen after a successful report.
        /// </summary>
        private void InfoDialog(string message)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetMessage(message);
            alert.SetNeutralButton("Ok", (c, d) =>
            {
                alert.Dispose();
                Finish();
            });
            Dialog dialog = alert.Create();
            dialog.Show();
        }
        /// <summary>
        /// Ok only closes the message, leaving the user on the order to try again.
        /// </summary>
        private void InfoDialogFailed(string message)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetMessage(message);
            alert.SetNeutralButton("Ok", (c, d) =>
            {
                alert.Dispose();
            });
            Dialog dialog = alert.Create();
            dialog.Show();
        }
        #endregion
        #region Menu option events
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.generic_menu, menu);

            base.OnCreateOptionsMenu(menu);
            return true;
        }
        /// <summary>
        /// Home and settings start new activities without finishing this one. Article search uses
        /// request code 3, so a found article is appended just like a scanned one. The action bar
        /// Up button goes through the leave confirmation.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);
            switch (item.ItemId)
            {
                case Resource.Id.menu_home:
                    Intent intentHome = new Intent(this, typeof(MainActivity));
                    StartActivity(intentHome);
                    break;
                case Resource.Id.menu_settings:
                    Intent intentSettings = new Intent(this, typeof(UserSettings));
                    StartActivity(intentSettings);
                    break;
                case Resource.Id.menu_SearchArticle:
                    Intent intentarticle = new Intent(this, typeof(SearchArticleLogistik));
                    intentarticle.PutExtra("requestCode", 3);
                    StartActivityForResult(intentarticle, 3);
                    break;
                case global::Android.Resource.Id.Home:
                    OnBackPressed();
                    break;
            }

            return true;
        }
        #endregion
        #region Populate from init settings

        /// <summary>
        /// Builds EmailRequest from the server's delivery module settings, using the address
        /// OrderHelper.GetDefaultEmailAddress picks from the configured recipient and
        /// customerEmail. SendEmailAfterRepporting 1 always emails that address with the configured
        /// Bcc, 2 emails only when the address is not empty, and 0 never emails. Any other value,
        /// or missing settings, keeps the existing request. Convert.ToInt64 throws for a
        /// non-numeric order number such as "A12", which ends in the toast.
        /// </summary>
        private void PopulateEmailRequestFromDefault()
        {
            try
            {
                if (Globals.Instance.ServerGeneralSettings != null && Globals.Instance.ServerGeneralSettings.DeliveryModuleSettings != null)
                {
                    //Send after repporting is dark green
                    if (Globals.Instance.ServerGeneralSettings.DeliveryModuleSettings.SendEmailAfterRepporting == 1)
                    {
                        EmailRequest = new PrintDeliveryClaimRequest
                        {
                            DocumentNo = Convert.ToInt64(order.OrderNo),
                            SendEmail = true,
                            MailTo =
                            OrderHelper.GetDefaultEmailAddress(Globals.Instance.ServerGeneralSettings.DeliveryModuleSettings.DefaultEmailRecepient, customerEmail),
                            Bcc = Globals.Instance.ServerGeneralSettings.DeliveryModuleSettings.Email_BCC
                        };
                    }
                    //Send only if email adress is not empty fom customer module
                    else if (Globals.Instance.ServerGeneralSettings != null && Globals.Instance.ServerGeneralSettings.DeliveryModuleSettings.SendEmailAfterRepporting == 2)
                    {
                        // When mode 2 finds no address, the request the field initializer created
                        // is kept.
                        if (!string.IsNullOrEmpty(OrderHelper.GetDefaultEmailAddress(Globals.Instance.ServerGeneralSettings.DeliveryModuleSettings.DefaultEmailRecepient, customerEmail)))
                        {
                            EmailRequest = new PrintDeliveryClaimRequest
                            {
                                MailTo =
                                OrderHelper.GetDefaultEmailAddress(Globals.Instance.ServerGeneralSettings.DeliveryModuleSettings.DefaultEmailRecepient, customerEmail),
                                Bcc = Globals.Instance.ServerGeneralSettings.DeliveryModuleSettings.Email_BCC,
                                SendEmail = true,
                            };
                        }
                    }
                    else if (Globals.Instance.ServerGeneralSettings != null && Globals.Instance.ServerGeneralSettings.DeliveryModuleSettings.SendEmailAfterRepporting == 0)

                    {
                        // Send is set to never send
                        EmailRequest = new PrintDeliveryClaimRequest
                        {
                            SendEmail = false,
                            DocumentNo = Convert.ToInt64(order.OrderNo)
                        };
                    }
                }
                // Whatever the settings gave, the request names the order being delivered.
                EmailRequest.DocumentNo = Convert.ToInt64(order.OrderNo);
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => { Toast.MakeText(this, string.Format("PopulateEmailRequestFromDefault fel: {0}", ex.Message), ToastLength.Short).Show(); });
            }
        }

        /// <summary>
        /// Takes the receipt flag from the default printer stored in SQLite, leaving it null when
        /// none is stored. The server-print flag always comes from the global setting. There is no
        /// try here, so an exception skips the rest of OnCreate's setup and ends in its toast.
        /// </summary>
        private void PopulatePrintRequestFromDefault()
        {
            var defaultPrinter = SQLiteController.GetDefaultPrinter();
            if (defaultPrinter != null)
            {
                printReceiptAfterDelivery = defaultPrinter.PrintInDeliveryModule;
            }
            printServerPrinterDelivery = Globals.Instance.PrintWithServersPrinter_DeliveryModule;
        }
        #endregion
        /// <summary>
        /// This instance is used only for GetOrderSqlite; the other SQLite calls here go through
        /// static members of SQLiteController.
        /// </summary>
        private SQLiteController sqlite_controller = new SQLiteController();
        #region Populate Dialog
        /// <summary>
        /// Builds a chooser listing the matched products by number, name and stock place, and shows
        /// it only for more than one product. The ListView is created anew on each call, and
        /// ItemClick is attached after the dialog is shown.
        /// </summary>
        private void PopulateView(List<Models.ProductInfoModel> products)
        {
            try
            {
                items = new List<Tuple<string, string, string>>();
                ListView modeList = new ListView(this);

                // Populate the items.
                if (products.Count > 1)
                {
                    foreach (var item in products)
                    {
                        items.Add(new Tuple<string, string, string>(item.ProdNo, item.ProdName, item.StockPlace));
                    }

                    if (modeList.Adapter == null)
                    {
                        modeList.Adapter = new InventoryAdapter(this, items);
                    }
                    else
                    {
                        (modeList.Adapter as InventoryAdapter).DataSource = items;
                    }

                    CreateDialog(modeList);
                    dialog.Show();
                    modeList.ItemClick += ItemClicked;

                }

            }
            catch (Exception ex)
            {
                RunOnUiThread(() => { Toast.MakeText(this, string.Format(" PopulateView fel: {0}", ex.Message), ToastLength.Short).Show(); });
            }
        }
        /// <summary>
        /// Maps the tapped chooser row back to the product in _products by ProdNo, taking the first
        /// match when numbers repeat. It builds the product's Article and opens the quantity screen
        /// with request code 3. The new buffer has type NONE and carries only the product's barcode
        /// as OriginalBarcode, so no GS1 quantity from the scan is passed on.
        /// </summary>
        private void ItemClicked(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                var pickingLine = items[e.Position];
                var product = _products.Where(x => x.ProdNo == pickingLine.Item1).FirstOrDefault();
                ScannerBuffer buffer = ScannerBuffer.newInstance(BCType.NONE, Defs.ApplicationName.Logistik);
                buffer.OriginalBarcode = product.Barcode;
                var resultArticle = new Article
                {
                    ArtNr = product.ProdNo,
                    Description = product.ProdName,
                    Barcode = product.Barcode,
                    Unit = product.Unit,
                    ExtraDescription = product.ExtraDescription,
                    QuantityInStock = Helpers.SVCultureInvaraint.ConvertToDecimalCultureInfo(product.QuantityInStock),
                    QuantityAvailable = Helpers.SVCultureInvaraint.ConvertToDecimalCultureInfo(product.AvailableInStock),
                    StockPlace = product.StockPlace,
                };
                var productsJson = JsonConvert.SerializeObject(resultArticle);
                var intent = new Intent(this, typeof(SearchArticleInfoQuantityLogistik));

                intent.PutExtra("articleInfo", productsJson);
                intent.PutExtra("ScannerBuffer", JsonConvert.SerializeObject(buffer));
                StartActivityForResult(intent, 3);

                dialog.Dismiss();
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => { Toast.MakeText(this, string.Format("Fel: {0}", ex.Message), ToastLength.Short).Show(); });
            }
        }
        /// <summary>
        /// Stores the chooser in the dialog field so ItemClicked can dismiss it after a pick.
        /// </summary>
        private void CreateDialog(ListView modeList)
        {
            if (dialog != null) { dialog = null; }
            dialog = new Dialog(this);
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Välj artikel");
            alert.SetView(modeList);
            dialog = alert.Create();
        }

        #endregion
        /// <summary>
        /// Removes a signature image left from an earlier delivery, because
        /// ReportDeliveryToGalbemex treats the image's existence as a captured signature.
        /// </summary>
        private void DeleteExistingBitmapSignature()
        {
            try
            {
                string filePath = Helpers.ShellHelper.GetExternalStorageImagePath(Defs.deliveryImageName);
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => { Toast.MakeText(this, ex.Message, ToastLength.Short).Show(); });
            }
        }
        /// <summary>
        /// Leave confirmation used by Back: Stanna kvar dismisses, and Lämna finishes. Leaving does
        /// not touch the lines stored in SQLite.
        /// </summary>
        private void CreateInfoDialog()
        {
           
            myDialog = new Dialog(this);
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Info");
            alert.SetMessage("Vill du lämna aktiviteten?");
           
           
            alert.SetPositiveButton("Stanna kvar", StayOnThisActivity);
            alert.SetNegativeButton("Lämna", LeaveThisActivity);
            myDialog = alert.Create();
            myDialog.Show();
        }
        private void StayOnThisActivity(object sender, DialogClickEventArgs e)
        {
            myDialog.Dismiss();
        }
        private void LeaveThisActivity(object sender, DialogClickEventArgs e)
        {
            if (myDialog != null)
            {
                myDialog.Dismiss();
            }

            Finish();
        }

        /// <summary>
        /// Chooses between a fresh start and resuming. It rebuilds the global saved order with the
        /// rows SQLite holds for this order, and if any stored row has ChangesMade set and
        /// ActivityCall 2, the user is asked to continue or start over. Otherwise the server rows
        /// are shown, any stored copy is deleted, and every row is stamped with the Delivery
        /// ActivityCall and saved. This gives later edits a baseline in SQLite.
        /// </summary>
        private void CheckForChangesBeforeInSqlite()
        {
            try
            {
                
                Globals.Instance.OrderToDeliverSaved = new OrderModel
                {
                    CustomerEmail = order.CustomerEmail,
                    CustomerName = order.CustomerName,
                    CustomerNo = order.CustomerNo,
                    DeliveryDate = order.DeliveryDate,
                    Dispatcher = order.Dispatcher,
                    Info = order.Info,
                    OrderNo = order.OrderNo,
                    WayOfDelivery = order.WayOfDelivery,
                    OrderRows = sqlite_controller.GetOrderSqlite(order),
                };
                //check for if changes are made to order before, we want to continue or start over 
                var orderFound = Globals.Instance.OrderToDeliverSaved.OrderRows.Where(x => x.ChangesMade == true).Where(x => x.ActivityCall == 2).ToList();
                if (orderFound != null && orderFound.Any())
                {
                    ShowInfoDialog();
                }
                else
                {

                    // The list is filled only when the order has rows.
                    if (order.OrderRows != null && order.OrderRows.Count() > 0)
                    {

                        PopulateListViewWithItems(order.OrderRows);

                    }
                    SQLiteController.DeleteOrderFromSqlite(order);
                    order.OrderRows.ForEach(n => n.ActivityCall = Convert.ToInt32(Defs.ActivityCall.Delivery));
                    SQLiteController.SaveOrderLineItemsSQLite(order.OrderRows);
                }
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => { Toast.MakeText(this, string.Format("CheckForChangesBeforeInSqlite fel: {0}", ex.Message), ToastLength.Short).Show(); });
            }
        }

        /// <summary>
        /// Not cancelable, so the user must choose: Fortsätt keeps the stored rows, and Börja om
        /// discards them.
        /// </summary>
        private void ShowInfoDialog()
        {
            try
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Bekräfta");
                alert.SetCancelable(false);
                alert.SetMessage("Order har redan behandlats tidigare av handdator. Fortsätt eller börja om?");
                alert.SetPositiveButton("Fortsätt", PositiveButtonClicked);
                alert.SetNegativeButton("Börja om", NegativeButtonClicked);
                alert.Create();
                alert.Show();

            }
            catch (Exception ex)
            {
                RunOnUiThread(() => { Toast.MakeText(this, string.Format("ShowInfoDialog fel: {0}", ex.Message), ToastLength.Short).Show(); });
            }
        }



        /// <summary>
        /// Start over: deletes the SQLite copy, then shows the server rows and saves them as the
        /// new baseline. With no rows, nothing is shown or saved.
        /// </summary>
        private void NegativeButtonClicked(object sender, DialogClickEventArgs e)
        {
            try
            {
                SQLiteController.DeleteOrderFromSqlite(order);
                if (order.OrderRows != null && order.OrderRows.Count() > 0)
                {

                    PopulateListViewWithItems(order.OrderRows);
                    SQLiteController.SaveOrderLineItemsSQLite(order.OrderRows);
                }
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => { Toast.MakeText(this, ex.Message, ToastLength.Short).Show(); });
            }
        }

        /// <summary>
        /// Continue: shows the stored rows and makes them the order's rows, so later additions and
        /// quantity changes build on the resumed state. Afterwards order.OrderRows and the global
        /// saved order refer to the same list.
        /// </summary>
        private void PositiveButtonClicked(object sender, EventArgs e)
        {
            try
            {
                PopulateListViewWithItems(Globals.Instance.OrderToDeliverSaved.OrderRows);
                order.OrderRows = new List<OrderLineModel>();
                order.OrderRows = Globals.Instance.OrderToDeliverSaved.OrderRows;
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => { Toast.MakeText(this, ex.Message, ToastLength.Short).Show(); });
            }
        }
        #endregion

    }
}
