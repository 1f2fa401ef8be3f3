/*
 * Shows one product being delivered out so the user can complete and report it. The product list
 * and an optional scanner buffer arrive as intent extras. One product fills the article fields at
 * once, and several open a pick-list dialog first. Barcode scans raise the quantity field only
 * when they match the buffer's original barcode: by one for plain codes, or by the parsed amount
 * for weight EAN and GS1 codes. The buffer's quantity item is kept in step for those two types.
 * Saving builds a ProductDeliveryModel, reports it through ApplicationController, and stores the
 * chosen project, profit centre and comment in shared preferences when the matching remember flags
 * allow it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Views;
using Android.Util;
using Android.Widget;
using Logistik.Adapters;
using Logistik.Controllers;
using Logistik.Barcode;
using Logistik.Models;
using Newtonsoft.Json;
using SE.DPAB.ScannerLib;
using Logistik.Helpers;

namespace Logistik.Activities
{
    /// <summary>
    /// A portrait-locked activity built on BarcodeActivity, whose OnBarcode event delivers the
    /// scans handled below.
    /// </summary>
    [Activity(Label = "Utleverans", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class DeliveryOutProduct : BarcodeActivity
    {
        /// <summary>
        /// artComment and artAccount are declared as TextView, but OnCreate assigns them EditText
        /// instances from the layout.
        /// </summary>
        TextView artNo, artName, artUnit, artComment, artAccount;
        EditText datumEditText, artQuantity;
        DateTime _date;
        Spinner artProject, reseh;
        /// <summary>
        /// Holds the products received from the intent; ItemClicked looks up the picked product's
        /// unit here by ProdNo.
        /// </summary>
        List<ProductDeliveryModel> products;
        /// <summary>
        /// Backs the pick list with one tuple per product: number, name and an empty third value.
        /// ItemClicked indexes it by the clicked position, so its order must match the adapter's.
        /// </summary>
        List<Tuple<string, string, string>> items;
        Dialog dialog;
        /// <summary>
        /// productToReport is rebuilt on every save attempt. currentProd is the chosen product that
        /// OrderHelper.Set_GS1_Quantity_By_Settings receives, and it stays null until a single
        /// product is loaded or one is picked.
        /// </summary>
        ProductDeliveryModel productToReport,currentProd;
        /// <summary>
        /// Deserialized from the "ScannerBuffer" extra. While it is null, scans are ignored and
        /// resuming leaves the quantity field alone. Its OriginalBarcode is the reference each scan
        /// is compared with.
        /// </summary>
        ScannerBuffer scannerBuffer;
        /// <summary>
        /// ep and ai are filled as out parameters by the BarcodeHelper verify calls.
        /// GS1_VerifyExisting_ScannerBuffer reads ai, so the verify call must run just before it.
        /// </summary>
        EANParser ep;
        AiParser ai;
        /// <summary>
        /// Stays false until a GS1 scan has added to the quantity. While false, each resume
        /// recomputes the buffered quantity from the original barcode; once true, resume shows the
        /// accumulated value instead.
        /// </summary>
        bool gs1QuantityAccumulated;

        /// <summary>
        /// These three flags are read once in OnCreate, with defaults of true, true and false, and
        /// decide what is restored on open and saved after a report.
        /// </summary>
        bool _rememberProject;
        bool _rememberProfitCentre;
        bool _rememberComments;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.ActionBar);
            SetContentView(Resource.Layout.delivery_out_product);
            ActionBar.NavigationMode = ActionBarNavigationMode.Standard;
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            var prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            // The same preference keys are read here and written by StoreValuesTilNextTime, so the
            // names must stay identical in both places.
            _rememberProject = prefs.GetBoolean("ManualDeliveryOut_RememberProject", true);
            _rememberProfitCentre = prefs.GetBoolean("ManualDeliveryOut_RememberProfitCentre", true);
            _rememberComments = prefs.GetBoolean("ManualDeliveryOut_RememberComments", false);

            Button SaveBtn = FindViewById<Button>(Resource.Id.BtnSaveFromProjectMenu);
            Button CancelBtn = FindViewById<Button>(Resource.Id.BtnCancelFromProjectMenu);
            artNo = (TextView)FindViewById(Resource.Id.ArtNoEditText);
            artName = (TextView)FindViewById(Resource.Id.ArtNameEdittext);
            artUnit = (TextView)FindViewById(Resource.Id.ArtUnitEditText);
            artQuantity = (EditText)FindViewById(Resource.Id.ArtQuantityEditText);
            artComment = (EditText)FindViewById(Resource.Id.ArtCommentEditText);
            artAccount = (EditText)FindViewById(Resource.Id.ArtAccountEditText);
            datumEditText = FindViewById<EditText>(Resource.Id.Datum);
            artProject = FindViewById<Spinner>(Resource.Id.SpinnerProject);
            reseh = FindViewById<Spinner>(Resource.Id.SpinnerPC);

            // Defaults to today in yyyy-MM-dd, the same format HandleDateSet writes and the report
            // sends as DateDelivery.
            datumEditText.Text = DateTime.Now.ToString("yyyy-MM-dd");
            // Bind event handlers
            datumEditText.Click += this.datumEditText_Click;
            datumEditText.FocusChange += this.datumEditText_FocusChange;
            datumEditText.ClearFocus();
            SaveBtn.Click += this.SaveBtn_Click;
            CancelBtn.Click += this.CancelBtn_Click;
            // Scans arrive through the base class event; DeliveryOutProduct_OnBarcode decides how
            // each one changes the quantity.
            this.OnBarcode += DeliveryOutProduct_OnBarcode;

            products = new List<ProductDeliveryModel>();
            // The products must be loaded before PopulateView runs, because that call decides
            // between direct fill and the pick dialog.
            products = Intent.GetParcelableArrayListExtra("ProductsDelivery").Cast<ProductDeliveryModel>().ToList();
            // When the extra is absent, the pattern match fails and the buffer stays null, which
            // disables scan handling.
            scannerBuffer = Intent.GetStringExtra("ScannerBuffer") is string bufferJson ? JsonConvert.DeserializeObject<ScannerBuffer>(bufferJson) : null;
            PopulateView(products);
            PopulateSpinner(prefs);
            PopulatecommentFieldFromHistory(prefs);
        }

        protected override void OnResume()
        {
            // Runs before base.OnResume, so the quantity field is refilled from the buffer every
            // time the activity returns to the foreground, including right after OnCreate.
            VerifyBCType(scannerBuffer);
            base.OnResume();
        }

        private void PopulatecommentFieldFromHistory(ISharedPreferences prefs)
        {
            // The remembered comment is restored only when the remember flag is on. A saved value
            // that is empty or only whitespace leaves the field as the layout sets it.
            if (_rememberComments)
            {
                var lastComment = prefs.GetString("ManualDeliveryOut_LastComment", string.Empty);
                if (!string.IsNullOrWhiteSpace(lastComment))
                {
                    this.RunOnUiThread(() => { artComment.Text = lastComment; });
                }
            }
        }

        /// <summary>
        /// Dispatches each scan by the buffer's barcode type. A GS1 scan must parse as GS1, which
        /// also sets ai, before it is compared with the buffer. For EAN_WEIGHT, a weight barcode
        /// adds its weight, another parsed EAN counts as one unit, and an unparsable code only
        /// shows a toast. Any other type counts as one unit when it equals the original barcode.
        /// </summary>
        void DeliveryOutProduct_OnBarcode(object sender, BarcodeEventArgs e)
        {
            try
            {
                if (scannerBuffer != null)
                {
                    switch (scannerBuffer.BCType)
                    {
                        case BCType.GS1:
                            if (BarcodeHelper.AiParserVerifyBarcode(e, out ai))
                            {
                                GS1_VerifyExisting_ScannerBuffer(e, scannerBuffer);
                            }
                            break;
                        case BCType.EAN_WEIGHT:
                            if (BarcodeHelper.EANParserVerifyBarcode(e.Barcode, out ep))
                            {
                                var eanScannedNow = ep.GetBarcode(e.Barcode);
                                if (eanScannedNow.TypeOfBarcode == EanBarcode.BarcodeType.Weight)
                                {
                                    EANP_VerifyAndPopulateView(e, eanScannedNow);
                                }
                                else
                                {
                                    SimpleBarcode_IncreaseQuantity(e);
                                }
                            }
                            else
                            {
                                this.RunOnUiThread(() =>
                                {
                                    Toast.MakeText(this, "Det är inte samma streckkod typ som är på artikeln", ToastLength.Short).Show();
                                });
                            }
                            break;
                        default:
                            SimpleBarcode_IncreaseQuantity(e);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from parsing or updating are caught here, so a bad scan does not
                // leave the handler with an exception.
                Android.Widget.Toast.MakeText(this, "Misslyckades att uppdatera antal: " + ex.Message, Android.Widget.ToastLength.Short);
            }
        }

        /// <summary>
        /// Back asks for confirmation instead of finishing at once; the up arrow in the action bar
        /// is routed here as well.
        /// </summary>
        public override void OnBackPressed()
        {
            CreateInfoDialog();
        }

        /// <summary>
        /// Kept as a field so the two button handlers can dismiss the confirmation dialog they
        /// belong to.
        /// </summary>
        Dialog myDialog;

        void CreateInfoDialog()
        {
            myDialog = new Dialog(this);
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("Info");
            builder.SetMessage("Vill du lämna aktiviteten?");
            // The positive button keeps the user on this activity, and the negative button
            // dismisses the dialog and finishes the activity.
            builder.SetPositiveButton("Stanna kvar", new EventHandler<DialogClickEventArgs>(StayOnThisActivity));
            builder.SetNegativeButton("Lämna", new EventHandler<DialogClickEventArgs>(LeaveThisActivity));
            myDialog = builder.Create();
            myDialog.Show();
        }

        void StayOnThisActivity(object sender, DialogClickEventArgs e)
        {
            myDialog.Dismiss();
        }

        void LeaveThisActivity(object sender, DialogClickEventArgs e)
        {
            if (myDialog != null)
            {
                myDialog.Dismiss();
            }
            Finish();
        }

        /// <summary>
        /// Saved codes are uppercased and compared with each item's uppercased Code, but the
        /// spinners show names. For example, a saved "p12" becomes "P12", matches a project coded
        /// "P12" named "Alpha", and selects the position of "Alpha" in the list.
        /// </summary>
        private void PopulateSpinner(ISharedPreferences _prefs)
        {
            var defproj = (_prefs.GetString("ManualDeliveryOut_LastProject", string.Empty) ?? string.Empty).ToUpper();
            var defprofit = (_prefs.GetString("ManualDeliveryOut_LastProfitCentre", string.Empty) ?? string.Empty).ToUpper();

            #region NEW SERVER
            // Each spinner gets an adapter only when its server list is non-empty. Otherwise
            // SelectedItem stays null, and saving sends empty codes.
            if (Globals.Instance.ServerGeneralSettings.ListProjects.Count > 0)
            {
                List<string> array_spinner1 = new List<string>();
                List<TProject> projectlist = Globals.Instance.ServerGeneralSettings.ListProjects.ToList();
                if (projectlist != null)
                {
                    // The blank first entry lets "none" be chosen, and the names that follow are
                    // sorted, so position 0 always means no project.
                    array_spinner1.Add(string.Empty);
                    
                    array_spinner1.AddRange(projectlist.Select(q => q.Name).
                    OrderBy(q => q).ToArray());
                }

                var adapter1 = new ArrayAdapter<string>(this, Resource.Layout.spinner_item, array_spinner1.ToArray());
                adapter1.SetDropDownViewResource(Resource.Layout.spinner_dropdown_item);
                artProject.Adapter = adapter1;
                if (_rememberProject)
                {
                    var project = projectlist.Where(q => (q.Code ?? string.Empty).ToUpper() == defproj).FirstOrDefault();
                    if (project != null)
                    {
                        // IndexOf finds the first entry with this name, so when names repeat the
                        // first one is selected.
                        artProject.SetSelection(array_spinner1.IndexOf(project.Name));
                    }
                }
            }

            if (Globals.Instance.ServerGeneralSettings.ListProfitCenter.Count > 0)
            {
                List<string> array_spinner2 = new List<string>();
                List<TProfitCentre> items1 = Globals.Instance.ServerGeneralSettings.ListProfitCenter.ToList();

                if (items1 != null)
                {
                    array_spinner2.Add(string.Empty);
                    array_spinner2.AddRange(items1.Select(q => q.Name).
                     OrderBy(q => q).ToArray());
                }

                var adapter2 = new ArrayAdapter<string>(this, Resource.Layout.spinner_item, array_spinner2.ToArray());
                adapter2.SetDropDownViewResource(Resource.Layout.spinner_dropdown_item);
                reseh.Adapter = adapter2;
                if (_rememberProfitCentre)
                {
                    SetDefaultProfitCentreSpinner(defprofit, array_spinner2, items1);
                }

            }
            #endregion
        }

        /// <summary>
        /// Selects the profit centre whose uppercased Code equals defprofit; array_spinner1 here
        /// holds the profit centre names. With no match, the spinner keeps its first, blank entry.
        /// </summary>
        private void SetDefaultProfitCentreSpinner(string defprofit, List<string> array_spinner1, List<TProfitCentre> items1)
        {
            var profitcentre = items1.Where(q => (q.Code ?? string.Empty).ToUpper() == defprofit).FirstOrDefault();
            if (profitcentre != null)
            {
                reseh.SetSelection(array_spinner1.IndexOf(profitcentre.Name));
            }
        }

        /// <summary>
        /// Cancel finishes directly, without the confirmation that Back shows.
        /// </summary>
        void CancelBtn_Click(object sender, System.EventArgs e)
        {
            this.Finish();
        }

        /// <summary>
        /// The preferences are stored after the report attempt whether it succeeded or failed. On
        /// success, Finish has already been requested by then.
        /// </summary>
        async void SaveBtn_Click(object sender, System.EventArgs e)
        {
            await ReportToGalbemexDeliveryOut();
            StoreValuesTilNextTime();
        }

        /// <summary>
        /// Converts the selected names back to codes by taking the first list entry with that name.
        /// A blank or missing selection saves an empty string, and each value is written only when
        /// its remember flag is set.
        /// </summary>
        private void StoreValuesTilNextTime()
        {
            var prof_ctr = string.Empty;
            var project = string.Empty;
            if (artProject.SelectedItem != null
                && !string.IsNullOrEmpty(artProject.SelectedItem.ToString()))
            {
                var projectName = artProject.SelectedItem.ToString();
                project = Globals.Instance.ServerGeneralSettings.ListProjects
                        .Where(x => x.Name == projectName)
                        .Select(x => x.Code).FirstOrDefault();
            }

            if (reseh.SelectedItem != null
                && !string.IsNullOrEmpty(reseh.SelectedItem.ToString()))
            {
                var profitCentreName = reseh.SelectedItem.ToString();

                prof_ctr = Globals.Instance.ServerGeneralSettings.ListProfitCenter
                        .Where(x => x.Name == profitCentreName)
                        .Select(x => x.Code).FirstOrDefault();
            }

            var comment = artComment.Text ?? string.Empty;

            var prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            ISharedPreferencesEditor _prefs = prefs.Edit();
            if (_rememberProject)
            {
                _prefs.PutString("ManualDeliveryOut_LastProject", project ?? string.Empty);
            }
            if (_rememberProfitCentre)
            {
                _prefs.PutString("ManualDeliveryOut_LastProfitCentre", prof_ctr ?? string.Empty);
            }
            if (_rememberComments)
            {
                _prefs.PutString("ManualDeliveryOut_LastComment", comment ?? string.Empty);
            }
            // Commit writes synchronously, so the values are on disk before the activity closes.
            _prefs.Commit();
        }

        private async Task ReportToGalbemexDeliveryOut()
        {
            try
            {
                // Quantity is the only field required before reporting; an empty quantity shows a
                // toast and nothing is sent.
                if (!string.IsNullOrEmpty(artQuantity.Text))
                {
                    string projectName = string.Empty;
                    string projEmpty = string.Empty;
                    string profEmpty = string.Empty;

                    // Uses the same name-to-code lookup as StoreValuesTilNextTime. A blank
                    // selection leaves the code as string.Empty.
                    if (artProject.SelectedItem != null && !string.IsNullOrEmpty(artProject.SelectedItem.ToString())
                        && !string.IsNullOrEmpty(artProject.SelectedItem.ToString()))
                    {
                        projectName = artProject.SelectedItem.ToString();

                        projEmpty = Globals.Instance.ServerGeneralSettings.ListProjects
                            .Where(x => x.Name == projectName)
                            .Select(x => x.Code).FirstOrDefault();
                    }

                    if (reseh.SelectedItem != null && !string.IsNullOrEmpty(reseh.SelectedItem.ToString()))
                    {
                        // projectName is reused here to hold the profit centre name for its
                        // lookup.
                        projectName = reseh.SelectedItem.ToString();
                        profEmpty = Globals.Instance.ServerGeneralSettings.ListProfitCenter
                            .Where(x => x.Name == projectName)
                            .Select(x => x.Code).FirstOrDefault();
                    }

                    // The model is built fresh from the current field values on every attempt. A
                    // failed report keeps the activity open, so the user can correct the fields
                    // and save again.
                    productToReport = new ProductDeliveryModel();
                    productToReport.ProdNo = artNo.Text;
                    productToReport.ProdName = artName.Text;
                    productToReport.DateDelivery = datumEditText.Text;
                    productToReport.Unit = artUnit.Text;
                    // Parsed through SVCultureInvaraint, the same helper used for quantities
                    // elsewhere in this activity.
                    productToReport.Quantity = SVCultureInvaraint.ConvertToDouble(artQuantity.Text);
                    productToReport.Comment = artComment.Text;
                    productToReport.Account = artAccount.Text;
                    productToReport.Resenh = profEmpty;
                    productToReport.Project = projEmpty;

                    ApplicationController ac = new ApplicationController();
                    bool reported = await ac.ReportDeliveryOut(productToReport, this);

                    if (reported)
                    {
                        Android.Widget.Toast.MakeText(this, "Lyckades att spara utleverans till Administration...", Android.Widget.ToastLength.Long).Show();
                        // Only a successful report is passed to SQLiteController, and the activity
                        // then finishes.
                        SQLiteController.ReporDeliveryOutSQLite(productToReport);
                        this.Finish();
                    }
                    else
                    {
                        Android.Widget.Toast.MakeText(this, "Misslyckades att spara utleverans till Administration...", Android.Widget.ToastLength.Short).Show();
                    }
                }
                else
                {
                    Android.Widget.Toast.MakeText(this, "Antalsfältet är tomt...", Android.Widget.ToastLength.Short).Show();
                }
            }
            catch (Exception ex)
            {
                // Any exception while building or sending the report is shown as a toast and
                // logged, and the activity stays open.
                Android.Widget.Toast.MakeText(this, "Ett fel uppstod\r\n" + ex.Message, Android.Widget.ToastLength.Short).Show();
                Log.Error("ReportDeliveryOutEx", ex.Message);
            }
        }

        /// <summary>
        /// With no products nothing is filled in. With one product, its fields are copied and it
        /// becomes currentProd. With several products, a list dialog asks which one to use.
        /// </summary>
        void PopulateView(List<ProductDeliveryModel> products)
        {
            if (products.Count > 0)
            {
                items = new List<Tuple<string, string, string>>();

                ListView modeList = new ListView(this);
                // The ListView is created just above, so its adapter is always null at this point
                // and a new InventoryAdapter is set.
                if (products.Count > 1)
                {
                    foreach (var p in products)
                    {
                        items.Add(new Tuple<string, string, string>(p.ProdNo, p.ProdName, string.Empty));
                    }

                    if (modeList.Adapter == null)
                    {
                        modeList.Adapter = new InventoryAdapter(this, items);
                    }
                    else
                    {
                        (modeList.Adapter as InventoryAdapter).DataSource = items;
                    }

                    this.RunOnUiThread(() =>
                    {
                        CreateDialog(modeList);
                    });

                    // The click handler is attached to the same ListView the dialog shows, so a
                    // pick fills the fields and closes the dialog.
                    modeList.ItemClick += ItemClicked;
                }
                else
                {
                    currentProd = products.FirstOrDefault();
                    artNo.Text = currentProd.ProdNo;
                    artName.Text = currentProd.ProdName;
                    artUnit.Text = currentProd.Unit;
                }
            }
        }

        /// <summary>
        /// The clicked position indexes items, and the unit comes from the first product with the
        /// same ProdNo. currentProd is then rebuilt from the fields, so its quantity is whatever
        /// the quantity field holds at that moment.
        /// </summary>
        void ItemClicked(object sender, AdapterView.ItemClickEventArgs e)
        {
            var item = items[e.Position];
            artNo.Text = item.Item1;
            artName.Text = item.Item2;

            var p = products.Where(x => x.ProdNo == item.Item1).FirstOrDefault();
            artUnit.Text = p.Unit;
            dialog.Dismiss();

            currentProd = new ProductDeliveryModel();
            currentProd.ProdNo = artNo.Text;
            currentProd.ProdName = artName.Text;
            currentProd.DateDelivery = datumEditText.Text;
            currentProd.Unit = artUnit.Text;
            currentProd.Quantity = SVCultureInvaraint.ConvertToDouble(artQuantity.Text);
            currentProd.Comment = artComment.Text;
            currentProd.Account = artAccount.Text;
        }

        /// <summary>
        /// Each call replaces the stored dialog reference, so later Dismiss calls act on the newest
        /// pick dialog.
        /// </summary>
        private void CreateDialog(ListView modeList)
        {
            if (dialog != null)
            {
                dialog = null;
            }
            dialog = new Dialog(this);
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("Välj artikel");
            builder.SetView(modeList);
            dialog = builder.Create();
            dialog.CancelEvent += dialog_CancelEvent;
            dialog.Show();
        }

        /// <summary>
        /// Cancelling the pick dialog, by Back or a touch outside it, finishes the whole activity
        /// because no product was chosen.
        /// </summary>
        void dialog_CancelEvent(object sender, EventArgs e)
        {
            dialog.Dismiss();
            Finish();
        }

        #region Classic
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            base.OnCreateOptionsMenu(menu);
            this.MenuInflater.Inflate(Resource.Menu.main_actions, menu);

            return true;
        }

        /// <summary>
        /// Home opens MainActivity, the user action opens UserSettings, info starts the article
        /// lookup without awaiting it, and the action-bar up arrow goes through the Back
        /// confirmation. Every item returns true.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);

            // Handle item selection
            switch (item.ItemId)
            {
                case Resource.Id.HomeMenuAction:
                    var mainActivity = new Intent(this, typeof(MainActivity));
                    
                    StartActivity(mainActivity);
                    break;
                case Resource.Id.UserInformationMenuAction:
                    var settingsActivity = new Intent(this, typeof(UserSettings));
                    StartActivity(settingsActivity);
                    break;
                case Resource.Id.InfoMenuAction:
                    // The info lookup and navigation run without blocking the UI thread.
                    _ = ShowarticleInfo();
                    break;
                case Android.Resource.Id.Home:
                    OnBackPressed();
                    break;
            }
            return true;
        }

        #endregion
        /// <summary>
        /// Focusing the date field opens the same picker as clicking it.
        /// </summary>
        private void datumEditText_FocusChange(object sender, Android.Views.View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                ShowDialog(0);
            }
        }

        private void datumEditText_Click(object sender, EventArgs e)
        {
            ShowDialog(0);
        }

        /// <summary>
        /// Android's managed dialogs call this only the first time an id is shown and then reuse
        /// the dialog. The picker therefore starts on the date it was first opened, not on the
        /// field's current text. Its month is zero-based, so for example the 5th of March is passed
        /// as month 2.
        /// </summary>
        protected override Dialog OnCreateDialog(int id)
        {
            return new DatePickerDialog(this, HandleDateSet, DateTime.Now.Year,
                DateTime.Now.Month - 1, DateTime.Now.Day);
        }

        /// <summary>
        /// Writes the picked date in the same yyyy-MM-dd format. It then moves focus to the comment
        /// field, so focusing the date field again fires FocusChange and reopens the picker.
        /// </summary>
        private void HandleDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            _date = e.Date;
            datumEditText.Text = _date.ToString("yyyy-MM-dd");
            artComment.RequestFocus();
        }

        /// <summary>
        /// Looks up the current article number with an exact-number search and opens
        /// ArticleInformation with the first result, which is null when nothing matches. Errors are
        /// only logged.
        /// </summary>
        async Task ShowarticleInfo()
        {
            try
            {
                List<ProductInfoModel> products = new List<ProductInfoModel>();

                products = await ApplicationController.GetarticleFromGalbemexProductInfoModel(artNo.Text,
                    this, TLogArtikelsokFalt.artnr_exakt);

                ProductInfoModel p = products.FirstOrDefault();

                var activity = new Intent(this, typeof(Activities.ArticleInformation));
                activity.PutExtra("Application", "Logistik");
                activity.PutExtra("Product", p);
                StartActivity(activity);
            }
            catch (Exception ex)
            {
                Log.Error("GetartInfoInventory", ex.Message);
            }
        }

        /// <summary>
        /// For GS1, the quantity field is filled from the buffer, which is recomputed first until
        /// scans have accumulated. For EAN_WEIGHT, the buffered value is shown as it is. Other
        /// types leave the field untouched.
        /// </summary>
        void VerifyBCType(ScannerBuffer scannerBuffer)
        {
            if (scannerBuffer != null)
            {
                switch (scannerBuffer.BCType)
                {
                    case BCType.GS1:
                        // On resume, until scans have added to the buffered quantity, the original
                        // buffered barcode is parsed again so the quantity field can be refilled
                        // from it. This wraps the barcode in event args with an empty symbology,
                        // because the parser takes the same shape as a live scan.
                        if (!gs1QuantityAccumulated && BarcodeHelper.AiParserVerifyBarcode(new BarcodeEventArgs()
                        {
                            Barcode = scannerBuffer.OriginalBarcode,
                            Symbology = string.Empty
                        }, out ai))
                        {
                            var existingGS1Code = ai.GetAiCode();
                            // The recomputed quantity depends on the currentProd chosen so far,
                            // through OrderHelper's settings.
                            scannerBuffer.Items[DataType.QUANTITY].Value =
                                SVCultureInvaraint.ToStringCultureInfo(
                                    OrderHelper.Set_GS1_Quantity_By_Settings(existingGS1Code, currentProd));
                        }
                        // This assignment runs whether or not the recompute happened, so the field
                        // always shows the buffer's current value.
                        artQuantity.Text = scannerBuffer.Items[DataType.QUANTITY].Value;
                        break;

                    case BCType.EAN_WEIGHT:
                        artQuantity.Text = scannerBuffer.Items[DataType.QUANTITY].Value;
                        break;
                }
            }
        }
        /// <summary>
        /// Needs an exact string match with the original barcode. Only the field is raised; the
        /// buffer's quantity item is not changed here.
        /// </summary>
        private void SimpleBarcode_IncreaseQuantity(BarcodeEventArgs e)
        {
            if (scannerBuffer.OriginalBarcode == e.Barcode)
            {
                var quantityString = IncreaseQuantityByOne();

                this.RunOnUiThread(() =>
                {
                    artQuantity.Text = quantityString;
                });
            }
            else
            {
                this.RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "Det är inte samma streckkod som är på artikeln", ToastLength.Short).Show();
                });
            }
        }
        private void EANP_VerifyAndPopulateView(BarcodeEventArgs e, EanBarcode eanScannedNow)
        {
            // The buffered original is compared with a string rebuilt from the scanned article
            // part between fixed leading and trailing digits. A different article shows a toast
            // instead.
            if (scannerBuffer.OriginalBarcode == "20" + eanScannedNow.CompositeArtno + "00000")
            {
                decimal quantity = SVCultureInvaraint.ConvertToDecimalCultureInfo(artQuantity.Text);
                // The parsed weight is added to the field's value. For example, a field of 1.5
                // plus a scanned 0.75 gives 2.25, which is written to the buffer and then shown in
                // the field.
                quantity += Convert.ToDecimal(eanScannedNow.Quantity);
                scannerBuffer.Items[DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo(quantity);
                this.RunOnUiThread(() =>
                {
                    artQuantity.Text = scannerBuffer.Items[DataType.QUANTITY].Value;
                });
            }
            else
            {
                this.RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "Det är inte samma streckkod typ som är på artikeln", ToastLength.Short).Show();
                });
            }
        }

        /// <summary>
        /// Computes the scanned code's quantity, then parses the buffered original to compare
        /// GTINs. If the original does not parse as GS1, nothing changes. A null quantity also
        /// changes nothing.
        /// </summary>
        private void GS1_VerifyExisting_ScannerBuffer(BarcodeEventArgs e, ScannerBuffer scannerBuffer)
        {
            var existingGS1Code = ai.GetAiCode();
            var quantity = OrderHelper.Set_GS1_Quantity_By_Settings(existingGS1Code, currentProd);
            if (BarcodeHelper.AiParserVerifyBarcode(new BarcodeEventArgs
            {
                Barcode = scannerBuffer.OriginalBarcode
            }, out AiParser bufferParser))
            {
                // A scanned GTIN is rejected when it differs from the buffered GTIN, unless the
                // buffered original is that bare GTIN string. A scan without a GTIN is accepted
                // without comparing.
                if (!string.IsNullOrEmpty(existingGS1Code.GTIN))
                {
                    var bufferGS1Code = bufferParser.GetAiCode();
                    if (existingGS1Code.GTIN != bufferGS1Code.GTIN
                        && scannerBuffer.OriginalBarcode != existingGS1Code.GTIN)
                    {
                        this.RunOnUiThread(() =>
                        {
                            Toast.MakeText(this, "Det är inte samma GTIN som är på artikeln", ToastLength.Short).Show();
                        });
                        return;
                    }
                    else if (quantity != null)
                    {
                        quantity = PopulateViewWithQuantityGS1(scannerBuffer, quantity);
                    }
                }
                else if (quantity != null)
                {
                    quantity = PopulateViewWithQuantityGS1(scannerBuffer, quantity);
                }
            }
        }

        /// <summary>
        /// Adds the scanned quantity to the number currently in the field; for example, 2 plus 3
        /// gives 5. The sum goes into the buffer and the field, and the flag stops later resumes
        /// from recomputing it.
        /// </summary>
        private decimal? PopulateViewWithQuantityGS1(ScannerBuffer scannerBuffer, decimal? quantity)
        {
            var existingQuantity = SVCultureInvaraint.ConvertToDecimalCultureInfo(artQuantity.Text);
            quantity = quantity + existingQuantity;
            scannerBuffer.Items[DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo(quantity);
            gs1QuantityAccumulated = true;
            this.RunOnUiThread(() =>
            {
                artQuantity.Text = scannerBuffer.Items[DataType.QUANTITY].Value;
            });
            return quantity;
        }

        /// <summary>
        /// Swaps the decimal separator to match the current culture before parsing. With "." as the
        /// separator, "1,5" becomes "1.5"; with ",", "1.5" becomes "1,5". An empty or unparsable
        /// field parses as 0, so the result is "1".
        /// </summary>
        private string IncreaseQuantityByOne()
        {
            double qty = 0;
            string q = artQuantity.Text;
            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
            {
                q = q.Replace(",", ".");
            }
            else
            {
                q = q.Replace(".", ",");
            }
            double.TryParse(q, out qty);
            qty++;
            // Formatted with the current culture, so with "," as the separator, 2.5 plus one comes
            // out as "3,5".
            string t = qty.ToString();
            t.Replace(".", ",").Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            return t;
        }
    }
}
