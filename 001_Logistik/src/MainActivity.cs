/*
 * Home screen that gates each warehouse module behind a licence flag, turns scanned barcodes into
 * article searches, and checks for and installs app updates. On resume it first verifies
 * order-online settings and login state, then colours the module buttons active or inactive from
 * the licence response. Scans and the manual search dialog both build a SearchQueryProducts and
 * hand it to SearchArticlesAsync. That method opens the article view for one hit, shows a chooser
 * for several, or toasts for none. Update checking and APK download run on BackgroundWorker
 * instances that share one field, so each start replaces the previous worker. The progressDialog
 * and dialog fields are also shared by several flows, and the newest dialog stored there is the
 * one later dismiss calls close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Content.PM;
using Newtonsoft.Json;
using SE.DPAB.ScannerLib;
using Android.Views.InputMethods;
using Android.Preferences;
using Android.Views;

using Logistik.Barcode;

using Globals = Logistik.Globals;
using ApplicationController = Logistik.Controllers.ApplicationController;
using SQLiteController = Logistik.Controllers.SQLiteController;
using UpdateController = Logistik.Controllers.UpdateController;
using TLogArtikelsokFalt = Logistik.TLogArtikelsokFalt;
using Logistik.Models;
using Logistik.Helpers;
using System.IO;

using Helpers = Logistik.Helpers;

namespace Logistik
{
    /// <summary>
    /// Main class
    /// </summary>
    [Activity(Label = "DraraLix", LaunchMode = LaunchMode.SingleInstance, Icon = "@drawable/icon")]
    public class MainActivity : BarcodeActivity
    {
        #region Fields
        #region Fields
        /// <summary>
        /// Trimmed text of the last scan, set in helper_OnBarcode before any parsing; a QR code is
        /// passed on from here to PopulateServerInfoQRCode.
        /// </summary>
        public string BarcodeData;
        /// <summary>
        /// Symbology name of the last scan; it picks the parsing branch in helper_OnBarcode, where
        /// "QRCode" is matched exactly.
        /// </summary>
        public string Symbology;
        /// <summary>
        /// Results of the last article search. SearchArticlesAsync resets it to empty and refills
        /// it only for one or more hits, and ItemClicked looks products up here by ProdNo.
        /// </summary>
        private List<ProductInfoModel> _products;
        // Dialogs
        UpdateModel umodel;// update
        /// <summary>
        /// The progress dialog currently shown. StartProgressDialog, PositiveButtonClicked and
        /// DismissProgressDialog all read or replace this one reference.
        /// </summary>
        ProgressDialog progressDialog;// update
        private AlertDialog alertdialog;// update
        /// <summary>
        /// Rows shown in the article chooser, in the same order as the list view, so a click
        /// position indexes straight into it.
        /// </summary>
        List<Tuple<string, string, string>> items;
        /// <summary>
        /// Manual article search dialog; InitializeSpinnerDialog rebuilds it each time it is shown.
        /// </summary>
        private Dialog myDialog;
        /// <summary>
        /// Field selector inside the search dialog; its selected text is matched against fixed
        /// labels in SearchArticle.
        /// </summary>
        private Spinner spinner;
        /// <summary>
        /// Search text box inside the search dialog; SearchArticlesAsync also puts its text into
        /// the not-found toast.
        /// </summary>
        private EditText spinnerText;
        FrameLayout frame4;
        FrameLayout frame5;
        LinearLayout layout4;
        // Views
        private ImageButton orderpickingBtn;
        private ImageButton inventoryBtn;
        private ImageButton deliveryInBtn;
        private ImageButton deliveryOutBtn;
        private ImageButton deliveryandSignatureBtn;
        private ImageButton purchaseBtn;
        private ImageButton mainPurchaseBtn;
        private ImageButton deliveryNoteBtn;
        private ImageButton orderEntryBtn;
        private ImageButton placeraarticle;
        // barcode
        private AiParser ai;
        /// <summary>
        /// Receives the EAN parser from the out parameter in helper_OnBarcode; AI parsing writes
        /// its out parameter to the field declared just above.
        /// </summary>
        private EANParser ep;
        //background worker
        private BackgroundWorker backgroundWorkerUpdate;
        public static EditText editTextdialog;
        /// <summary>
        /// Shared by the article chooser and the update prompt; whichever was created last is the
        /// one Dismiss closes.
        /// </summary>
        public Dialog dialog;
        //Preferences
        private ISharedPreferences _prefs;
        /// <summary>
        /// Preference editor. It is created from _prefs, so a preferences instance must already be
        /// loaded before it is used.
        /// </summary>
        private ISharedPreferencesEditor _editor;

        #endregion
        #endregion

        #region Event methods
        /// <summary>
        /// Wires the views, click handlers and barcode callback, starts the scanner hardware for
        /// recognised manufacturers, and begins the background update check. Any exception is shown
        /// as a toast and logged, and the activity stays open with whatever was wired before the
        /// failure.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                RequestWindowFeature(WindowFeatures.ActionBar);
                SetContentView(Resource.Layout.Start);

                // Actionbar
                this.ActionBar.NavigationMode = ActionBarNavigationMode.Standard;

                // Views
                //
                orderpickingBtn = FindViewById<ImageButton>(Resource.Id.orderpickingBtn);
                inventoryBtn = FindViewById<ImageButton>(Resource.Id.inventoryBtn);
                deliveryInBtn = FindViewById<ImageButton>(Resource.Id.deliveryInBtn);
                deliveryOutBtn = FindViewById<ImageButton>(Resource.Id.deliveryOutBtn);
                deliveryandSignatureBtn = FindViewById<ImageButton>(Resource.Id.deliveryandSignatureBtn);
                purchaseBtn = FindViewById<ImageButton>(Resource.Id.purchaseBtn);
                mainPurchaseBtn = FindViewById<ImageButton>(Resource.Id.mainPurchaseBtn);
                deliveryNoteBtn = FindViewById<ImageButton>(Resource.Id.deliveryNoteBtn);
                orderEntryBtn = FindViewById<ImageButton>(Resource.Id.orderEntryBtn);
                placeraarticle = FindViewById<ImageButton>(Resource.Id.placeraarticle);
                
                frame4 = (FrameLayout)FindViewById(Resource.Id.frame4);
                frame5 = (FrameLayout)FindViewById(Resource.Id.frame5);
                layout4 = (LinearLayout)FindViewById(Resource.Id.layout4);

                // Other instances and Layout
                InitializeSpinnerDialog();

                // Event listeners
                //
                orderpickingBtn.Click += new EventHandler(GetOrders_Click);
                inventoryBtn.Click += new EventHandler(Inventory_Click);
                deliveryInBtn.Click += new EventHandler(DeliveryIn_Click);
                deliveryOutBtn.Click += new EventHandler(DeliveryOut_Click);
                deliveryandSignatureBtn.Click += DeliveryandSignature_Click;
                purchaseBtn.Click += new EventHandler(PurchaseBtn_Click);
                mainPurchaseBtn.Click += new EventHandler(MainPurchaseBtn_Click);
                deliveryNoteBtn.Click += new EventHandler(DeliveryNoteBtn_Click);
                orderEntryBtn.Click += new EventHandler(OrderEntryBtn_Click);
                placeraarticle.Click += new EventHandler(Placeraartikel);
                

                // Barcode helper
                OnBarcode += new OnBarcodeHandler(helper_OnBarcode);

                //// GetDevice Name
                deviceName = Android.OS.Build.Model;
                deviceManufacturer = Android.OS.Build.Manufacturer;

                // Based on manufacturor we can init the scanners
                if (ManufacturorCLRS30.Contains(deviceManufacturer.ToUpper()))
                {
                    InitCLRS30(this);
                }
                else if (CN51Manufacturors.Contains(deviceManufacturer.ToUpper()))
                {
                    InitIntermec();
                }

                // Runs last, after the views are wired, because a found update is reported through
                // a dialog on this activity.
                BackgroundWorkerCheckForUpdates();

            }
            catch (Exception e)
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, e.Message, ToastLength.Short).Show();
                });
                Android.Util.Log.Error("MainActivityEx", e.Message);
            }
        }

        /// <summary>
        /// Opens supplier search in dispatch-note mode. It only does so when settings are loaded
        /// and InleveransMixad equals 1; in every other case a toast says the module is
        /// unavailable.
        /// </summary>
        private void DeliveryNoteBtn_Click(object sender, EventArgs e)
        {
            if (Globals.Instance.ServerGeneralSettings != null &&
                        Globals.Instance.ServerGeneralSettings.licenseResponse.InleveransMixad==1)
            {
                Intent i = new Intent(this, typeof(Activities.SearchSupliers));
                // The mode is passed as the enum member's name string, not as its numeric value.
                i.PutExtra("CreateType", Defs.PurchaseTypes.DispatchNote.ToString());
                StartActivity(i);
            }
            else
            {
                Toast.MakeText(this, "Inkommande följesedeln modulen är inte tillgänglig", ToastLength.Short).Show();
            }
            
        }
        /// <summary>
        /// Same gate and target as the dispatch-note button, but checks the Bestallning flag and
        /// passes NewPurchase as the mode.
        /// </summary>
        private void MainPurchaseBtn_Click(object sender, EventArgs e)
        {
            if (Globals.Instance.ServerGeneralSettings != null &&
                        Globals.Instance.ServerGeneralSettings.licenseResponse.Bestallning == 1)
            {
                Intent i = new Intent(this, typeof(Activities.SearchSupliers));
                i.PutExtra("CreateType", Defs.PurchaseTypes.NewPurchase.ToString());
                StartActivity(i);
            }
            else
            {
                Toast.MakeText(this, "Beställning modulen är inte tillgänglig", ToastLength.Short).Show();
            }
        }
        /// <summary>
        /// A flag of 1 opens the stock-place screen and 0 shows a toast. Any other value does
        /// nothing.
        /// </summary>
        private void Placeraartikel(object sender, EventArgs e)
        {
            if (Globals.Instance.ServerGeneralSettings.licenseResponse.PlaceraArtikel == 1)
            {
                Intent i = new Intent(this, typeof(articleChangeStockPlace));
                StartActivity(i);
            }
            else if (Globals.Instance.ServerGeneralSettings.licenseResponse.PlaceraArtikel == 0)
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "Placera artikel modulen är inte tillgänglig", ToastLength.Short).Show();
                });
            }

           
        }
        /// <summary>
        /// Opens the order-entry module when OrderOnline equals 1. If no SettingsOO4 is cached yet,
        /// it first loads them from the active server under a progress dialog. If that load throws,
        /// a toast is shown and the view is not opened.
        /// </summary>
        private  async void OrderEntryBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (Globals.Instance.ServerGeneralSettings.licenseResponse.OrderOnline==1)
                {
                    // Register loading starts in the background and is not awaited, so the
                    // order-entry view can open before the registers are filled.
                    if (OOApplication.OOApplicationData.Instance.OOWayOfDelivery == null ||
                        OOApplication.OOApplicationData.Instance.OOWayOfDelivery.Count == 0)
                    {
                        var load = Task.Run(() => { return Logistik.Controllers.ApplicationController.PopulateRegisters(); });
                    }
                    Logistik.Models.OrderEntry.SettingsModel osetting = new Models.OrderEntry.SettingsModel();

                    //settings from OE!!
                    if (OOApplication.OOApplicationData.Instance.SettingsOO4 == null)
                    {
                        try
                        {
                            //Get server 
                            SettingsServerModel activeServer = Helpers.ServiceHelper.GetActiveOO4Server();

                            RunOnUiThread(() =>
                            {
                                //Progressdialog
                                this.StartProgressDialog("Hämtar inställningar från tjänsten...");
                            });
                            // The access key of the server returned by GetActiveOO4Server
                            // authorises the settings download. The activity is only started after
                            // this await completes.
                            await ApplicationController.UpdateSettingsOO4(activeServer.AccessKey);
                            DismissProgressDialog();
                            Intent i = new Intent(this, typeof(OrderEntryMainView));
                            StartActivity(i);

                        }
                        catch (Exception ex)
                        {
                            Toast.MakeText(Application.Context, "Inställningar misslyckades, " + ex.Message, ToastLength.Short).Show();
                            // The outer finally still runs after this return, so the progress
                            // dialog is dismissed here as well.
                            return;
                        }
                    }
                    else
                    {
                        Intent i = new Intent(this, typeof(OrderEntryMainView));
                        StartActivity(i);
                    }
                }
                else if (Globals.Instance.ServerGeneralSettings.licenseResponse.OrderOnline == 0)
                {
                    Toast.MakeText(this, "Order modulen är inte tillgänglig", ToastLength.Short).Show();
                }


            }
            catch (Exception ex)
            {
                Toast.MakeText(this, ex.Message, ToastLength.Short).Show();
            }
            finally
            {
                // Runs on success, on failure and on the early return alike, so no code path
                // leaves the progress dialog showing.
                DismissProgressDialog();
            }
        }
        /// <summary>
        /// Verification is awaited before the buttons are refreshed. The images therefore reflect
        /// the settings as they stand after any fetch. The refresh still runs when verification has
        /// already started the login screen and finished this activity.
        /// </summary>
        protected override async void OnResume()
        {
            base.OnResume();
            await VerifySettingsAndLoggingStatus();
            RecreateViewByLicense();
        }
        protected override void OnSaveInstanceState(Bundle outState)
        {
            // Both settings singletons are stored as JSON strings so they can be rebuilt if the
            // process is recreated. A null object is saved as the JSON text null.
            outState.PutString("GlobalSettings", JsonConvert.SerializeObject(Globals.Instance.ServerGeneralSettings));
            outState.PutString("OO4Settings", JsonConvert.SerializeObject(OOApplication.OOApplicationData.Instance.SettingsOO4));
            base.OnSaveInstanceState(outState);
        }
        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);

            var gsString = savedInstanceState.GetString("GlobalSettings");
            var osString = savedInstanceState.GetString("OO4Settings");

            // The JSON text null, saved for a missing object, deserialises back to null, so an
            // empty singleton stays empty after restore.
            Globals.Instance.ServerGeneralSettings = JsonConvert.DeserializeObject<Logistik.Controllers.SettingsController>(gsString);
            OOApplication.OOApplicationData.Instance.SettingsOO4 = JsonConvert.DeserializeObject<Logistik.Models.OrderEntry.SettingsModel>(osString);
        }
        /// <summary>
        /// Uses licence-driven images only when settings exist and GotSettings is set; otherwise
        /// every module shows as locked. Errors are only logged, so the buttons keep their previous
        /// images.
        /// </summary>
        private void RecreateViewByLicense()
        {
            try
            {
                if (Globals.Instance.ServerGeneralSettings != null && Globals.Instance.ServerGeneralSettings.GotSettings)
                {
                    PopulateViewByLicence();
                }
                else
                {
                    LockAllModules();
                }
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("ChangingBtnImagesByLicense", e.Message);
            }
        }
        /// <summary>
        /// Switches all ten module buttons to their inactive images. Only the images change; each
        /// click handler still checks its own licence flag.
        /// </summary>
        private void LockAllModules()
        {
            orderpickingBtn.SetImageResource(Resource.Drawable.orderplockInactive);
            inventoryBtn.SetImageResource(Resource.Drawable.inventoryInactive);
            deliveryInBtn.SetImageResource(Resource.Drawable.deliveryInInactive);
            deliveryOutBtn.SetImageResource(Resource.Drawable.deliveryOutInactive);
            purchaseBtn.SetImageResource(Resource.Drawable.purchaseInactive);
            mainPurchaseBtn.SetImageResource(Resource.Drawable.mainPurchaseInactive);
            deliveryNoteBtn.SetImageResource(Resource.Drawable.deliveryNoteInActive);
            orderEntryBtn.SetImageResource(Resource.Drawable.oeInActive);
            placeraarticle.SetImageResource(Resource.Drawable.actIn);
            deliveryandSignatureBtn.SetImageResource(Resource.Drawable.deliveryandSignatureSelectInActive);

        }
        /// <summary>
        /// For each module, a licence flag of 0 gives the inactive image and any other value gives
        /// the active one. For example, OrderPlock 0 shows orderplockInactive and OrderPlock 1
        /// shows orderplockActive.
        /// </summary>
        private void PopulateViewByLicence()
        {
            // License Orderplock
            if (Globals.Instance.ServerGeneralSettings.licenseResponse.OrderPlock == 0)
            {
                orderpickingBtn.SetImageResource(Resource.Drawable.orderplockInactive);
            }
            else
            {
                orderpickingBtn.SetImageResource(Resource.Drawable.orderplockActive);
            }

            // License Inventering
            if (Globals.Instance.ServerGeneralSettings.licenseResponse.Inventering == 0)
            {
                inventoryBtn.SetImageResource(Resource.Drawable.inventoryInactive);
            }
            else
            {
                inventoryBtn.SetImageResource(Resource.Drawable.inventoryActive);
            }

            // License ManuellInleverans
            if (Globals.Instance.ServerGeneralSettings.licenseResponse.ManuellInleverans == 0)
            {
                deliveryInBtn.SetImageResource(Resource.Drawable.deliveryInInactive);
            }
            else
            {
                deliveryInBtn.SetImageResource(Resource.Drawable.deliveryInActive);
            }

            // License ManuellUtleverans
            if (Globals.Instance.ServerGeneralSettings.licenseResponse.ManuellUtleverans == 0)
            {
                deliveryOutBtn.SetImageResource(Resource.Drawable.deliveryOutInactive);
            }
            else
            {
                deliveryOutBtn.SetImageResource(Resource.Drawable.deliveryOutActive);
            }

            // License Inleverans
            if (Globals.Instance.ServerGeneralSettings.licenseResponse.Inleverans == 0)
            {
                purchaseBtn.SetImageResource(Resource.Drawable.purchaseInactive);
            }
            else
            {
                purchaseBtn.SetImageResource(Resource.Drawable.purchaseActive);
            }

            // license order online
            if (Globals.Instance.ServerGeneralSettings.licenseResponse.OrderOnline == 0)
            {
                orderEntryBtn.SetImageResource(Resource.Drawable.oeInActive);
            }
            else
            {
                orderEntryBtn.SetImageResource(Resource.Drawable.oeActive);
            }



            // license place article
            if (Globals.Instance.ServerGeneralSettings.licenseResponse.PlaceraArtikel == 0)
            {
                placeraarticle.SetImageResource(Resource.Drawable.actIn);
            }
            else
            {
                placeraarticle.SetImageResource(Resource.Drawable.actActive);
            }

            // license order delivery
            if (Globals.Instance.ServerGeneralSettings.licenseResponse.OrderLeverans == 0)
            {
                deliveryandSignatureBtn.SetImageResource(Resource.Drawable.deliveryandSignatureSelectInActive);
            }
            else
            {
                deliveryandSignatureBtn.SetImageResource(Resource.Drawable.deliveryandSignatureSelectActive);
            }


            if (Globals.Instance.ServerGeneralSettings.licenseResponse.Bestallning == 0)
            {
                mainPurchaseBtn.SetImageResource(Resource.Drawable.mainPurchaseInactive);
            }
            else
            {
                mainPurchaseBtn.SetImageResource(Resource.Drawable.mainPurchaseActive);
            }

            if (Globals.Instance.ServerGeneralSettings.licenseResponse.InleveransMixad == 0)
            {
                deliveryNoteBtn.SetImageResource(Resource.Drawable.deliveryNoteInActive);
            }
            else
            {
                deliveryNoteBtn.SetImageResource(Resource.Drawable.deliveryNoteActive);
            }
        }
        #endregion

        #region BarcodeRead methods
        // Get Scanned zxing data from BarcodeActivity
        protected void helper_OnBarcode(object sender, BarcodeEventArgs e)
        {
            // The whole scan pipeline is guarded, and failures are only logged, so a bad scan
            // never produces a user-visible error here.
            try
            {
                // Stop  Barcode scanner from background worker was started from Buttonclick
                StopScannerAfterButtonClick();
                // Only the fallback branch for unknown symbologies shows this message, through
                // NoSymbologyBarcodeSearch. The GS1 and EAN branches start no progress dialog at
                // this point.
                string searchArticleString = "Hämtar alla artiklar från Administration...";
                // Trimming removes surrounding whitespace or line endings from the scanner before
                // the text is parsed and searched.
                BarcodeData = e.Barcode.Trim();
                Symbology = e.Symbology;

                SearchQueryProducts search = new SearchQueryProducts();

                // QR codes bypass article search entirely and are treated as server connection
                // data. A null symbology throws here and ends in the catch below, which only logs.
                if (!Symbology.Equals("QRCode"))
                {
                    if (Defs.GS1_Symbology.Contains(e.Symbology))
                    {
                        // GS1 parsing is used only when server settings exist, AI codes are
                        // enabled, and the AI parser accepts the code. Each failed check falls
                        // back to a plain barcode search.
                        if (Globals.Instance.ServerGeneralSettings.ServerSettings != null &&
                            Globals.Instance.ServerGeneralSettings.ServerSettings.artinfo_settings.BarcodeTypesAllowed.AiCodeEnabled)
                        {
                            if (Helpers.BarcodeHelper.AiParserVerifyBarcode(e,out ai))
                            {
                                search = Helpers.BarcodeHelper.GS1_Read_Create_SearchQuery(e, ai, Defs.ApplicationName.Logistik);
                            }
                            else
                                search = Helpers.BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
                        }
                        else
                            search = Helpers.BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
                    }
                    else if (Defs.EANSymbology.Contains(e.Symbology))
                    {
                        // EAN8 always takes the plain search. Other EAN types use the EAN parser
                        // only when server settings enable EAN and the parser accepts the code.
                        if (!e.Symbology.Equals("EAN8"))
                        {
                            if (Globals.Instance.ServerGeneralSettings.ServerSettings != null &&
                            Globals.Instance.ServerGeneralSettings.ServerSettings.artinfo_settings.BarcodeTypesAllowed.EANEnabled)
                            {
                                if(Helpers.BarcodeHelper.EANParserVerifyBarcode(e.Barcode, out ep))
                                {
                                    search = Helpers.BarcodeHelper.EAN_Read_Create_SearchQuery(ep, e.Barcode, Defs.ApplicationName.Logistik);
                                }
                                else
                                    search = Helpers.BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
                            }
                            else
                                search = Helpers.BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
                        }
                        else
                            search = Helpers.BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
                    }
                    else
                    {
                        // No brcodetype
                        search = NoSymbologyBarcodeSearch(e,searchArticleString);
                    }
                    // Without a connection the search is skipped and only a toast is shown; the
                    // query built above is discarded.
                    if (Helpers.WifiHelper.VerifyConnectionState(this))
                    {
                        // The search runs on a pool thread and is not awaited, so the barcode
                        // callback returns immediately. Result handling then posts its UI work
                        // back with RunOnUiThread.
                        Task.Run(async () =>
                        {
                            await SearchArticlesAsync(search);
                        });
                    }
                    else
                    {
                        this.RunOnUiThread(() =>
                        {
                            Toast.MakeText(this, "Ingen nätverksanslutning", ToastLength.Short).Show();
                        });
                    }
                    
                }
                else
                {
                    // The trimmed barcode text is used here, not the raw event text.
                    PopulateServerInfoQRCode(BarcodeData);
                }
            }
            catch (Exception e1)
            {
                Android.Util.Log.Error("ScaningEX", e1.Message);
            }

        }

        /// <summary>
        /// Handles scans whose symbology matches no known list by probing the content itself. EAN
        /// is tried first, so a code both parsers accept is searched as EAN when EAN is enabled. AI
        /// parsing is tried only when EAN parsing fails. A progress dialog with the given message
        /// is queued on the UI thread before the query is returned.
        /// </summary>
        private SearchQueryProducts NoSymbologyBarcodeSearch(BarcodeEventArgs e, string message)
        {
            SearchQueryProducts search = new SearchQueryProducts();
            // Local variable, separate from the field of the same name, so probing here leaves the
            // field unchanged.
            EANParser ep;
            if (Helpers.BarcodeHelper.EANParserVerifyBarcode(e.Barcode, out ep))
            {
                // A valid EAN code still falls back to the plain search when server settings are
                // missing or EAN is disabled.
                if (Globals.Instance.ServerGeneralSettings.ServerSettings != null &&
                        Globals.Instance.ServerGeneralSettings.ServerSettings.artinfo_settings.BarcodeTypesAllowed.EANEnabled)
                {
                    search = Helpers.BarcodeHelper.EAN_Read_Create_SearchQuery(ep, e.Barcode, Defs.ApplicationName.Logistik);
                }
                else
                    search = Helpers.BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e,Defs.ApplicationName.Logistik);
            }
            else
            {
                AiParser ai;
                if (Helpers.BarcodeHelper.AiParserVerifyBarcode(e, out ai))
                {
                    if (Globals.Instance.ServerGeneralSettings.ServerSettings != null &&
                        Globals.Instance.ServerGeneralSettings.ServerSettings.artinfo_settings.BarcodeTypesAllowed.AiCodeEnabled)
                    {
                        search = Helpers.BarcodeHelper.GS1_Read_Create_SearchQuery(e, ai, Defs.ApplicationName.Logistik);
                    }
                    else
                        search = Helpers.BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e,Defs.ApplicationName.Logistik);
                }
                else
                {
                    search = Helpers.BarcodeHelper.SimpleBarcodes_Read_CreateSearchQuery(e, Defs.ApplicationName.Logistik);
                }
            }
            // The dialog is only posted to the UI thread here and may appear after the search has
            // begun.
            this.RunOnUiThread(() =>
            {
                this.StartProgressDialog(message);
            });
            return search;
        }

        /// <summary>
        /// Reads server connection data from a QR code. When a full URL is present, it stores the
        /// URL and access key in the default shared preferences and opens the server settings
        /// screen so the user can confirm them. Otherwise it shows the raw code in a toast.
        /// Failures, including a null parse result, are only logged.
        /// </summary>
        private void PopulateServerInfoQRCode(string BarcodeData)
        {
            try
            {
                Helpers.QRCodeInfoData data = Helpers.BarcodeHelper.PopulateQRCodeServerInfo(BarcodeData);
                if( !string.IsNullOrEmpty(data.FullURL))
                {
                    
                    _prefs = PreferenceManager.GetDefaultSharedPreferences(this);
                    _editor = _prefs.Edit();
                    _editor.PutString("Galbemex Service Host", data.FullURL);
                    _editor.PutString("AccessKey", data.AccessKey);
                    // Commit writes synchronously, so the settings screen started next reads the
                    // new values.
                    _editor.Commit();
                    Intent i = new Intent(this, typeof(GalbemexServerSettings));
                    StartActivity(i);
                }
                else
                {
                    Toast.MakeText(this, "QRCode = " + BarcodeData, ToastLength.Long).Show();
                }
            }
            catch (Exception e)
            {

                Android.Util.Log.Error("PopulateServerInfoQRCode", e.Message);
            }
           
        }
        #endregion

        #region Spinner Dialog
        /// <summary>
        /// Tears down any existing search dialog and builds a new one with fresh views. The old OK
        /// and Cancel handlers are unsubscribed and dismiss errors are ignored. Afterwards the
        /// spinner and spinnerText fields point at the new dialog's views, and the selector is
        /// filled from preferences.
        /// </summary>
        private void InitializeSpinnerDialog()
        {
            if (myDialog != null)
            {
                try
                {
                    myDialog.FindViewById<Button>(Resource.Id.mOkBtn).Click -= spinnerOk_Click;
                    myDialog.FindViewById<Button>(Resource.Id.mCancelBtn).Click -= spinnerCancel_Click;
                    myDialog.Dismiss();
                }
                catch (Exception) { }
                myDialog = null;
            }
            myDialog = new Dialog(this);
            myDialog.SetTitle("Sök artikel");
            myDialog.SetContentView(Resource.Layout.DialogSpinner);

            spinner = myDialog.FindViewById<Spinner>(Resource.Id.spinner1);
            spinnerText = myDialog.FindViewById<EditText>(Resource.Id.spinnerText);
            Button btnOk = myDialog.FindViewById<Button>(Resource.Id.mOkBtn);
            Button btnCancel = myDialog.FindViewById<Button>(Resource.Id.mCancelBtn);
            spinnerText.EditorAction += SpinnerText_EditorAction;

            btnOk.Click += spinnerOk_Click;
            btnCancel.Click += spinnerCancel_Click;
            // Must follow the view lookups, because it writes the adapter into the spinner just
            // found.
            PopulateSpinnerDialog();
        }
        /// <summary>
        /// Fills the field selector from a string-array resource and reselects the label saved in
        /// preferences under searchArticleInfo. If the saved label is no longer in the array,
        /// GetPosition yields -1.
        /// </summary>
        private void PopulateSpinnerDialog()
        {
            ArrayAdapter adapter = ArrayAdapter.CreateFromResource(this, Resource.Array.TypeOfArticle, Resource.Layout.SpinnerItem);
            adapter.SetDropDownViewResource(Resource.Layout.SpinnerItemDropDown);
            spinner.Adapter = adapter;
            // The preferences loaded here are the instance SaveSpinnerSelection later edits, so
            // this method has to run before a selection is saved.
            _prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            string priorSearch = _prefs.GetString("searchArticleInfo", string.Empty);
            if (!string.IsNullOrEmpty(priorSearch))
            {
                int spinnerPosition = adapter.GetPosition(priorSearch);
                spinner.SetSelection(spinnerPosition);
            }
        }
        /// <summary>
        /// Saves the current label so the next dialog opens with the same search field. It depends
        /// on _prefs having been loaded by PopulateSpinnerDialog.
        /// </summary>
        private void SaveSpinnerSelection()
        {
            _editor = _prefs.Edit();
            _editor.PutString("searchArticleInfo", spinner.SelectedItem.ToString());
            _editor.Commit();
        }

        /// <summary>
        /// Only the keyboard's Search action starts a search. Unlike the OK button, this path does
        /// not save the spinner selection.
        /// </summary>
        private async void SpinnerText_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            if (e.ActionId == ImeAction.Search)
            {
                await SearchArticle();
            }
        }
        private void spinnerCancel_Click(object sender, EventArgs e)
        {
            ShowHideKeyboard.HideKeyboard(spinnerText, this);
            myDialog.Dismiss();
        }
        /// <summary>
        /// The selection is saved before searching, so it is remembered even if the search fails.
        /// </summary>
        private async void spinnerOk_Click(object sender, EventArgs e)
        {
            SaveSpinnerSelection();
            await SearchArticle();
        }

        /// <summary>
        /// Builds a query from the typed text and the chosen field, then awaits the shared search.
        /// The search dialog is closed in every outcome.
        /// </summary>
        private async Task SearchArticle()
        {
            try
            {
                RunOnUiThread(() =>
                {
                    ShowHideKeyboard.HideKeyboard(spinnerText, this);
                });
                SearchQueryProducts search = new SearchQueryProducts();
                search.SearchName = spinnerText.Text;
                // The labels must match the array resource text exactly. Any other label leaves
                // SearchField at its default value.
                switch (spinner.SelectedItem.ToString())
                {
                    case "Artnr":
                        search.SearchField = TLogArtikelsokFalt.artnr_fuzzy;
                        break;
                    case "Benämning":
                        search.SearchField = TLogArtikelsokFalt.ben; break;
                    case "Streckkod":
                        search.SearchField = TLogArtikelsokFalt.streckkod; break;
                }
                // The progress dialog is posted from a separate thread, so the search below starts
                // without waiting for the dialog to appear.
                new System.Threading.Thread(new System.Threading.ThreadStart((() =>
                {
                    RunOnUiThread(() =>
                    {
                        this.StartProgressDialog("Hämtar artiklar från Administration...");
                    });
                }))).Start();
                await SearchArticlesAsync(search);
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("SearcharticleEx", e.Message);
            }
            finally
            {
                // Runs even when the search throws, so the dialog never stays open after a search
                // attempt.
                RunOnUiThread(() =>
                {
                    if (myDialog != null)
                    {
                        myDialog.Dismiss();
                    }
                });
            }

        }

        #endregion



        #region menu
        /// <summary>
        /// Inflates the options menu from a resource; returning true makes the menu visible.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            base.OnCreateOptionsMenu(menu);
            MenuInflater.Inflate(Resource.Layout.Menu, menu);
            return true;
        }
        /// <summary>
        /// Opens the about screen or user settings, or shows the article search dialog. It always
        /// reports the item as handled, whatever the base call returns.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);

            switch (item.ItemId)
            {
                case Resource.Id.menu_stats:
                    Intent intent = new Intent(this, typeof(Logistik.Activities.About));
                    StartActivity(intent);
                    break;
                case Resource.Id.menu_settings:
                    Intent intent1 = new Intent(this, typeof(UserSettings));
                    StartActivity(intent1);
                    break;
                case Resource.Id.search_article:
                    SearchArticleShowDialog();
                    break;

            }

            return true;
        }

        /// <summary>
        /// Rebuilds the dialog before each show so it starts from fresh views with an empty text
        /// box, then raises the keyboard for immediate typing.
        /// </summary>
        private void SearchArticleShowDialog()
        {
            try
            {
                InitializeSpinnerDialog();
                spinnerText.Text = String.Empty;
                myDialog.Show();
                ShowHideKeyboard.ShowKeyboard(spinnerText, this);
            }
            catch (Exception e)
            {
                this.RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "Ett fel uppstod: " + e.Message, ToastLength.Short).Show();
                });
            }
        }


        #endregion

        #region methods
        private void GetLoggningInfo()
        {
            using (var db = SQLiteController.GetLogistikDbConn())
            {
                db.CreateTable<LoginModel>();
                var item = db.Table<LoginModel>().Where(v => v.Id != null).ToList();
                if (!item.Any())
                {
                    Intent intent = new Intent(this, typeof(Activities.Login));
                    StartActivity(intent);
                    Finish();

                }
            }
        }



        #endregion
        #region ClickMethods

        // OrderButtonClick
        private void GetOrders_Click(object sender, EventArgs e)
        {
            // A value of 1 opens the list and 0 shows a toast; other values do nothing.
            if (Globals.Instance.ServerGeneralSettings.licenseResponse.OrderPlock == 1)
            {
                // Set before the activity starts, so the order list sees automatic refresh turned
                // on from its first load.
                OOApplication.OOApplicationData.Instance.OrderPickData.AutoUpdateOrderList = true;

                Intent intent = new Intent(this, typeof(OrderList));
                StartActivity(intent);

            }
            else if (Globals.Instance.ServerGeneralSettings.licenseResponse.OrderPlock == 0)
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "Orderplockning är inte tillgänglig", ToastLength.Short).Show();
                });
            }

        }

        // INVENTORY
        private void Inventory_Click(object sender, EventArgs e)
        {
            // Opens inventory when Inventering equals 1 and shows a toast when it equals 0.
            if (Globals.Instance.ServerGeneralSettings.licenseResponse.Inventering == 1)
            {
                Intent intent = new Intent(this, typeof(Activities.Inventory));
                StartActivity(intent);
            }
            else if (Globals.Instance.ServerGeneralSettings.licenseResponse.Inventering == 0)
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "Inventering är inte tillgänglig", ToastLength.Short).Show();
                });
            }
        }

        // DELIVERYIN
        private void DeliveryIn_Click(object sender, EventArgs e)
        {


            // Opens manual goods-in when ManuellInleverans equals 1 and shows a toast when it
            // equals 0.
            if (Globals.Instance.ServerGeneralSettings.licenseResponse.ManuellInleverans == 1)
            {
                Intent intent = new Intent(this, typeof(Activities.DeliveryIn));
                StartActivity(intent);
            }
            else if (Globals.Instance.ServerGeneralSettings.licenseResponse.ManuellInleverans == 0)
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "Manuell Inleverans är inte tillgänglig", ToastLength.Short).Show();
                });
            }
        }


        // DELIVERYOUT
        private void DeliveryOut_Click(object sender, EventArgs e)
        {

            // Opens manual goods-out when ManuellUtleverans equals 1 and shows a toast when it
            // equals 0.
            if (Globals.Instance.ServerGeneralSettings.licenseResponse.ManuellUtleverans == 1)
            {
                Intent intent = new Intent(this, typeof(Activities.DeliveryOut));
                StartActivity(intent);
            }
            else if (Globals.Instance.ServerGeneralSettings.licenseResponse.ManuellUtleverans == 0)
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "Manuell Utleverans är inte tillgänglig", ToastLength.Short).Show();
                });
            }
        }

        /// <summary>
        /// Opens delivery-with-signature order search when OrderLeverans equals 1 and shows a toast
        /// when it equals 0.
        /// </summary>
        private void DeliveryandSignature_Click(object sender, EventArgs e)
        {
            if (Globals.Instance.ServerGeneralSettings.licenseResponse.OrderLeverans == 1)
            {
                Intent intent = new Intent(this, typeof(DeliverySignatureSearchOrdersList));
                StartActivity(intent);
            }
            else if (Globals.Instance.ServerGeneralSettings.licenseResponse.OrderLeverans == 0)
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "Order leverans modulen är inte tillgänglig", ToastLength.Short).Show();
                });
            }
        }
        private void btnTestDialogThread_Click(object sender, EventArgs e)
        {
            RunOnUiThread(() =>
            {
                dialog.Dismiss();
                Toast.MakeText(this, "In the button click", ToastLength.Long).Show();
            });
        }

        //PURCHASE
        private void PurchaseBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike the other module buttons, every value other than 1 produces the
                // unavailable toast. A failure to read the licence is also shown as a toast.
                if (Globals.Instance.ServerGeneralSettings.licenseResponse.Inleverans == 1)
                {
                    Intent intent = new Intent(this, typeof(Activities.Purchase));
                    StartActivity(intent);
                }
                else
                {
                    RunOnUiThread(() =>
                    {
                        Toast.MakeText(this, "Inleverans är inte tillgänglig", ToastLength.Short).Show();
                    });
                }
            }
            catch (Exception e1)
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, e1.Message, ToastLength.Short).Show();
                });
            }
        }
        private void StartUpdateBackgroundWorker()
        {
            if (backgroundWorkerUpdate != null)
            {
                backgroundWorkerUpdate = null;
            }
            backgroundWorkerUpdate = new BackgroundWorker();
            backgroundWorkerUpdate.WorkerSupportsCancellation = true;
            backgroundWorkerUpdate.DoWork += BackgroundWorkerUpdate_DoWork;
            backgroundWorkerUpdate.RunWorkerCompleted += workerUpdate_RunWorkerCompleted;
        }
        void BackgroundWorkerUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            bool response = false;
            try
            {
                Task.Run(async () =>
                {
                    response = await UpdateController.Update(umodel, this);
                    e.Result = response;
                }).Wait();
            }
            catch (Exception ex)
            {
                Toast.MakeText(this, ex.Message, ToastLength.Short).Show();
            }
        }
        void workerUpdate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            RunOnUiThread(() =>
            {
                progressDialog.Dismiss();
            });

        }

        /// <summary>
        /// install the android app
        /// </summary>
        public void InstallAndroidApp()
        {
            // Opens the system package installer for a downloaded APK at a fixed path. When the
            // file is missing, nothing happens.
            try
            {
                string FILE_PATH = System.IO.Path.Combine("/sdcard/Download/", "Logistik.Logistik-Signed.apk");
                if (File.Exists(FILE_PATH))
                {
                    Intent i = new Intent(Intent.ActionView);
                    i.SetDataAndType(Android.Net.Uri.FromFile(new Java.IO.File(FILE_PATH)), "application/vnd.android.package-archive");
                    // NewTask lets the installer start as its own task.
                    i.SetFlags(ActivityFlags.NewTask);
                    this.StartActivity(i);
                }
            }
            catch (Exception e)
            {
                Toast.MakeText(this, e + e.Message, ToastLength.Long).Show();
            }

        }
        private void CancelSearchingarticleByNr(object sender, DialogClickEventArgs e)
        {
            alertdialog.Dismiss();
        }

        /// <summary>
        /// Start the progressDialog
        /// </summary>
        /// <param name="message"></param>
        private void StartProgressDialog(string message)
        {
            // Creates and shows an indeterminate progress dialog and stores it in progressDialog.
            // That field is the reference DismissProgressDialog and the back-key handler act on.
            if (progressDialog != null)
            {
                progressDialog = null;
            }
            progressDialog = new ProgressDialog(this, 1);
            // ProgressDialog.Show both creates and displays the dialog; the instance from the line
            // above is replaced by this one.
            progressDialog = ProgressDialog.Show(this, "Vänligen vänta...", message, true);
            // Hooks the back key so the user can close the waiting dialog.
            progressDialog.KeyPress += progressDialog_KeyPress;
        }
        /// <summary>
        /// Back button disabled
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void progressDialog_KeyPress(object sender, DialogKeyEventArgs e)
        {
            // Only the back key dismisses the dialog; other keys fall through to the default
            // handling.
            if (e.KeyCode == Keycode.Back && (progressDialog != null))
            {
                // The dismissal is posted to the UI thread from a new thread rather than run
                // inline inside the key handler.
                new System.Threading.Thread(new System.Threading.ThreadStart((() =>
                {
                    RunOnUiThread((() =>
                    {
                        progressDialog.Dismiss();
                    }));
                }))).Start();
            }
        }
        /// <summary>
        /// Runs the article search in two guarded phases. First the server is queried; any
        /// exception leaves the result null. Then the outcome is reported. Null gives a
        /// communication toast and zero hits a not-found toast. One hit opens article information
        /// directly, and several hits open a chooser on the UI thread. Every branch dismisses the
        /// progress dialog.
        /// </summary>
        private async Task SearchArticlesAsync(SearchQueryProducts search)
        {
            SearchBarcodeResults res = null;
            try
            {

                try
                {
                    // Searches by the query's name text and field; _products holds the raw reply
                    // until the second phase resets it.
                    _products = await ApplicationController.GetarticleFromGalbemexProductInfoModel(search.SearchName, this, search.SearchField);

                    if (_products != null)
                    {
                        // The items are stored as plain objects and cast back to ProductInfoModel
                        // in each branch below.
                        res = new SearchBarcodeResults()
                        {
                            items = _products.Cast<object>().ToList(),
                            buffer = search.buffer
                        };
                    }

                }
                catch (Exception ex1)
                {
                    Android.Util.Log.Error("BackgroundWorkerProducts exception", ex1.Message);
                }

                try
                {
                    // Cleared so a failed or empty search leaves no stale products for ItemClicked
                    // to find.
                    _products = new List<ProductInfoModel>();
                    if (res == null)
                    {
                        RunOnUiThread(() =>
                        {
                            Toast.MakeText(this, "Kommunikationen med servern fungerar inte", ToastLength.Short).Show();
                            DismissProgressDialog();
                        });
                    }
                    else if (res.items.Cast<ProductInfoModel>().ToList().Count == 0)
                    {

                        RunOnUiThread(() =>
                        {
                            Toast.MakeText(this, "Fann ingen artikel med nr  " + spinnerText.Text, ToastLength.Short).Show();
                            DismissProgressDialog();
                        });
                    }
                    else if (res.items.Cast<ProductInfoModel>().ToList().Count == 1)
                    {

                        // With one hit, article information opens directly with the product and
                        // the application name as extras. This branch runs on the calling thread
                        // and is not posted to the UI thread.
                        _products = res.items.Cast<ProductInfoModel>().ToList();
                        var item = _products.FirstOrDefault();
                        Intent intent = new Intent(this, typeof(Activities.ArticleInformation));
                        intent.PutExtra("Application", "Logistik");
                        intent.PutExtra("Product", item);
                        DismissProgressDialog();
                        StartActivity(intent);
                    }
                    else if (res.items.Cast<ProductInfoModel>().ToList().Count > 1)
                    {
                        // With more than one hit, for example three, the list is stored and the
                        // chooser dialog is built on the UI thread.
                        RunOnUiThread(() =>
                        {
                            DismissProgressDialog();
                            _products = res.items.Cast<ProductInfoModel>().ToList();
                            PopulateView(_products);
                        });
                    }
                }
                catch (Exception ex2)
                {
                    Android.Util.Log.Error("BackgroundWorkerProductsEX", ex2.Message);
                }
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("StartBackgroundWorkerEx", ex.Message);
            }
        }
        /// <summary>
        /// Checks on the calling thread whether the dialog is showing, then posts the dismissal to
        /// the UI thread. All exceptions are swallowed, so calling it when no dialog is showing is
        /// harmless.
        /// </summary>
        private void DismissProgressDialog()
        {
            try
            {
                if (progressDialog != null && progressDialog.IsShowing)
                {
                    RunOnUiThread(() =>
                    {
                        progressDialog.Dismiss();
                    });

                }
            }
            catch (ArgumentException) { }
            catch (Exception) { }
        }
        /// <summary>
        /// Shows a chooser listing article number, name and stock place for each product. It only
        /// acts when there are at least two products.
        /// </summary>
        private void PopulateView(List<ProductInfoModel> products)
        {

            items = new List<Tuple<string, string, string>>();
            var modeList = new ListView(this);
            // A single product is opened directly by SearchArticlesAsync, so this list is only
            // built for two or more.
            if (products.Count > 1)
            {
                foreach (var item in products)
                {
                    items.Add(new Tuple<string, string, string>(item.ProdNo, item.ProdName, item.StockPlace));
                }

                if (modeList.Adapter == null)
                {
                    modeList.Adapter = new Adapters.InventoryAdapter(this, items);
                }
                else
                {
                    (modeList.Adapter as Adapters.InventoryAdapter).DataSource = items;
                }
                CreateDialog(modeList);
                // The click handler is attached after Show, and a click calls ItemClicked.
                dialog.Show();
                modeList.ItemClick += ItemClicked;
            }
        }
        /// <summary>
        /// Maps the clicked row back to a product by article number and opens its information
        /// screen. With duplicate numbers, for example two products both numbered A1, either row
        /// opens the first one in _products.
        /// </summary>
        private void ItemClicked(object sender, AdapterView.ItemClickEventArgs e)
        {
            var item = items[e.Position];
            var product = new ProductInfoModel();

            // Looking up by ProdNo instead of by position means the chosen product depends on the
            // article number, not on list order.
            product = _products.Where(x => x.ProdNo == item.Item1).FirstOrDefault();
            Intent intent = new Intent(this, typeof(Activities.ArticleInformation));
            intent.PutExtra("Product", product);
            intent.PutExtra("Application", "Logistik");
            StartActivity(intent);
            // The chooser is closed after the next activity is started.
            dialog.Dismiss();
        }
        #endregion
        #region BackgroundWorkerMethods
        /// <summary>
        /// Starts the update check on a new background worker that replaces the shared field. The
        /// result comes back through RunWorkerCompleted. Errors while starting are only logged.
        /// </summary>
        private void BackgroundWorkerCheckForUpdates()
        {
            try
            {
                if (backgroundWorkerUpdate != null)
                {
                    backgroundWorkerUpdate = null;
                }
                backgroundWorkerUpdate = new BackgroundWorker();
                backgroundWorkerUpdate.WorkerSupportsCancellation = true;
                backgroundWorkerUpdate.DoWork += BackgroundCheckForUpdates_DoWork;
                backgroundWorkerUpdate.RunWorkerCompleted += BackgroundCheckForUpdates_RunWorkerCompleted;
                backgroundWorkerUpdate.RunWorkerAsync();
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("GetUpdatesBackgroundWorkerEX", e.Message);
            }
        }
        /// <summary>
        /// Any UpdateModel result, meaning the check returned a model, opens the update prompt on
        /// the UI thread. A null result, from a failed check, releases the worker instead.
        /// </summary>
        void BackgroundCheckForUpdates_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The is test is false for null, so a failed check never shows the prompt.
            if (e.Result is UpdateModel)
            {
                RunOnUiThread(() =>
                {
                    CreateUpdateDialog();
                });
            }
            else
            {
                backgroundWorkerUpdate.CancelAsync();
                backgroundWorkerUpdate = null;
            }
        }
        /// <summary>
        /// Blocks the worker thread on the async check with Wait, so the result is set before
        /// RunWorkerCompleted fires. Failures are logged and leave the result null.
        /// </summary>
        void BackgroundCheckForUpdates_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Task.Run(async () =>
                {
                    var update = await CheckForUpdates();
                    e.Result = update;
                }).Wait();
            }
            catch (Exception e1)
            {
                Android.Util.Log.Error("BackgroundWorkerUpdates exception", e1.Message);
            }
        }
        #endregion
        #region UpdateMethods

        /// <summary>
        /// based on user input dialog to poplate view
        /// </summary>
        /// <param name="modeList"></param>
        private void CreateDialog(ListView modeList)
        {
            // Builds the article chooser as an alert dialog around the given list and stores it in
            // the shared dialog field. Any earlier dialog held there is dropped without being
            // dismissed.
            if (dialog != null)
            {
                dialog = null;
            }
            dialog = new Dialog(this);
            AlertDialog.Builder aBuilder = new AlertDialog.Builder(this);
            aBuilder.SetTitle("Välj artikel");
            aBuilder.SetView(modeList);
            // The builder's dialog replaces the plain Dialog created above; only this one is ever
            // shown.
            dialog = aBuilder.Create();
        }
        /// <summary>
        /// Check for latest version and version code on the server
        /// </summary>
        /// <returns>the update info, or null when the check failed</returns>
        private async Task<UpdateModel> CheckForUpdates()
        {
            try
            {
                // The model is also kept in umodel, which the download step later passes to
                // UpdateController.Update. The check therefore has to complete before a download
                // starts.
                umodel = await UpdateController.CheckForUpdate();
                return umodel;
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("CheckForUpdates", e.Message);
            }
            // Reached only when the check threw; callers treat null as no update.
            return null;
        }

        /// <summary>
        /// Show update dialog
        /// </summary>
        private void CreateUpdateDialog()
        {
            // Asks the user whether to download the update. The prompt is stored in the shared
            // dialog field, so later chooser dialogs replace it there.
            AlertDialog.Builder aBuilder = new AlertDialog.Builder(this);
            aBuilder.SetTitle("Bekräfta");
            aBuilder.SetMessage("Uppdatering finns, hämta nu?");
            aBuilder.SetPositiveButton("Ja", PositiveButtonClicked);
            aBuilder.SetNegativeButton("Nej, tack", NegativeButtonClicked);
            dialog = aBuilder.Create();
            dialog.Show();
        }
        /// <summary>
        /// Accepting shows a download progress dialog, closes the prompt, and starts the download
        /// worker. The progress dialog is assigned directly, not through StartProgressDialog, so it
        /// has no back-key handler.
        /// </summary>
        private void PositiveButtonClicked(object sender, DialogClickEventArgs e)
        {
            try
            {
                RunOnUiThread(() =>
                {
                    progressDialog = ProgressDialog.Show(this, "Vänligen vänta", "Hämtar ny version från servern...", true);
                    if (dialog != null)
                    {
                        dialog.Dismiss();
                    }
                });

                // The download worker starts right away and does not wait for the progress dialog
                // posted above to appear.
                DownloadAndupdateApkBackground();
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("UppdatingError", ex.Message);
                Toast.MakeText(this, ex.Message, ToastLength.Long).Show();
            }
        }
        /// <summary>
        /// Declining only closes the prompt; no download worker is created.
        /// </summary>
        private void NegativeButtonClicked(object sender, DialogClickEventArgs e)
        {

            if (dialog != null)
            {
                dialog.Dismiss();
            }
        }

        // Updates worker
        private void DownloadAndupdateApkBackground()
        {
            // Replaces the shared worker with one that downloads and applies the update using the
            // model saved by CheckForUpdates.
            if (backgroundWorkerUpdate != null)
            {
                backgroundWorkerUpdate = null;
            }
            backgroundWorkerUpdate = new BackgroundWorker();
            backgroundWorkerUpdate.WorkerSupportsCancellation = true;
            backgroundWorkerUpdate.DoWork += DownloadAndUpdateApk_DoWork;
            backgroundWorkerUpdate.RunWorkerCompleted += DownloadAndUpdateApk_RunWorkerCompleted;
            backgroundWorkerUpdate.RunWorkerAsync();
        }
        /// <summary>
        /// Closes the download progress dialog and shows the value of ApplicationController.LastMd5
        /// in a toast. This runs whether or not the update succeeded.
        /// </summary>
        void DownloadAndUpdateApk_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (progressDialog != null)
            {
                RunOnUiThread(() =>
                {
                    progressDialog.Dismiss();
                    Toast.MakeText(this, ApplicationController.LastMd5, ToastLength.Long).Show();
                });
            }
        }
        /// <summary>
        /// Waits on the update task so the worker completes only after the update call has
        /// finished. Errors, wrapped by Wait, are logged and not rethrown.
        /// </summary>
        void DownloadAndUpdateApk_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Task.Run(() => { return UpdateController.Update(umodel, this); }).Wait();
            }
            catch (Exception e1)
            {
                Android.Util.Log.Error("DownloadAndUpdateAPK", e1.Message);
            }
        }
        #endregion
        #region LoggingMethods
        /// <summary>
        /// check Logging status, gets settings from the server when missing and
        /// starts the login form when logging in is required
        /// </summary>
        /// <returns> 1 settings ready without login - -1 otherwise </returns>
        private async Task<int> VerifySettingsAndLoggingStatus()
        {


            // Only acts when the order-online app status is on; otherwise it falls straight
            // through to return -1.
            try
            {
                // Reading ServerGeneralSettings while it is null throws here; the catch logs it
                // and the method returns -1.
                if (Globals.Instance.ServerGeneralSettings.OrderOnlineAppStatus)
                {
                    // Get user if already logged into OO4
                    UserData user = Logistik.Controllers.SQLiteController.GetLoggedInUser();

                    // If no settings Get Settings from Order online service
                    if (OOApplication.OOApplicationData.Instance.SettingsOO4 != null &&
                        OOApplication.OOApplicationData.Instance.SettingsOO4.hasData)
                    {

                        //if login is required check if allready got user if not -> login form
                        if (OOApplication.OOApplicationData.Instance.SettingsOO4.REQUIRE_LOGON == 1 &&
                            !OOApplication.OOApplicationData.Instance.SettingsOO4.LogIn_Done)
                        {
                            Intent intent = new Intent(this, typeof(Logistik.Activities.Login));
                            if (user == null)
                            {
                                intent.PutExtra("LoggedUser", "");
                                StartActivity(intent);
                                Finish();
                            }
                            else
                            {
                                string json = JsonConvert.SerializeObject(user);
                                intent.PutExtra("LoggedUser", json);
                                StartActivity(intent);
                                Finish();
                            }

                        }
                        else
                        {
                            // Returning here skips the register loading at the end, so with cached
                            // settings and no login required, registers are not loaded by this
                            // method.
                            return 1;
                        }

                    }
                    else
                    {
                        // GET SETTINGS OO4
                        try
                        {
                            // No usable settings are cached, so they are fetched from the active
                            // server while a progress dialog is shown.
                            RunOnUiThread(() =>
                            {
                                //Progressdialog
                                this.StartProgressDialog("Hämtar inställningar från tjänsten...");

                            });

                            //Get server 
                            SettingsServerModel activeServer = Helpers.ServiceHelper.GetActiveOO4Server();

                            // The download is wrapped in Task.Run so the settings request runs on
                            // a pool thread.
                            Logistik.Models.OrderEntry.SettingsModel settings = await Task.Run(() => { return ApplicationController.UpdateSettingsOO4(activeServer.AccessKey); });

                            DismissProgressDialog();
                            // A null result skips both the login check and the early return, so
                            // control goes on to register loading and then returns -1.
                            if (settings != null)
                            {
                                this.RunOnUiThread(() =>
                                {
                                    this.progressDialog.SetMessage("Ok...");
                                });

                                // This mirrors the cached-settings branch but only checks
                                // REQUIRE_LOGON, because freshly fetched settings cannot have a
                                // completed login.
                                if (settings.REQUIRE_LOGON == 1)
                                {
                                    Intent intent = new Intent(this, typeof(Logistik.Activities.Login));
                                    if (user == null)
                                    {
                                        intent.PutExtra("LoggedUser", "");
                                        StartActivity(intent);
                                        Finish();
                                    }
                                    else
                                    {
                                        string json = JsonConvert.SerializeObject(user);
                                        intent.PutExtra("LoggedUser", json);
                                        StartActivity(intent);
                                        Finish();
                                    }
                                }
                                else
                                {
                                    // The finally block below still runs on this return, so the
                                    // progress dialog is dismissed.
                                    return 1;
                                }
                            }


                        }
                        catch (Exception ex)
                        {
                            // A failed fetch is only reported as a toast; the method goes on to
                            // register loading and returns -1.
                            this.RunOnUiThread(() =>
                            {
                                Toast.MakeText(Application.Context, "Inställningar misslyckades, " + ex.Message, ToastLength.Short).Show();

                            });
                        }
                        finally
                        {
                            this.RunOnUiThread(() =>
                            {
                                DismissProgressDialog();
                            });
                        }
                    }
                    // Register loading starts in the background without waiting, and only when
                    // delivery methods are missing.
                    if (OOApplication.OOApplicationData.Instance.OOWayOfDelivery == null || OOApplication.OOApplicationData.Instance.OOWayOfDelivery.Count == 0)
                    {
                        var load = Task.Run(() => { return ApplicationController.PopulateRegisters(); });
                    }
                }
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("verifyLoggingStatus", e.Message);
            }
            // -1 covers every outcome except settings that are ready without login: app status
            // off, login started, settings missing after a fetch, or an error.
            return -1;
        }

        #endregion
    }
}
