using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using Logistik.Activities;
using Logistik.Barcode;
using Logistik.Controllers;
using Logistik.Helpers;
using Logistik.Models;
using static Logistik.OOApplication;
using SQLite;
using Object = Java.Lang.Object;
using SE.DPAB.ScannerLib;

namespace Logistik.Fragments
{
	/// <summary>
	/// Shows one order line and records its picked quantity, either in pick mode (batch and serial
	/// sub rows, scanner buffer) or in list mode (one typed amount added to the stored total).
	/// </summary>
	public class ArticlePickingMainFragment : Android.Support.V4.App.Fragment
	{
		EditText pickTxt;
		TextView qtyPicked;
		TextView ordNo;
		TextView artTxt;
		TextView NameTxt;
		TextView qtyLabel;
		TextView qtyTxt;
		TextView textRowTxt;


        TextView stockPlaceTxt;

		RelativeLayout textRowLayout;
		LinearLayout hideTextRowLayout;
        LinearLayout buttonsLayout;
		LinearLayout linearLayoutPickItems;
		

		/// <summary>
		/// Static, so every instance shares the mode and context set by the latest newInstance
		/// call.
		/// </summary>
		private static bool showPickTextMode;
		private static Context context;

		Button closeTextRowBtn;
		Button expandTextRowBtn;
		Button saveBtn;
		Button deletePicked;
		/// <summary>
		/// PopulateViewControllers and UpdateQuantity overwrite it.
		/// </summary>
		public OrderLineModel prod { get; set; }

        public List<OrderSubModule> subModelsList;

        private string BCType;
        private ScannerBuffer scannerBuffer;
		private string OriginalBarcode;

		SE.DPAB.ScannerLib.EANParser ean;
		SE.DPAB.ScannerLib.EANParser ep;

		

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);     
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
            View rootView = inflater.Inflate(Resource.Layout.Order_SetPackQuantityInArticlePicking, container, false);

			//Texts rows
			ordNo = rootView.FindViewById<TextView> (Resource.Id.ordnum);
			artTxt = rootView.FindViewById<TextView> (Resource.Id.art);
			NameTxt = rootView.FindViewById<TextView> (Resource.Id.name);
			qtyLabel = rootView.FindViewById<TextView> (Resource.Id.textview_amount);
			qtyTxt = rootView.FindViewById<TextView> (Resource.Id.ordQty);

			textRowTxt = rootView.FindViewById<TextView> (Resource.Id.OrderText);

			//Buttons
		    closeTextRowBtn = rootView.FindViewById<Button>(Resource.Id.closeTextRowBtn);
		    expandTextRowBtn = rootView.FindViewById<Button>(Resource.Id.expandTextRowBtn);
			saveBtn = rootView.FindViewById<Button> (Resource.Id.btn_Save);
			deletePicked = rootView.FindViewById<Button> (Resource.Id.btn_Delete);

			//Lables
			qtyPicked = rootView.FindViewById<TextView> (Resource.Id.textview_pickedamount);
			pickTxt = rootView.FindViewById<EditText> (Resource.Id.textbox_enteramount);

            //Lables Shelf
            stockPlaceTxt = rootView.FindViewById<TextView>(Resource.Id.Ordername);

			//Layouts
		    textRowLayout = rootView.FindViewById<RelativeLayout>(Resource.Id.TextRowLayout);
		    hideTextRowLayout = rootView.FindViewById<LinearLayout>(Resource.Id.HiddenTextRow2);
			buttonsLayout = rootView.FindViewById<LinearLayout> (Resource.Id.LayoutButtons);
		    linearLayoutPickItems = rootView.FindViewById<LinearLayout>(Resource.Id.LinearLayoutPickItems);

		    textRowLayout.Visibility = ViewStates.Gone;
			hideTextRowLayout.Visibility = ViewStates.Gone;
		    pickTxt.RequestFocus();

            	//Populate the View with all subviews
			PopulateViewControllers();

            //Restore Scannerbuffer
            Verify_ScannerBuffer();

			((ProductPickingMainView)Activity).OnBarcode += OrderProduct_OnBarcode;

			//Link all buttons method calls
			saveBtn.Click += SaveButton_Clicked;
			deletePicked.Click += DeletePicked_Clicked;
            pickTxt.EditorAction += PickTxt_EditorAction;
		    closeTextRowBtn.Click += (c, d) =>
		    {
                textRowLayout.Visibility = ViewStates.Gone;
                hideTextRowLayout.Visibility = ViewStates.Visible;
		    };
		    expandTextRowBtn.Click += (c, d) =>
		    {
                textRowLayout.Visibility = ViewStates.Visible;
                hideTextRowLayout.Visibility = ViewStates.Gone;
		    };

            return rootView;
		}

		public override void OnResume ()
		{
			base.OnResume ();
		}


        public override Object EnterTransition {
            set {
                base.EnterTransition = value;
            }
            get {
                return base.EnterTransition;
            }
		}

		/// <summary>
        /// Gets called when the action 'Pick' has been made on the keyboard.
		/// </summary>
        private void PickTxt_EditorAction (object sender, TextView.EditorActionEventArgs e)
		{
			//Save when the 'Done' action is pressed on the keyboard
            if(e.ActionId == Android.Views.InputMethods.ImeAction.Done)
				SavePicked ();


		}

        /// <summary>
        /// This method takes 2 input paramters decide if the 'Pick Fragment' should 
        /// be view in 'Pick Mode' with text view or just simple 'Enter Pick Amount'.
        /// </summary>
        /// <returns>The instance.</returns>
        /// <param name="show">If set to <c>true</c> show.</param>
        /// <param name="con">Con.</param>
        public static ArticlePickingMainFragment newInstance (bool show, Context con)
		{
			// The mode and context go into static fields, not into the argument bundle, so a
			// fragment that Android recreates gets whatever values were set last.
			ArticlePickingMainFragment fragment = new ArticlePickingMainFragment ();
			Bundle args = new Bundle ();
            args.PutString ("TAG", "ArticlePickingMainFragmentTAG");

			fragment.Arguments = args;
			context = con;
			showPickTextMode = show;
			return fragment;
		}
           

		public override bool UserVisibleHint {
			get {
				return base.UserVisibleHint;
			}
			set {
				base.UserVisibleHint = value;

				// On hiding, the typed quantity is copied into the buffer and handed to the
				// activity. Without that step a swipe to the other tab would lose unsaved input.
				if (!value)
				{
                    if (pickTxt != null && scannerBuffer != null && scannerBuffer.Items.ContainsKey(DataType.QUANTITY))
					{
						//When the fragment is hidden due to swipe (or similar actions) left/right
						//then ALSO save the current input quantity into the 'Main Scannerbuffer'.
					    scannerBuffer.Items[DataType.QUANTITY].Value = pickTxt.Text;
                        //Save it in the activity so it can restored the next time this fragment gets loaded.
					    ((ProductPickingMainView) Activity).Set_ScannerBuffer(scannerBuffer);
					}
				}
				//When the fragment is visible and the scannerBuffer != null then
				//get the data from the 'Main scannerbuffer' and retrive it back to 
				//quantity EditText.
				else
				{
					// Reads the QUANTITY entry only when it exists, like the hide
					// branch above.
					if(pickTxt != null && scannerBuffer != null && scannerBuffer.Items.ContainsKey(DataType.QUANTITY))
					{
					    pickTxt.Text = scannerBuffer.Items[DataType.QUANTITY].Value;
					    pickTxt.SetSelection(0, pickTxt.Text.Length);
					}
				}
			}
		}

		/// <summary>
        /// This is called from 'ProductPickingMainView' (activity), when the pick-list is open and save 
        /// has been clicked - it will then update the label on the lower part of the screen.
        /// According to the Scanner buffer if the item just was scanned.
		/// </summary>
		internal void UpdateQuantity ()
		{
			// Reloads the line and the buffer from the activity, because the activity may have
			// changed both when it saved.
			prod = ((ProductPickingMainView)Activity).GetOrderLine ();
			qtyPicked.Text = SVCultureInvaraint.ToStringCultureInfo(prod.PickedItems);

            //Update ScannerBuffer if the 'quantity' buffer was updated
            //from 'ProductPickingMainActivity' when Save was clicked.
			scannerBuffer = ((ProductPickingMainView)Activity).Get_ScannerBuffer ();
            var getQuantity = scannerBuffer.Items
                .Where(x => x.Key == DataType.QUANTITY)
                .Select(x => x.Value).FirstOrDefault();

			//Fill in the just picked quantity after save.
		    pickTxt.Text = getQuantity.Value;
			//Then mark it.
			pickTxt.SetSelection( 0 , pickTxt.Text.Length ); //selectAll text

		}


		void PopulateViewControllers ()
		{
			// The new instance is replaced at once by the globally held line. That line is what
			// every later step reads.
			prod = new OrderLineModel ();

			//Restore OrderLine from previous view
		    prod = Globals.Instance.Current_Picklist_OrderLine_Logistik;

			//Restore ScannerBuffer, if it exits..
            scannerBuffer = Globals.Instance.Current_ScannerBuffer;

            //Restore OriginalBarcode
            OriginalBarcode = Globals.Instance.CurrentOriginalBarcode;

            //If 'Pick View' do not show 'Delete Button'.
            if (showPickTextMode)
            {
                deletePicked.Visibility = ViewStates.Gone;
                saveBtn.Text = "Plocka/Färdig";
            }

			//Fill in artno
			artTxt.Text = prod.ProductNo;
			//Fill in name
			NameTxt.Text = prod.ProductName;
            //Fill in location
            stockPlaceTxt.Text = prod.StockPlace;

            //OrderSettings -> ("Visa Lev/Best på ordrar som behöver plockas")
            var qtyOrderLine = prod.QtyDeliveredOriginal.ToString();

		    // With the Always mode the field shows delivered/ordered, so 3 of 10 appears as "3/10
		    // ". Otherwise it shows only the delivered amount. A missing value counts as 0 in both
		    // cases.
		    if (Globals.Instance.ServerGeneralSettings.ServerSettings.order_settings.DisplayOrderedAmount == TDisplayOrderedAmountModes.Always)
            {
                //It should always display deliveredQty/OrderedQty
                qtyOrderLine = string.Format("{0}/{1} ",
                    SVCultureInvaraint.ToStringCultureInfo(prod.QtyDeliveredOriginal ?? 0),
                    SVCultureInvaraint.ToStringCultureInfo(prod.QtyOrderedOriginal ?? 0));
                qtyTxt.Text = qtyOrderLine;
                qtyLabel.Text = "Lev/Best:";
		    }
		    else
		    {
		        qtyTxt.Text = SVCultureInvaraint.ToStringCultureInfo(prod.QtyDeliveredOriginal ?? 0);
		        qtyLabel.Text = "Antal:";
            }

		    //Fill in order no.
			ordNo.Text = prod.OrderNo;

			//Fill in quantity picked so far
            qtyPicked.Text = SVCultureInvaraint.ToStringCultureInfo(prod.PickedItems);

			
			//Fill in text on row (if present)
			if(!String.IsNullOrEmpty(prod.MyTexts)){
                textRowLayout.Visibility = ViewStates.Visible;
				textRowTxt.Text = prod.MyTexts;
			}

			// A blank or whitespace start value leaves the field as it is.
			String DialogStartValue = Globals.Instance.ServerGeneralSettings.ServerSettings.order_settings.DialogStartValue;
			if (!String.IsNullOrWhiteSpace (DialogStartValue))
                pickTxt.Text = DialogStartValue;

            //Select all text
            pickTxt.SetSelection( 0 , pickTxt.Text.Length );
        }


        /// <summary>
        /// Verifies if the scannerbuffer has been written with a barcode - then
        /// fill it in the quanitity with data from the scanner.
        /// </summary>
        private void Verify_ScannerBuffer()
        {
            // Without a buffer, or without a QUANTITY entry, the field keeps its current text.
            if (scannerBuffer != null && scannerBuffer.Items.ContainsKey(DataType.QUANTITY))
            {
                pickTxt.Text = scannerBuffer.Items[DataType.QUANTITY].Value;
            }

            pickTxt.SetSelection( 0 , pickTxt.Text.Length );
        }


		void SaveButton_Clicked (object sender, EventArgs e)
		{
			SavePicked ();
		}

        /// <summary>
        /// Saves the sub module in sqlite.
        /// </summary>
        private void SaveOrderSubModulesSqlite()
        {
            //Delete all previous save 'Submodules'
            SQLiteController.DeleteOrderSubModules(prod.OrderNo, prod.OrderLineNo.ToString(), prod.ProductNo);

            subModelsList = new List<OrderSubModule>();
            subModelsList = ((ProductPickingMainView)Activity).GetOrderSubModules();

            if (subModelsList != null && subModelsList.Count() > 0)
            {
                //Then Save them.
                SQLiteController.SaveOrderSubModule(subModelsList);
            }
        }

		void SavePicked ()
		{
			try
			{
				// This is the total already picked, read from the label and not from the database.
				double qty = 0; // Qty in the dialog when this screen was started
				double quantity = 0; //Qty added in the textbox this time

				using (SQLiteConnection conn = SQLiteController.GetLogistikDbConn())
				{
					try
					{
						// Both '.' and ',' are rewritten to the current culture's decimal
						// separator, so "1.5" and "1,5" parse alike. Text that still fails to
						// parse becomes a FormatException with a readable message, and the outer
						// catch shows that message.
						qty = String.IsNullOrWhiteSpace(qtyPicked.Text) ? 0 : Convert.ToDouble(qtyPicked.Text.Replace(".",",").Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
					}
					catch (Exception exc)
					{
						throw new FormatException("Ogiltligt antal angivet", exc);
					}

					// Pick mode sums the sub rows. List mode adds the typed amount to the earlier
					// total.
					if (showPickTextMode) // Pick Mode
					{
						subModelsList = new List<OrderSubModule>();
						subModelsList = ((ProductPickingMainView)Activity).GetOrderSubModules();
						scannerBuffer = ((ProductPickingMainView)Activity).Get_ScannerBuffer();

						//Check for 'Sub Modules' and 'scanner buffer'
                        if (subModelsList != null && scannerBuffer != null && scannerBuffer.Items.ContainsKey(DataType.QUANTITY))
						{
                            //For non GS1 barcode types we manually add 'ScannerBuffer' info (quantity added).
							if (scannerBuffer.BCType != Logistik.BCType.GS1)
							{
                                //Add the last 'New Submode from ScannerBuffer'
                                AddNewSubModuleFrom_ScannerBuffer();

							}
                            else //GS1-barcodes
                            {
								//Finish, if missing required fields for GS1-barcode - don't add manually from scannerbuffer
								if (ScannerBuffer.ValidateBufferData (scannerBuffer))
								{
									AddNewSubModuleFrom_ScannerBuffer();
									FinishSavingSubModules(conn);
									return;
								}
								
								FinishSavingSubModules(conn);
								return;
                            }
						}
					
						FinishSavingSubModules (conn);
					}
					else  //List view MODE
					{
						// An empty field stops the save here, with a message and without touching
						// the database.
						if ( String.IsNullOrEmpty(pickTxt.Text) )
						{
							Toast.MakeText( context, "Tomt plockat antal", ToastLength.Short ).Show();
							return;
						}

						//Ska nu bara spara raden, ingen popup..
						quantity = Convert.ToDouble(pickTxt.Text.Replace(".",",").Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));

						//Save picking result
						OOApplicationData.Instance.OrderPickData.AutoUpdateOrderList = true;

                        // The warning only informs the user; the over-picked total is saved
                        // anyway. For example, with 8 ordered, 5 stored and 4 typed, 9 is saved
                        // and the warning is shown.
                        if (SaveOrderLineModelSqlite_SimpleView(qty, quantity, conn) > (double)prod.QuantityOrdered)
						{
							Toast.MakeText( context, "Plockat mer än beställt.", ToastLength.Short ).Show();
						}

						// The screen closes after every list-mode save that does not throw.
						Activity.Finish();
					}
				}
			}
			catch (Exception exc)
			{
				// This also shows errors from parsing, database access and the activity, and the
				// screen then stays open.
				Toast.MakeText( context, exc.Message, ToastLength.Short ).Show();
			}
		}


        /// <summary>
        /// Finishes off the sub module save by saving the last added info.
        /// </summary>
        /// <param name="conn">Conn.</param>
        private void FinishSavingSubModules(SQLiteConnection conn)
        {
            //Update the prod.QuantityADD with the sum of pickeditems in MAINORDERMODEL
            prod.PickedItems = subModelsList.Sum(x => x.PickedItems);

			//Set values in the Main 'OrderLineModel'.
            ((ProductPickingMainView)Activity).SetOrderLineModelwithSubModule (prod, subModelsList);

            // The warning does not block the save.
            if (Convert.ToDouble(prod.PickedItems) > prod.QuantityOrdered)
            {
                Toast.MakeText(context, "Plockat mer än beställt.", ToastLength.Short).Show();
            }

            //Save it to SQLite for now, OR(or not, depending on what the user does next)
            //it will be saved to server when 'Spara' is pressed.
            SaveOrderLineInSqlite(conn);

            //Save all 'OrderSubModules'
            SaveOrderSubModulesSqlite();

			OOApplicationData.Instance.OrderPickData.AutoUpdateOrderList = true;

            //Assume a succesfull save for now.
            Activity.Finish();
        }

        /// <summary>
        /// Saves the OrderLineModel (MainMode) to SQlite (List View Mode)
        /// </summary>
        /// <returns>The total picked quantity.</returns>
        /// <param name="pickedBefore">Qty before</param>
        /// <param name="pickedNow">Added Qty</param>
        /// <param name="conn">Connection</param>
        double SaveOrderLineModelSqlite_SimpleView (double pickedBefore, double pickedNow, SQLiteConnection conn)
		{
			double total;
			double qty = 0;
			// A line is identified by order number, line number and product number together. Only
			// the first match is replaced.
			var OldOrderModel = conn.Table<OrderLineModel>().Where(v => v.OrderNo == prod.OrderNo)
				.Where(v => v.OrderLineNo == prod.OrderLineNo)
				.Where(v => v.ProductNo == prod.ProductNo).FirstOrDefault();

			if (OldOrderModel != null) {
				// Kolla om det är en upd. av rad som ska räkna med värdet "picked before" eller "picked now"
				if (OldOrderModel.PickedItems.ToString () == qtyPicked.Text) {
					qty = Convert.ToDouble(OldOrderModel.PickedItems);
				} else {
						qty = pickedBefore;
				}

				// The old row is replaced by delete plus insert, not updated, so the new row gets
				// a new Id.
				conn.Delete<OrderLineModel> (OldOrderModel.Id);
			}

			// With 3 picked before and 2 now the total is 5. With 10 ordered, 5 is left to pick.
			// The result goes negative when more is picked than ordered.
			total = qty + pickedNow;

			conn.Insert (new OrderLineModel {
				OrderNo = this.prod.OrderNo,
				OrderLineNo = this.prod.OrderLineNo,
				ProductNo = this.prod.ProductNo,
				ProductName = this.prod.ProductName,
				PickedItems = Convert.ToDecimal(total),
				QuantityLeftToPick = Convert.ToDouble(this.prod.QuantityOrdered) - total,
				QuantityOrdered = Convert.ToDouble(this.prod.QuantityOrdered),
				BarCode = this.prod.BarCode,
				ChangesMade = true,
				StockPlace = prod.StockPlace,
                QtyOrderedOriginal = this.prod.QtyOrderedOriginal,
                QtyDeliveredOriginal = this.prod.QtyDeliveredOriginal,
                MyTexts = this.prod.MyTexts
			});

			return total;
		}

        /// <summary>
        /// Saves the order line in sqlite.
        /// </summary>
        void SaveOrderLineInSqlite (SQLiteConnection conn)
		{
			//Se ovan
			var OldOrderModel = conn.Table<OrderLineModel>().Where(v => v.OrderNo == prod.OrderNo)
				.Where(v => v.OrderLineNo == prod.OrderLineNo)
				.Where(v => v.ProductNo == prod.ProductNo).FirstOrDefault();
		
			if (OldOrderModel != null)
			{			 
				conn.Delete<OrderLineModel> (OldOrderModel.Id);
			}

            // This copies the line with its already computed total; nothing is added here.
            conn.Insert (new OrderLineModel {
                OrderNo = this.prod.OrderNo,
                OrderLineNo = this.prod.OrderLineNo,
                ProductNo = this.prod.ProductNo,
                ProductName = this.prod.ProductName,
                PickedItems = ( this.prod.PickedItems ),
                QuantityLeftToPick = this.prod.QuantityOrdered - Convert.ToDouble(this.prod.PickedItems),
                QuantityOrdered = Convert.ToDouble(this.prod.QuantityOrdered),
                BarCode = this.prod.BarCode,
                ChangesMade = true,
				StockPlace = prod.StockPlace,
                QtyOrderedOriginal = this.prod.QtyOrderedOriginal,
                QtyDeliveredOriginal = this.prod.QtyDeliveredOriginal,
                MyTexts = this.prod.MyTexts
            });
		}

        /// <summary>
        /// Add new submodule from the 'ScannerBuffer'.
        /// To be called before finishing off the 'SaveSubModule'.
        /// </summary>
        private void AddNewSubModuleFrom_ScannerBuffer ()
        {
            // An empty field adds no sub row and leaves the buffer unchanged.
            if ( !String.IsNullOrEmpty(pickTxt.Text) )
            {
				//Write the current picked 'quantity' from EditText field
				scannerBuffer.Items [DataType.QUANTITY].Value = pickTxt.Text;

                // The indexers expect the buffer to hold batch, serial, best before and SSCC
                // entries.
                subModelsList.Add(new OrderSubModule()
                {
                    ArtNr = prod.ProductNo,
                    ArtName = prod.ProductName,
                    Ordernr = prod.OrderNo.ToString(),
                    OrderLineNr = prod.OrderLineNo.ToString(),
                    PickedItems = SVCultureInvaraint.ConvertToDecimalCultureInfo( scannerBuffer.Items[DataType.QUANTITY].Value ),
                    BatchNumber = scannerBuffer.Items[DataType.BATCHNR].Value,
                    SerialNumber = scannerBuffer.Items[DataType.SERIALNR].Value,
                    BestBefore = scannerBuffer.Items[DataType.BESTBEFORE].Value,
					OriginalBarcode = scannerBuffer.OriginalBarcode,
					SSCC = scannerBuffer.Items[DataType.SSCC].Value
                });
			}
		}


		/// <summary>
		/// The label is cleared before UpdateSqlite runs. That comparison against the stored value
		/// therefore sees an empty label.
		/// </summary>
		void DeletePicked_Clicked (object sender, EventArgs e)
		{
			((ProductPickingMainView)Activity).RunOnUiThread(()=>{
				qtyPicked.Text = string.Empty;
			});
			// This resets the stored line to zero picked and then removes all of its sub rows.
			UpdateSqlite ();
            SQLiteController.DeleteOrderSubModules (prod.OrderNo, prod.OrderLineNo.ToString (), prod.ProductNo);
		}


        /// <summary>
        /// Gets called when any kind of barcode has been scanned.
        /// </summary>
        public void OrderProduct_OnBarcode (object sender, BarcodeEventArgs e)
        {
			try
			{

                //Only 'do stuff', if this tabItem is visible.
				if (UserVisibleHint == true)
                {
					// Checks run in order and the first match wins. GS1_128 is tested first, and
					// any symbology that starts with EAN goes to the EAN branch.
					if (e.Symbology.Contains ("GS1_128"))
                    {
						//Only accept GS1_128 barcodes if this setting is set to true
						if (Globals.Instance.ServerGeneralSettings.ServerSettings != null &&
						    Globals.Instance.ServerGeneralSettings.ServerSettings.order_settings.BarcodeTypesAllowed_ArtInfo.AiCodeEnabled)
                        {
                            //If the current tabItem is visible and the Pick view, then
                            //switch to the additional info view (that defines the ScannerBuffer object accordingly)
							if (showPickTextMode)
							{
								//Unique for 'Pick VIew' due to the AdditionalInfoView required field inputs.
								if (((ArticlePickingBatchAndSerialFragment)(ProductPickingMainView.mPager.Adapter as ArticlePickingFragmentsAdapter).GetFragment(1)) != null)
								{
									//Change to 'Pick-Textview'
									((ProductPickingMainView)Activity).ActionBar.SetSelectedNavigationItem (1);
								}
							}
							else
							{
								//Show Message to user Barocde can not be resolved.
                            	((ProductPickingMainView)Activity).RunOnUiThread(()=>{
                                	Toast.MakeText(context, "Ändra inställningar för att läsa GS1 streckkoder", ToastLength.Short).Show();
                            	});
							}
                        }
                        else
                        { //GS1 barcodes are not enabled

                            //Pass on the parameter not as an GS1-barcode)
							OthersorNoSymbologyVerification (e);
                            
                        }
                    }
                    //EAN barcodes
					else if (e.Symbology.StartsWith ("EAN"))
                    {
						if (Globals.Instance.ServerGeneralSettings.ServerSettings != null &&
						    Globals.Instance.ServerGeneralSettings.ServerSettings.order_settings.BarcodeTypesAllowed_ArtInfo.EANEnabled == true)
                        {
                            //EAN Normal Barcodes can be handled (and so far all EAN-Weight barcocdes as well).

							//Check if symbology is weight (but parsable) - if so we parse the weight and
							//add it directly into 'scannerBuffer'.

							if (e.Symbology != Defs.EAN_WeightSymbology)
							{	//do the normal precedure
						
								OthersorNoSymbologyVerification (e);//Pass on the parameter not as an GS1-barcode
					
							}
								else if (Defs.EAN_WeightSymbology.Equals (e.Symbology) && BarcodeHelper.EANParserVerifyBarcode (e.Barcode, out ep))
							{
								ReadeEANWeightAndParseData (e);
							}
                        }
                        else
                        {
							//Pass on the parameter not as an GS1-barcode)
							OthersorNoSymbologyVerification (e);
                        }
                    }
                    //Barcode undefined are handled with everal 'Others'.
					else if (e.Symbology.Contains ("Datamatrix") ||
					         e.Symbology.Contains ("Interleaved_2/5") ||
					         e.Symbology.Contains ("Code_39"))
                    {
						OthersorNoSymbologyVerification (e);
                    }

                
                    //Forcing all non EAN, non GS1 barcodes onto the 'scannerBuffer'.
					else if (showPickTextMode)
                    { // 'Pick View'

                        if (scannerBuffer != null)
						{
							OthersorNoSymbologyVerification (e);
                        } 
                    }
				    else
				    { // ('List view')

				        if (scannerBuffer != null)
				        { 
				            OthersorNoSymbologyVerification(e);
				        }
				    }


				}
			}
			catch(Exception exc)
			{
				//Allways show Exception Message in case of exceptions
				((ProductPickingMainView)Activity).RunOnUiThread(()=>{
					Toast.MakeText (context, exc.Message, ToastLength.Short).Show();
				});
			}

		}


		/// <summary>
		/// Handles barcodes based on 'Others - prefix'
		/// </summary>
		private void OthersorNoSymbologyVerification (BarcodeEventArgs e)
		{
			//Check if 'Others' barcode is same as original - if so increase quantity..
			if (e.Barcode == scannerBuffer.OriginalBarcode && scannerBuffer.BCType != Logistik.BCType.EAN_WEIGHT)
			{
                SameBarcodeAsOriginalIncreaseQuantity();
				return;
			}							

			//This will only apply for 'Pick View' (not the listview)
			if (showPickTextMode)
			{
				//Check if there are 'Additional Info' that are required and not premarked, set
				//it there 

				SetScannedOnFirstRequired(e);

			}					    

		}

		private void SameBarcodeAsOriginalIncreaseQuantity ()
		{					    
			// The buffer stores the quantity as invariant text ('.' separator). The field gets its
			// own +1 on the UI thread below, separately from the buffer.
			if (scannerBuffer.Items.ContainsKey (DataType.QUANTITY)) 
			{
				//Convert the value in scanner to a Decimal using 'InvariantCulture' i.e. always '.'.
				decimal current_QuantityValue = SVCultureInvaraint.ConvertToDecimalCultureInfo (scannerBuffer.Items [DataType.QUANTITY].Value);

				//Add one to the quantity
				current_QuantityValue += 1;

				//Save the increased value in the scannerBuffer
				scannerBuffer.Items [DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo (current_QuantityValue);

				//Save it in the activity so it can restored the next time this fragment gets loaded.
				((ProductPickingMainView)Activity).Set_ScannerBuffer (scannerBuffer);

			}


			((ProductPickingMainView)Activity).RunOnUiThread(()=>
				{
					IncreaseQuantityByOne ();
				});
		}

		/// <summary>
		/// Handle input from an EAN Weight Scanner
		/// </summary>
		private void ReadeEANWeightAndParseData(BarcodeEventArgs e)
		{
			EanBarcode bc = ep.GetBarcode (e.Barcode);

			if (bc.TypeOfBarcode == EanBarcode.BarcodeType.Weight)
			{
				// The net weight code is rebuilt as prefix "20", the article number and five
				// zeros. It has to match the original code exactly before the weight is accepted.
				if ( "20" + bc.CompositeArtno + "00000" == scannerBuffer.OriginalBarcode )
				{
					//Convert the entered value to a Decimal using 'InvariantCulture' i.e. always '.'.
					decimal val = SVCultureInvaraint.ConvertToDecimalCultureInfo (pickTxt.Text);

					//Add the scanned weight to the quantity
					val += Convert.ToDecimal (bc.Quantity);


					scannerBuffer.Items [DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo (val);

					((ProductPickingMainView)Activity).RunOnUiThread(()=>{
						pickTxt.Text = SVCultureInvaraint.ToStringCultureInfo(val);
					});

					((ProductPickingMainView)Activity).Set_ScannerBuffer (scannerBuffer);
					return;

				}
				else 
				{
					((ProductPickingMainView)Activity).RunOnUiThread(()=>{
						Toast.MakeText(context, "Det är inte samma artikelnr: " + scannerBuffer.OriginalBarcode, ToastLength.Short).Show();
					});
					return;
				}
			}
			// Weight codes of any other type are handled as additional info in pick mode and
			// ignored in list mode.
			if(showPickTextMode){
				//Check if there are 'Additional Info' that are required and not premarked, set
				//it there 
				SetScannedOnFirstRequired (e);

			}

		}


		/// <summary>
		/// If possible and if there are 'AdditionalInfo' - set it in the scannerbuffer and
		/// activate it's visual position.
		/// </summary>
		private void SetScannedOnFirstRequired (BarcodeEventArgs e)
		{
			if (scannerBuffer != null)
			{
				//Select non-pre-marked required fields, excluding quantity (maybe there are more types added in the future)
                var additionalInfoRequired = scannerBuffer.Items
                    .Where(x => x.Value.Required && x.Key != DataType.QUANTITY && String.IsNullOrEmpty(x.Value.Value));

				if (additionalInfoRequired.Any())
				{
					// The scan text is written into the first match, in the order the buffer lists
					// its items. The view then switches to tab 1 so the user can see it.
					additionalInfoRequired.FirstOrDefault().Value.Value = e.Barcode;
					((ProductPickingMainView)Activity).Set_ScannerBuffer (scannerBuffer);
					((ProductPickingMainView)Activity).RunOnUiThread(()=>{
					((ProductPickingMainView)Activity).ActionBar.SetSelectedNavigationItem (1);
					});
				}
				else
				{
					((ProductPickingMainView)Activity).RunOnUiThread(()=>{
						Toast.MakeText(context, "Det är inte samma artikel streckkod", ToastLength.Short).Show();
					});
				}
			}
		}


        //One click
		public void IncreaseQuantityByOne()
		{
			//Read out current number
			double quantity = 0.0;

			// If parsing fails, quantity stays 0, so unreadable text becomes 1.
			Double.TryParse(pickTxt.Text.Replace(".",",").Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out quantity);
		
            //Add one to quantity
			pickTxt.Text = (quantity+1).ToString().Replace(".",",").Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);


            //Select all text
            pickTxt.SetSelection( 0 , pickTxt.Text.Length );
		}


        void UpdateSqlite ()
		{
			double stdQNext = 0.0;

			try
			{
				using (SQLiteConnection conn = SQLiteController.GetLogistikDbConn())
				{
					// This looks up the line with the same three keys that the save methods use.
					OrderLineModel OldOrderModel = (from x in conn.Table<OrderLineModel>()
						where x.OrderNo == prod.OrderNo &&
						x.OrderLineNo == prod.OrderLineNo &&
						x.ProductNo == prod.ProductNo
						select x).FirstOrDefault();
					// Delete old row
					if (OldOrderModel != null)
					{
						// Kolla om det är en upd. av rad som ska räkna med värdet "picked before" eller "picked now"
					    if (OldOrderModel.PickedItems.ToString() == qtyPicked.Text)
					    {
                            //	don't do any updates at this time since it seems we haven't picked anything extra
                            return;
					    }

						conn.Delete<OrderLineModel> (OldOrderModel.Id);
					}
						
					//Save new row
					conn.Insert (new OrderLineModel {
						OrderNo = this.prod.OrderNo,
						OrderLineNo = this.prod.OrderLineNo,
						ProductNo = this.prod.ProductNo,
						ProductName = this.prod.ProductName,
						PickedItems = Convert.ToDecimal(stdQNext),
                        QuantityLeftToPick = Convert.ToDouble(prod.QuantityOrdered)-stdQNext,
						QuantityOrdered = Convert.ToDouble(prod.QuantityOrdered),
						BarCode = prod.BarCode,
						ChangesMade = false,
						StockPlace = prod.StockPlace,
                        QtyOrderedOriginal = prod.QtyOrderedOriginal,
                        QtyDeliveredOriginal = prod.QtyDeliveredOriginal,
                        MyTexts = prod.MyTexts
					});
				}
			}
			catch (Exception e)
			{
				// Database errors here are only logged, and the sub rows are still deleted
				// afterwards.
				Log.Error ("ResetQtyforOrderpicking SQLite", e.Message);
			}
		}
	}
}
