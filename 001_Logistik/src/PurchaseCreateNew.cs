/*
 * Runs a purchase entry screen that collects purchase lines for one supplier and reports them in
 * one of three modes, read from the launching intent: dispatch note, new purchase, or new purchase
 * by main supplier. Lines reach purchaseLineRows in three ways: a barcode scan or list tap looks
 * the article up and opens the PurchaseProduct page, OnActivityResult merges the returned line
 * back, and results from the article search page are merged the same way.
 * PurchaseController.Instance.PurchaseProduct is shared state that carries the selected line while
 * the lookup runs. PopulateDynamicListView rebuilds the on-screen tuple list from
 * purchaseLineRows, and the click handlers read that list by position, so it must be rebuilt after
 * every change to the rows. Saving reports only when at least one row is marked changed, and the
 * activity finishes once the controller returns a result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using SE.DPAB.ScannerLib;
using Logistik.Adapters;
using Logistik.Controllers;
using Logistik.Helpers;
using Logistik.Models;

namespace Logistik
{
    [Activity(Label = "Inköp")]
    public class PurchaseCreateNew : Logistik.Barcode.BarcodeActivity
    {
        /// <summary>
        /// Working set of purchase lines and the source for the displayed list and for every
        /// report. Rows are added or updated only in OnActivityResult, which also sets ChangesMade
        /// on them.
        /// </summary>
        List<PurchaseLineModel> purchaseLineRows;
        /// <summary>
        /// Holds no entries when no supplier was passed in and one entry otherwise. The
        /// dispatch-note report sends it as an array, and the new-purchase report sends its first
        /// entry, which is null when the list is empty.
        /// </summary>
        List<PurchaseModel> purchaseHead;
        Suppliers supplier;
        
        ListView staticPurchaseItemsListView;
        ListView purchaseItemsListView;

        /// <summary>
        /// Display rows built from purchaseLineRows in the same order: product number, picked
        /// quantity, expected quantity, product name and changed flag. Click handlers index it by
        /// list position, so its order must match the adapter's data.
        /// </summary>
        List<Tuple<string, string, string, string, bool>> items;
        /// <summary>
        /// Single header row for the fixed list above the data rows.
        /// </summary>
        List<Tuple<string, string, string, string, bool>> staticItems;
        /// <summary>
        /// Rows for the choose-article dialog shown when a scan matches more than one line.
        /// modelist_ItemClick reads it by position.
        /// </summary>
        List<Tuple<string, string, string, string, bool>> dialogItems;
        
        RadioButton alwaysRest, neverRest;
        
        TextView bestnr, supnr, supname, title, message;
        Dialog dialogList;
        LinearLayout dialogLayout, mainLayout, purchaseNrLayout;
        RelativeLayout rootLayout, relativeLayoutDeliveryNote;
        Dialog myDialog;
        
        /// <summary>
        /// Request codes. ProductActivity returns one edited purchase line from the PurchaseProduct
        /// page, and TempActivity returns a JSON article list from the search page.
        /// OnActivityResult branches on them.
        /// </summary>
        const int ProductActivity = 1;
        const int TempActivity = 2;
        
        /// <summary>
        /// Set once in OnCreate from the CreateType extra. It picks the title, the adapters' mode
        /// and which report call ReportPurchase makes.
        /// </summary>
        Defs.PurchaseTypes activityType;

        EditText deliveryNoteNrTxt;

        ProgressDialog _progressDialog;

        List<ProductInfoModel> _products;
        /// <summary>
        /// Receives the parsed result as the out target of the GS1 checks in the barcode handler.
        /// </summary>
        AiParser ai;

        /// <summary>
        /// Binds views, builds the head from the Supplier extra, reads the purchase type, wires
        /// handlers and fills the lists.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.ActionBar);

            SetContentView(Resource.Layout.PurchaseDetails);
            ActionBar.NavigationMode = ActionBarNavigationMode.Standard;
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            bestnr = FindViewById<TextView>(Resource.Id.bestnr);
            supnr = FindViewById<TextView>(Resource.Id.supnr);
            supname = FindViewById<TextView>(Resource.Id.suppliername);
            staticPurchaseItemsListView = FindViewById<ListView>(Resource.Id.staticPurchaseItemsListview);
            purchaseItemsListView = FindViewById<ListView>(Resource.Id.purchaseItemsListView);
            Button saveButton = FindViewById<Button>(Resource.Id.savePurchaseBtn);
            deliveryNoteNrTxt = FindViewById<EditText>(Resource.Id.DeliveryNoteNr);
            alwaysRest = FindViewById<RadioButton>(Resource.Id.radioButtonRest);
            neverRest = FindViewById<RadioButton>(Resource.Id.radioButtonNotRest);
            dialogLayout = FindViewById<LinearLayout>(Resource.Id.dialogLinearLayout);
            mainLayout = FindViewById<LinearLayout>(Resource.Id.purchaseMainLinearLayout);
            rootLayout = FindViewById<RelativeLayout>(Resource.Id.purchaseActRootLayout);
            relativeLayoutDeliveryNote = FindViewById<RelativeLayout>(Resource.Id.relativeLayoutDeliveryNote);
            Button saveRest = FindViewById<Button>(Resource.Id.saveRestBtn);
            Button cancelRest = FindViewById<Button>(Resource.Id.cancelsaveRestBtn);
            title = FindViewById<TextView>(Resource.Id.purchaseActTitle);
            message = FindViewById<TextView>(Resource.Id.purchaseActMessage);
            purchaseNrLayout = FindViewById<LinearLayout>(Resource.Id.linearLayoutPurchaseNr);

            // The inline rest dialog and the purchase number row start hidden. SetDialogLayout and
            // SetDefaultLayout toggle the dialog later.
            dialogLayout.Visibility = ViewStates.Gone;
            purchaseNrLayout.Visibility = ViewStates.Gone;

            supplier = new Suppliers();
            purchaseLineRows = new List<PurchaseLineModel>();
            // This overwrites the instance made two lines up. If the "Supplier" extra is missing,
            // supplier is null and no head is added.
            string supplierJson = Intent.GetStringExtra("Supplier");
            supplier = supplierJson != null ? JsonConvert.DeserializeObject<Suppliers>(supplierJson) : null;

            purchaseHead = new List<PurchaseModel>();
            if (supplier != null)
            {
                // Bestdate is the local date when the screen opened, as four-digit year, month and
                // day joined by dashes.
                purchaseHead.Add(new PurchaseModel
                {
                    SupplierNr = supplier.SupplierNr,
                    SupplierName = supplier.SupplierName,
                    Bestdate = DateTime.Now.ToString("yyyy-MM-dd")
                });
            }
            
            // activityType must be set before SetTitle and PopulateView, because both read it and
            // the list adapters receive it.
            activityType = PurhcaseHelper.GetPurchaseType(Intent.GetStringExtra("CreateType"));
            SetTitle();

            purchaseItemsListView.ItemClick += purchaseItemsListView_ItemClick;
            purchaseItemsListView.ItemLongClick += purchaseItemsListView_LongClick;
            saveButton.Click += SavePuchasetBtn_Click;
            saveRest.Click += SaveRestDialogBtn_Click;
            cancelRest.Click += CancelRestDialogBnt_Click;
            // OnBarcode is raised by the base barcode activity for each scan.
            OnBarcode += PurchaseDetails_OnBarcode;

            PopulateView();
        }

        /// <summary>
        /// Sets the title and the delivery-note field by purchase type. Only dispatch notes show
        /// the field. The other two types use Invisible, which keeps the field's space in the
        /// layout. A type outside the three cases leaves both the title and the field unchanged.
        /// </summary>
        private void SetTitle()
        {
 	        switch(activityType) 
	        {
                case Defs.PurchaseTypes.DispatchNote:
                    {
                        base.SetTitle(Resource.String.PurchaseDispatchNotesValue);
                        relativeLayoutDeliveryNote.Visibility = ViewStates.Visible;
                    }
                    break;
                
                case Defs.PurchaseTypes.NewPurchase:
                    {
                        base.SetTitle(Resource.String.NewPurchaseValue);
                        relativeLayoutDeliveryNote.Visibility = ViewStates.Invisible;
                    }
                    break;
                
                case Defs.PurchaseTypes.NewPurchase_MainSupplier:
                    {
                        base.SetTitle(Resource.String.NewPurchase_MainSupplierValue);
                        relativeLayoutDeliveryNote.Visibility = ViewStates.Invisible;
                    }
                    break;
	        }   
        }

        /// <summary>
        /// Back never leaves directly; the confirmation dialog decides. The action bar Home item
        /// also routes here.
        /// </summary>
        public override void OnBackPressed()
        {
            CreateInfoDialog();
        }

        /// <summary>
        /// The positive button keeps the user on the screen and the negative one finishes. The
        /// built AlertDialog replaces the Dialog assigned first, so myDialog refers to the dialog
        /// actually shown.
        /// </summary>
        private void CreateInfoDialog()
        {
            myDialog = new Dialog(this);
            var builder = new AlertDialog.Builder(this);
            builder.SetTitle("Info");
            builder.SetMessage("Vill du lämna inleverans?");
            builder.SetPositiveButton("Stanna kvar", StayOnThisActivity);
            builder.SetNegativeButton("Lämna", LeaveThisActivity);
            myDialog = builder.Create();
            myDialog.Show();
        }

        void StayOnThisActivity(object sender, DialogClickEventArgs e)
        {
            myDialog.Dismiss();
        }

        /// <summary>
        /// Finishes without calling ReportPurchase, so rows not yet reported are not sent.
        /// </summary>
        void LeaveThisActivity(object sender, DialogClickEventArgs e)
        {
            if (myDialog != null)
                myDialog.Dismiss();
            Finish();
        }
        
        /// <summary>
        /// A long press opens the article information page for the row's product number, looked up
        /// by exact article number. Rows with an empty product number are ignored.
        /// </summary>
        async void purchaseItemsListView_LongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            try
            {
                // The tapped position indexes items, so items must mirror the adapter's current
                // data.
                Tuple<string, string, string, string, bool> item = items[e.Position];

                if (!string.IsNullOrEmpty(item.Item1))
                {
                    List<ProductInfoModel> products = await ApplicationController.GetarticleFromGalbemexProductInfoModel(item.Item1, this, TLogArtikelsokFalt.artnr_exakt);

                    if (products != null)
                    {
                        // Only the first returned product is passed on, even when several come
                        // back.
                        ProductInfoModel product = products.FirstOrDefault();
                        Intent intent = new Intent(this, typeof(Activities.ArticleInformation));
                        intent.PutExtra("Application", "Logistik");
                        intent.PutExtra("Product", product);
                        StartActivity(intent);
                    }
                }
            }
            catch (Exception ex)
            {
                // The toast shows the full exception text followed by its message.
                Toast.MakeText(this, ex + ex.Message, ToastLength.Long).Show();
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.actionbarmenu, menu);

            base.OnCreateOptionsMenu(menu);
            return true;
        }

        /// <summary>
        /// Handles the action bar items and always reports the event as consumed.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);

            var id = item.ItemId;

            switch (id)
            {
                case Resource.Id.startmenu:
                    {
                        Intent activity = new Intent(this, typeof(MainActivity));
                        StartActivity(activity);
                    }
                    break;
                case Resource.Id.settingsmenu:
                    {
                        Intent activity = new Intent(this, typeof(UserSettings));
                        StartActivity(activity);
                    }
                    break;
                case Resource.Id.searchArticleMenu:
                    {
                        Intent activity = new Intent(this, typeof(Logistik.Activities.SearchArticleLogistik));
                        // The search page gets the request code both as an extra and as its result
                        // code. The articles it returns arrive in OnActivityResult's TempActivity
                        // branch.
                        activity.PutExtra("requestCode", TempActivity);
                        StartActivityForResult(activity, TempActivity);
                    }
                    break;
                case Android.Resource.Id.Home:
                    {
                        // Home behaves like Back and shows the leave confirmation.
                        OnBackPressed();
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// Closes the inline rest dialog without reporting.
        /// </summary>
        private void CancelRestDialogBnt_Click(object sender, EventArgs e)
        {
            SetDefaultLayout();
        }

        /// <summary>
        /// Saves from the inline rest dialog. Unlike the main save button, this path does not copy
        /// the delivery note field into the head before reporting.
        /// </summary>
        private async void SaveRestDialogBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // The button is disabled for the whole report, so further taps cannot start a
                // second report while one is running.
                RunOnUiThread(() => { if (sender is Button) (sender as Button).Enabled = false; });
                await ReportPurchase();
            }
            catch (Exception ex)
            {
                Log.Error("PurchaseDetails - SaveRestFromDialog", ex.Message);
            }
            finally
            {
                // Re-enabling runs in finally, so it happens even when reporting throws, and any
                // error while re-enabling is swallowed.
                RunOnUiThread(() =>
                {
                    try
                    {
                        if (sender is Button)
                            (sender as Button).Enabled = true;
                    }
                    catch { }
                });
            }
        }

        /// <summary>
        /// The button saveButton has been pressed
        /// </summary>
        private async void SavePuchasetBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabled before the report so repeated taps are ignored while it runs. The
                // finally block below enables it again.
                RunOnUiThread(() => { if (sender is Button) (sender as Button).Enabled = false; });
                
                // The delivery note number must be copied before ReportPurchase, which sends
                // purchaseHead as it stands at that moment.
                SetDeliveryNotesNr();
                await ReportPurchase();
            }
            catch (Exception ex)
            {
                Log.Error("SavePurchaseToGalbemex", ex.Message);
            }
            finally
            {
                RunOnUiThread(() =>
                {
                    try
                    {
                        if (sender is Button)
                            (sender as Button).Enabled = true;
                    }
                    catch { }
                });
            }
        }

        /// <summary>
        /// Copies the field text into every head. With no supplier the head list is empty and
        /// nothing is stored.
        /// </summary>
        private void SetDeliveryNotesNr()
        {
            string nr = deliveryNoteNrTxt.Text;
            purchaseHead.ForEach(x => x.DeliveryNoteNr = nr);
        }

        /// <summary>
        /// Reports according to activityType, and only when at least one row has ChangesMade set;
        /// otherwise it asks the user to add articles first. Errors are shown in a toast and
        /// logged, not rethrown, so the save handlers' own catch blocks never see report failures.
        /// </summary>
        private async Task ReportPurchase()
        {
            try
            {
                List<PurchaseLineModel> purchaseAux = purchaseLineRows.Where(x => x.ChangesMade == true).ToList();
                if (purchaseAux.Any())
                {
                    ApplicationController controller = new ApplicationController();
                    
                    if (activityType == Defs.PurchaseTypes.DispatchNote)
                    {
                        // Dispatch notes send only the changed rows together with all heads. A
                        // zero result finishes quietly. Any other value is shown as the dispatch
                        // note number before finishing, so a result of 15 shows "Fick
                        // följesedelsnr 15".
                        var result = await controller.ReportPurchase_RO(purchaseAux.ToArray(), purchaseHead.ToArray(), this);

                        if (result == 0)
                        {
                            Finish();
                        }
                        else
                        {
                            Toast.MakeText(this, "Fick följesedelsnr " + result.ToString(), ToastLength.Long).Show();
                            Finish();
                        }
                    }
                    else if (activityType == Defs.PurchaseTypes.NewPurchase)
                    {
                        // New purchases pass the whole purchaseLineRows list, not only the changed
                        // rows, with the supplier head (null when no supplier was given). The
                        // screen stays open when the call returns null or an empty list.
                        var result1 = await controller.CreateNewPurchase_RO(this, purchaseHead.FirstOrDefault(), purchaseLineRows, TCreateBestMode.BySupplier);

                        if (result1 != null && result1.Count > 0)
                        {
                            RunOnUiThread(() => { Toast.MakeText(this, "Skapat beställning med nr: " + result1.FirstOrDefault().bestnr, ToastLength.Long).Show(); });
                            Finish();
                        }
                    }
                    else if (activityType == Defs.PurchaseTypes.NewPurchase_MainSupplier)
                    {
                        // Main-supplier purchases send an empty head and use ByMainSupplier mode
                        // instead of the supplier head.
                        PurchaseModel purchaseAux1 = new PurchaseModel();

                        var result2 = await controller.CreateNewPurchase_RO(this, purchaseAux1, purchaseLineRows, TCreateBestMode.ByMainSupplier);
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        sb.Append("Skapade beställning med nr:");

                        if (result2 != null)
                        {
                            // Each returned order number is followed by a comma, so orders 101 and
                            // 102 give "Skapade beställning med nr:101,102,".
                            foreach (TCreatedBest row in result2)
                            {
                                sb.Append(row.bestnr);
                                sb.Append(",");
                            }

                            // A null result skips this block and leaves the screen open with no
                            // message.
                            RunOnUiThread(() => { Toast.MakeText(this, sb.ToString(), ToastLength.Long).Show(); });
                            Finish();
                        }
                    }
                }
                else
                {
                    RunOnUiThread(() => { Toast.MakeText(this, "Lägg till artiklar först", ToastLength.Short).Show(); });
                }
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => { Toast.MakeText(this, ex.Message, ToastLength.Long).Show(); });
                Log.Error("ReportPurchase", ex.Message);
            }
        }

        private void ShowDialogOnLayout()
        {
            SetDialogLayout();
        }

        /// <summary>
        /// Switches to the inline rest dialog by setting a black background, hiding the main layout
        /// while it keeps its space, and showing the dialog. SetDefaultLayout reverses each of
        /// these three changes.
        /// </summary>
        private void SetDialogLayout()
        {
            rootLayout.SetBackgroundColor(Color.Black);
            mainLayout.Visibility = ViewStates.Invisible;
            dialogLayout.Visibility = ViewStates.Visible;
        }

        private void SetDefaultLayout()
        {
            rootLayout.SetBackgroundResource(Resource.Drawable.screenbgpurple);
            mainLayout.Visibility = ViewStates.Visible;
            dialogLayout.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Marks every given row as having no rest. Setting RestFlagIsSet records that the rest
        /// value was set explicitly.
        /// </summary>
        private void ApplyRestZeroValueToRows(List<PurchaseLineModel> purchaseAux)
        {
            foreach (PurchaseLineModel row in purchaseAux)
            {
                row.Rest = 0;
                row.RestFlagIsSet = true;
            }
        }

        /// <summary>
        /// Rest is what is still expected after picking: expected 10 with 7 picked gives 3. Picking
        /// 12 of 10 gives -2, because nothing clamps the value.
        /// </summary>
        private void ApplyRestValueToRows(List<PurchaseLineModel> purchase)
        {
            foreach (PurchaseLineModel row in purchase)
            {
                row.Rest = row.ExpectedNo - row.QuantityPicked;
                row.RestFlagIsSet = true;
            }
        }
        
        /// <summary>
        /// Turns a scan into a search query plus the purchase lines whose barcode matches it, then
        /// looks the product up. QR codes are only echoed in a toast. Known GS1 and EAN symbologies
        /// use their own parsers. Other symbologies try the GS1 parser, then the EAN parser, then
        /// fall back to the plain barcode query. Server settings decide whether a parsed code
        /// builds its specialised query or the plain one, and a null ServerSettings always falls
        /// back to the plain one.
        /// </summary>
        private void PurchaseDetails_OnBarcode(object sender, Logistik.Barcode.BarcodeEventArgs e)
        {
            Helpers.SearchQueryProducts search = new Helpers.SearchQueryProducts();

            if (!e.Symbology.Equals("QRCode"))
            {
                EANParser ean;
                List<PurchaseLineModel> purchaseAux = new List<PurchaseLineModel>();

                // When the GS1 parse fails, purchaseAux stays empty and search keeps its default
                // values, so the no-match lookup below runs with that default query.
                if (Defs.GS1_Symbology.Contains(e.Symbology))
                {
                    if (BarcodeHelper.AiParserVerifyBarcode(e, out ai))
                    {
                        if (Globals.Instance.ServerGeneralSettings.ServerSettings != null && Globals.Instance.ServerGeneralSettings
                        .ServerSettings.booking_settings.BarcodeTypesAllowed.AiCodeEnabled)
                        {
                            search = BarcodeHelper.GS1_Read_Create_SearchQuery(e, ai, Defs.ApplicationName.Logistik);
                        }
                        else
                        {
                            search = BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
                        }

                        // Matching ignores case and surrounding spaces, so a row barcode " abc12 "
                        // matches a scanned "ABC12".
                        if (!string.IsNullOrEmpty(search.SearchName))
                            purchaseAux = purchaseLineRows.Where(x => x.Barcode.ToUpper().Trim() == search.SearchName.ToUpper().Trim()).ToList();
                    }
                }

                else if (Defs.EANSymbology.Contains(e.Symbology))
                {
                    // EAN8 skips the EAN parser and always uses the plain query.
                    if (e.Symbology.Equals("EAN8"))
                    {
                        search = BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
                        purchaseAux = purchaseLineRows.Where(x => x.Barcode.ToUpper().Trim() == search.SearchName.ToUpper().Trim()).ToList();
                    }

                    else
                    {
                        if (BarcodeHelper.EANParserVerifyBarcode(e.Barcode, out ean))
                        {
                            if (Globals.Instance.ServerGeneralSettings.ServerSettings != null && Globals.Instance.ServerGeneralSettings.ServerSettings.booking_settings.BarcodeTypesAllowed.EANEnabled)
                            {
                                search = BarcodeHelper.EAN_Read_Create_SearchQuery(ean, e.Barcode, Defs.ApplicationName.Logistik);
                            }
                            else
                            {
                                search = BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
                            }

                            purchaseAux = purchaseLineRows.Where(x => x.Barcode.ToUpper().Trim() == search.SearchName.ToUpper().Trim()).ToList();
                        }
                    }
                }

                else if (BarcodeHelper.AiParserVerifyBarcode(e, out ai))
                {
                    if (Globals.Instance.ServerGeneralSettings.ServerSettings != null && Globals.Instance
                    .ServerGeneralSettings.ServerSettings.booking_settings.BarcodeTypesAllowed.AiCodeEnabled)
                    {
                        search = BarcodeHelper.GS1_Read_Create_SearchQuery(e, ai, Defs.ApplicationName.Logistik);
                    }
                    else
                    {
                        search = BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
                    }

                    if (!string.IsNullOrEmpty(search.SearchName))
                        purchaseAux = purchaseLineRows.Where(x => x.Barcode.ToUpper().Trim() == search.SearchName.ToUpper().Trim()).ToList();
                }

                else if (BarcodeHelper.EANParserVerifyBarcode(e.Barcode, out ean))
                {
                    if (Globals.Instance.ServerGeneralSettings.ServerSettings != null && Globals.Instance.ServerGeneralSettings
                    .ServerSettings.booking_settings.BarcodeTypesAllowed.EANEnabled)
                    {
                        search = BarcodeHelper.EAN_Read_Create_SearchQuery(ean, e.Barcode, Defs.ApplicationName.Logistik);
                    }
                    else
                    {
                        search = BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
                    }
                    purchaseAux = purchaseLineRows.Where(x => x.Barcode.ToUpper().Trim() == search.SearchName.ToUpper().Trim()).ToList();
                }

                else
                {
                    search = BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
                    purchaseAux = purchaseLineRows.Where(x => x.Barcode.ToUpper().Trim() == search.SearchName.ToUpper().Trim()).ToList();
                }

                // Without a connection nothing is looked up and the user only gets a toast.
                if (WifiHelper.VerifyConnectionState(this))
                {
                    if (purchaseAux.Any())
                    {
                        if (purchaseAux.Count() == 1)
                        {
                            // With exactly one match, that line becomes the shared PurchaseProduct
                            // before the lookup, so PurchaseController holds the existing line
                            // while the product page is prepared.
                            PurchaseLineModel purchaseLine = purchaseAux.FirstOrDefault();
                            PurchaseController.Instance.PurchaseProduct = purchaseLine;
                            // Task.Run moves the lookup off the calling thread, and Wait blocks
                            // this handler until the lookup completes.
                            Task.Run(async () => { await BackgroundWorkerProducts(search); }).Wait();
                        }
                        else if (purchaseAux.Count() > 1)
                        {
                            // Several lines share this barcode, so the user picks one in a dialog,
                            // and the lookup then runs from modelist_ItemClick.
                            PopulateDialogListView(purchaseAux.ToList(), e.Barcode, search.buffer);
                        }
                    }
                    else
                    {
                        // With no matching line the lookup runs with the query alone, and the
                        // shared PurchaseProduct is cleared only after the lookup has returned.
                        Task.Run(async () => { await BackgroundWorkerProducts(search); }).Wait();
                        PurchaseController.Instance.PurchaseProduct = null;
                    }
                }
                else
                {
                    RunOnUiThread(() => { Toast.MakeText(this, "Ingen nätverksanslutning", ToastLength.Short).Show(); });
                }
            }
            else
                RunOnUiThread(() => { Toast.MakeText(this, "QRCode = " + e.Barcode, ToastLength.Short).Show(); });
        }

        /// <summary>
        /// Builds an exact article-number query from a line and keeps the line's barcode as the
        /// buffer's original barcode, which the not-found toast displays. Because BCType is NONE,
        /// the GS1 quantity step in BackgroundWorkerProducts is skipped. It then shows the progress
        /// dialog and runs the shared lookup.
        /// </summary>
        private async Task GetMoreArticleInfo_Worker(PurchaseLineModel model)
        {
            Helpers.SearchQueryProducts search = new Helpers.SearchQueryProducts();
            search.SearchName = model.ProductNo;
            search.SearchField = TLogArtikelsokFalt.artnr_exakt;
            search.buffer = ScannerBuffer.newInstance(BCType.NONE, Defs.ApplicationName.Logistik);
            search.buffer.OriginalBarcode = model.Barcode;
            RunOnUiThread(() => { StartProgressDialog("Hämtar artikelinformation..."); });
            await BackgroundWorkerProducts(search);
        }

        private void GetArticleInfo_SearchQueryProducts(Helpers.SearchQueryProducts search)
        {
            
        }

        /// <summary>
        /// Fills the choose-article dialog with the matching lines, formatting numbers with
        /// ToStringCultureInfo. modelist_ItemClick relies on that formatting when it matches
        /// ExpectedNo back. A fresh ListView is made on each call, and the dialog itself is created
        /// on the UI thread.
        /// </summary>
        private void PopulateDialogListView(List<PurchaseLineModel> list, string barcode, ScannerBuffer buffer)
        {
            try
            {
                dialogItems = new List<Tuple<string, string, string, string, bool>>();
                ListView modelist = new ListView(this);


                foreach (PurchaseLineModel row in list)
                {
                    dialogItems.Add(new Tuple<string, string, string, string, bool>(row.ProductNo, row.QuantityPicked.ToStringCultureInfo(), row.ExpectedNo.ToStringCultureInfo(), row.ProductName, row.ChangesMade));
                }

                if (modelist.Adapter == null)
                {
                    modelist.Adapter = new PurchaseItemsListAdapter(this, dialogItems, activityType);
                }
                else
                {
                    (modelist.Adapter as PurchaseItemsListAdapter).DataSource = dialogItems;
                }

                RunOnUiThread(() => { CreateDialog(modelist); });

               modelist.ItemClick += modelist_ItemClick;
            }
            catch (Exception ex)
            {
                Log.Error("PopulateDialogListView", ex.Message);
            }
        }

        /// <summary>
        /// The builder's dialog replaces the plain Dialog assigned first. Cancelling it triggers
        /// dialogList_CancelEvent, which dismisses it.
        /// </summary>
        private void CreateDialog(ListView modelist)
        {
            dialogList = new Dialog(this);
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("Välj artikeln");
            builder.SetView(modelist);
            dialogList = builder.Create();
            dialogList.CancelEvent += dialogList_CancelEvent;
            dialogList.Show();
        }

        private void dialogList_CancelEvent(object sender, EventArgs e)
        {
            dialogList.Dismiss();
        }

        /// <summary>
        /// Lines with the same product number are told apart by ExpectedNo as culture-formatted
        /// text, the same formatting PopulateDialogListView used. The first line that matches both
        /// wins, and when nothing matches the dialog stays open.
        /// </summary>
        private async void modelist_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                Tuple<string, string, string, string, bool> test = dialogItems[e.Position];
                PurchaseLineModel model = purchaseLineRows.Where(x => x.ProductNo == test.Item1 && x.ExpectedNo.ToStringCultureInfo() == test.Item3).FirstOrDefault();

                if (model != null)
                {
                    dialogList.Dismiss();
    
                    PurchaseController.Instance.PurchaseProduct = model;

                    // Fetch information from galbemex
                    await GetMoreArticleInfo_Worker(model);
                }
            }
            catch (Exception ex)
            {
                Log.Error("ChooseItemFromList", ex.Message);
            }
        }

        private async void purchaseItemsListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            Tuple<string, string, string, string, bool> itemAux = items[e.Position];
            // Only ProductNo is compared, so when product numbers repeat, the first such row is
            // always the one opened.
            PurchaseLineModel model = purchaseLineRows.Where(x => x.ProductNo == itemAux.Item1).FirstOrDefault();

            // Sends a product to a "temporary controller", in order to populate next page to holder
            PurchaseController.Instance.PurchaseProduct = model;

            // Fetch information from galbemex
            await GetMoreArticleInfo_Worker(model);
        }

        /// <summary>
        /// Merges results from the two child pages into purchaseLineRows and rebuilds the displayed
        /// list. ProductActivity returns one edited line, and TempActivity returns a JSON list of
        /// articles from the search page. Results other than Ok change nothing.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (requestCode == ProductActivity)
            {
                if (resultCode == Result.Ok)
                {
                    PurchaseLineModel PurchaseLineModelObj = data.GetParcelableExtra("PurchaseLineModel").JavaCast<PurchaseLineModel>();

                    if (PurchaseLineModelObj != null)
                    {
                        if (!string.IsNullOrEmpty(PurchaseLineModelObj.ProductNo))
                        {
                            // This flag is to know wether user has picked specific rest value on that article or not
                            PurchaseLineModelObj.RestFlagIsSet = data.GetBooleanExtra("RestFlag", false);
                            // Find and update model in the list of articles
                            var model = purchaseLineRows.Where(x => x.ProductNo == PurchaseLineModelObj.ProductNo).FirstOrDefault();
                            
                            if (model != null)
                            {
                                // A zero QuantityAlreadyPicked keeps the current picked quantity,
                                // and any other value replaces it. Rest and its flag are always
                                // taken over, and ChangesMade marks the row for ReportPurchase.
                                if (PurchaseLineModelObj.QuantityAlreadyPicked != 0)
                                {
                                    model.QuantityPicked = PurchaseLineModelObj.QuantityAlreadyPicked;
                                }

                                model.Rest = PurchaseLineModelObj.Rest;
                                model.ChangesMade = true;
                                model.RestFlagIsSet = PurchaseLineModelObj.RestFlagIsSet;
                            }
                            else
                            {
                                // A returned line whose product number is not yet in the list is
                                // appended, already marked as changed.
                                PurchaseLineModelObj.ChangesMade = true;
                                purchaseLineRows.Add(PurchaseLineModelObj);
                            }
                        }
                    }
                  
                    // Rebuilds items so the positions used by the click handlers match the updated
                    // rows.
                    PopulateDynamicListView();
                }
            }
            else if (requestCode == TempActivity)
            {
                if (resultCode == Result.Ok)
                {
                    string articleInformation = data.GetStringExtra("articleInfo");

                    if (!string.IsNullOrEmpty(articleInformation))
                    {
                        List<Logistik.Models.OrderEntry.View.Article> articles = JsonConvert.DeserializeObject<List<Logistik.Models.OrderEntry.View.Article>>(articleInformation);

                        // Pairs each existing row with every search article that has the same
                        // number and adds the article's quantity to the picked amount: a row with
                        // 2 picked and an article quantity of "3" gives 5. Rows with no matching
                        // article yield nothing, because the grouped matches are flattened.
                        var left = from first in purchaseLineRows
                                   join second in articles
                                   on first.ProductNo equals second.ArtNr into j
                                   from i in j
                                   select new PurchaseLineModel()
                                   {
                                       ProductNo = i.ArtNr,
                                       ProductName = i.Description,
                                       QuantityPicked = first.QuantityPicked + Convert.ToDouble(i.Quantity),
                                       QuantityAlreadyPicked = first.QuantityPicked + Convert.ToDouble(i.Quantity),
                                       MainSupplierNr = i.MainSupplier
                                   };



                        // Writes each sum to the first row with that product number, as both
                        // picked and already picked, then drops the matched article so only new
                        // articles remain. Name and main supplier of existing rows are left as
                        // they were.
                        foreach (PurchaseLineModel first in left)
                        {
                            purchaseLineRows.Where(x => x.ProductNo == first.ProductNo).FirstOrDefault().QuantityPicked = first.QuantityPicked;
                            purchaseLineRows.Where(x => x.ProductNo == first.ProductNo).FirstOrDefault().QuantityAlreadyPicked = first.QuantityPicked;
                            articles.RemoveAll(x => x.ArtNr == first.ProductNo);
                        }

                        foreach (var right in articles)
                        {
                            purchaseLineRows.Add(new PurchaseLineModel()
                            {
                                ProductName = right.Description,
                                ProductNo = right.ArtNr,
                                Barcode = right.Barcode,
                                ChangesMade = true,
                                QuantityPicked = Convert.ToDouble(right.Quantity),
                                QuantityAlreadyPicked = Convert.ToDouble(right.Quantity),
                                PurchaseNo = -1,
                                MainSupplierNr = right.MainSupplier

                            });
                        }

                        PopulateDynamicListView();
                    }
                }
            }
        }

        string messageOnBack = string.Empty;

        /// <summary>
        /// Called once from OnCreate after activityType is set, because both list adapters receive
        /// it.
        /// </summary>
        private void PopulateView()
        {
            PopulateHead();
            PopulateStaticListView();
            PopulateDynamicListView();
        }

        /// <summary>
        /// With no supplier, the labels keep the text from the layout.
        /// </summary>
        private void PopulateHead()
        {
            if (supplier != null)
            {
                supnr.Text = supplier.SupplierNr;
                supname.Text = supplier.SupplierName;
            }
        }

        /// <summary>
        /// The header row goes through the same adapter and tuple shape as the data rows, with an
        /// empty expected quantity and name.
        /// </summary>
        private void PopulateStaticListView()
        {
            // Hardcoded values for the static view
            staticItems = new List<Tuple<string, string, string, string, bool>>
            {
                new Tuple<string, string, string, string, bool>("Artnr.", "Antal", string.Empty, string.Empty,false)
            };

            // Populate staticPurchaseItemsListView
            staticPurchaseItemsListView.Adapter = new PurchaseItemsListAdapter(this, staticItems, activityType);
        }

        /// <summary>
        /// Rebuilds items from purchaseLineRows on each call. It creates the adapter the first time
        /// and afterwards only swaps its DataSource.
        /// </summary>
        private void PopulateDynamicListView()
        {
            items = new List<Tuple<string, string, string, string, bool>>();

            // Populate list
            foreach (PurchaseLineModel row in purchaseLineRows)
            {
                items.Add(new Tuple<string, string, string, string, bool>(row.ProductNo, row.QuantityPicked.ToString(), row.ExpectedNo.ToString(), row.ProductName, row.ChangesMade));
            }

            // Populate purchaseItemsListView
            if (purchaseItemsListView.Adapter == null)
            {
                purchaseItemsListView.Adapter = new PurchaseItemsListAdapter(this, items, activityType);
            }
            else
            {
                (purchaseItemsListView.Adapter as PurchaseItemsListAdapter).DataSource = items;
            }
        }

        /// <summary>
        /// ProgressDialog.Show creates and shows an indeterminate dialog, and its result replaces
        /// the instance built on the line before. The key handler lets Back close it.
        /// </summary>
        private void StartProgressDialog(string message)
        {
            if (_progressDialog != null)
            {
                _progressDialog = null;
            }

            _progressDialog = new ProgressDialog(this, AlertDialog.ThemeTraditional);
            _progressDialog = ProgressDialog.Show(this, "Vänligen vänta...", message, true);
            _progressDialog.KeyPress += new EventHandler<DialogKeyEventArgs>(progressDialog_KeyPress);
        }

        /// <summary>
        /// Back dismisses the progress dialog. The dismiss is posted back to the UI thread from a
        /// short-lived thread.
        /// </summary>
        void progressDialog_KeyPress(object sender, DialogKeyEventArgs e)
        {
            if (e.KeyCode == Keycode.Back && _progressDialog != null)
            {
                new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                    {
                        RunOnUiThread(() =>
                        {
                            _progressDialog.Dismiss();
                        });
                    })).Start();
            }
        }

        /// <summary>
        /// Looks up articles for a query and opens the PurchaseProduct page under ProductActivity.
        /// The first stage turns a non-null lookup into res and keeps the scanner buffer; a failed
        /// lookup is logged and leaves res null. In the second stage, a null res shows a server
        /// toast and opens the page with empty article info and the query's buffer. An empty list
        /// shows a not-found toast and opens nothing. Otherwise the first product is passed along
        /// with the serialized buffer.
        /// </summary>
        private async Task BackgroundWorkerProducts(Helpers.SearchQueryProducts search)
        {
            Helpers.SearchBarcodeResults res = null;

            try
            {
                #region Galbemex user input, search by artnr, produ, plmnr, bestnr
                try
                {
                    _products = await ApplicationController.GetarticleFromGalbemexProductInfoModel(search.SearchName, this, search.SearchField);

                    if (_products != null)
                    {
                        res = new Helpers.SearchBarcodeResults
                        {
                            items = _products.Cast<object>().ToList(),
                            buffer = search.buffer
                        };
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("BackgroundWorkerProducts exception", ex.Message);
                }
                #endregion

                #region Galbemex streckkod input
                try
                {
                    _products = new List<ProductInfoModel>();

                    Intent intent = new Intent(this, typeof(Activities.PurchaseProduct));
                    ProductInfoModel product = new ProductInfoModel();

                    if (res == null)
                    {
                        RunOnUiThread(() => { Toast.MakeText(this, "Kommunikationen med servern fungerar inte", ToastLength.Short).Show(); });

                        intent.PutExtra("ArticleInformation", string.Empty);
                        intent.PutExtra("ScannerBuffer", JsonConvert.SerializeObject(search.buffer));

                        StartActivityForResult(intent, ProductActivity);

                        DismissProgressDialog();
                        return;
                    }

                    // The not-found message reads the barcode from res.buffer, so every query
                    // passed in needs a buffer.
                    if (res.items.Cast<ProductInfoModel>().ToList().Count == 0)
                    {
                        RunOnUiThread(() =>
                        {
                            Toast.MakeText(this, string.Format("Ingen artikel med streckkod {0} hittades i Galbemex ", res.buffer.OriginalBarcode), ToastLength.Short).Show();
                        });
                    }
                    else
                    {
                        _products = res.items.Cast<ProductInfoModel>().ToList();

                        // For GS1 buffers the original barcode is parsed again. The quantity item
                        // is then set from the AI code and the first product under the server
                        // settings, formatted with ToStringCultureInfo.
                        if (res.buffer.BCType == BCType.GS1)
                        {
                            AiParser ai;
                            if (BarcodeHelper.AiParserVerifyBarcode(new Barcode.BarcodeEventArgs() { Barcode = res.buffer.OriginalBarcode }, out ai))
                            {
                                AiCode AiObj = ai.GetAiCode();

                                res.buffer.Items[DataType.QUANTITY].Value = OrderHelper.Set_GS1_Quantity_By_Settings(AiObj, _products.FirstOrDefault()).ToStringCultureInfo();
                            }
                        }

                        intent.PutExtra("ArticleInformation", _products.FirstOrDefault());
                        intent.PutExtra("ScannerBuffer", JsonConvert.SerializeObject(res.buffer));

                        // The result comes back through OnActivityResult's ProductActivity branch,
                        // which merges the edited line into purchaseLineRows.
                        StartActivityForResult(intent, ProductActivity);

                        DismissProgressDialog();
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("BackgroundWorkerProductsEX", ex.Message);
                }
                #endregion
            }
            catch (Exception e)
            {
                Log.Error("StartBackgroundWorkerEx", e.Message);
            }
        }

        /// <summary>
        /// Dismisses the dialog only while it is showing. The dismiss is posted to the UI thread
        /// because the lookup may run off it.
        /// </summary>
        private void DismissProgressDialog()
        {
            if (_progressDialog != null)
            {
                if (_progressDialog.IsShowing)
                {
                    RunOnUiThread(() =>
                    {
                        _progressDialog.Dismiss();
                    });
                }
            }
        }
    }
}
