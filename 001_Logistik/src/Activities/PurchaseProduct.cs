/*
 * Shows one purchase line, or a product not yet on any purchase, and lets the user report a picked
 * quantity and a rest. The updated PurchaseLineModel goes back to the calling activity as an Ok
 * result. The line comes from PurchaseController.Instance.PurchaseProduct. When that line has no
 * product number, the ArticleInformation extra is turned into a new line with PurchaseNo -1. An
 * optional JSON ScannerBuffer describes the barcode that opened the screen: its quantity seeds the
 * picked field, and later scans arriving through OnBarcode are checked against it by barcode type
 * before they add to that field.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Logistik;
using Newtonsoft.Json;

using Logistik.Controllers;
using Logistik.Barcode;
using Logistik.Helpers;
using System.Collections.Generic;
using Logistik.Models;
using System.Linq;
using System.Globalization;
using SE.DPAB.ScannerLib;
using System.Threading.Tasks;
   


namespace Logistik.Activities
{
    [Activity(Label = "Artikel information", ScreenOrientation = ScreenOrientation.Portrait)]
    public class PurchaseProduct : BarcodeActivity
    {
        TextView artnr;
        TextView artname;
        TextView artextaname;
        TextView expectednr;
        TextView quantityalreadyPicked;
        TextView stockPlaceTxt;
        EditText purchQty;
        EditText purchRest;

        /// <summary>
        /// This is the same object the PurchaseController singleton holds. Changes made here, such
        /// as DeletePicked_Click zeroing the total, reach that object even if the user backs out
        /// without reporting.
        /// </summary>
        PurchaseLineModel purchaseModel;
        AlertDialog dialog;

        EditText barcodeEditText;
        AlertDialog alertdialog;
       ProductInfoModel artInfo;
        /// <summary>
        /// Holds the barcode that opened this screen. When none was passed it stays null, and
        /// PurchaseProduct_OnBarcode then ignores every scan.
        /// </summary>
        ScannerBuffer scannerBuffer;

        /// <summary>
        /// These parsers are filled by the out parameters of the BarcodeHelper verify calls during
        /// a scan and read afterwards by the GS1 and EAN-weight branches.
        /// </summary>
        AiParser ai;
        EANParser ep;

        protected override void OnCreate(Bundle bundle)
        {

            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.ActionBar);
            SetContentView(Resource.Layout.PurchArticleInfo);

            this.ActionBar.NavigationMode = ActionBarNavigationMode.Standard;
            this.ActionBar.SetHomeButtonEnabled(true);
            this.ActionBar.SetDisplayHomeAsUpEnabled(true);
           
            Button ReportBtn = FindViewById<Button>(Resource.Id.ReportBtn);
            Button DeletePickedInfoBtn = FindViewById<Button>(Resource.Id.DeletePickedInfoBtn);

            artnr = FindViewById<TextView>(Resource.Id.purchArtInfoArtNoTxt);
            artname = FindViewById<TextView>(Resource.Id.purchArtInfoArtNameTxt);
            artextaname = FindViewById<TextView>(Resource.Id.purchArtInfoArtExtraName);

            expectednr = FindViewById<TextView>(Resource.Id.purchArtInfoExpectedNo);
            purchQty = FindViewById<EditText>(Resource.Id.purchInfoPickQtyTxt);
            purchRest = FindViewById<EditText>(Resource.Id.purchInfoRestQtyTxt);
            quantityalreadyPicked = FindViewById<TextView>(Resource.Id.purchArtInfoQtyAlrPickedTxt);
            stockPlaceTxt = FindViewById<TextView>(Resource.Id.purchArtInfoStockTxt);

            ReportBtn.Click += ReportBtn_Click;
            DeletePickedInfoBtn.Click += DeletePicked_Click;

            purchRest.EditorAction += PurchRest_EditorAction;

            OnBarcode += PurchaseProduct_OnBarcode;

            // The line is taken before the extras so that PopulateView can decide between it and
            // artInfo.
            purchaseModel = PurchaseController.Instance.PurchaseProduct;

            if (Intent.GetParcelableExtra("ArticleInformation").JavaCast<ProductInfoModel>() != null)
            {
               artInfo =Intent.GetParcelableExtra("ArticleInformation").JavaCast<ProductInfoModel>();
            }

            if (!string.IsNullOrEmpty(Intent.GetStringExtra("ScannerBuffer")))
            {
              scannerBuffer = JsonConvert.DeserializeObject<ScannerBuffer>(Intent.GetStringExtra("ScannerBuffer"));
            }

            // This call has to come after the lookups above, because PopulateView reads
            // purchaseModel, artInfo and scannerBuffer.
            PopulateView();
        }

        private void PurchRest_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // Pressing Done on the rest field reports at once, like ReportBtn, but without the
            // try/catch in ReportBtn_Click.
            if (e.ActionId == ImeAction.Done)
            {
                SavePickedPurchaseProduct();
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            base.OnCreateOptionsMenu(menu);
            MenuInflater inflater = this.MenuInflater;
            inflater.Inflate(Resource.Menu.search_menu, menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Every item returns true, unknown ones included, after the base call.
            base.OnOptionsItemSelected(item);
            int id = item.ItemId;

            switch (id)
            {
                case Resource.Id.action_info:
                    Intent infoActivity = new Intent(this, typeof(MainActivity));
                    StartActivity(infoActivity);
                    break;
                case Resource.Id.action_settings:
                    Intent settingsActivity = new Intent(this, typeof(UserSettings));
                    StartActivity(settingsActivity);
                    break;
                case Resource.Id.artInfo:
                    // The task is started without awaiting. ShowarticleInfo catches and logs its
                    // own exceptions.
                    _ = ShowarticleInfo();
                    break;
                case Android.Resource.Id.Home:
                    OnBackPressed();
                    break;
            }
            return true;
        }

        private async Task ShowarticleInfo()
        {
            try
            {
                // Searches for the exact article number and passes on only the first hit.
                // productinfoModel_one is null when the search finds nothing.
                List<ProductInfoModel> productinfoModel = await ApplicationController.GetarticleFromGalbemexProductInfoModel(purchaseModel.ProductNo, this, TLogArtikelsokFalt.artnr_exakt);

                ProductInfoModel productinfoModel_one = productinfoModel.FirstOrDefault();

                Intent articleInformation = new Intent(this, typeof(ArticleInformation));

                articleInformation.PutExtra("Application", "Logistik");
                articleInformation.PutExtra("Product", productinfoModel_one);
                StartActivity(articleInformation);

            }
            catch (Exception ex)
            {
                Log.Error("GetartInfoInventory", ex.Message);
            }

        }

        /// <summary>
        /// Builds a dialog holding one EditText for the new barcode. The dialog created after the
        /// buttons are set is the one stored in alertdialog, shown, and dismissed by the two
        /// handlers.
        /// </summary>
        void CreateBacodeDialog()
        {
            var searchDialogHelper = new AlertDialogHelper();

            AlertDialog.Builder builder = searchDialogHelper.CreateSearchDialog(this, "Ändra streckkod", "Ny streckkod");

            barcodeEditText = new EditText(this);
            
            builder.SetView(barcodeEditText);

            alertdialog = builder.Create();

            builder.SetPositiveButton("Spara", SaveNewBarcode);
            builder.SetNegativeButton("Avbryt", CancelSavingBarcode);
            alertdialog = builder.Create();
            alertdialog.Show();
        }



        //Cancel button negative button
        void CancelSavingBarcode(object sender, DialogClickEventArgs e)
        {
            alertdialog.Dismiss();
        }

        //Save button positive button
        async void SaveNewBarcode(object sender, DialogClickEventArgs e)
        {
          
            // Only the article number shown on screen and the typed barcode are sent. The dialog
            // closes whether or not the change succeeded, and a toast appears only on success.
            ProductInfoModel nProduct = new ProductInfoModel();
            nProduct.ProdNo = artnr.Text;
            nProduct.Barcode = barcodeEditText.Text;

            bool barcodeChanged = await ApplicationController.ChangeBarcode(this, nProduct);

            if (barcodeChanged)
            {
                Toast.MakeText(this, "Lyckades att spara ny streckkod", ToastLength.Short).Show();
            }

            alertdialog.Dismiss();
        }

       
        void DeletePicked_Click(object sender, EventArgs e)
        {
            // Resets only the running total on the shared model. The quantity and rest fields keep
            // what was typed.
            purchaseModel.QuantityAlreadyPicked = 0;
            quantityalreadyPicked.Text = purchaseModel.QuantityAlreadyPicked.ToString();
        }

        void ReportBtn_Click(object sender, EventArgs e)
        {
            try
            {
                SavePickedPurchaseProduct();
            }
            catch (Exception err)
            {

                Log.Error("ReportPickedPurchase", err.Message);
            }
        }

        void SavePickedPurchaseProduct()
        {
            // Continues when either field has text. Only when both are empty does it stay open and
            // show a toast.
            if (!string.IsNullOrEmpty(purchQty.Text) || !string.IsNullOrEmpty(purchRest.Text))
            {
                // For example, with 3 already picked and 4 typed, QuantityPicked becomes 4 and the
                // next statement makes QuantityAlreadyPicked 7.
                purchaseModel.QuantityPicked = SVCultureInvaraint.ConvertToDouble(purchQty.Text);
                //Sums up with qunatity that has been picked before

                purchaseModel.QuantityAlreadyPicked = purchaseModel.QuantityAlreadyPicked + purchaseModel.QuantityPicked;

                // A typed rest sets the flag. An empty rest clears the flag but leaves any earlier
                // Rest value in the model.
                if (!string.IsNullOrEmpty(purchRest.Text))
                {
                    purchaseModel.Rest = SVCultureInvaraint.ConvertToDouble(purchRest.Text);
                    purchaseModel.RestFlagIsSet = true;
                }
                else
                {
                    purchaseModel.RestFlagIsSet = false;
                }

                // Reaching the expected count also sets the flag. With expected 10, already 7 and
                // 4 typed, the total is 11, which is at least 10, so RestFlagIsSet is true even
                // though no rest was typed.
                if (purchaseModel.QuantityAlreadyPicked >= purchaseModel.ExpectedNo)
                {
                    purchaseModel.RestFlagIsSet = true;
                }

                // The warning compares this single pick with the expected count, not the running
                // total. Lines built by ConvertModel (PurchaseNo -1) never warn, and the report
                // goes through either way.
                if (purchaseModel.QuantityPicked > purchaseModel.ExpectedNo && purchaseModel.PurchaseNo != -1)
                {
                    Toast.MakeText(this, "Du har plockat mer än antal", ToastLength.Short).Show();
                }

                Intent resultIntent = new Intent(this, typeof(PurchaseDetails));

                resultIntent.PutExtra("PurchaseLineModel", purchaseModel);
                resultIntent.PutExtra("RestFlag", purchaseModel.RestFlagIsSet);

                // Returns the model and the flag to whichever activity started this screen for a
                // result, then closes.
                SetResult(Result.Ok, resultIntent);
                Finish();
            }
            else
            {
                Toast.MakeText(this, "Antal är tomt", ToastLength.Short).Show();
            }
        }


        void NegativeButtonClicked(object sender, DialogClickEventArgs e)
        {
            dialog.Dismiss();
        }

        void PositiveButtonClicked(object sender, DialogClickEventArgs e)
        {
            dialog.Dismiss();
        }

        void PopulateView()
        {
            // An existing purchase line takes priority. artInfo fills the screen only when there
            // is no line or the line has no product number.
            if (purchaseModel != null && !string.IsNullOrEmpty(purchaseModel.ProductNo))
            {
                artnr.Text = purchaseModel.ProductNo;
                artname.Text = purchaseModel.ProductName;
                artextaname.Text = purchaseModel.ExtraName;

                expectednr.Text = purchaseModel.ExpectedNo.ToString();

                // Zero values leave these fields at their layout text, so a rest or total of 0 is
                // not written.
                if (purchaseModel.Rest != 0)
                {
                    purchRest.Text = purchaseModel.Rest.ToString();
                }

                if (purchaseModel.QuantityAlreadyPicked != 0)
                {
                    quantityalreadyPicked.Text = purchaseModel.QuantityAlreadyPicked.ToString();
                }

                if (artInfo != null)
                {
                    stockPlaceTxt.Text = artInfo.StockPlace;
                }

                //hide keyboard

                InputMethodManager inputMehodManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
                inputMehodManager.HideSoftInputFromWindow(purchQty.WindowToken, HideSoftInputFlags.None);
                inputMehodManager.HideSoftInputFromWindow(purchRest.WindowToken, HideSoftInputFlags.None);

             }
             else if (artInfo != null && !string.IsNullOrEmpty(artInfo.ProdNo))
             {
                artnr.Text = artInfo.ProdNo;
                artname.Text = artInfo.ProdName;
                artextaname.Text = artInfo.ExtraDescription;
                stockPlaceTxt.Text = artInfo.StockPlace;

                // Only the local reference is replaced.
                // PurchaseController.Instance.PurchaseProduct keeps its previous value.
                purchaseModel = ConvertModel(artInfo);
             }

            // Runs after either branch, and also when neither branch matched.
            if (scannerBuffer != null)
            {
                VerifyBCType(scannerBuffer);
            }
        }

        /// <summary>
        /// Copies article data into a fresh line and marks it with PurchaseNo -1, which
        /// SavePickedPurchaseProduct checks to skip its over-pick warning. ExpectedNo, Rest and the
        /// picked totals keep their default values. If a copy throws part-way, a toast is shown and
        /// the partly filled model is still returned.
        /// </summary>
        PurchaseLineModel ConvertModel(ProductInfoModel artInfo)
        {
            var newPurchaseModel = new PurchaseLineModel();

            try
            {
                    newPurchaseModel.ProductNo = artInfo.ProdNo;
                    newPurchaseModel.ProductName = artInfo.ProdName;
                    newPurchaseModel.PurchaseNo = -1;
                    newPurchaseModel.Barcode = artInfo.Barcode;
                    newPurchaseModel.ChangesMade = true;
                    newPurchaseModel.ExtraName = artInfo.ExtraDescription;
                    // Stores today's date as text in year-month-day form.
                    newPurchaseModel.PurchaseDate = DateTime.Now.ToString("yyyy-MM-dd");
                    newPurchaseModel.Unit = artInfo.Unit;
            }
            catch (Exception ex)
            {
                RunOnUiThread( () => {
                    Toast.MakeText(this, ex.Message, ToastLength.Short).Show();
                   
                    });
            }

    return newPurchaseModel;
        }

        private void VerifyBCType(ScannerBuffer scannerBuffer)
        {
            if (scannerBuffer != null)
            {
                switch (scannerBuffer.BCType)
                {
                    case BCType.GS1:

                        // Both barcode types seed the field from the same QUANTITY item. Any other
                        // type leaves the field as it is.
                        purchQty.Text = scannerBuffer.Items[DataType.QUANTITY].Value;
                        break;

                    case BCType.EAN_WEIGHT:

                        purchQty.Text = scannerBuffer.Items[DataType.QUANTITY].Value;
                        break;
                }
            }
        }

        #region ScanBarcode
        /// <summary>
        /// Each scan is checked against the type of the opening barcode. GS1 needs a parsable GS1
        /// code. EAN_WEIGHT needs a parsable EAN, which is then handled as a weight code or as a
        /// plain code. Any other type is handled as a plain barcode that has to match exactly.
        /// </summary>
        void PurchaseProduct_OnBarcode(object sender, BarcodeEventArgs e)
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
                                EanBarcode eanItem = ep.GetBarcode(e.Barcode);

                                // A weight EAN adds its encoded quantity. Any other EAN adds one,
                                // but only if it equals the original barcode.
                                if (eanItem.TypeOfBarcode == EanBarcode.BarcodeType.Weight)
                                {
                                    EANP_VerifyAndPopulateView(e, eanItem);
                                }
                                else
                                {
                                    SimpleBarcode_IncreaseQuantity(e);
                                }
                            }
                            else
                            {
                                RunOnUiThread(() => {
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
                Toast.MakeText(this, "Misslyckades att uppdatera antal: " + ex.Message, ToastLength.Short);
            }
        }

        /// <summary>
        /// Relies on ai having been set by the AiParserVerifyBarcode call in
        /// PurchaseProduct_OnBarcode. OrderHelper derives the quantity from the scanned code and
        /// the line, and the buffer's original barcode is parsed again for comparison. The quantity
        /// is added when the GTINs match, when the original barcode equals the scanned GTIN, or
        /// when the scan carries no GTIN. Nothing changes if the original barcode does not parse or
        /// the quantity is null.
        /// </summary>
        private void GS1_VerifyExisting_ScannerBuffer(BarcodeEventArgs e, ScannerBuffer scannerBuffer)
        {

            AiCode aiCode = ai.GetAiCode();

            decimal? quantity = OrderHelper.Set_GS1_Quantity_By_Settings(aiCode, purchaseModel);

            AiParser aiParser = null;

            if (BarcodeHelper.AiParserVerifyBarcode(new BarcodeEventArgs() { Barcode = scannerBuffer.OriginalBarcode }, out aiParser))
            {
                if (!string.IsNullOrEmpty(aiCode.GTIN))
                {
                    AiCode aiCodeFromBuffer = aiParser.GetAiCode();

                    if (aiCode.GTIN == aiCodeFromBuffer.GTIN || scannerBuffer.OriginalBarcode == aiCode.GTIN)
                    {
                        if (quantity != null)
                        {
                            quantity = PopulateViewWithQuantityGS1(scannerBuffer, quantity);
                        }
                    }
                    else
                    {
                        RunOnUiThread(() => {
                            Toast.MakeText(this, "Det är inte samma GTIN som är på artikeln", ToastLength.Short).Show();
                        });
                    }
                }
                else
                {
                    if (quantity != null)
                    {
                        quantity = PopulateViewWithQuantityGS1(scannerBuffer, quantity);
                    }
                }
            }
        }

        private decimal? PopulateViewWithQuantityGS1(ScannerBuffer scannerBuffer, decimal? quantity)
        {
            // Adds the new quantity to what the field shows: a field of 2.5 and a scanned 1.5 give
            // 4. The sum is written into the buffer first and then copied to the field, so the two
            // stay equal.
            decimal? quantityFromUi = SVCultureInvaraint.ConvertToDecimalCultureInfo(purchQty.Text);
            quantity = quantity + quantityFromUi;

            scannerBuffer.Items[DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo(quantity);
            RunOnUiThread(() =>
            {
                purchQty.Text = scannerBuffer.Items[DataType.QUANTITY].Value;
            });

            return quantity;
        }


        /// <summary>
        /// Makes the decimal separator match the current culture before parsing, so "2,5" and "2.5"
        /// both read as 2.5 and the result is 3.5. Text that still fails to parse counts as 0 and
        /// gives 1. The returned text comes from double.ToString in the current culture.
        /// </summary>
        private string IncreaseQuantityByOne()
        {
            double qtyDouble = 0;
            string qty = purchQty.Text;

            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
            {
                qty = qty.Replace(",", ".");
            }
            else
            {
                qty = qty.Replace(".", ",");
            }

            double.TryParse(qty, out qtyDouble);
            qtyDouble++;

            qty = qtyDouble.ToString();

            qty.Replace(".", ",").Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

            return qty;

        }

        private void EANP_VerifyAndPopulateView(BarcodeEventArgs e, EanBarcode eanScannedNow)
        {
            // The original barcode has to equal "20", then the scanned composite article number,
            // then "00000". Only then is the scanned weight added: a field of 1.25 plus a scanned
            // 0.5 gives 1.75, stored in the buffer and shown in the field.
            if (scannerBuffer.OriginalBarcode == "20"+eanScannedNow.CompositeArtno + "00000")
            {
                decimal qty = SVCultureInvaraint.ConvertToDecimalCultureInfo(purchQty.Text);
                qty += Convert.ToDecimal(eanScannedNow.Quantity);

                scannerBuffer.Items[DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo(qty);

                RunOnUiThread(() => {

                        purchQty.Text = scannerBuffer.Items[DataType.QUANTITY].Value;

                    });
            }
            else
            {

                RunOnUiThread(() => {
                    Toast.MakeText(this, "Det är inte samma streckkod typ som är på artikeln", ToastLength.Short).Show();
                });
            }

        }

        private void SimpleBarcode_IncreaseQuantity(BarcodeEventArgs e)
        {
            // A plain barcode has to match the original exactly, character for character, before
            // one is added.
            if (scannerBuffer.OriginalBarcode == e.Barcode)
            {
                String qty = IncreaseQuantityByOne();

                RunOnUiThread(() =>
                {
                    purchQty.Text = qty;

                });
            }
            else
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "Det är inte samma streckkod som är på artikeln", ToastLength.Short).Show();
                });
            }

        }
        #endregion
    }
}
