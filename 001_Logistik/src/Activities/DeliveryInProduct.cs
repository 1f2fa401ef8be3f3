/*
 * Lets the user record an incoming delivery of one product. The screen is filled from the products
 * and scanner buffer passed in the starting intent, adjusted by further scans, and sent to the
 * server on save. OnCreate binds the views, reads the product list and the JSON scanner buffer,
 * and either fills the fields or shows an article chooser; it then loads the project and
 * profit-centre spinners. OnResume seeds the quantity once from the buffered barcode, and each
 * later scan adds to the quantity field while the buffer's quantity item is kept in step with it.
 * Saving builds a model from the fields, posts it, keeps a local copy on success, and stores the
 * chosen project, profit centre and comment in shared preferences.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using ZXing;
using Logistik.Models;
using Logistik.Helpers;
using Logistik.Barcode;
using Logistik.Adapters;
using System.Globalization;
using Logistik.WS;
using Logistik.Controllers;
using Newtonsoft.Json;
using SE.DPAB.ScannerLib;


namespace Logistik.Activities
{
    /// <summary>
    /// Locked to portrait. Scans reach this screen through the OnBarcode event inherited from
    /// BarcodeActivity, which OnCreate subscribes to.
    /// </summary>
    [Activity(Label = "Inleverans", ScreenOrientation = ScreenOrientation.Portrait)]
    public class DeliveryInProduct : BarcodeActivity
    {
        private TextView artNo;
        private TextView artName;
        private TextView artUnit;
        private TextView artComment;
        private TextView artAccount;
        private EditText datumEditText;
        private EditText artPrice;
        private EditText artQuantity;
        private EditText artShipping;
        private Spinner artProject;
        private Spinner reseh;

        /// <summary>
        /// Last date picked in the date dialog; the text field, not this value, is what gets
        /// reported.
        /// </summary>
        private DateTime _date;

        /// <summary>
        /// Products handed over in the intent; with more than one, the user picks one from a
        /// dialog, and the pick is looked up here by ProdNo.
        /// </summary>
        private List<ProductDeliveryModel> products;
        /// <summary>
        /// Rows for the chooser list as (ProdNo, ProdName, empty string); ItemClicked indexes it by
        /// list position, so its order must match the adapter's.
        /// </summary>
        private List<System.Tuple<string, string, string>> items;
        private Dialog dialog;
        /// <summary>
        /// Rebuilt from the screen fields on every save attempt and, on success, also written to
        /// the local database.
        /// </summary>
        private ProductDeliveryModel productToReport;
        /// <summary>
        /// The article currently on screen. It is set directly when exactly one product was passed,
        /// or when the user picks from the chooser, and it stays null until then. The GS1 quantity
        /// rules receive it.
        /// </summary>
        private ProductDeliveryModel currentProd;

        /// <summary>
        /// Deserialized from the "ScannerBuffer" intent extra. Its BCType chooses how scans are
        /// handled, its OriginalBarcode is what new scans are compared with, and its QUANTITY item
        /// is overwritten whenever the quantity grows.
        /// </summary>
        private ScannerBuffer scannerBuffer;
        private SE.DPAB.ScannerLib.EANParser ep;
        /// <summary>
        /// Filled as the out argument of AiParserVerifyBarcode and read afterwards by
        /// GS1_VerifyExisting_ScannerBuffer and VerifyBCType, so a successful verify call must come
        /// before the read.
        /// </summary>
        private SE.DPAB.ScannerLib.AiParser ai;
        private Dialog myDialog;

        /// <summary>
        /// Loaded from preferences in OnCreate. They decide both whether saved values are restored
        /// into the form and whether new values are written back in StoreValuesTilNextTime.
        /// </summary>
        bool _rememberProject;
        bool _rememberProfitCentre;
        bool _rememberComments;
        /// <summary>
        /// Set after the first OnResume, so later resumes (for example after returning from the
        /// settings or article-info screens) do not overwrite a quantity the user has changed.
        /// </summary>
        bool _bcTypeVerified;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            RequestWindowFeature(WindowFeatures.IndeterminateProgress);

            ISharedPreferences _prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            
            // Project and profit centre are remembered unless the user turned this off; comments
            // are remembered only if the user turned that on.
            _rememberProject = _prefs.GetBoolean("ManualDeliveryIn_RememberProject", true);
            _rememberProfitCentre = _prefs.GetBoolean("ManualDeliveryIn_RememberProfitCentre", true);
            _rememberComments = _prefs.GetBoolean("ManualDeliveryIn_RememberComments", false);

            SetContentView(Resource.Layout.manual_delivery_in_main);

            ActionBar.NavigationMode = ActionBarNavigationMode.Standard;
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            //Reference to our controls

            Button saveBtn = FindViewById<Button>(Resource.Id.SaveDeliveryArticleBtn);
            Button cancelBtn = FindViewById<Button>(Resource.Id.CancelDeliveryArticleBtn);
            artNo = FindViewById<TextView>(Resource.Id.ArtNoDeliveryTextViewFalt);
            artName = FindViewById<TextView>(Resource.Id.ArtNameDeliveryTextViewFalt);
            artPrice = FindViewById<EditText>(Resource.Id.ArtPriceDeliveryTextViewFalt);
            artUnit = FindViewById<TextView>(Resource.Id.ArtUnitDeliveryTextViewFalt);
            artQuantity = FindViewById<EditText>(Resource.Id.ArtQuantityDeliveryTextViewFalt);
            artShipping = FindViewById<EditText>(Resource.Id.ArtShippingDeliveryTextViewFalt);
            artComment = FindViewById<EditText>(Resource.Id.ArtCommentDeliveryTextViewFalt);
            artAccount = FindViewById<EditText>(Resource.Id.ArtAccountDeliveryTextViewFalt);
            artProject = FindViewById<Spinner>(Resource.Id.AddArticleProjectSpinner);
            reseh = FindViewById<Spinner>(Resource.Id.ResehDeliveryTextViewFalt);
            datumEditText = FindViewById<EditText>(Resource.Id.ArtDateDeliveryTextViewFalt);

            datumEditText.ClearFocus();
            // The date starts as today in yyyy-MM-dd, the same format HandleDateSet writes, and is
            // sent to the server as text.
            datumEditText.Text = DateTime.Now.ToString("yyyy-MM-dd");

            datumEditText.Click += new EventHandler(datumEditText_Click);
            datumEditText.FocusChange += new EventHandler<View.FocusChangeEventArgs>(datumEditText_FocusChange);

            //Reference to our events
            saveBtn.Click += SaveBtn_Click;
            cancelBtn.Click += CancelBtn_Click;

            this.OnBarcode += new OnBarcodeHandler(DeliveryInProduct_OnBarcode);

            products = new List<ProductDeliveryModel>();
            // Reads the parcelable list that the calling screen must have put in the intent; a
            // missing extra makes this call throw inside OnCreate.
            products = this.Intent.GetParcelableArrayListExtra("ProductsDelivery").Cast<ProductDeliveryModel>().ToList();

            scannerBuffer = JsonConvert.DeserializeObject<ScannerBuffer>(this.Intent.GetStringExtra("ScannerBuffer"));

            // The product fields are filled before the spinners, and the stored comment is
            // restored last, into the comment field only.
            PopulateView(products);
            PopulateSpinner(_prefs);

            PopulatecommentFieldFromHistory(_prefs);
        }

        void PopulatecommentFieldFromHistory(ISharedPreferences prefs)
        {
            // Only a non-blank stored comment is copied in, so an empty or whitespace comment from
            // last time leaves the field as the layout has it.
            if (_rememberComments)
            {
                string lastComment = prefs.GetString("ManualDeliveryIn_LastComment", string.Empty);

                if (!string.IsNullOrWhiteSpace(lastComment))
                {
                    RunOnUiThread(() => { artComment.Text = lastComment; });
                }
            }
        }

        private void DeliveryInProduct_OnBarcode(object sender, BarcodeEventArgs e)
        {
            try
            {
                // The switch is on the type of the barcode that opened this screen, not on the new
                // scan. A scan is therefore accepted only if it fits the format of the original
                // code.
                if (scannerBuffer != null)
                {
                    switch (scannerBuffer.BCType)
                    {
                        case BCType.GS1:
                            // A scan that does not parse as GS1 is ignored without any message.
                            if (BarcodeHelper.AiParserVerifyBarcode(e, out ai))
                            {
                                GS1_VerifyExisting_ScannerBuffer(e, scannerBuffer);
                            }
                            break;
                        case BCType.EAN_WEIGHT:
                            // Under EAN_WEIGHT, a parsed weight code adds its weight, while any
                            // other parsed EAN falls back to the +1 path that needs an exact match
                            // with the buffered code.
                            if (BarcodeHelper.EANParserVerifyBarcode(e.Barcode, out ep))
                            {
                                SE.DPAB.ScannerLib.EanBarcode eanScannedNow = ep.GetBarcode(e.Barcode);
                                if (eanScannedNow.TypeOfBarcode == SE.DPAB.ScannerLib.EanBarcode.BarcodeType.Weight)
                                {
                                    EANP_VerifyAndPopulateView(e, eanScannedNow);
                                    break;
                                }
                                SimpleBarcode_IncreaseQuantity(e);
                                break;
                            }
                            RunOnUiThread(() => {
                                Toast.MakeText(this, "Det är inte samma streckkod typ som är på artikeln", ToastLength.Short).Show(); });
                            break;
                        default:
                            //Ordinary barcodes that increases quantity by 1 for every new input of the SAME barcode.
                            SimpleBarcode_IncreaseQuantity(e);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from parsing or from the quantity helpers ends here as a toast,
                // and the quantity field is left unchanged.
                RunOnUiThread(() => { Toast.MakeText(this, "Misslyckades att uppdatera antal: " + ex.Message, ToastLength.Short).Show(); });
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (!_bcTypeVerified)
            {
                VerifyBCType(scannerBuffer);
                _bcTypeVerified = true;
            }
        }

        public override void OnBackPressed()
        {
            // Back, and the action-bar Home button through OnOptionsItemSelected, ask for
            // confirmation instead of closing; the Cancel button closes without asking.
            CreateInfoDialog();
        }

        private void CreateInfoDialog()
        {
            myDialog = new Dialog(this);
            Android.App.AlertDialog.Builder builder1 = new Android.App.AlertDialog.Builder(this);
            builder1.SetTitle("Info");
            builder1.SetMessage("Vill du lämna aktiviteten?");
            // The positive button keeps the screen open and the negative button finishes it.
            builder1.SetPositiveButton("Stanna kvar", StayOnThisActivity);
            builder1.SetNegativeButton("Lämna", LeaveThisActivity);
            myDialog = builder1.Create();
            myDialog.Show();
        }

        void StayOnThisActivity(object sender, DialogClickEventArgs e)
        {
            myDialog.Dismiss();
        }

        void LeaveThisActivity(object sender, DialogClickEventArgs e)
        {
            if (myDialog != null) { myDialog.Dismiss(); }
            this.Finish();
        }

        private void PopulateSpinner(ISharedPreferences _prefs)
        {
            // Stored values are project and profit-centre codes, upper-cased here and matched
            // against upper-cased codes below, so the lookup ignores case.
            string defproj = (_prefs.GetString("ManualDeliveryIn_LastProject", string.Empty) ?? string.Empty).ToUpper();
            string defprofit = (_prefs.GetString("ManualDeliveryIn_LastProfitCentre", string.Empty) ?? string.Empty).ToUpper();
            
            //FALT
            if (Globals.Instance.ServerGeneralSettings.ListProjects.Count > 0)
            {
                List<string> array_spinner = new List<string>();
                var items = Globals.Instance.ServerGeneralSettings.ListProjects;
                
                if (items != null)
                {
                    // A leading blank entry lets the user choose no project. Because that entry is
                    // there, IndexOf on the name already gives the right spinner position: with
                    // projects B and A, the list is blank, A, B, and A sits at position 1.
                    array_spinner.Add(string.Empty);
                    // Projects are sorted by name, unlike profit centres below, which keep server
                    // order.
                    array_spinner.AddRange(items.Select(q => q.Name).OrderBy(q => q).ToArray());
                }
                
                ArrayAdapter<string> adapter = new ArrayAdapter<string>(this, Resource.Layout.spinner_item, array_spinner.ToArray());

                adapter.SetDropDownViewResource(Resource.Layout.spinner_dropdown_item);
                artProject.Adapter = adapter;

                if (_rememberProject)
                {
                    var tp = items.Where(q => (q.Code ?? string.Empty).ToUpper() == defproj).FirstOrDefault();

                    if (tp != null)
                    {
                        // The spinner shows names, but the stored value is a code, so the code is
                        // mapped to a project and then to its name's position. With duplicate
                        // names, the first position is used.
                        artProject.SetSelection(array_spinner.IndexOf(tp.Name));
                    }
                }
            }

            //RESEH
            if (Globals.Instance.ServerGeneralSettings.ListProfitCenter.Count > 0)
            {
                List<string> array_spinner = new List<string>();
                var items = Globals.Instance.ServerGeneralSettings.ListProfitCenter.ToList();
                
                if (items != null)
                {
                    array_spinner.Add(string.Empty);
                    array_spinner.AddRange(items.Select(q => q.Name));
                }
                
                ArrayAdapter<string> adapter = new ArrayAdapter<string>(this, Resource.Layout.spinner_item, array_spinner.ToArray());

                adapter.SetDropDownViewResource(Resource.Layout.spinner_dropdown_item);
                
                reseh.Adapter = adapter;

                if (_rememberProfitCentre)
                {
                    SetDefaultProfitCentreSpinner(defprofit, array_spinner, items);
                }
            }
        }

        private void SetDefaultProfitCentreSpinner(string defprofit, List<string> array_spinner1, List<TProfitCentre> items1)
        {
            // A stored empty code matches only an item whose Code is null or empty; otherwise no
            // selection is made and the spinner stays on its first, blank entry.
            var tp = items1.Where(q => (q.Code ?? string.Empty).ToUpper() == defprofit).FirstOrDefault();

            if (tp != null)
            {
                reseh.SetSelection(array_spinner1.IndexOf(tp.Name));
            }
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            this.Finish();
        }

        private async void SaveBtn_Click(object sender, EventArgs e)
        {
            // ReportToGalbemexDeliveryIn catches its own exceptions, so the values below are
            // stored whether the report succeeded, failed or was refused for lack of quantity.
            await ReportToGalbemexDeliveryIn();

            StoreValuesTilNextTime();
        }

        void StoreValuesTilNextTime()
        {
            string projectId = string.Empty;
            string profitCentreId = string.Empty;

            if (artProject.SelectedItem != null && !string.IsNullOrEmpty(artProject.SelectedItem.ToString()))
            {
                string _txtValue = artProject.SelectedItem.ToString();
                // Spinner text is a name, so the code is found by exact name match; FirstOrDefault
                // returns null when none matches, which the ?? below turns into an empty string.
                projectId = Globals.Instance.ServerGeneralSettings.ListProjects.Where(x => x.Name == _txtValue)
                                                                               .Select(x => x.Code)
                                                                               .FirstOrDefault();
            }

            if (reseh.SelectedItem != null && !string.IsNullOrEmpty(reseh.SelectedItem.ToString()))
            {
                string _txtValue = reseh.SelectedItem.ToString();
                profitCentreId = Globals.Instance.ServerGeneralSettings.ListProfitCenter.Where(x => x.Name == _txtValue)
                                                                                        .Select(x => x.Code)
                                                                                        .FirstOrDefault();
            }

            string comment = artComment.Text ?? string.Empty;

            ISharedPreferencesEditor _editor = PreferenceManager.GetDefaultSharedPreferences(this).Edit();
            if (_rememberProject)
            {
                _editor.PutString("ManualDeliveryIn_LastProject", projectId ?? string.Empty);
            }
            if (_rememberProfitCentre)
            {
                _editor.PutString("ManualDeliveryIn_LastProfitCentre", profitCentreId ?? string.Empty);
            }
            if (_rememberComments)
            {
                _editor.PutString("ManualDeliveryIn_LastComment", comment ?? string.Empty);
            }
            // Commit writes synchronously, so the values are on disk before this handler returns.
            _editor.Commit();
        }

        private async Task ReportToGalbemexDeliveryIn()
        {
            try
            {
                string _txtValue = string.Empty;

                string projektID = string.Empty;

                string resenhID = string.Empty;

                // Only an empty quantity is refused here; text that does not convert is left to
                // SVCultureInvaraint.ConvertToDouble.
                if (!string.IsNullOrEmpty(artQuantity.Text))
                {
                    if (artProject.SelectedItem != null && !string.IsNullOrEmpty(artProject.SelectedItem.ToString()))
                    {
                        _txtValue = artProject.SelectedItem.ToString();
                        projektID = Globals.Instance.ServerGeneralSettings.ListProjects.Where(x => x.Name == _txtValue)
                                                                                       .Select(x => x.Code)
                                                                                       .FirstOrDefault();
                    }

                    if (reseh.SelectedItem != null && !string.IsNullOrEmpty(reseh.SelectedItem.ToString()))
                    {
                        _txtValue = reseh.SelectedItem.ToString();
                        resenhID = Globals.Instance.ServerGeneralSettings.ListProfitCenter.Where(x => x.Name == _txtValue)
                                                                                          .Select(x => x.Code)
                                                                                          .FirstOrDefault();
                    }

                    // The report is built from what is on screen, not from currentProd, so edits
                    // to any field are included. Project and profit centre carry codes, or empty
                    // strings when nothing matches.
                    productToReport = new ProductDeliveryModel();
                    productToReport.ProdNo = artNo.Text;
                    productToReport.ProdName = artName.Text;
                    productToReport.DateDelivery = datumEditText.Text;
                    productToReport.Unit = artUnit.Text;
                    productToReport.Quantity = SVCultureInvaraint.ConvertToDouble(artQuantity.Text);
                    productToReport.Price = SVCultureInvaraint.ConvertToDouble(artPrice.Text);
                    productToReport.ShippingPrice = SVCultureInvaraint.ConvertToDouble(artShipping.Text); ;
                    productToReport.Comment = artComment.Text;
                    productToReport.Account = artAccount.Text;
                    productToReport.Resenh = resenhID;
                    productToReport.Project = projektID;

                    ApplicationController controller = new ApplicationController();
                    var response = await InOutHelper.ReportDeliveryIn(productToReport);

                    this.RunOnUiThread(() =>
                    {
                        // A State of 0 counts as success: only then is the delivery saved locally
                        // and the screen closed. Any other state keeps the form open with the
                        // server's message.
                        if (response.State == 0)
                        {
                            Toast.MakeText(this, "Inleverans OK", ToastLength.Long).Show();

                            SQLiteController.ReportDeliveryInSQLite(productToReport);

                            this.Finish();
                        }
                        else
                        {
                            Toast.MakeText(this, string.Format("Inleverans misslyckades: \r\n{0} ", response.ErrorMessage), ToastLength.Short).Show();
                        }
                    });
                }
                else
                {
                    this.RunOnUiThread(() =>
                    {
                        Toast.MakeText(this, "Inget antal har angivits.", ToastLength.Short).Show();
                    });
                }
            }
            catch (Exception ex)
            {
                this.RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "Misslyckades:\r\n" + ex.Message, ToastLength.Short).Show();
                    Android.Util.Log.Error("ReportDeliveryInEx", ex.Message);
                });
            }
        } //end method

        private void PopulateView(List<ProductDeliveryModel> products)
        {
            // With an empty list nothing is filled and currentProd stays null.
            if (products.Count > 0)
            {
                items = new List<System.Tuple<string, string, string>>();
                ListView modeList = new ListView(this);

                // Several products open the chooser; the dialog's cancel handler closes the whole
                // activity, so the user must pick one to go on.
                if (products.Count > 1)
                {
                    foreach (ProductDeliveryModel p in products)
                    {
                        items.Add(new System.Tuple<string, string, string>(p.ProdNo, p.ProdName, string.Empty));
                    }

                    if (modeList.Adapter == null)
                    {
                        modeList.Adapter = new InventoryAdapter(this, items);
                    }
                    else
                    {
                        (modeList.Adapter as Adapters.InventoryAdapter).DataSource = items;
                    }

                    RunOnUiThread(() =>
                    {
                        CreateDialog(modeList);
                    });

                    // The click handler is added after the dialog is shown. That is fine because
                    // the handler only runs on a later user tap.
                    modeList.ItemClick += new EventHandler<AdapterView.ItemClickEventArgs>(ItemClicked);
                }
                else
                {
                    // With exactly one product, the fields are filled at once and currentProd
                    // points at the passed-in object itself.
                    currentProd = products.FirstOrDefault();
                    artNo.Text = currentProd.ProdNo;
                    artName.Text = currentProd.ProdName;
                    // Price and shipping are written with SVCultureInvaraint so the reporting path
                    // can read them back with its matching ConvertToDouble.
                    artPrice.Text = SVCultureInvaraint.ToStringCultureInfo(currentProd.Price);
                    artShipping.Text = SVCultureInvaraint.ToStringCultureInfo(currentProd.ShippingPrice);
                    artUnit.Text = currentProd.Unit;
                }
            }
        }

        /// <summary>
        /// Adds the barcode value already existing in Scannerbuffer to the Quantity EditText
        /// </summary>
        /// <param name="scannerBuffer"></param>
        private void VerifyBCType(ScannerBuffer scannerBuffer)
        {
            if (scannerBuffer != null)
            {
                switch (scannerBuffer.BCType)
                {
                    case BCType.GS1:
                        // OnResume runs after OnCreate, so the first buffered GS1 code sets the
                        // starting quantity here. It runs only on the first resume, so later
                        // resumes keep the field as it stands.
                        if (BarcodeHelper.AiParserVerifyBarcode(new BarcodeEventArgs() { Barcode = scannerBuffer.OriginalBarcode, Symbology = string.Empty }, out ai))
                        {
                            AiCode code = ai.GetAiCode();
                            // The buffered code's AI data and the current product go through
                            // OrderHelper to give a starting quantity, which is stored back into
                            // the buffer. With several products, currentProd is still null at this
                            // point because the chooser has not been answered.
                            scannerBuffer.Items[DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo(OrderHelper.Set_GS1_Quantity_By_Settings(code, currentProd));
                        }
                        // If the buffered code does not parse, the field still gets whatever
                        // quantity the buffer already held.
                        artQuantity.Text = scannerBuffer.Items[DataType.QUANTITY].Value;
                        break;
                    case BCType.EAN_WEIGHT:
                        artQuantity.Text = scannerBuffer.Items[DataType.QUANTITY].Value;
                        break;
                    // For plain barcodes the quantity field starts as the layout leaves it; each
                    // matching scan then adds one.
                    default:
                        break;
                }
            }
        }

        private void ItemClicked(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The tapped position indexes items directly, which matches the adapter built from the
            // same list.
            System.Tuple<string, string, string> articleTupple = items[e.Position];

            artNo.Text = articleTupple.Item1;
            artName.Text = articleTupple.Item2;

            // The first product with this ProdNo is used, so duplicate numbers always resolve to
            // the earliest entry.
            ProductDeliveryModel article = products.Where(x => x.ProdNo == articleTupple.Item1).FirstOrDefault();

            artPrice.Text = article.Price.ToString();
            artShipping.Text = article.ShippingPrice.ToString();
            artUnit.Text = article.Unit;
            // A new model is built from the fields just filled, together with the current date,
            // quantity, comment and account text. Project and profit centre are not set on it.
            currentProd = new ProductDeliveryModel();
            currentProd.ProdNo = artNo.Text;
            currentProd.ProdName = artName.Text;
            currentProd.DateDelivery = datumEditText.Text;
            currentProd.Unit = artUnit.Text;
            currentProd.Quantity = SVCultureInvaraint.ConvertToDouble(artQuantity.Text);
            currentProd.Price = SVCultureInvaraint.ConvertToDouble(artPrice.Text);
            currentProd.ShippingPrice = SVCultureInvaraint.ConvertToDouble(artShipping.Text);
            currentProd.Comment = artComment.Text;
            currentProd.Account = artAccount.Text;

            // Dismissing directly does not raise the dialog's cancel event, so the activity stays
            // open.
            dialog.Dismiss();
        }

        private void CreateDialog(ListView modeList)
        {
            if (dialog is Dialog)
                dialog = null;

            dialog = new Dialog(this);
            Android.App.AlertDialog.Builder builder1 = new Android.App.AlertDialog.Builder(this);
            builder1.SetTitle("Välj artikel");
            builder1.SetView(modeList);
            dialog = builder1.Create();
            // Cancelling by back or by touching outside finishes the activity as well as the
            // dialog.
            dialog.CancelEvent += (sender, evt) =>
            {
                dialog.Dismiss();
                this.Finish();
            };

            dialog.Show();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            base.OnCreateOptionsMenu(menu);
            this.MenuInflater.Inflate(Resource.Menu.action_menu, menu);

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Every item returns true, including unknown ids.
            base.OnOptionsItemSelected(item);
            int id = item.ItemId;

            switch (id)
            {
                case Resource.Id.menu_start:
                    Intent remainOnStart = new Intent(this, typeof(MainActivity));
                    StartActivity(remainOnStart);
                    break;
                case Resource.Id.menu_settings:
                    Intent settingsActivity = new Intent(this, typeof(UserSettings));
                    StartActivity(settingsActivity);
                    break;
                case Resource.Id.menu_article_info:
                    // Article lookup is awaited on a pool thread so the menu callback returns at
                    // once; failures are only logged inside ShowarticleInfo.
                    Task.Run(async () =>
                    {
                        await ShowarticleInfo();
                    });
                    break;
                // The action-bar Home button gets the same leave confirmation as the back key.
                case Android.Resource.Id.Home:
                    this.OnBackPressed();
                    break;
            }

            return true;
        }

        private void datumEditText_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            // Both gaining focus and clicking open the picker, so tapping an unfocused field can
            // trigger both handlers.
            if (e.HasFocus)
                ShowDialog(0);
        }

        private void datumEditText_Click(object sender, EventArgs e)
        {
            ShowDialog(0);
        }

        protected override Dialog OnCreateDialog(int id)
        {
            // The id is ignored, so every managed dialog here is the date picker. DatePickerDialog
            // months are zero-based, hence the minus one: in March this passes month 2.
            return new DatePickerDialog(this, HandleDateSet, DateTime.Now.Year, DateTime.Now.Month - 1, DateTime.Now.Day);
        }

        private void HandleDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            _date = e.Date;
            datumEditText.Text = _date.ToString("yyyy-MM-dd");
            // Moving focus to the price field lets the date field gain focus again later, which
            // reopens the picker.
            artPrice.RequestFocus();
        }

        private async Task ShowarticleInfo()
        {
            try
            {
                List<ProductInfoModel> items = new List<ProductInfoModel>();

                // The lookup is by exact article number from the field; the first hit, which may
                // be null when nothing is found, is passed as the "Product" extra.
                items = await ApplicationController.GetarticleFromGalbemexProductInfoModel(artNo.Text, this, TLogArtikelsokFalt.artnr_exakt);

                ProductInfoModel p = new ProductInfoModel();
                p = items.FirstOrDefault();

                Intent activity = new Intent(this, typeof(ArticleInformation));
                activity.PutExtra("Application", "Logistik");
                activity.PutExtra("Product", p);
                this.StartActivity(activity);
            }
            catch (Exception ie)
            {
                Android.Util.Log.Error("GetartInfoInleverans", ie.Message);
            }
        }

        private void SimpleBarcode_IncreaseQuantity(BarcodeEventArgs e)
        {
            //Barcode and buffer is equal, increment quantity
            if (scannerBuffer.OriginalBarcode == e.Barcode)
            {
                string quantity = IncreaseQuantityByOne();

                base.RunOnUiThread(() => { artQuantity.Text = quantity; });
            }
            else
            {
                base.RunOnUiThread(() => { Toast.MakeText(this, "Det är inte samma streckkod som är på artikeln", ToastLength.Short).Show(); });
            }
        }

        private void EANP_VerifyAndPopulateView(BarcodeEventArgs e, EanBarcode eanScannedNow)
        {
            // The buffered code must equal "20" followed by the scan's composite article number
            // and "00000": a composite number of 12345 requires the buffered code 201234500000.
            if (scannerBuffer.OriginalBarcode == "20" + eanScannedNow.CompositeArtno + "00000")
            {
                decimal barcodeQuantity = SVCultureInvaraint.ConvertToDecimalCultureInfo(artQuantity.Text);
                // The scan's weight is added to the current field value, and the buffer's quantity
                // is updated before the field so that both hold the same text. For example, 1.5 in
                // the field plus 0.75 scanned gives 2.25.
                barcodeQuantity = barcodeQuantity + Convert.ToDecimal(eanScannedNow.Quantity);
                scannerBuffer.Items[DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo(barcodeQuantity);
                this.RunOnUiThread(() => { artQuantity.Text = scannerBuffer.Items[DataType.QUANTITY].Value; });
            }
            else
            {
                this.RunOnUiThread(() => { Toast.MakeText(this, "Det är inte samma streckkod typ som är på artikeln", ToastLength.Short).Show(); });
            }
        }

        private void GS1_VerifyExisting_ScannerBuffer(BarcodeEventArgs e, ScannerBuffer scannerBuffer)
        {
            // Reads the AI code that the caller's AiParserVerifyBarcode call placed in the shared
            // ai field.
            AiCode code = ai.GetAiCode();
            decimal? quantity = OrderHelper.Set_GS1_Quantity_By_Settings(code, currentProd);
            SE.DPAB.ScannerLib.AiParser ai2 = null;

            // If the buffered original no longer parses as GS1, the scan is dropped without any
            // message.
            if (BarcodeHelper.AiParserVerifyBarcode(new BarcodeEventArgs { Barcode = scannerBuffer.OriginalBarcode }, out ai2))
            {
                if (!string.IsNullOrEmpty(code.GTIN))
                {
                    AiCode codeBuffert = ai2.GetAiCode();
                    if (code.GTIN != codeBuffert.GTIN)
                    {
                        // A GTIN mismatch is still accepted when the buffered original is exactly
                        // the scanned GTIN as plain text, so a screen opened from a bare GTIN
                        // accepts GS1 codes that carry the same GTIN.
                        if (scannerBuffer.OriginalBarcode != code.GTIN)
                        {
                            base.RunOnUiThread(() => { Toast.MakeText(this, "Det är inte samma GTIN som är på artikeln", ToastLength.Short).Show(); });
                            return;
                        }
                    }
                    if (quantity.HasValue)
                        quantity = PopulateViewWithQuantityGS1(scannerBuffer, quantity);
                }
                else
                {
                    // A scan without a GTIN skips the product check and only adds its quantity.
                    if (quantity.HasValue)
                        quantity = PopulateViewWithQuantityGS1(scannerBuffer, quantity);
                }
            }
        }

        private decimal? PopulateViewWithQuantityGS1(ScannerBuffer scannerBuffer, decimal? quantity)
        {
            // Nullable addition: the caller passes only quantities that have a value, so the sum
            // is the field value plus the scanned quantity. For example, 3 in the field plus 2
            // scanned gives 5.
            decimal? barcodeQuantity = SVCultureInvaraint.ConvertToDecimalCultureInfo(artQuantity.Text);
            quantity = quantity + barcodeQuantity;
            scannerBuffer.Items[DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo(quantity);
            base.RunOnUiThread(() => { artQuantity.Text = scannerBuffer.Items[DataType.QUANTITY].Value; });
            return quantity;
        }

        private string IncreaseQuantityByOne()
        {
            double quantityValue = 0;
            string quantity = artQuantity.Text;

            // Both separators are turned into the current culture's decimal separator before
            // parsing. Under a "." culture, "2,5" becomes "2.5", and the result is 3.5.
            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
            {
                quantity = quantity.Replace(",", ".");
            }
            else
            {
                quantity = quantity.Replace(".", ",");
            }

            // When parsing fails, TryParse leaves zero, so an empty or unreadable field becomes 1
            // after the increment.
            double.TryParse(quantity, out quantityValue);

            quantityValue++;

            // The result is formatted with the current culture, the same culture used for parsing
            // above.
            quantity = quantityValue.ToString();

            quantity.Replace(".", ",").Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

            return quantity;
        }

    } // End class

} //End namespace
