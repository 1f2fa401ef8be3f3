/*
 * Shows the lines of one or more purchase orders for goods receiving, lets the user pick them by
 * scanning or tapping, and reports the picked lines together with the order heads. OnCreate takes
 * the heads from the starting intent and the lines from PurchaseController.Instance.PurchaseItems.
 * purchaseAux is the working list that scans, taps and activity results change, and
 * PopulateDynamicListView rebuilds the shown rows from it. A scan or tap fetches article data and
 * opens PurchaseProduct for a result, which is then merged back into purchaseAux; a scan matching
 * several lines opens a pick list first. Saving settles rest quantities for lines picked short,
 * using the server setting or an in-layout dialog, then sends every changed line and closes the
 * screen.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Util;
using Newtonsoft.Json;
using Logistik.Helpers;
using Logistik.Barcode;
using Logistik.Models;
using Logistik.Adapters;
using Logistik.Controllers;
using Logistik.Models.OrderEntry.View;
using Android.Content.PM;
using Android.Content;
using Android.Runtime;
using SE.DPAB.ScannerLib;
using static Logistik.Controllers.PurchaseController;

namespace Logistik.Activities
{
    /// <summary>
    /// The label is the action bar title, and the screen is fixed to landscape.
    /// </summary>
    [Activity(Label = "Inleverans", ScreenOrientation = ScreenOrientation.Landscape)]
    public class PurchaseDetails : BarcodeActivity
    {
        /// <summary>
        /// After OnCreate this holds the controller's PurchaseItems, the same instance as
        /// purchaseAux.
        /// </summary>
        private List<PurchaseLineModel> purchaseGalbemex;
        /// <summary>
        /// Working list of order lines. Scan matches, result merges and rest choices all change
        /// this list, and ReportPurchase selects the lines it sends from it.
        /// </summary>
        private List<PurchaseLineModel> purchaseAux;
        /// <summary>
        /// Lines picked short whose rest is still undecided, as found by VerifyRestValues. The rest
        /// dialog's save button applies the user's choice to these lines.
        /// </summary>
        private List<PurchaseLineModel> purchAuxChangesMade;
        private List<PurchaseLineModel> purchAuxChangesUnmade;
        /// <summary>
        /// Order heads passed in the intent. Every head gets the delivery note number before
        /// reporting.
        /// </summary>
        private List<PurchaseModel> purchaseHead;
        /// <summary>
        /// One-row list that acts as the column header above the line list.
        /// </summary>
        private ListView staticPurchaseItemsListView;
        private ListView purchaseItemsListView;
        /// <summary>
        /// Rows of the line list, in the same order as purchaseAux: product no, picked, expected,
        /// name and changes-made flag. Click handlers use the clicked position to index this list.
        /// </summary>
        private List<Tuple<string, string, string, string, bool>> items;
        private List<Tuple<string, string, string, string, bool>> staticItems;
        /// <summary>
        /// Rows of the pick dialog shown when a scan matches several lines. modelist_ItemClick uses
        /// the clicked position to index this list.
        /// </summary>
        private List<Tuple<string, string, string, string, bool>> dialogItems;
        /// <summary>
        /// Radio buttons in the rest dialog layout. Their state is read only by
        /// SaveRestDialogBtn_Click.
        /// </summary>
        private RadioButton alwaysRest;
        private RadioButton neverRest;

        // Textviews
        private TextView bestnr, supnr, supname;
        private TextView title;
        private TextView message;
        /// <summary>
        /// Pick dialog for scans that match several lines.
        /// </summary>
        private Dialog dialogList;
        /// <summary>
        /// The two layouts are swapped by SetDialogLayout and SetDefaultLayout, so only one of them
        /// is visible at a time.
        /// </summary>
        private LinearLayout dialogLayout, mainLayout;
        private RelativeLayout rootLayout;
        /// <summary>
        /// Confirmation dialog shown on back or home.
        /// </summary>
        private Dialog myDialog;

        // Datastructures
        private const int ProductActivity = 1;
        /// <summary>
        /// The Search menu item passes request code 2 directly, so search results arrive in the
        /// TempActivity branch of OnActivityResult.
        /// </summary>
        private const int TempActivity = 2;

        // UI
        private EditText deliveryNoteNrTxt;
        private AiParser ai;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Window features must be requested before SetContentView, so this call comes first.
            RequestWindowFeature(WindowFeatures.ActionBar);
            SetContentView(Resource.Layout.PurchaseDetails);

            ActionBar.NavigationMode = ActionBarNavigationMode.Standard;
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            bestnr = FindViewById<TextView>(Resource.Id.bestnr);
            supnr = FindViewById<TextView>(Resource.Id.supnr);
            supname = FindViewById<TextView>(Resource.Id.supname);

            staticPurchaseItemsListView = FindViewById<ListView>(Resource.Id.purchaseItems);
            purchaseItemsListView = FindViewById<ListView>(Resource.Id.dynPurchaseItems);
            var SavePuchasetBtn = FindViewById<Button>(Resource.Id.btnSaveLeveranstInfo);
            deliveryNoteNrTxt = FindViewById<EditText>(Resource.Id.deliveryNoteNrTxt);
            alwaysRest = FindViewById<RadioButton>(Resource.Id.alwaysRestRadio);
            neverRest = FindViewById<RadioButton>(Resource.Id.neverRestRadio);
            dialogLayout = FindViewById<LinearLayout>(Resource.Id.dialogLayout);
            mainLayout = FindViewById<LinearLayout>(Resource.Id.MainLayout);
            rootLayout = FindViewById<RelativeLayout>(Resource.Id.rootNoteLayout);
            var saveRestDialogBtn = FindViewById<Button>(Resource.Id.saveRestDialogBtn);
            var CancelRestDialogBnt = FindViewById<Button>(Resource.Id.cancelRestDialogBtn);
            title = FindViewById<TextView>(Resource.Id.dialogTitle);
            message = FindViewById<TextView>(Resource.Id.dialogMessage);

            // The rest dialog starts hidden and only becomes visible in the Ask back-order mode.
            dialogLayout.Visibility = ViewStates.Invisible;

            // Init variables
            purchaseGalbemex = new List<PurchaseLineModel>();
            purchaseHead = new List<PurchaseModel>();
            purchaseAux = new List<PurchaseLineModel>();
            purchAuxChangesMade = new List<PurchaseLineModel>();
            purchAuxChangesUnmade = new List<PurchaseLineModel>();

            // The lists allocated just above are replaced by the controller's list.
            purchaseGalbemex = PurchaseController.Instance.PurchaseItems;
            // purchaseAux is the same list instance as purchaseGalbemex and the controller's
            // PurchaseItems, so every edit and Add made on this screen also changes the
            // controller's list.
            purchaseAux = purchaseGalbemex;
            // Heads are passed by the starting activity as a parcelable array under
            // "PurchaseHead".
            purchaseHead = Intent.GetParcelableArrayListExtra("PurchaseHead").Cast<PurchaseModel>().ToList();

            // Events
            purchaseItemsListView.ItemClick += purchaseItemsListView_ItemClick;
            purchaseItemsListView.ItemLongClick += purchaseItemsListView_LongClick;
            deliveryNoteNrTxt.Click += DeliveryNoteNrTxt_Click;
            SavePuchasetBtn.Click += SavePuchasetBtn_Click;
            saveRestDialogBtn.Click += SaveRestDialogBtn_Click;
            CancelRestDialogBnt.Click += CancelRestDialogBnt_Click;

            // Both purchaseHead and purchaseAux must be set before this call, because the head
            // text and the rows are built from them.
            PopulateView();
            // With input type Null, focusing the field does not open the soft keyboard. A tap in
            // DeliveryNoteNrTxt_Click switches it to text input.
            deliveryNoteNrTxt.InputType = Android.Text.InputTypes.Null;

            // Scans from the BarcodeActivity base are handled only after the lists and views
            // exist.
            OnBarcode += PurchaseDetails_OnBarcode;
        }

        /// <summary>
        /// InputTypes.Null is 0, so the OR gives plain ClassText. The keyboard is then forced open
        /// for typing the delivery note number.
        /// </summary>
        private void DeliveryNoteNrTxt_Click(object sender, EventArgs e)
        {
            deliveryNoteNrTxt.InputType = Android.Text.InputTypes.Null | Android.Text.InputTypes.ClassText;
            deliveryNoteNrTxt.RequestFocus();
            var imm = (Android.Views.InputMethods.InputMethodManager)GetSystemService(Context.InputMethodService);
            imm.ShowSoftInput(deliveryNoteNrTxt, Android.Views.InputMethods.ShowFlags.Forced);
        }

        /// <summary>
        /// Back does not close the screen directly; it asks first. The Home item also comes here.
        /// </summary>
        public override void OnBackPressed()
        {
            CreateInfoDialog();
        }

        /// <summary>
        /// The positive button keeps the user on this screen and the negative button leaves. The
        /// Dialog created first is replaced by the result of alert.Create().
        /// </summary>
        private void CreateInfoDialog()
        {
            myDialog = new Dialog(this);
            var alert = new AlertDialog.Builder(this);
            alert.SetTitle("Info");
            alert.SetMessage("Vill du lämna inleverans?");
            alert.SetPositiveButton("Stanna kvar", stayOnThisActivity);
            alert.SetNegativeButton("Lämna", leaveThisActivity);

            myDialog = alert.Create();
            myDialog.Show();
        }
        private void stayOnThisActivity(object sender, DialogClickEventArgs e)
        {
            myDialog.Dismiss();
        }
        /// <summary>
        /// Leaving sends nothing to the server. Edits already made to purchaseAux remain in the
        /// controller's shared list.
        /// </summary>
        private void leaveThisActivity(object sender, DialogClickEventArgs e)
        {
            myDialog?.Dismiss();
            Finish();
        }
        /// <summary>
        /// Opens article information for the long-pressed line. The row's product no (Item1) is
        /// looked up with an exact article-number search, and the first hit is passed on. Lookup
        /// errors are shown as a toast.
        /// </summary>
        private async void purchaseItemsListView_LongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            try
            {
                var cell = items[e.Position];

                if (!string.IsNullOrEmpty(cell.Item1))
                {
                    var item = await ApplicationController.GetarticleFromGalbemexProductInfoModel(cell.Item1, this, TLogArtikelsokFalt.artnr_exakt);
                    if (item != null)
                    {
                        var product = item.FirstOrDefault();

                        var ArticleInformationIntent = new Intent(this, typeof(ArticleInformation));
                        ArticleInformationIntent.PutExtra("Application", "Logistik");
                        ArticleInformationIntent.PutExtra("Product", product);
                        this.StartActivity(ArticleInformationIntent);
                    }
                }
            }
            catch (Exception ex)
            {
                Toast.MakeText(this, ex + ex.Message, ToastLength.Long).Show();
            }
        }
        /// <summary>
        /// Returning true makes the inflated toolbar menu visible.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.topToolBar, menu);
            base.OnCreateOptionsMenu(menu);
            return true;
        }
        /// <summary>
        /// Log-off and settings start their activities on top of this one without finishing it.
        /// Search expects a result under request code 2, and Home goes through the leave
        /// confirmation.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);
            switch (item.ItemId)
            {
                case Resource.Id.menu_galbemex_logg_off:
                    var activityMainStart = new Intent(this, typeof(MainActivity));
                    this.StartActivity(activityMainStart);
                    break;
                case Resource.Id.menu_user_settings:
                    var settingsActivity = new Intent(this, typeof(UserSettings));
                    this.StartActivity(settingsActivity);
                    break;
                case Resource.Id.Search:
                    Intent intent = new Intent(this, typeof(SearchArticleLogistik));
                    intent.PutExtra("requestCode", 2);
                    this.StartActivityForResult(intent, 2);
                    break;
                case Android.Resource.Id.Home:
                    this.OnBackPressed();
                    break;
            }
            return true;
        }

        /// <summary>
        /// Nothing is reported and no rest value is changed, so a later save runs VerifyRestValues
        /// again.
        /// </summary>
        private void CancelRestDialogBnt_Click(object sender, EventArgs e)
        {
            // goes back to default layout
            SetDefaultLayout();
        }

        /// <summary>
        /// Stores the chosen rest mode on the controller, applies it to the lines collected by the
        /// last save, then reports. If neither radio button is checked, no rest is applied and the
        /// report is still sent.
        /// </summary>
        private async void SaveRestDialogBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (alwaysRest.Checked)
                {
                    PurchaseController.Instance.RestIsSavedAs = SaveRestOption.AlwaysRest;
                    ApplyRestValueToRows(purchAuxChangesMade);
                }
                else if (neverRest.Checked)
                {
                    PurchaseController.Instance.RestIsSavedAs = SaveRestOption.NeverRest;
                    ApplyRestZeroValueToRows(purchAuxChangesMade);
                }
                await ReportPurchase();
            }
            catch (Exception ex)
            {
                Log.Error("PurchaseDetails - SaveRestFromDialog", ex.Message);
            }
        }

        /// <summary>
        /// Lines picked short are collected first. When server settings are loaded, AlwaysBackOrder
        /// sets each such line's rest to the shortfall, and NoBackOrder sets it to zero. Ask shows
        /// the rest dialog and returns early, so reporting then waits for the dialog's save button.
        /// With no such lines, no settings or any other mode, the report is sent straight away.
        /// </summary>
        private async void SavePuchasetBtn_Click(object sender, EventArgs e)
        {
            try
            {
                purchAuxChangesMade = VerifyRestValues();
                if (purchAuxChangesMade.Any() && Globals.Instance.ServerGeneralSettings.GotSettings)
                {
                    switch (Globals.Instance.ServerGeneralSettings.ServerSettings.delivery_settings.BackOrderModes)
                    {
                        case TDeliveryBackOrderModes.AlwaysBackOrder:
                            ApplyRestValueToRows(purchAuxChangesMade);
                            break;
                        case TDeliveryBackOrderModes.NoBackOrder:
                            ApplyRestZeroValueToRows(purchAuxChangesMade);
                            break;
                        case TDeliveryBackOrderModes.Ask:
                            ShowDialogOnLayout();
                            return;
                    }
                }
                await ReportPurchase();
            }
            catch (Exception ex)
            {
                Log.Error("SavePurchaseToGalbemex", ex.Message);
            }
        }

        /// <summary>
        /// Selects edited lines whose picked quantity differs from the expected quantity and that
        /// have no rest yet. Lines with PurchaseNo -1 were added from search results and are
        /// excluded. For example, expected 10, picked 7, rest 0 and no flag is selected, and
        /// ApplyRestValueToRows later gives it rest 3. The result is stored in the field and also
        /// returned.
        /// </summary>
        private List<PurchaseLineModel> VerifyRestValues()
        {
            purchAuxChangesMade = new List<PurchaseLineModel>();
            purchAuxChangesMade = purchaseAux.Where(x => x.ExpectedNo != x.QuantityPicked && x.ChangesMade && x.Rest == 0 && !x.RestFlagIsSet && x.PurchaseNo != -1)
                .ToList();
            return purchAuxChangesMade;
        }

        /// <summary>
        /// Sends only lines that were edited or have a rest decision, together with every head. The
        /// screen closes on any returned number, and a nonzero number is also shown as the delivery
        /// note number. With no changed lines the user is told to pick first and the screen stays
        /// open. Errors show a generic toast and keep the screen open.
        /// </summary>
        private async Task ReportPurchase()
        {
            try
            {
                List<PurchaseLineModel> purchaseAuxChanged = purchaseAux.Where(x => x.ChangesMade || x.RestFlagIsSet).Select(x => x).ToList();
                if (purchaseAuxChanged.Any())
                {
                    SetDeliveryNotesNr();
                    ApplicationController appController = new ApplicationController();
                    int deliveryNotesNr = await appController.ReportPurchase_RO(purchaseAuxChanged.ToArray(), purchaseHead.ToArray(), this);
                    if (deliveryNotesNr == 0)
                    {
                        Finish();
                    }
                    else
                    {
                        Toast.MakeText(this, $"Fick följesedelsnr {deliveryNotesNr}", ToastLength.Long).Show();
                        Finish();
                    }
                }
                else
                {
                    Toast.MakeText(this, "Plocka artiklar först", ToastLength.Short).Show();
                }
            }
            catch (Exception ex)
            {
                Toast.MakeText(this, "Ett okänt fel uppstod:", ToastLength.Short).Show();
                Log.Error("ReportPurchase", ex.Message);
            }
        }

        /// <summary>
        /// The same text, which may be empty, is copied to every head before reporting.
        /// </summary>
        private void SetDeliveryNotesNr()
        {
            var deliveryNoteNr = deliveryNoteNrTxt.Text;
            purchaseHead.ForEach(x => x.DeliveryNoteNr = deliveryNoteNr);
        }

        private void ShowDialogOnLayout()
        {
            SetDialogLayout();
        }

        /// <summary>
        /// Shows the rest choice inside the activity layout instead of a separate dialog window, on
        /// a black background.
        /// </summary>
        private void SetDialogLayout()
        {
            rootLayout.SetBackgroundColor(Android.Graphics.Color.Black);
            mainLayout.Visibility = ViewStates.Invisible;
            dialogLayout.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Restores the normal background and the line list.
        /// </summary>
        private void SetDefaultLayout()
        {
            rootLayout.SetBackgroundResource(Resource.Drawable.background);
            mainLayout.Visibility = ViewStates.Visible;
            dialogLayout.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// The parameter shadows the field, so only the passed lines change. Setting the flag keeps
        /// these lines out of a later VerifyRestValues and includes them in ReportPurchase.
        /// </summary>
        private void ApplyRestZeroValueToRows(List<PurchaseLineModel> purchaseAux)
        {
            foreach (var line in purchaseAux)
            {
                line.Rest = 0;
                line.RestFlagIsSet = true;
            }
        }

        /// <summary>
        /// Rest is the shortfall. Over-picking gives a negative rest; for example, expected 5 and
        /// picked 8 gives -3.
        /// </summary>
        private void ApplyRestValueToRows(List<PurchaseLineModel> purchase)
        {
            foreach (var line in purchase)
            {
                line.Rest = line.ExpectedNo - line.QuantityPicked;
                line.RestFlagIsSet = true;
            }
        }

        /// <summary>
        /// Returns false when no server settings are loaded.
        /// </summary>
        private static bool AiCodeAllowed()
        {
            var settings = Globals.Instance.ServerGeneralSettings.ServerSettings;
            return settings != null && settings.delivery_settings.BarcodeTypesAllowed.AiCodeEnabled;
        }

        private static bool EANAllowed()
        {
            var settings = Globals.Instance.ServerGeneralSettings.ServerSettings;
            return settings != null && settings.delivery_settings.BarcodeTypesAllowed.EANEnabled;
        }

        /// <summary>
        /// Uses the GS1 application-identifier parse only when the server allows AI codes.
        /// Otherwise it builds a plain query from the raw scan.
        /// </summary>
        private SearchQueryProducts CreateGS1SearchQuery(BarcodeEventArgs e, AiParser ai)
        {
            if (AiCodeAllowed())
                return BarcodeHelper.GS1_Read_Create_SearchQuery(e, ai, Defs.ApplicationName.Logistik);
            return BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
        }

        /// <summary>
        /// Same rule for EAN: the parsed EAN is used only when allowed, and a plain query is used
        /// otherwise.
        /// </summary>
        private SearchQueryProducts CreateEANSearchQuery(BarcodeEventArgs e, EANParser ean)
        {
            if (EANAllowed())
                return BarcodeHelper.EAN_Read_Create_SearchQuery(ean, e.Barcode, Defs.ApplicationName.Logistik);
            return BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
        }

        /// <summary>
        /// Compares the line barcode and the search name after trimming and upper-casing both. All
        /// matching lines are returned, so lines that share a barcode lead to the pick dialog.
        /// </summary>
        private List<PurchaseLineModel> GetArticlesByBarcode(SearchQueryProducts search)
        {
            return purchaseAux.Where(x => x.Barcode.ToUpper().Trim() == search.SearchName.ToUpper().Trim()).Select(x => x).ToList();
        }

        /// <summary>
        /// Classifies the scan, builds a search query and matches it against the order lines,
        /// before checking the connection.
        /// </summary>
        private void PurchaseDetails_OnBarcode(object sender, BarcodeEventArgs e)
        {
            var search = new SearchQueryProducts();
            // QR codes are not matched; their raw text is only shown.
            if (!e.Symbology.Equals("QRCode"))
            {
                EANParser ean;
                AiParser ai;
                var articles = new List<PurchaseLineModel>();
                // GS1 symbologies are used only if the AI parse succeeds. If the query has an
                // empty SearchName, no lines match and the no-hit branch below still runs.
                if (Defs.GS1_Symbology.Contains(e.Symbology))
                {
                    if (Logistik.Helpers.BarcodeHelper.AiParserVerifyBarcode(e, out ai))
                    {
                        search = CreateGS1SearchQuery(e, ai);
                        if (!string.IsNullOrEmpty(search.SearchName))
                            articles = GetArticlesByBarcode(search);
                    }
                }
                else if (Defs.EANSymbology.Contains(e.Symbology))
                {
                    // EAN8 skips the EAN parser and is handled as a plain barcode.
                    if (!e.Symbology.Equals("EAN8"))
                    {
                        if (BarcodeHelper.EANParserVerifyBarcode(e.Barcode, out ean))
                        {
                            search = CreateEANSearchQuery(e, ean);
                            articles = GetArticlesByBarcode(search);
                        }
                    }
                    else
                    {
                        search = BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
                        articles = GetArticlesByBarcode(search);
                    }
                }
                else if (BarcodeHelper.AiParserVerifyBarcode(e, out ai))
                {
                    // For an unlisted symbology the AI parse is tried first, then the EAN parse,
                    // and finally a plain query.
                    search = CreateGS1SearchQuery(e, ai);
                    if (!string.IsNullOrEmpty(search.SearchName))
                        articles = GetArticlesByBarcode(search);
                }
                else if (BarcodeHelper.EANParserVerifyBarcode(e.Barcode, out ean))
                {
                    search = CreateEANSearchQuery(e, ean);
                    articles = GetArticlesByBarcode(search);
                }
                else
                {
                    search = BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
                    articles = GetArticlesByBarcode(search);
                }
                // The connection is checked after matching, because every branch below fetches
                // article data from the server.
                if (WifiHelper.VerifyConnectionState(this))
                {
                    if (articles.Any())
                    {
                        // A single match becomes the controller's PurchaseProduct before the
                        // product screen is opened.
                        if (articles.Count() == 1)
                        {
                            PurchaseLineModel item = articles.FirstOrDefault();
                            Logistik.Controllers.PurchaseController.Instance.PurchaseProduct = item;
                            // The worker runs on a thread-pool thread, and Wait blocks this
                            // handler until it has finished. For that reason the worker posts its
                            // toasts and dialog calls with RunOnUiThread.
                            Task.Run(async () => {
                                await BackgroundSearchArtInfoWorkerAsync(search);
                            }).Wait();
                        }
                        else if (articles.Count() > 1)
                        {
                            PopulateDialogListView(articles.ToList(), barcode: e.Barcode, buffer: search.buffer);
                        }
                    }
                    else
                    {
                        // With no matching line, the article is still looked up and opened with
                        // the same query.
                        Task.Run(async () => {
                            await BackgroundSearchArtInfoWorkerAsync(search);
                        }).Wait();
                        // Cleared after the worker returns, so the product screen opened for an
                        // article outside the order has no order line set.
                        PurchaseController.Instance.PurchaseProduct = null;
                    }
                }
                else
                {
                    RunOnUiThread(() =>
                    {
                        Toast.MakeText(this, "Ingen nätverksanslutning", ToastLength.Short).Show();
                    });
                }
            }
            else
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, $"QRCode = {e.Barcode}", ToastLength.Short).Show();
                });
            }
        }

        /// <summary>
        /// Builds an exact article-number query for a known line. The empty NONE buffer keeps the
        /// line's barcode as OriginalBarcode, which is used in messages and passed to the product
        /// screen. The progress dialog shown here is dismissed by the worker.
        /// </summary>
        private async Task GetMoreArticleInfo_Worker(PurchaseLineModel model)
        {
            var search = new SearchQueryProducts();
            search.SearchName = model.ProductNo;
            search.SearchField = TLogArtikelsokFalt.artnr_exakt;
            search.buffer = ScannerBuffer.newInstance(BCType.NONE, Defs.ApplicationName.Logistik);
            search.buffer.OriginalBarcode = model.Barcode;

            RunOnUiThread(() =>
            {
                StartProgressDialog("Hämtar artikelinformation...");
            });

            await BackgroundSearchArtInfoWorkerAsync(search);
        }

        private void GetArticleInfo_SearchQueryProducts(SearchQueryProducts search)
        {

        }

        /// <summary>
        /// Fills the pick dialog with the matching lines and attaches the item handler. The dialog
        /// is created on the UI thread.
        /// </summary>
        private void PopulateDialogListView(List<PurchaseLineModel> list, string barcode, ScannerBuffer buffer)
        {
            try
            {
                this.dialogItems = new List<Tuple<string, string, string, string, bool>>();
                var modelist = new ListView(this);
                foreach (var hit in list)
                {
                    // Expected quantity is formatted with ToStringCultureInfo because
                    // modelist_ItemClick compares Item3 against the same formatting to find the
                    // line.
                    this.dialogItems.Add(new Tuple<string, string, string, string, bool>(hit.ProductNo, hit.QuantityPicked.ToStringCultureInfo(), hit.ExpectedNo.ToStringCultureInfo(),hit.ProductName, hit.ChangesMade));
                }
                if (modelist.Adapter == null)
                    modelist.Adapter = new PurchaseItemsListAdapter(this, this.dialogItems, Defs.PurchaseTypes.None);
                else
                    (modelist.Adapter as PurchaseItemsListAdapter).DataSource = this.dialogItems;

                this.RunOnUiThread(() => {
                    CreateDialog(modelist);
                });

                modelist.ItemClick += modelist_ItemClick;
            }
            catch (Exception ex)
            {
                Log.Error("PopulateDialogListView", ex.Message);
            }
        }

        /// <summary>
        /// The Dialog created first is replaced by the built AlertDialog holding the list.
        /// </summary>
        private void CreateDialog(ListView modelist)
        {
            dialogList = new Dialog(this);
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Välj artikeln");
            alert.SetView(modelist);
            dialogList = alert.Create();
            dialogList.CancelEvent += dialogList_CancelEvent;
            dialogList.Show();
        }

        private void dialogList_CancelEvent(object sender, EventArgs e)
        {
            dialogList.Dismiss();
        }

        /// <summary>
        /// Finds the chosen line by product no plus formatted expected quantity, so lines that
        /// share a product no can be told apart. If no line matches, the dialog stays open.
        /// </summary>
        private async void modelist_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                var t = this.dialogItems[e.Position];
                var model = purchaseAux.Where(x => x.ProductNo == t.Item1 && x.ExpectedNo.ToStringCultureInfo() == t.Item3).Select(x => x).FirstOrDefault();
                if (model != null)
                {
                    dialogList.Dismiss();
                    Logistik.Controllers.PurchaseController.Instance.PurchaseProduct = model;
                    await GetMoreArticleInfo_Worker(model);
                }
            }
            catch (Exception ex)
            {
                Log.Error("ChooseItemFromList", ex.Message);
            }
        }

        /// <summary>
        /// Position maps into items, and therefore into purchaseAux order. The line is then looked
        /// up again by product no, so with a repeated product no the first such line is used.
        /// </summary>
        private async void purchaseItemsListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (WifiHelper.VerifyConnectionState(this))
            {
                var t = items[e.Position];
                var model = purchaseAux.Where(x => x.ProductNo == t.Item1).Select(x => x).FirstOrDefault();
                Logistik.Controllers.PurchaseController.Instance.PurchaseProduct = model;
                await GetMoreArticleInfo_Worker(model);
            }
            else
            {
                this.RunOnUiThread(() => {
                    Toast.MakeText(this, "Ingen nätverksanslutning", ToastLength.Short).Show();
                });
            }

        }

        /// <summary>
        /// A result code of -1 is Result.Ok. ProductActivity results merge one picked line;
        /// TempActivity results add quantities from the article search.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == ProductActivity)
            {
                if ((int)resultCode == -1)
                {
                    // The returned line is merged into the first line with the same product no.
                    // QuantityPicked is replaced only when QuantityAlreadyPicked is nonzero; rest
                    // and rest flag are always copied, and the line is marked changed.
                    var model = (PurchaseLineModel)data.GetParcelableExtra("PurchaseLineModel").JavaCast<PurchaseLineModel>();
                    if (model != null && !string.IsNullOrEmpty(model.ProductNo))
                    {
                        model.RestFlagIsSet = data.GetBooleanExtra("RestFlag", false);
                        var productModel = purchaseAux.Where(x => x.ProductNo == model.ProductNo).Select(x => x).FirstOrDefault();
                        if (productModel != null)
                        {
                            if (model.QuantityAlreadyPicked != 0)
                                productModel.QuantityPicked = model.QuantityAlreadyPicked;
                            productModel.Rest = model.Rest;
                            productModel.ChangesMade = true;
                            productModel.RestFlagIsSet = model.RestFlagIsSet;
                        }
                        else
                        {
                            model.ChangesMade = true;
                            // A product that is not in the order is appended as a new changed
                            // line.
                            purchaseAux.Add(model);
                        }
                    }
                    // The list is rebuilt even when the returned model was empty, so the rows
                    // match purchaseAux.
                    PopulateDynamicListView();
                }

            }
            else if (requestCode == TempActivity)
            {
                if ((int)resultCode == -1)
                {
                    var json = data.GetStringExtra("articleInfo");

                    if (!string.IsNullOrEmpty(json))
                    {
                        // Each article that matches a line by product no adds its quantity to what
                        // was picked. For example, picked 2 plus an article quantity of 3 sets
                        // both QuantityPicked and QuantityAlreadyPicked to 5.
                        var articles = JsonConvert.DeserializeObject<List<Article>>(json);
                        // GroupJoin builds its lookup of articles when enumeration starts, so
                        // RemoveAll inside the loop does not change which groups come back. It
                        // only leaves the unmatched articles for the next loop.
                        foreach (var item in from x in purchaseAux
                                             join J in articles on x.ProductNo equals J.ArtNr into grp
                                             from z in grp
                                             select new PurchaseLineModel
                                             {
                                                 ProductNo = z.ArtNr,
                                                 ProductName = z.Description,
                                                 QuantityPicked = (x.QuantityPicked + Convert.ToDouble(z.Quantity))
                                             })
                        {
                            purchaseAux.Where(x => x.ProductNo == item.ProductNo).FirstOrDefault().QuantityPicked = item.QuantityPicked;
                            purchaseAux.Where(x => x.ProductNo == item.ProductNo).FirstOrDefault().QuantityAlreadyPicked = item.QuantityPicked;
                            purchaseAux.Where(x => x.ProductNo == item.ProductNo).FirstOrDefault().ChangesMade = true;
                            articles.RemoveAll(x => x.ArtNr == item.ProductNo);

                        }

                        // Articles that match no line are appended with PurchaseNo -1 and the rest
                        // flag set. This keeps them out of VerifyRestValues and includes them in
                        // ReportPurchase.
                        foreach (var item in articles)
                        {
                            purchaseAux.Add(new PurchaseLineModel
                            {
                                ProductName = item.Description,
                                ProductNo = item.ArtNr,
                                Barcode = item.Barcode,
                                ChangesMade = true,
                                RestFlagIsSet = true,
                                QuantityPicked = Convert.ToDouble(item.Quantity),
                                PurchaseNo = -1
                            });
                        }
                        PopulateDynamicListView();
                    }
                }
            }
        }

        #region ====================================== Textview and ListViews ==============================================



        /// <summary>
        /// Builds the head text, the header row and the line rows, in that order.
        /// </summary>
        private void PopulateView()
        {
            PopulateHead();
            PopulateStaticListView();
            PopulateDynamicListView();
        }

        /// <summary>
        /// Joins all order numbers with commas, for example heads 101 and 102 give "101,102".
        /// Supplier no and name come from the first head; with no heads the order text is empty.
        /// </summary>
        private void PopulateHead()
        {
            StringBuilder build = new StringBuilder();
            int count = 1;

            foreach (var hit in purchaseHead)
            {
                build.Append(hit.Bestnr);
                if (count < purchaseHead.Count)
                    build.Append(",");
                count++;
            }

            bestnr.Text = build.ToString();
            supnr.Text = purchaseHead.Select(x => x.SupplierNr).FirstOrDefault();
            supname.Text = purchaseHead.Select(x => x.SupplierName).FirstOrDefault();
        }

        private void PopulateStaticListView()
        {
            this.staticItems = new List<Tuple<string, string, string, string, bool>>();

            // Column titles are shown through the same adapter as the lines, so the columns line
            // up.
            this.staticItems.Add(new Tuple<string, string, string, string, bool>("Artnr.", "Plockat", "Väntas", string.Empty, false));

            this.staticPurchaseItemsListView.Adapter = new PurchaseItemsListAdapter(this, this.staticItems, Defs.PurchaseTypes.None);
        }

        /// <summary>
        /// Must run after every change to purchaseAux so that click positions keep matching. The
        /// numbers here use plain ToString, unlike the pick dialog. An existing adapter gets the
        /// new rows through DataSource instead of being replaced.
        /// </summary>
        private void PopulateDynamicListView()
        {
            this.items = new List<Tuple<string, string, string, string, bool>>();

            foreach (var hit in purchaseAux)
            {
                this.items.Add(new Tuple<string, string, string, string, bool>(hit.ProductNo, hit.QuantityPicked.ToString(), hit.ExpectedNo.ToString(), hit.ProductName, hit.ChangesMade));
            }
            if (purchaseItemsListView.Adapter == null)
                purchaseItemsListView.Adapter = new PurchaseItemsListAdapter(this, this.items, Defs.PurchaseTypes.None);
            else
                (purchaseItemsListView.Adapter as PurchaseItemsListAdapter).DataSource = this.items;
        }
        #endregion

        #region ======================= Breference new code =========

        ProgressDialog _progressDialog;

        /// <summary>
        /// Each call replaces the stored dialog with a new indeterminate one and hooks its key
        /// handler.
        /// </summary>
        private void StartProgressDialog(string message)
        {
            if (_progressDialog != null)
                _progressDialog = null;

            _progressDialog = new ProgressDialog(this, 1);
            _progressDialog = ProgressDialog.Show(this, "Vänligen vänta...", message, true);
            _progressDialog.KeyPress += ProgressDialog_KeyPress;
        }

        /// <summary>
        /// Back dismisses the progress dialog through a posted UI-thread call.
        /// </summary>
        private void ProgressDialog_KeyPress(object sender, DialogKeyEventArgs e)
        {
            if (e.KeyCode == Keycode.Back)
            {
                if (_progressDialog != null)
                {
                    Thread t = new Thread(new ThreadStart(() =>
                    {
                        this.RunOnUiThread(() => {
                            _progressDialog.Dismiss();
                        });
                    }));
                    t.Start();
                }
            }
        }
        /// <summary>
        /// Holds the last fetched article list; it is overwritten by each search.
        /// </summary>
        List<ProductInfoModel> products;
        /// <summary>
        /// Runs in two stages. First it fetches articles; fetch errors are only logged, which
        /// leaves res null. Then it handles the result: a null result shows a message and closes
        /// the progress dialog, and an empty result reports the original barcode. Otherwise the
        /// first article and the JSON scanner buffer are passed to PurchaseProduct, whose result
        /// comes back as ProductActivity.
        /// </summary>
        private async Task BackgroundSearchArtInfoWorkerAsync(SearchQueryProducts search)
        {
            SearchBarcodeResults res = null;
            try
            {
                try
                {
                    products = await ApplicationController.GetarticleFromGalbemexProductInfoModel(search.SearchName, this, search.SearchField);
                    if (products != null)
                    {
                        res = new SearchBarcodeResults
                        {
                            items = products.Cast<object>().ToList(),
                            buffer = search.buffer
                        };
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("BackgroundWorkerProducts exception", ex.Message);
                }
                try
                {
                    products = new List<ProductInfoModel>();
                    var ProductIntent = new Intent(this, typeof(PurchaseProduct));
                    var product = new ProductInfoModel();
                    if (res is null)
                    {
                        this.RunOnUiThread(() =>
                        {
                            Toast.MakeText(this, "Det gick inte att hämta mer artikel info", ToastLength.Short).Show();
                        });
                        this.DismissProgressDialog();
                        return;
                    }
                    if (res.items.Cast<ProductInfoModel>().ToList().Count() == 0)
                    {
                        this.RunOnUiThread(() =>
                        {
                            Toast.MakeText(this, $"Ingen artikel med streckkod {res.buffer.OriginalBarcode} hittades i Galbemex ", ToastLength.Short).Show();
                        });
                        return;
                    }
                    else
                    {
                        products = res.items.Cast<ProductInfoModel>().ToList();
                        // For GS1 scans the original barcode is parsed again, and the buffer
                        // quantity is set from its AI code and the first article according to
                        // settings.
                        if (res.buffer.BCType == BCType.GS1)
                        {
                            if (BarcodeHelper.AiParserVerifyBarcode(new BarcodeEventArgs { Barcode = res.buffer.OriginalBarcode }, out var ai))
                            {
                                var ai_code = ai.GetAiCode();
                                res.buffer.Items[DataType.QUANTITY].Value = OrderHelper.Set_GS1_Quantity_By_Settings(ai_code, products.FirstOrDefault()).ToStringCultureInfo();
                            }
                        }
                    }
                    ProductIntent.PutExtra("ArticleInformation", products.FirstOrDefault());
                    ProductIntent.PutExtra("ScannerBuffer", JsonConvert.SerializeObject(res.buffer));
                    this.StartActivityForResult(ProductIntent, ProductActivity);
                    this.DismissProgressDialog();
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
        /// Dismisses only a dialog that is showing, and posts the call to the UI thread because
        /// callers may run on a worker thread.
        /// </summary>
        private void DismissProgressDialog()
        {
            if (_progressDialog != null)
            {
                if (_progressDialog.IsShowing)
                {
                    this.RunOnUiThread(() => {
                        _progressDialog.Dismiss();
                    });
                }
            }
        }
        #endregion
    }
}
