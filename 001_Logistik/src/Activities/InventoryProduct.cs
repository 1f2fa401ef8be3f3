/*
 * Shows one product for stock counting and records the counted quantity. The product list and a
 * JSON scanner buffer arrive as intent extras. On the first resume the view is filled: several
 * products open a pick dialog, and a single product is shown, refreshed from the business system
 * in normal mode. Scans add to the count according to the buffer's barcode type and are checked
 * against the barcode that opened the product. Pressing Done or the send button either reports the
 * count to the business system (normal mode) or stores it locally (offline mode), saves history
 * and finishes. The static Inventory.inventoryModeState decides each branch.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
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
using Logistik.Adapters;
using Logistik.Barcode;
using Logistik.Controllers;
using Logistik.Helpers;
using Logistik.Models;
using Newtonsoft.Json;
using SE.DPAB.ScannerLib;

namespace Logistik.Activities
{
	[Activity(Label = "Inventering", ScreenOrientation = ScreenOrientation.Portrait)]
    public class InventoryProduct : BarcodeActivity
    {
        #region Data
        /// <summary>
        /// The count field; scans and the start setting write into it, and its raw text is what
        /// gets saved.
        /// </summary>
        private EditText quantityInv;
        private LinearLayout linearLayoutPriceWeight;

        private TextView artNo;
        private TextView artName;
        private TextView alreadyInvQty;
        private TextView stockPlace;
        private TextView offlineInventoriedQuantity;
        private TextView offlineInvAlreadyTxt;
        private TextView unitTB;

        /// <summary>
        /// Filled from the "ProductsInventory" extra; it supplies the pick dialog and the lookup in
        /// ItemClicked.
        /// </summary>
        List<InventoryModel> products;
        /// <summary>
        /// Set by PopulateView or ItemClicked and null until a product is chosen; OnResume treats
        /// null as not yet loaded, and the GS1 quantity settings read it.
        /// </summary>
        InventoryModel currentProduct;
        /// <summary>
        /// Tuples of article number, name and stock place, added in the same order as products, so
        /// a dialog row position indexes this list directly.
        /// </summary>
        IList<Tuple<string, string, string>> items;

        /// <summary>
        /// Kept so the pick dialog can be dismissed when a row is picked or cancelled, or replaced
        /// when a new one is built.
        /// </summary>
        Dialog dialog;

        TextView InventoryPriceWeightLabel;
        public TextView InventoryPriceWeightTxt;
        TextView _lastInventoriedTxt;

        TextView InventoryTotalWeightTxt;
        TextView InventoryTotalWeightLabel;

        /// <summary>
        /// Filled as out-parameters when a scan is verified; ai is read later by
        /// GS1_VerifyExisting_ScannerBuffer, so it must come from the same scan.
        /// </summary>
        EANParser ep;
        AiParser ai;

        /// <summary>
        /// Deserialized from the intent. BCType chooses how scans are handled, OriginalBarcode is
        /// the barcode scans are compared with, and Items[QUANTITY] holds the running GS1 or weight
        /// quantity.
        /// </summary>
        ScannerBuffer scannerBuffer;

        Button btnSendToGalbemex;
        #endregion

        #region Events and Functions

        /// <summary>
        /// On create functions, super important to set up proper stType
        /// </summary>
        /// <param name="bundle"></param>
        protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate (bundle);

            RequestWindowFeature(WindowFeatures.ActionBar);
            SetContentView(Resource.Layout.inventory_product);

            ActionBar.NavigationMode = ActionBarNavigationMode.Standard;
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
		    
            artNo = FindViewById<TextView> (Resource.Id.artNumberText);
            artName = FindViewById<TextView> (Resource.Id.artNameText);
            alreadyInvQty = FindViewById<TextView> (Resource.Id.alreadyInvQtyTxt);
            stockPlace = FindViewById<TextView> (Resource.Id.stockPlaceTxt);
            quantityInv = FindViewById<EditText> (Resource.Id.quantityInvTxt);
            unitTB = FindViewById<TextView>(Resource.Id.productUnit);

            offlineInventoriedQuantity = FindViewById<TextView>(Resource.Id.offlineInventoriedQuantity);
            offlineInvAlreadyTxt = FindViewById<TextView>(Resource.Id.offlineInvAlreadyTxt);
            
            //Removed until support of this is inplemented in the future.
            linearLayoutPriceWeight = FindViewById<LinearLayout>(Resource.Id.price_weight_inventory_ll);
            InventoryPriceWeightLabel = FindViewById<TextView>(Resource.Id.labelPriceInventory);
            InventoryPriceWeightTxt = FindViewById<TextView>(Resource.Id.priceInventory);
            
            InventoryTotalWeightTxt = FindViewById<TextView>(Resource.Id.totalweightinventory);
            InventoryTotalWeightLabel = FindViewById<TextView>(Resource.Id.labelWeightInventory);
            
            _lastInventoriedTxt = FindViewById<TextView>(Resource.Id.lastInventedDate);



            // The offline fields stay hidden until a product is shown in offline mode.
            InventoryTotalWeightTxt.Visibility = ViewStates.Gone;
            InventoryTotalWeightLabel.Visibility = ViewStates.Gone;
            offlineInvAlreadyTxt.Visibility = ViewStates.Gone;
            offlineInventoriedQuantity.Visibility = ViewStates.Gone;
            linearLayoutPriceWeight.Visibility = ViewStates.Gone;

            InputMethodManager input = (InputMethodManager)GetSystemService(Context.InputMethodService);
            input.HideSoftInputFromWindow(quantityInv.WindowToken, HideSoftInputFlags.None);

            // A server-configured start value prefills the count; a blank or whitespace value
            // leaves the field as it is.
            var startString = Globals.Instance.ServerGeneralSettings.ServerSettings.inventory_settings.DialogStartValue;
            if (!string.IsNullOrWhiteSpace(startString))
            {
                quantityInv.Text = startString;
            }

            quantityInv.RequestFocus();

            // Lets the keyboard's Done action save, just like the send button.
            quantityInv.EditorAction += QuantityInv_EditorAction;

            btnSendToGalbemex = FindViewById<Button>(Resource.Id.btnSendInventoryToGalbemex);
            // Stays disabled until product fields are filled, either in PopulateView or
            // ItemClicked.
            btnSendToGalbemex.Enabled = false;
            btnSendToGalbemex.Click += SendToGalbemexIntentory_Clicked;

            products = new List<InventoryModel>();

            // Each parcelable in the extra is cast to InventoryModel; this replaces the empty list
            // created above.
            products = Intent.GetParcelableArrayListExtra("ProductsInventory").Cast<InventoryModel>().ToList();

            // The buffer travels as a JSON string rather than a parcelable.
            scannerBuffer = JsonConvert.DeserializeObject<ScannerBuffer>(Intent.GetStringExtra("ScannerBuffer"));

            // Routes every scan to InventoryProduct_OnBarcode; Finish removes this handler again.
            OnBarcode += new BarcodeActivity.OnBarcodeHandler(InventoryProduct_OnBarcode);
        }

        /// <summary>
        /// When using GS1 buffert type we want to set quantity set from Scannerbuffer's quantity.
        /// </summary>
        /// <param name="scannerBuffer"></param>
        void VerifyBCType(ScannerBuffer scannerBuffer)
        {
            // With no buffer the field keeps the typed or start value.
            if (scannerBuffer != null)
            {

                // GS1 and weight EAN both copy the buffered quantity into the field; any other
                // type leaves it unchanged.
                switch (scannerBuffer.BCType)
                {
                    case BCType.GS1:
                        {
                            quantityInv.Text = scannerBuffer.Items[DataType.QUANTITY].Value;
                            break;
                        }
                    case BCType.EAN_WEIGHT:
                        {
                            quantityInv.Text = scannerBuffer.Items[DataType.QUANTITY].Value;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Super important to handle enter usage as saving action
        /// </summary>
        private async void QuantityInv_EditorAction(object sender, Android.Widget.TextView.EditorActionEventArgs e)
        {
            // Only Done saves; other editor actions are ignored.
            if (e.ActionId == Android.Views.InputMethods.ImeAction.Done)
            {
               await SaveInventory();
            }
        }

        /// <summary>
        /// On resume need to handle green black screen scanning
        /// </summary>
        protected override async void OnResume()
        {
            base.OnResume();

            // Once a product is chosen, a later resume keeps the choice and the typed count.
            if (currentProduct == null)
            {
                // Waits until the view is filled, so the scanned quantity below is
                // written after product data is in place.
                await Task.Run(async () =>
                {
                    await PopulateView(products);

                });

                //Jump to scanner buffer set scanning types
                VerifyBCType(scannerBuffer);
            }
        }

        /// <summary>
        /// On create options menu
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            base.OnCreateOptionsMenu(menu);

            this.MenuInflater.Inflate(Resource.Menu.orderdetails_selectmode_menu, menu);

            return true;
        }

        /// <summary>
        /// On options menu
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
		{
            base.OnOptionsItemSelected(item);

            switch (item.ItemId)
            {
                case Resource.Id.goto_mainmenu:
                    {
                        Intent gotoMainMenu = new Intent(this, typeof(MainActivity));
                        this.StartActivity(gotoMainMenu);
                        break;
                    }
                case Resource.Id.goto_settings:
                    {
                        Intent gotoSettings = new Intent(this, typeof(UserSettings));
                        this.StartActivity(gotoSettings);
                        break;
                    }
                case Resource.Id.goto_productinfo:
                    {
                        // The article is fetched from the business system in the background.
                        Task.Run(async () =>
                        {
                            await ShowArticleInfo();

                        });

                        break;
                    }
                case Android.Resource.Id.Home:
                    {
                        OnBackPressed();
                        break;
                    }
            }

			return true;
		}

        /// <summary>
        /// Show info about the article
        /// </summary>
        private async Task ShowArticleInfo ()
		{
			try 
			{
				// Looks up the article number currently shown, using exact match; with no hit
				// FirstOrDefault gives null, which is passed on as the Product extra.
				ProductInfoModel detailedInfo = (await ApplicationController.GetarticleFromGalbemexProductInfoModel (artNo.Text, this, TLogArtikelsokFalt.artnr_exakt)).FirstOrDefault ();

				Intent intent = new Intent (this, typeof(ArticleInformation));

				//Pass application tag
				intent.PutExtra ("Application", "Logistik");
				intent.PutExtra ("Product", detailedInfo);
				this.StartActivity (intent);
			}
			catch (Exception exc) 
			{
				// Failures are only logged; the user sees no message and no screen opens.
				Log.Error ("InventoryProduct.ShowArticleInfo", exc.Message);
			}
		}

        /// <summary>
        /// Important to fill products in activity, go through items and fill the items var,
        /// set adapter and the click, show dialog or not in activity.
        /// </summary>
        private async Task PopulateView (List<InventoryModel> products)
		{
			// An empty list shows nothing, leaving the fields blank and the button disabled.
			if(products.Count() > 0)
			{
				items = new List<Tuple<string, string, string>>();

				ListView modeList = new ListView (this);

				// With more than one product the user must pick one; a single product is shown
				// directly.
				if (products.Count() > 1) 
				{
					foreach (InventoryModel product in products) {

						items.Add (new Tuple<string, string, string>
							(product.ProdNo, product.ProdName, product.StockPlace));
					}

					// check if adapter is set
					if (modeList.Adapter == null)
					{
						modeList.Adapter = new InventoryAdapter(this, items);
					}
					else
					{
						// if exists, just set new items
						((InventoryAdapter)((BaseAdapter)modeList.Adapter)).DataSource =
							items;
					}

					// PopulateView runs inside Task.Run, so the dialog must be built on the UI
					// thread.
					RunOnUiThread(() => CreateDialog(modeList));
					// Picking a row is handled by ItemClicked, which fills the fields and closes
					// the dialog.
					modeList.ItemClick += ItemClicked;
				}
				else 
				{
                    // With a single product no dialog is shown.
                    currentProduct = products.FirstOrDefault();
                    
				    // In normal mode the product is fetched again so figures such as the already
				    // reported quantity reflect the business system; offline mode uses the data
				    // that was passed in.
				    if (Inventory.inventoryModeState == Defs.InventoryModeStates.NormalState)
                    {
                        var controller = new ApplicationController();

                        var reportedProductsFromGalbemexMethod = await controller.GetarticleFromGalbemexInventoryModel(currentProduct.ProdNo, this, TLogArtikelsokFalt.artnr_exakt);
                        // If the business system returns nothing, the fields stay blank and the
                        // send button stays disabled.
                        currentProduct = reportedProductsFromGalbemexMethod?.FirstOrDefault();
                        if (currentProduct == null)
                            return;
                    }
                    
                    RunOnUiThread(() =>
                    {
                        // Offline mode also shows the offline count that the model carries.
                        if (Inventory.inventoryModeState != Defs.InventoryModeStates.NormalState)
                        {
                            offlineInvAlreadyTxt.Visibility = ViewStates.Visible;
                            offlineInventoriedQuantity.Visibility = ViewStates.Visible;
                            offlineInventoriedQuantity.Text = currentProduct.OfflineAlreadyInventoried;
                        }

                        artNo.Text = currentProduct.ProdNo;
                        unitTB.Text = currentProduct.Unit;
                        artName.Text = currentProduct.ProdName;
                        alreadyInvQty.Text = currentProduct.QuantityAlreadyReported;
                        stockPlace.Text = currentProduct.StockPlace;

                        try
                        {
                            // A missing date, or one in a year at or below the threshold, leaves
                            // the field unset; any formatting exception is swallowed so the
                            // remaining fields still show.
                            if (currentProduct.LastInventoryDate.HasValue==true)
                            {
                                if (currentProduct.LastInventoryDate.Value.Year > 2010)
                                    _lastInventoriedTxt.Text = currentProduct.LastInventoryDate.Value.ToString("yyyy-MM-dd");
                            }
                        }
                        catch
                        {
                        }

                        // Enabled only after every field is filled, so a save reads a complete
                        // view.
                        btnSendToGalbemex.Enabled = true;
                    });
				}
			}

		}
        /// <summary>
        /// If deprecated method, we need to destroy it first
        /// in order to reuse the object
        /// </summary>
        void CreateDialog(ListView modeList)
		{
			// Any earlier dialog is dismissed first, and a failing Dismiss is ignored, so only one
			// picker is open at a time.
			if(dialog != null)
			{
				try
				{
					dialog.Dismiss(); 
				}
				catch
				{}
				dialog = null; 
			}
			dialog = new Dialog(this);

			Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder (this);
			alert.SetTitle ("Välj artikel att inventera");
			alert.SetView (modeList);

			dialog = alert.Create ();


			// Cancelling without a pick ends the activity, since there is no product to count.
			dialog.CancelEvent += Dialog_CancelEvent;
			dialog.Show ();
		}

		private void Dialog_CancelEvent (object sender, EventArgs e)
		{
			dialog.Dismiss(); 

			//Devalidate activity
			Finish();
		}

		private async void SendToGalbemexIntentory_Clicked (object sender, EventArgs e)
		{
			await SaveInventory ();
		}

        protected override void OnPause()
        {
            base.OnPause();
        }

        /// <summary>
        /// Important to validate fields and be a correct model
        /// </summary>
        async Task SaveInventory()
        {
            // Validates the typed count, builds a model from the shown fields and saves it by
            // mode; the activity finishes only after a successful save.
            double newQty = 0;
            try
            {
                // An empty field makes saving do nothing and show no message.
                if (!string.IsNullOrEmpty(quantityInv.Text))
                {
                    // The text is parsed with the current culture only to check it; the raw text,
                    // not newQty, is what gets reported.
                    if (!double.TryParse(quantityInv.Text, out newQty))
                    {
                        Toast.MakeText(this,
                        "Fel format, eller inget antal angivet: " + quantityInv.Text, ToastLength.Short).Show();

                        return;
                    }

                    ApplicationController controller = new ApplicationController();
                    InventoryModel product = new InventoryModel();

                    // The model is built from what is on screen, not from currentProduct, so it
                    // carries only number, name and quantity.
                    product.ProdNo = artNo.Text;
                    product.ProdName = artName.Text;
                    product.QuantityToReport = quantityInv.Text;

                    //We need to validate fields and not be empty at this point
                    if (!string.IsNullOrEmpty(product.ProdNo) &&
                        !string.IsNullOrEmpty(product.QuantityToReport))
                    {
                        // In normal mode history is saved and the activity closes only if the
                        // report returns true; false keeps the screen open for another try.
                        if(Inventory.inventoryModeState == Defs.InventoryModeStates.NormalState)
                        {
                            if (await controller.ReportProductInventoryToGalbemex(product, this))
                            {
                                SQLiteController.SaveReportedProd_InventoryHistory(product);
                                Finish();
                            }

                        }else if(Inventory.inventoryModeState == Defs.InventoryModeStates.OfflineState)
                        {
                            // A failed local save shows a message and keeps the screen open with
                            // no history written.
                            if (!SQLiteController.SaveOfflineInventoriedProduct(product))
                            {
                                Toast.MakeText(this,
                                    "Misslyckades att spara inventeringen i databasen, försök igen", ToastLength.Short).Show();

                                return;
                            }
                            //If all is new, save history
                            SQLiteController.SaveReportedProd_InventoryHistory(product);
                            Finish();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Any exception, including one from reporting, shows its message and leaves the
                // activity open.
                Toast.MakeText(this,
                   "Misslyckades att inventera i Administration...\r\n" + exc.Message, ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// When touching the item in the dialog, change
        /// the text shown in the forms
        /// </summary>
        private void ItemClicked(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Positions map straight onto items, which follows the order of products.
            var item = items[e.Position];

            artNo.Text = item.Item1;
            artName.Text = item.Item2;

            // Matched by article number; if numbers repeat, the first match wins.
            InventoryModel prod = products.Where(x => x.ProdNo == item.Item1).FirstOrDefault();

            RunOnUiThread(() =>
            {
                if (Inventory.inventoryModeState == Defs.InventoryModeStates.OfflineState)
                {
                    offlineInvAlreadyTxt.Visibility = ViewStates.Visible;
                    offlineInventoriedQuantity.Visibility = ViewStates.Visible;

                    // The offline count for the picked article is read from the local database
                    // instead of the model.
                    SQLiteController controller = new SQLiteController();
                    offlineInventoriedQuantity.Text = controller.GetAlreadyOfflineInventoriedQuantityByProd(item.Item1).ToString();
                }

                currentProduct = prod;
                alreadyInvQty.Text = prod.QuantityAlreadyReported;
                stockPlace.Text = prod.StockPlace;
                btnSendToGalbemex.Enabled = true;

                // Closes the picker once the fields are filled.
                if (dialog != null)
                {
                    dialog.Dismiss();
                }
            });
        }
        #endregion

        #region Active Scanning
        /// <summary>
        /// Handle all on barcode recognition.
        /// </summary>
        public void InventoryProduct_OnBarcode(object sender, BarcodeEventArgs e)
        {
            try
            {
                // Without a buffer, scans are ignored.
                if(scannerBuffer != null)
                {
                    switch(scannerBuffer.BCType)
                    {
                        case BCType.GS1:
                            {
                                // A scan that does not parse as GS1 is ignored; on success ai
                                // holds the parse used below.
                                if (!BarcodeHelper.AiParserVerifyBarcode(e, out ai))
                                    break;

                                GS1_VerifyExisting_ScannerBuffer(e, scannerBuffer);
                                break;
                            }
                        case BCType.EAN_WEIGHT:
                            {
                                // A scan that does not parse as EAN falls through to the
                                // type-mismatch message.
                                if (BarcodeHelper.EANParserVerifyBarcode(e.Barcode, out ep))
                                {
                                    EanBarcode eanScannedNow = ep.GetBarcode(e.Barcode);

                                    //Only way of working with EAN, quantity needs to be broken
                                    if (eanScannedNow.TypeOfBarcode == EanBarcode.BarcodeType.Weight)
                                    {
                                        EANP_VerifyAndPopulateView(e, eanScannedNow);

                                        break;
                                    }
                                    // if it is not a weight barcode, simply insert barcode and +1 on quantity.
                                    else
                                    {
                                        SimpleBarcode_IncreaseQuantity(e);

                                        break;
                                    }
                                }
                                else
                                {
                                    RunOnUiThread(() =>
                                    {
                                        Toast.MakeText(this, "Det är inte samma streckkod typ som är på artikeln", ToastLength.Short).Show();
                                    });

                                    break;
                                }
                            }
                        default:
                            {
                                // for other barcode types, simply insert barcode and +1 on quantity.
                                SimpleBarcode_IncreaseQuantity(e);
                                break;
                            }
                    }
                }
            }
            catch (Exception exc)
            {
                Toast.MakeText(this, "Misslyckades att uppdatera antal: " + exc.Message, ToastLength.Short);
            }
        }

        /// <summary>
        /// Implement Parse barcode into barcodes model that contains all barcodes
        /// </summary>
        private void SimpleBarcode_IncreaseQuantity(BarcodeEventArgs e)
        {
            // Only a scan identical to the barcode that opened the product is counted; e.g. field
            // "3" becomes "4".
            if (scannerBuffer.OriginalBarcode == e.Barcode)
            {
                var newQ = IncreaseQuantityByOne();

                RunOnUiThread(() =>
                {
                    quantityInv.Text = newQ;
                });

                RunOnUiThread(() =>
                {
                    quantityInv.SetSelection(quantityInv.Text.Length);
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

        /// <summary>
        /// Important to verify and recognize if EAN weight argument is given correctly
        /// </summary>
        private void EANP_VerifyAndPopulateView(BarcodeEventArgs e, EanBarcode eanScannedNow)
        {
            // The scan is compared by rebuilding a barcode from the fixed prefix, the scanned
            // article part and a zero-filled tail, which must equal the original barcode.
            if (scannerBuffer.OriginalBarcode == "20" + eanScannedNow.CompositeArtno + "00000")
            {
                // The scanned weight is added to what is already in the field; e.g. 1.5 in the
                // field and a scan of 0.75 gives 2.25.
                decimal currentQty = SVCultureInvaraint.ConvertToDecimalCultureInfo(quantityInv.Text);
                currentQty += Convert.ToDecimal(eanScannedNow.Quantity);

                // The buffer and the field are updated together, so the buffered quantity stays
                // equal to the count shown.
                scannerBuffer.Items[DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo(currentQty);

                RunOnUiThread(() =>
                {
                    quantityInv.Text = scannerBuffer.Items[DataType.QUANTITY].Value;
                });
            }
            else
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "Det är inte samma streckkod typ som är på artikeln", ToastLength.Short).Show();
                });

            }
        }

        /// <summary>
        /// Implemented when there is already data and is
        /// GS1 128 bufferte type.
        /// </summary>
        private void GS1_VerifyExisting_ScannerBuffer(BarcodeEventArgs e, ScannerBuffer scannerBuffer)
        {
            // Uses the parse stored in ai by the verification in InventoryProduct_OnBarcode.
            AiCode aiParsed = ai.GetAiCode();
            // Gets the quantity for this scan from the AI data, the settings and the current
            // product; null means nothing is added.
            decimal? quantity = OrderHelper.Set_GS1_Quantity_By_Settings(aiParsed, currentProduct);

            AiParser javaObjectToParseBarcodeOfScanner = null;

            // The original barcode is parsed again so its GTIN can be compared; if it does not
            // parse, the scan is dropped silently.
            if (BarcodeHelper.AiParserVerifyBarcode(new BarcodeEventArgs() { Barcode = scannerBuffer.OriginalBarcode }, out javaObjectToParseBarcodeOfScanner))
            {
                if (!string.IsNullOrEmpty(aiParsed.GTIN))
                {
                    AiCode previousParse = javaObjectToParseBarcodeOfScanner.GetAiCode();

                    // Rejects the scan only when its GTIN differs from the original's GTIN and the
                    // original barcode is not itself that GTIN.
                    if (aiParsed.GTIN != previousParse.GTIN
                        && scannerBuffer.OriginalBarcode != aiParsed.GTIN)
                    {
                        RunOnUiThread(() =>
                        {
                            Toast.MakeText(this, "Det är inte samma GTIN som är på artikeln", ToastLength.Short).Show();
                        });

                        return;
                    }

                    if (quantity != null)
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
        /// Adds the field's current value to the scanned quantity, writes the sum to the buffer and
        /// the field, and returns it; e.g. field "10" and quantity 2 give 12.
        /// </summary>
        private decimal? PopulateViewWithQuantityGS1(ScannerBuffer scannerBuffer, decimal? quantity)
        {
            decimal? newWeight = SVCultureInvaraint.ConvertToDecimalCultureInfo(quantityInv.Text);
            quantity += newWeight;
            scannerBuffer.Items[DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo(quantity);

            RunOnUiThread(() =>
            {
                    quantityInv.Text = scannerBuffer.Items[DataType.QUANTITY].Value;
            });
            return quantity;
        }

        /// <summary>
        /// +1 quantityInv.Text
        /// </summary>
        private string IncreaseQuantityByOne()
        {
            double currentQty = 0;
            
            string newQty = quantityInv.Text;

            // Both separators are changed to the current culture's separator, so "2.5" and "2,5"
            // each parse as two and a half.
            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
            {
                newQty = newQty.Replace(",", ".");
            }
            else
            {
                newQty = newQty.Replace(".", ",");
            }
                
            // Text that cannot be parsed counts as 0, so the result is 1.
            double.TryParse(newQty, out currentQty);
            currentQty = currentQty + 1;

            // Formatted with the current culture, the same culture the parse used.
            newQty = currentQty.ToString();
            newQty.Replace(".", ",").Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

            return newQty;
        }

        /// <summary>
        /// Finish the activity, deregister Barcode event.
        /// </summary>
        public override void Finish()
        {
            // The handler is removed before finishing so no further scans reach this activity.
            this.OnBarcode -= InventoryProduct_OnBarcode;

            base.Finish();
        }
        #endregion
    }
}
