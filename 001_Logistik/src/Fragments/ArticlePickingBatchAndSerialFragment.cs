/*
 * Records one order line's picked quantity together with its batch number, serial number,
 * best-before date and SSCC, which can be typed or scanned. At view creation it reads the current
 * order line, its sub-module list and a scanner buffer from Globals. Each time the tab is hidden
 * or shown, it copies field values between its EditTexts and the ScannerBuffer shared with the
 * hosting ProductPickingMainView. Barcodes from the activity's OnBarcode event are routed by
 * symbology to GS1 AI parsing, EAN weight parsing or simple handling; each fills the buffer and
 * then the view. Adding an item or saving turns the current values into an OrderSubModule in the
 * activity's list, and saving then rewrites the order line and its sub-modules in SQLite and
 * finishes the activity.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Java.Lang;
using Android.App;
using Android.Preferences;
using Android.Widget;
using Android.Graphics.Drawables;
using Java.Net;
using Logistik.Activities;
using Logistik.Barcode;
using Logistik.Controllers;
using Logistik.Helpers;
using Logistik.Models;
using Newtonsoft.Json.Linq;
using Java.Lang.Reflect;
using Android.Graphics;
using Java.Sql;
using Android.Content.PM;
using Android.Support.V4.App;
using SE.DPAB.ScannerLib;
using SQLite;

namespace Logistik.Fragments
{
    /// <summary>
    /// Tab fragment for batch, serial, best-before and SSCC entry. Activity and the static context
    /// are cast to ProductPickingMainView throughout, so it only works when hosted by that
    /// activity.
    /// </summary>
    public class ArticlePickingBatchAndSerialFragment : Android.Support.V4.App.Fragment
    {

        private EditText pickTxt;
        private EditText serialNrTxt;
        private EditText batchNrTxt;
        private EditText bestBeforeTxt;
        private EditText SSCCTxt;
        private TextView ordNo;
        private TextView artTxt;
        private RelativeLayout serialNumberLayout;
        private RelativeLayout batchLayout;
        private RelativeLayout bestbeforeLayout;
        private RelativeLayout SSCCLayout;
        private Button saveBtn;
        private Button addNewItemBtn;
        /// <summary>
        /// Static, so every instance shares whichever context newInstance received last; it is used
        /// for toasts and dialogs and is also cast to ProductPickingMainView in the GS1 path.
        /// </summary>
        private static Android.Content.Context context;

        /// <summary>
        /// Filled as an out parameter by BarcodeHelper.AiParserVerifyBarcode, replaced by a fresh
        /// parser on each GS1 read, and read again by IncreaseQuantityByGS1Code.
        /// </summary>
        private AiParser ai;
        /// <summary>
        /// Filled as an out parameter by BarcodeHelper.EANParserVerifyBarcode and then used to
        /// extract the EanBarcode from the same scan.
        /// </summary>
        private EANParser ep;
        
        /// <summary>
        /// Current per-DataType values plus the barcode the line was opened with. When it is null,
        /// visibility comes from server settings and sub-modules are built straight from the text
        /// fields.
        /// </summary>
        public ScannerBuffer scannerBuffer;

        /// <summary>
        /// Dialog state is kept in fields so the negative-button handler of CreateInfoDialog can
        /// reach the sub-module it was built for.
        /// </summary>
        private Dialog myDialog;
        private OrderSubModule tempModel;
        private AiCode tempAicodes;
        private decimal? picked;
        /// <summary>
        /// Static so the static SaveOrderLineSqlite and CreateNewSubModuleFromAiCodes can read the
        /// line; it is assigned in PopulateUIControllersWithData.
        /// </summary>
        public static OrderLineModel prod { get; set; }

        /// <summary>
        /// Most readers refresh this from the activity before using it, so the activity's list is
        /// the one that counts.
        /// </summary>
        public List<OrderSubModule> subModuleList { get; set; }

        public static string orderLineData
        {
            get;
            set;
        }



        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Besides building the fragment, this stores the given context in the static field that
        /// toasts, dialogs and the GS1 path use later.
        /// </summary>
        internal static Android.Support.V4.App.Fragment newInstance(Context con)
        {
            ArticlePickingBatchAndSerialFragment myFragment = new ArticlePickingBatchAndSerialFragment();
            Bundle bundle = new Bundle();
            bundle.PutString("TAG", "ArticlePickingBatchAndSerialFragmentTAG");
            myFragment.Arguments = bundle;
            context = con;
            return myFragment;
        }

        /// <summary>
        /// Binds all views, hides the four optional sections, wires the buttons and the activity's
        /// barcode event, then fills the header and decides which sections to show.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            var view = inflater.Inflate(Resource.Layout.fragment_article_picking_batch_and_serial, container, false);
            serialNrTxt = view.FindViewById<EditText>(Resource.Id.serialNrTxt);
            batchNrTxt = view.FindViewById<EditText>(Resource.Id.batchNrTxt);
            bestBeforeTxt = view.FindViewById<EditText>(Resource.Id.bestBeforeTxt);
            SSCCTxt = view.FindViewById<EditText>(Resource.Id.SSCCTxt);

            pickTxt = view.FindViewById<EditText>(Resource.Id.pickTxt);
            ordNo = view.FindViewById<TextView>(Resource.Id.ordNo);
            artTxt = view.FindViewById<TextView>(Resource.Id.artTxt);

            serialNumberLayout = view.FindViewById<RelativeLayout>(Resource.Id.serialNumberLayout);
            batchLayout = view.FindViewById<RelativeLayout>(Resource.Id.batchLayout);
            bestbeforeLayout = view.FindViewById<RelativeLayout>(Resource.Id.bestbeforeLayout);
            SSCCLayout = view.FindViewById<RelativeLayout>(Resource.Id.SSCCLayout);
            addNewItemBtn = view.FindViewById<Button>(Resource.Id.addNewItemBtn);
            saveBtn = view.FindViewById<Button>(Resource.Id.saveBtn);
            TextView label2 = view.FindViewById<TextView>(Resource.Id.textView4);
            TextView orderedItemsTxt = view.FindViewById<TextView>(Resource.Id.textView5);

            // All optional sections start hidden; SetControllersByVisibility, reached through
            // PopulateUIControllersWithData, makes the relevant ones visible again.
            serialNumberLayout.Visibility = ViewStates.Gone;
            batchLayout.Visibility = ViewStates.Gone;
            bestbeforeLayout.Visibility = ViewStates.Gone;
            SSCCLayout.Visibility = ViewStates.Gone;

            // In kolli-row write mode the add button is relabelled, and SetControllersByVisibility
            // also shows the SSCC section in that mode.
            if (Globals.Instance.PicklistSettingsWriteOrderRowMode == Defs.PickListSettingsWritMode.WriteToKolliRows)
            {
                addNewItemBtn.Text = "Nytt kolli";

            }


            saveBtn.Click += SaveBtn_Click;

            addNewItemBtn.Click += AddNewItemBtn_Click;

            (Activity as ProductPickingMainView).OnBarcode += BatchAndSerialFragment_OnBarcode;


            // label2 and orderedItemsTxt are locals rather than fields, so they are passed in to
            // be filled once.
            PopulateUIControllersWithData( label2, orderedItemsTxt );

            return view;
        }

        /// <summary>
        /// The pager sets this on tab changes. Hiding copies the text fields into the buffer and
        /// hands it back to the activity; showing refills the fields from the buffer.
        /// </summary>
        public override bool UserVisibleHint
        {
            get
            {
                return base.UserVisibleHint;
            }
            set
            {
                base.UserVisibleHint = value;

                if (value == false)
                {
                    // Always save the data from the view into scannerbuffer. ved att ändra flikarna
                    if (pickTxt != null && scannerBuffer != null)
                    {
                        // Each key is checked first, so only entries that exist in this buffer are
                        // overwritten.
                        if (scannerBuffer.Items.ContainsKey(DataType.QUANTITY) )
                        {
                            scannerBuffer.Items[DataType.QUANTITY].Value = pickTxt.Text;
                        }

                        if (scannerBuffer.Items.ContainsKey(DataType.BATCHNR) )
                        {
                            scannerBuffer.Items[DataType.BATCHNR].Value = batchNrTxt.Text;
                        }

                        if ( scannerBuffer.Items.ContainsKey(DataType.SERIALNR))
                        {
                            scannerBuffer.Items[DataType.SERIALNR].Value = serialNrTxt.Text;
                        }


                        if ( scannerBuffer.Items.ContainsKey(DataType.BESTBEFORE) )
                        {
                            scannerBuffer.Items[DataType.BESTBEFORE].Value = bestBeforeTxt.Text;
                        }

                        if (scannerBuffer.Items.ContainsKey(DataType.SSCC))
                        {
                            scannerBuffer.Items[DataType.SSCC].Value = SSCCTxt.Text;
                        }

                        (Activity as ProductPickingMainView).Set_ScannerBuffer(scannerBuffer);
                    }
                }
                else if (scannerBuffer != null)
                {
                    // Showing the tab redraws the fields from the buffer, picking up changes made
                    // elsewhere while the tab was hidden.
                    PopulateViewFrom_ScannerBuffer(scannerBuffer);

                }

            }
        }
        public override Java.Lang.Object EnterTransition
        {
            set { base.EnterTransition = value; }
            get { return base.EnterTransition; }
        }
        public override void OnResume()
        {
            base.OnResume();
                   
        }



        /// <summary>
        /// Loads the order line, its sub-modules and the scanner buffer from Globals into this
        /// fragment. It then writes the header texts, wires the best-before and quantity handlers,
        /// and applies visibility and the GS1 tab selection.
        /// </summary>
        private void PopulateUIControllersWithData(   TextView orderedLabel, TextView orderedItemsTxt   )
        {
            prod = Globals.Instance.Current_Picklist_OrderLine_Logistik;

            subModuleList = Globals.Instance.Current_Picklist_OrderLine_Logistik.SubModules;

            scannerBuffer = Globals.Instance.Current_ScannerBuffer;

            // In Always mode the delivered and ordered amounts are shown as one text, e.g.
            // delivered 3 and ordered 10 give "3/10 ". A null ordered amount shows as 0.
            string orderedItemsTotal = SVCultureInvaraint.ToStringCultureInfo( prod.QtyDeliveredOriginal  );


            if (Globals.Instance.ServerGeneralSettings.ServerSettings.order_settings.DisplayOrderedAmount == TDisplayOrderedAmountModes.Always)
            {
                orderedItemsTxt.Text = string.Format("{0}/{1} ", orderedItemsTotal, (prod.QtyOrderedOriginal ?? decimal.Zero) );
                orderedLabel.Text = "Lev/Best:";
            }
            else
            {
                orderedItemsTxt.Text = SVCultureInvaraint.ToStringCultureInfo(prod.QtyDeliveredOriginal);
                orderedLabel.Text = "Antal:";
            }


            artTxt.Text = prod.ProductNo;
            ordNo.Text = prod.OrderNo;
            // The hint shows how many items the line already has picked, while the field itself
            // stays empty for new input.
            pickTxt.Hint = "Plockat antal: " + (SVCultureInvaraint.ToStringCultureInfo(prod.PickedItems));

         
            bestBeforeTxt.Click += BestBeforeTxt_Click;
            pickTxt.EditorAction += PickTxt_EditorAction;


            // Visibility must be decided after the buffer has been loaded above, because the
            // buffer's flags take priority over settings.
            SetControllersByVisibility();


            // Runs last so a GS1 buffer can switch the action bar selection only after the view is
            // fully set up.
            Verify_ScannerBuffer();

        }


        /// <summary>
        /// Visa relevanta kontroller
        /// </summary>
        private void SetControllersByVisibility()
        {
            if (scannerBuffer != null)
            {
                // QUANTITY is excluded because the quantity field is always shown; only the
                // optional sections are decided here.
                var temp = scannerBuffer.Items.Where(x => x.Value.Visibility == true && (x.Key != DataType.QUANTITY));
                // With no optional field flagged visible, focus goes straight to quantity so the
                // user can type the count at once.
                if (temp.Any())
                {
                    foreach (var item in temp)
                    {
                        switch (item.Key)
                        {
                            case DataType.BATCHNR:
                                batchLayout.Visibility = ViewStates.Visible;
                                break;
                            case DataType.SERIALNR:
                                serialNumberLayout.Visibility = ViewStates.Visible;
                                break;
                            case DataType.BESTBEFORE:
                                bestbeforeLayout.Visibility = ViewStates.Visible;
                                break;
                            case DataType.SSCC:
                                SSCCLayout.Visibility = ViewStates.Visible;
                                break;
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    pickTxt.RequestFocus();
                }

            }
            else
            {
                // Settings
                if (Globals.Instance.ServerGeneralSettings.ServerSettings.orderbatchnrenabled == TGenericFeatureMode.Enabled)
                {
                    batchNrTxt.RequestFocus();
                    batchLayout.Visibility = ViewStates.Visible;
                }

                if (Globals.Instance.ServerGeneralSettings.ServerSettings.orderserienrenabled == TGenericFeatureMode.Enabled)
                {
                    serialNumberLayout.Visibility = ViewStates.Visible;
                    serialNrTxt.RequestFocus();
                }

                if (Globals.Instance.ServerGeneralSettings.ServerSettings.orderbastforeenabled == TGenericFeatureMode.Enabled)
                {
                    bestbeforeLayout.Visibility = ViewStates.Visible;
                }


                // SSCC is tied to the kolli-row write mode rather than to a server feature flag.
                if (Globals.Instance.PicklistSettingsWriteOrderRowMode == Defs.PickListSettingsWritMode.WriteToKolliRows)
                {
                    SSCCLayout.Visibility = ViewStates.Visible;
                }
            }
        }
        private void BestBeforeTxt_Click(object sender, EventArgs e)
        {
            ShowDateTimeFragment();
        }
        /// <summary>
        /// Opens a date picker. Its callback writes the chosen date as four-digit year, month and
        /// day separated by dashes, then moves focus on to quantity.
        /// </summary>
        void ShowDateTimeFragment()
        {

            DatePickerFragment frag = DatePickerFragment.NewInstance(delegate (DateTime date)
            {
                this.bestBeforeTxt.Text = date.ToString("yyyy-MM-dd");
                pickTxt.RequestFocus();

            });

            frag.Show(base.FragmentManager, DatePickerFragment.TAG);

        }
        /// <summary>
        /// Pressing Done on the quantity keyboard saves and closes, the same as the save button.
        /// </summary>
        private void PickTxt_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            if (e.ActionId == Android.Views.InputMethods.ImeAction.Done)
            {
                SaveDataPickedAndClose();
            }
        }
        /// <summary>
        /// Routes a scan by symbology. GS1_128 goes to AI parsing when AI codes are enabled,
        /// otherwise to the generic parser. Simple symbologies are handled on the UI thread.
        /// EAN_Weight is parsed as a weight barcode when EAN is enabled, and anything else goes to
        /// the generic parser.
        /// </summary>
        public void BatchAndSerialFragment_OnBarcode(object sender, BarcodeEventArgs e)
        {
            // Check if this fragment is the chosen one.

            if (UserVisibleHint) // Fragment Takes Barcode input
            {

                if (e.Symbology.Contains("GS1_128"))
                {
                    // A null ServerSettings short-circuits this test and sends the scan to the
                    // generic parser instead.
                    if ( Globals.Instance.ServerGeneralSettings.ServerSettings != null && Globals.Instance.ServerGeneralSettings.ServerSettings.order_settings.BarcodeTypesAllowed_ArtInfo.AiCodeEnabled)
                    {
                        GS1_ReadBarcodeAndPopulateView(e);
                        return;
                    }
                    else
                    {
                        SimpleOrNoSymbologyBarcodeReadAndParse(e);
                        return;
                    }
                }

                // Simple handling touches views, so it is marshalled onto the UI thread through
                // the activity.
                if (Defs.Simple_BarcodeSymbology.Contains(e.Symbology))
                {
                    (Activity as ProductPickingMainView).RunOnUiThread(() =>
                    {
                        SimpleBarcodes_ReadAndPopulateView(e);
                        return;
                    });
                }
                else if (e.Symbology.Contains("EAN_Weight"))
                {
                    if (BarcodeHelper.EANParserVerifyBarcode(e.Barcode, out ep))
                    {
                        if (Globals.Instance.ServerGeneralSettings.ServerSettings != null &&
                            Globals.Instance.ServerGeneralSettings.ServerSettings.order_settings
                                .BarcodeTypesAllowed_ArtInfo.EANEnabled)
                        {
                            var ean = ep.GetBarcode(e.Barcode);
                            EAN_Weight_ReadAndPopulateView(e, ean);
                            return;
                        }
                        else
                        {
                            SimpleOrNoSymbologyBarcodeReadAndParse(e);
                            return;
                        }
                    }
                }
                else
                {
                    SimpleOrNoSymbologyBarcodeReadAndParse(e);
                }

            }

        }
        /// <summary>
        /// Tries the scan as GS1 first, then as EAN, and falls back to simple handling. GS1 is used
        /// only when AI codes are enabled. An EAN weight barcode is used only when EAN is enabled;
        /// every other outcome ends in SimpleBarcodes_ReadAndPopulateView on the UI thread.
        /// </summary>
        private void SimpleOrNoSymbologyBarcodeReadAndParse(BarcodeEventArgs e)
        {

            if (BarcodeHelper.AiParserVerifyBarcode(e, out ai))
            {
                if (Globals.Instance.ServerGeneralSettings.ServerSettings != null &&
                    Globals.Instance.ServerGeneralSettings.ServerSettings.order_settings.BarcodeTypesAllowed_ArtInfo
                        .AiCodeEnabled)
                {
                    GS1_ReadBarcodeAndPopulateView(e);
                    return;
                }
                else
                {
                    (Activity as ProductPickingMainView).RunOnUiThread(() =>
                    {
                        SimpleBarcodes_ReadAndPopulateView(e);
                        return;
                    });
                }
            }
            else if (BarcodeHelper.EANParserVerifyBarcode(e.Barcode, out ep))
            {
                var ean = ep.GetBarcode(e.Barcode);
                // A non-weight EAN carries no quantity, so it is treated like any plain barcode.
                if (ean.TypeOfBarcode != EanBarcode.BarcodeType.Weight)
                {
                    (Activity as ProductPickingMainView).RunOnUiThread(() =>
                    {

                        SimpleBarcodes_ReadAndPopulateView(e);
                        return;
                    });
                }
                else if (Globals.Instance.ServerGeneralSettings.ServerSettings != null &&
                         Globals.Instance.ServerGeneralSettings.ServerSettings.order_settings.BarcodeTypesAllowed_ArtInfo
                             .EANEnabled)
                {
                    EAN_Weight_ReadAndPopulateView(e, ean);
                    return;
                }
                else
                {
                    (Activity as ProductPickingMainView).RunOnUiThread(() =>
                    {
                        SimpleBarcodes_ReadAndPopulateView(e);
                        return;
                    });
                }
            }
            else
            {
                (Activity as ProductPickingMainView).RunOnUiThread(() =>
                {
                    SimpleBarcodes_ReadAndPopulateView(e);
                    return;
                });
            }
        }
        /// <summary>
        /// Adds the weight from an EAN weight barcode, but only if the line's original barcode
        /// equals "20" + CompositeArtno + "00000"; for a CompositeArtno of "12345" that is
        /// "201234500000". On a match, a field value of 2 plus a quantity of 0.5 gives 2.5.
        /// </summary>
        private void EAN_Weight_ReadAndPopulateView(BarcodeEventArgs e, EanBarcode eanbc)
        {
            if (scannerBuffer.OriginalBarcode == "20"+eanbc.CompositeArtno+"00000")
            {
                decimal previousSumValue = SVCultureInvaraint.ConvertToDecimalCultureInfo(pickTxt.Text);

                previousSumValue = previousSumValue + Convert.ToDecimal(eanbc.Quantity);

                // Only the buffer is updated here; the field shows the new sum after the refresh
                // at the end of the method.
                scannerBuffer.Items[DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo(previousSumValue);// Quantity increased
            }
            else
            {
                (Activity as ProductPickingMainView).RunOnUiThread(() =>
                {
                    // On a mismatch the toast shows the expected original barcode and the quantity
                    // stays unchanged.
                    Toast.MakeText(context, "Det är inte samma strecckod: " + scannerBuffer.OriginalBarcode, ToastLength.Short).Show();
                    return;
                });
            }

            // Only need to change the scannerbuffer Quantity. 
            PopulateViewFrom_ScannerBuffer(scannerBuffer);

        }
        /// <summary>
        /// If the scan equals the order line's own barcode, it counts one more item. Otherwise its
        /// text goes into whichever of batch, serial or SSCC has focus; with focus elsewhere no
        /// field changes. The view is then copied into the buffer in every case.
        /// </summary>
        private void SimpleBarcodes_ReadAndPopulateView(BarcodeEventArgs e)
        {
            
            // The product barcode check comes first, so scanning the article itself never lands in
            // a batch or serial field.
            if ( ((ProductPickingMainView) Activity).GetOrderLine().BarCode == e.Barcode)
            {

                IncreaseQuantityByOne();
            }
            else if (batchNrTxt.HasFocus)
            {

                SetBatch(e.Barcode);
            }
            else if (serialNrTxt.HasFocus)
            {
                SetSerial(e.Barcode);
            }
            else if (SSCCTxt.HasFocus)
            {
                SetSSCC(e.Barcode);
            }

            // Keeps the buffer in step with what was just typed or scanned into the view.
            PopulateScannerBuffer_FromView();

        }
        /// <summary>
        /// Parses the scan with a fresh AiParser so nothing carries over from an earlier scan. If
        /// the scan carries a GTIN, it must match the line's product before the values are taken.
        /// </summary>
        public void GS1_ReadBarcodeAndPopulateView(BarcodeEventArgs e)
        {
            ai = new AiParser();
            ai.Init();
            ai.Match(e.Barcode);

            AiCode aicodes = ai.GetAiCode();

            if (!string.IsNullOrEmpty(aicodes.GTIN))
            {
                AiParser VerficationAi = null;
                // The GTIN check only happens when the buffer's original barcode itself parses as
                // GS1; otherwise the scan is accepted without it.
                if (BarcodeHelper.AiParserVerifyBarcode(new BarcodeEventArgs() { Barcode = scannerBuffer.OriginalBarcode }, out VerficationAi))
                {
                    AiCode verificationAiboyo = VerficationAi.GetAiCode();
                    // A scan is rejected only when its GTIN differs from the original barcode's
                    // GTIN and is also not equal to the whole original barcode.
                    if (aicodes.GTIN != verificationAiboyo.GTIN && scannerBuffer.OriginalBarcode != aicodes.GTIN)
                    {
                        (Activity as ProductPickingMainView).RunOnUiThread(() =>
                        {
                            Toast.MakeText(context, "Det är inte samma GTIN som är på artikeln", ToastLength.Short).Show();
                            return;
                        });
                        return;
                    }
                }

                GS1_VerifyExisting_ScannerBuffer_or_AddNewOne(aicodes);
            }
            else
            {
                GS1_VerifyExisting_ScannerBuffer_or_AddNewOne(aicodes);
        
            }

        }


        /// <summary>
        /// Merges a parsed GS1 scan into the buffer, field by field in the order batch, serial,
        /// best-before, SSCC. An empty slot is filled from the scan. A slot that is already filled,
        /// while the buffer validates, means a new item has started: the current one is saved as a
        /// sub-module and the buffer is rebuilt from this scan. Quantity is added last.
        /// </summary>
        private void GS1_VerifyExisting_ScannerBuffer_or_AddNewOne(AiCode aicodes)
        {
            try
            {
                // The buffer is re-read from the activity so earlier edits from other tabs are
                // included before merging.
                scannerBuffer = ((ProductPickingMainView) context).Get_ScannerBuffer();
                if (scannerBuffer != null)
                {
                    // Any exception in this block, for example from indexing a missing key, ends
                    // in the catch below and is shown as a toast.
                    if (!string.IsNullOrEmpty(aicodes.Batchnr))
                    {
                        if (!string.IsNullOrEmpty(scannerBuffer.Items[DataType.BATCHNR].Value))
                        {
                            // A complete previous item is saved before the new scan's values
                            // replace it, so scanning a second batch closes the first item.
                            if (ScannerBuffer.ValidateBufferData(scannerBuffer))
                            {
                                PopulateScannerBuffer_FromView();
                                AddNewSubModuleFromScannerBuffer(scannerBuffer);

                                // Clears view and says new subModule
                                SetScannerBufferValuesToDefault();
                                // Clearing first and then refilling means fields absent from the
                                // new scan do not keep values from the previous item.
                                RepopulateScannerBufferFromAiCodes(aicodes);


                                (Activity as ProductPickingMainView).RunOnUiThread(() =>
                                {
                                    // View updates go through RunOnUiThread, while the buffer is
                                    // handed back to the activity directly after.
                                    PopulateViewFrom_ScannerBuffer(scannerBuffer);
                                    return;
                                });

                                (Activity as ProductPickingMainView).Set_ScannerBuffer(scannerBuffer);
                                return;
                            }

                        }
                        else
                        {
                            // If the slot is already filled but the buffer does not validate,
                            // neither branch runs and the scanned value for that field is dropped;
                            // the other fields are then checked.
                            scannerBuffer.Items[DataType.BATCHNR].Value = aicodes.Batchnr;
                        }
                    }

                    if (!string.IsNullOrEmpty(aicodes.Serial))
                    {

                        if (!string.IsNullOrEmpty(scannerBuffer.Items[DataType.SERIALNR].Value))
                        {
                            if (ScannerBuffer.ValidateBufferData(scannerBuffer))
                            {
                                PopulateScannerBuffer_FromView();
                                AddNewSubModuleFromScannerBuffer(scannerBuffer);

                                // Clears view and says new subModule
                                SetScannerBufferValuesToDefault();
                                RepopulateScannerBufferFromAiCodes(aicodes);


                                (Activity as ProductPickingMainView).RunOnUiThread(() =>
                                {
                                    PopulateViewFrom_ScannerBuffer(scannerBuffer);
                                    return;
                                });

                                (Activity as ProductPickingMainView).Set_ScannerBuffer(scannerBuffer);
                                return;


                            }
                        }
                        else
                        {
                            scannerBuffer.Items[DataType.SERIALNR].Value = aicodes.Serial;
                        }

                    }

                    if (!string.IsNullOrEmpty(aicodes.BestByDate))
                    {

                        if (!string.IsNullOrEmpty(scannerBuffer.Items[DataType.BESTBEFORE].Value) )
                        {
                            if (ScannerBuffer.ValidateBufferData(scannerBuffer))
                            {
                                PopulateScannerBuffer_FromView();
                                AddNewSubModuleFromScannerBuffer(scannerBuffer);

                                // Clears view and says new subModule
                                SetScannerBufferValuesToDefault();
                                RepopulateScannerBufferFromAiCodes(aicodes);

                                (Activity as ProductPickingMainView).RunOnUiThread(() =>
                                {
                                    PopulateViewFrom_ScannerBuffer(scannerBuffer);
                                    return;
                                });

                                (Activity as ProductPickingMainView).Set_ScannerBuffer(scannerBuffer);
                                return;

                            }

                        }
                        else
                        {
                            // GS1 dates are converted by DatePickerFragment.GetDateByFormat before
                            // storage, matching the display format of the picker.
                            scannerBuffer.Items[DataType.BESTBEFORE].Value = DatePickerFragment.GetDateByFormat(aicodes.BestByDate);
                        }
                    }

                    if (!string.IsNullOrEmpty(aicodes.SSCC))
                    {
                        if (!string.IsNullOrEmpty(scannerBuffer.Items[DataType.SSCC].Value) )
                        {
                            if (ScannerBuffer.ValidateBufferData(scannerBuffer))
                            {
                                PopulateScannerBuffer_FromView();
                                AddNewSubModuleFromScannerBuffer(scannerBuffer);

                                // Clears view and says new subModule
                                SetScannerBufferValuesToDefault();
                                RepopulateScannerBufferFromAiCodes(aicodes);


                                (Activity as ProductPickingMainView).RunOnUiThread(() =>
                                {
                                    PopulateViewFrom_ScannerBuffer(scannerBuffer);
                                    return;
                                });

                                (Activity as ProductPickingMainView).Set_ScannerBuffer(scannerBuffer);
                                return;

                            }
                            else
                            {
                                // If the buffer are in need of a packnr og orderrow will be splitted
                                if (!string.IsNullOrEmpty(scannerBuffer.Items[DataType.QUANTITY].Value))
                                {
                                    AddNewSubModuleFromScannerBuffer(scannerBuffer);

                                    RepopulateScannerBufferFromAiCodes(aicodes);

                                    (Activity as ProductPickingMainView).RunOnUiThread(() =>
                                    {
                                        PopulateViewFrom_ScannerBuffer(scannerBuffer);
                                        return;
                                    });

                                    (Activity as ProductPickingMainView).Set_ScannerBuffer(scannerBuffer);
                                    return;
                                }

                            }
                        }
                        else
                        {
                            scannerBuffer.Items[DataType.SSCC].Value = aicodes.SSCC;
                        }
                    }

                    // A null result leaves the quantity untouched. Otherwise it is added to the
                    // quantity field, e.g. a field showing 3 and a scanned quantity of 2 store 5.
                    decimal? quantityToAdd = OrderHelper.Set_GS1_Quantity_By_Settings(aicodes, Globals.Instance.Current_Picklist_OrderLine_Logistik);
                    if (quantityToAdd != null)
                    {
                        // Without a created view there is no running total to add to, so the
                        // scanned quantity is stored alone.
                        if (pickTxt != null)
                        {
                            decimal? previousSumValue = SVCultureInvaraint.ConvertToDecimalCultureInfo(pickTxt.Text);

                            quantityToAdd = quantityToAdd + previousSumValue;
                            scannerBuffer.Items[DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo(quantityToAdd);// Quantity increased
                        }
                        else
                        {
                            scannerBuffer.Items[DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo(quantityToAdd);
                        }

                    }

                    (context as ProductPickingMainView).Set_ScannerBuffer(scannerBuffer);

                    (context as ProductPickingMainView).RunOnUiThread(() =>
                       {
                           PopulateViewFrom_ScannerBuffer(scannerBuffer);
                           return;
                       });
                }
            }
            catch (System.Exception ex)
            {
                (Activity as ProductPickingMainView).RunOnUiThread(() =>
                {
                    Toast.MakeText(context, ex.Message, ToastLength.Short).Show();
                    return;
                });
            }
         
        }


        /// <summary>
        /// Overwrites all five buffer entries from the scan. Best-before is converted, or left
        /// empty when the scan has none, and quantity comes from the same settings-based helper as
        /// elsewhere.
        /// </summary>
        private void RepopulateScannerBufferFromAiCodes(AiCode aicodes)
        {
            scannerBuffer.Items[DataType.BATCHNR].Value = aicodes.Batchnr;
            scannerBuffer.Items[DataType.SERIALNR].Value = aicodes.Serial;
            scannerBuffer.Items[DataType.BESTBEFORE].Value = !string.IsNullOrEmpty(aicodes.BestByDate) ? (DatePickerFragment.GetDateByFormat(aicodes.BestByDate)) : string.Empty;
            scannerBuffer.Items[DataType.SSCC].Value = aicodes.SSCC;
            scannerBuffer.Items[DataType.QUANTITY].Value = SVCultureInvaraint.ToStringCultureInfo(OrderHelper.Set_GS1_Quantity_By_Settings(aicodes, Globals.Instance.Current_Picklist_OrderLine_Logistik));
        }


        /// <summary>
        /// Blanks all five entries but leaves OriginalBarcode, so later scans are still compared
        /// against the line's barcode.
        /// </summary>
        private void SetScannerBufferValuesToDefault()
        {
            scannerBuffer.Items[DataType.BATCHNR].Value = string.Empty;
            scannerBuffer.Items[DataType.SERIALNR].Value = string.Empty;
            scannerBuffer.Items[DataType.BESTBEFORE].Value = string.Empty;
            scannerBuffer.Items[DataType.QUANTITY].Value = string.Empty;
            scannerBuffer.Items[DataType.SSCC].Value = string.Empty;
        }

        /// <summary>
        /// Appends one sub-module, built from the line's identity and the given buffer's values, to
        /// the activity's list and stores the list back. The parameter hides the field, so the
        /// buffer passed in is the one used.
        /// </summary>
        private void AddNewSubModuleFromScannerBuffer(ScannerBuffer scannerBuffer)
        {

            subModuleList = ((ProductPickingMainView)Activity).GetOrderSubModules();
            subModuleList.Add(new OrderSubModule()
            {
                ArtNr = prod.ProductNo,
                ArtName = prod.ProductName,
                Ordernr = prod.OrderNo.ToString(),
                OrderLineNr = prod.OrderLineNo.ToString(),
                PickedItems = SVCultureInvaraint.ConvertToDecimalCultureInfo(scannerBuffer.Items[DataType.QUANTITY].Value),
                BatchNumber = scannerBuffer.Items[DataType.BATCHNR].Value,
                SerialNumber = scannerBuffer.Items[DataType.SERIALNR].Value,
                BestBefore = scannerBuffer.Items[DataType.BESTBEFORE].Value,
                OriginalBarcode = scannerBuffer.OriginalBarcode,
                SSCC = scannerBuffer.Items[DataType.SSCC].Value
            }
            );

            ((ProductPickingMainView)Activity).SetOrderLineSubModuleList(subModuleList);

        }

        /// <summary>
        /// Refreshes the field from the activity and returns it, so callers always get the
        /// activity's current buffer.
        /// </summary>
        private ScannerBuffer Get_ScannerBuffer()
        {
            scannerBuffer = ( (ProductPickingMainView) Activity).Get_ScannerBuffer();

            return scannerBuffer;
        }

        /// <summary>
        /// Builds a sub-module from the scanned codes and opens the info dialog that offers to save
        /// it or to write it into the view.
        /// </summary>
        private void CreateNewItemDialog(AiCode aicodes, decimal? itemsPicked, string message)
        {
            var subModule = CreateNewSubModuleFromAiCodes(aicodes, itemsPicked);

            CreateInfoDialog(subModule, aicodes, itemsPicked, message);

        }
        /// <summary>
        /// Empty AI values become empty strings and a null picked count becomes zero. A six-digit
        /// year-month-day best-before is reformatted to four-digit year with dashes; ParseExact
        /// throws a FormatException for any other form.
        /// </summary>
        private static OrderSubModule CreateNewSubModuleFromAiCodes(AiCode aicodes, decimal? itemsPicked)
        {
            OrderSubModule model = new OrderSubModule();
            model.ArtNr = prod.ProductNo;
            model.ArtName = prod.ProductName;
            model.OrderLineNr = prod.OrderLineNo.ToString();
            model.Ordernr = prod.OrderNo;

            model.SSCC = string.IsNullOrEmpty(aicodes.SSCC) ? string.Empty : aicodes.SSCC;
            model.BatchNumber = string.IsNullOrEmpty(aicodes.Batchnr) ? string.Empty : aicodes.Batchnr;
            model.PickedItems = itemsPicked ?? decimal.Zero;
            model.SerialNumber = string.IsNullOrEmpty(aicodes.Serial) ? string.Empty : aicodes.Serial;
            if (!string.IsNullOrEmpty(aicodes.BestByDate))
            {
                string temp = string.IsNullOrEmpty(aicodes.BestByDate) ? string.Empty :
                    (DateTime.ParseExact(aicodes.BestByDate, "yyMMdd", null).ToString("yyyy-MM-dd"));
                model.BestBefore = temp;
            }
            return model;
        }

        /// <summary>
        /// After a serial is set, focus moves to best-before when it is shown, otherwise to
        /// quantity, so the next input goes to the next field.
        /// </summary>
        private void SetSerial(string barcode)
        {
            serialNrTxt.Text = barcode;

            if (bestbeforeLayout.Visibility == ViewStates.Visible)
            {
                bestBeforeTxt.RequestFocus();
            }
            else
            {
                pickTxt.RequestFocus();
            }
        }

        /// <summary>
        /// Same focus hand-off as SetSerial, applied after a batch number is filled.
        /// </summary>
        private void SetBatch(string barcode)
        {

            batchNrTxt.Text = barcode;

            if (bestbeforeLayout.Visibility == ViewStates.Visible)
            {
                bestBeforeTxt.RequestFocus();
            }
            else
            {
                pickTxt.RequestFocus();
            }
        }

        /// <summary>
        /// SSCC is followed directly by the quantity field.
        /// </summary>
        public void SetSSCC(string barcode)
        {

            SSCCTxt.Text = barcode;
            pickTxt.RequestFocus();
        }


        /// <summary>
        /// Adds one to the typed quantity. Both "." and "," are first turned into the current
        /// culture's decimal separator, so "2.5" and "2,5" both read as 2.5 and become 3.5. Text
        /// that fails to parse counts as 0 and becomes 1.
        /// </summary>
        public void IncreaseQuantityByOne()
        {
            pickTxt.RequestFocus();
            double currentVal = 0;

            double.TryParse(pickTxt.Text.Replace(".", ",").Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out currentVal);

            pickTxt.Text =
                (currentVal + 1)
                .ToString().Replace(".", ",").Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        }

        /// <summary>
        /// Adds to the picked count of the sub-module whose OriginalBarcode equals the scan, using
        /// the parsed codes in the ai field. In WEIGHT mode it adds the net weight, in QUANTITY
        /// mode the item count when above zero, and otherwise 1, also copying any batch into the
        /// field.
        /// </summary>
        private void IncreaseQuantityByGS1Code(BarcodeEventArgs e)
        {
            int quantityToAdd = 1; //om ingen annan kod är given i streckkoden måste enheten ökas med 1
            AiCode aicodes = ai.GetAiCode();
            try
            {
                OrderSubModule model = subModuleList.Where(x => x.OriginalBarcode == e.Barcode).FirstOrDefault();


                // When no sub-module matches, this stays null; adding to a null decimal? stays
                // null, and nothing is stored.
                decimal? currentQty = null;

                if (model != null)
                {
                    currentQty = model.PickedItems;
                }


                if (Globals.Instance.ServerGeneralSettings.AICodes_QuantityValue == Defs.AiCodesQuantityMode.WEIGHT)
                {


                    if ((decimal?)aicodes.GetNetWeight() != null)
                    {
                        currentQty += aicodes.GetNetWeight();
                    }

                }
                else
                {

                    if (Globals.Instance.ServerGeneralSettings.AICodes_QuantityValue == Defs.AiCodesQuantityMode.QUANTITY)
                    {
                        if (aicodes.ItemCount > 0)
                        {
                            currentQty += Convert.ToDecimal(aicodes.ItemCount);
                        }

                    }
                    else
                    {
                        currentQty += quantityToAdd;

                        if (!string.IsNullOrEmpty(aicodes.Batchnr))
                        {
                            batchNrTxt.Text = aicodes.Batchnr;
                        }
                    }
                }

                if (model != null)
                {
                    model.PickedItems = currentQty ?? decimal.Zero;
                }
            }
            catch (System.Exception)
            {
                return;
            }

        }
      


        /// <summary>
        /// Checks each field that settings require, with SSCC required only in kolli-row mode. A
        /// required field passes if the given sub-module or the view holds a value. Every failing
        /// field shows its own toast, because all four checks run.
        /// </summary>
        private bool ValidationTempModule(OrderSubModule item)
        {


            // Validation of doubled values.

            bool batchBool = false;
            bool serialBool = false;
            bool bestBeforeBool = false;
            bool SSCCBool = false;
            bool isValid = false;

            // Each result is ANDed in as 1 or 0, so one failure keeps it at 0. For example, a
            // missing batch with a present serial gives 1 & 0 = 0, and the result stays false.
            int valCount = 1; // Första värdet måste vara satt 1 för det börjar med att vara true.

            if (Globals.Instance.ServerGeneralSettings.ServerSettings.orderbatchnrenabled == TGenericFeatureMode.Enabled)
            {
                batchBool = true;
            }

            if (Globals.Instance.ServerGeneralSettings.ServerSettings.orderserienrenabled == TGenericFeatureMode.Enabled)
            {
                serialBool = true;
            }

            if (Globals.Instance.ServerGeneralSettings.ServerSettings.orderbastforeenabled == TGenericFeatureMode.Enabled)
            {
                bestBeforeBool = true;
            }

            if (Globals.Instance.PicklistSettingsWriteOrderRowMode == Defs.PickListSettingsWritMode.WriteToKolliRows)
            {
                SSCCBool = true;
            }

            if ((batchBool && !string.IsNullOrEmpty(item.BatchNumber)  ) || (batchBool && !string.IsNullOrEmpty(batchNrTxt.Text)))
            {
                isValid = true;
            }
            else if (batchBool == false)
            {
                isValid = true;
            }
            else
            {
                isValid = false;
                (Activity as ProductPickingMainView).RunOnUiThread(() =>
                 {
                     Toast.MakeText(context, "Batch nummer är tomt", ToastLength.Short).Show();
                     return;
                 });
            }

            valCount = valCount & (isValid ? 1 : 0);

            if ((serialBool == true && !string.IsNullOrEmpty(item.SerialNumber)) || (serialBool && !string.IsNullOrEmpty(serialNrTxt.Text)))
            {
                isValid = true;
            }
            else if (serialBool == false)
            {
                isValid = true;
            }
            else
            {
                isValid = false;
                (Activity as ProductPickingMainView).RunOnUiThread(() =>
                 {
                     Toast.MakeText(context, "Serial nummer är tomt", ToastLength.Short).Show();
                     return;
                 });
            }


            valCount = valCount & (isValid ? 1 : 0);

            if ((bestBeforeBool == true && !string.IsNullOrEmpty(item.BestBefore)) || (bestBeforeBool && !string.IsNullOrEmpty(bestBeforeTxt.Text) ))
            {
                isValid = true;
            }
            else if (bestBeforeBool == false)
            {
                isValid = true;
            }
            else
            {
                (Activity as ProductPickingMainView).RunOnUiThread(() =>
                 {
                     Toast.MakeText(context, "Best-före datum är tomt", ToastLength.Short).Show();
                     return;
                 });
                isValid = false;
            }

            valCount = valCount & (isValid ? 1 : 0);


            if ((SSCCBool == true && !string.IsNullOrEmpty(item.SSCC)) || (SSCCBool && !string.IsNullOrEmpty(SSCCTxt.Text)))
            {
                isValid = true;
            }
            else if (SSCCBool == false)
            {
                isValid = true;
            }
            else
            {
                (Activity as ProductPickingMainView).RunOnUiThread(() =>
                {
                    Toast.MakeText(context, "SSCC värde är tomt", ToastLength.Short).Show();
                    return;
                });
                isValid = false;
            }



            valCount = valCount & (isValid ? 1 : 0);

            return valCount > 0;

        }


        private void SaveBtn_Click(object sender, EventArgs e)
        {
            SaveDataPickedAndClose();
           
        }
        /// <summary>
        /// If a quantity was typed, the current values become one more sub-module, built from the
        /// buffer when there is one, otherwise from the view. The line and all its sub-modules are
        /// then written to SQLite and the activity closes. An empty quantity still saves and
        /// closes, but adds nothing.
        /// </summary>
        private void SaveDataPickedAndClose()
        {
            // Add new ProductToSubModule for future saving

            if (!string.IsNullOrEmpty(pickTxt.Text))
            {
                if (scannerBuffer != null)
                {
                    PopulateScannerBuffer_FromView();
                    // The view is copied into this fragment's buffer, while the sub-module is
                    // built from the buffer the activity currently holds.
                    AddNewSubModuleFromScannerBuffer((Activity as ProductPickingMainView).Get_ScannerBuffer());
                }
                else
                {
                    // Loads the activity's list first because AddNewSubModuleInListFromView
                    // appends to the field.
                    GetOrderSubModuleList();
                    AddNewSubModuleInListFromView();
                }
            }

            SaveOrderLineSqlite();

            SaveSubModulesInSqlite();

            (Activity as ProductPickingMainView).Finish();
        }

        /// <summary>
        /// Replaces the stored row for this order, line and product by deleting any match and
        /// inserting a fresh copy marked ChangesMade. QuantityLeftToPick is ordered minus picked,
        /// e.g. 10 ordered and 4 picked give 6.
        /// </summary>
        private static void SaveOrderLineSqlite() {

            using (SQLiteConnection db = SQLiteController.GetLogistikDbConn())
            {
                OrderLineModel ord =
                    db.Table<OrderLineModel>()
                        .Where(v => v.OrderNo == prod.OrderNo)
                        .Where(v => v.OrderLineNo == prod.OrderLineNo)
                        .Where(v => v.ProductNo == prod.ProductNo)
                        .FirstOrDefault();

                if (ord != null)
                {
                    db.Delete<OrderLineModel>(ord.Id);
                }

                var tempMod = new OrderLineModel()
                {
                    OrderNo = prod.OrderNo,
                    OrderLineNo = prod.OrderLineNo,
                    ProductNo = prod.ProductNo,
                    ProductName = prod.ProductName,
                    PickedItems = prod.PickedItems,
                    QuantityLeftToPick = prod.QuantityOrdered - Convert.ToDouble(prod.PickedItems),
                    QuantityOrdered = Convert.ToDouble(prod.QuantityOrdered),
                    BarCode = prod.BarCode,
                    ChangesMade = true,
                    StockPlace = prod.StockPlace,
                    QtyOrderedOriginal = prod.QtyOrderedOriginal,
                    QtyDeliveredOriginal = prod.QtyDeliveredOriginal,
                    MyTexts = prod.MyTexts
                };

                db.Insert(tempMod);


            }
        }
        /// <summary>
        /// Deletes every stored sub-module of this line, then saves the activity's current list. An
        /// empty list therefore leaves the line with no stored sub-modules.
        /// </summary>
        private void SaveSubModulesInSqlite()
        {
            SQLiteController.DeleteOrderSubModules(prod.OrderNo, prod.OrderLineNo.ToString(), prod.ProductNo);

            subModuleList = new List<OrderSubModule>();
            subModuleList = ((ProductPickingMainView)Activity).GetOrderSubModules();
            if (subModuleList != null && subModuleList.Count() > 0)
            {
                SQLiteController.SaveOrderSubModule(subModuleList);
            }
        }

        /// <summary>
        /// Builds a sub-module from the text fields and appends it to subModuleList, so that list
        /// must already be loaded. The line's picked total is recomputed, e.g. modules of 2 and 3
        /// give 5, and the line and list are pushed to the activity.
        /// </summary>
        private void AddNewSubModuleInListFromView()
        {
            OrderSubModule subModule = new OrderSubModule()
            {
                ArtNr = prod.ProductNo,
                ArtName = prod.ProductName,
                Ordernr = prod.OrderNo,
                OrderLineNr = prod.OrderLineNo.ToString(),
                PickedItems = SVCultureInvaraint.ConvertToDecimalCultureInfo(pickTxt.Text),
                BatchNumber = batchNrTxt.Text,
                SerialNumber = serialNrTxt.Text,
                BestBefore = bestBeforeTxt.Text,
                SSCC = SSCCTxt.Text,
            };

            subModuleList.Add(subModule);

            prod.PickedItems = subModuleList.Sum(q => q.PickedItems);

            prod.SubModules = subModuleList;

            (Activity as ProductPickingMainView).SetOrderLineModelwithSubModule(prod, subModuleList);

        }

        /// <summary>
        /// Closes the current item. With a buffer, the view is synced into it, appended and
        /// blanked; without one, the item is built from the view. The view is cleared in both
        /// cases.
        /// </summary>
        private void AddNewItemBtn_Click(object sender, EventArgs e)
        {

            if (scannerBuffer != null)
            {
                Verify_ScannerBuffer_WithView();
                AddNewSubModuleFromScannerBuffer(scannerBuffer);
                // Because the buffer is blanked before ClearTheView, its quantity is empty there,
                // so the field is reset and its hint shows the new total.
                SetScannerBufferValuesToDefault();
            }
            else
            {
                GetOrderSubModuleList();
                AddNewSubModuleInListFromView();
            }
            ClearTheView();

        }

        /// <summary>
        /// Copies each field into the buffer where the two differ; afterwards all five entries
        /// equal the view.
        /// </summary>
        private void Verify_ScannerBuffer_WithView()
        {
            if (pickTxt.Text != scannerBuffer.Items[DataType.QUANTITY].Value)
            {
                scannerBuffer.Items[DataType.QUANTITY].Value = pickTxt.Text;
            }

            if (batchNrTxt.Text != scannerBuffer.Items[DataType.BATCHNR].Value)
            {
                scannerBuffer.Items[DataType.BATCHNR].Value = batchNrTxt.Text;
            }

            if (serialNrTxt.Text != scannerBuffer.Items[DataType.SERIALNR].Value)
            {
                scannerBuffer.Items[DataType.SERIALNR].Value = serialNrTxt.Text;
            }

            if (bestBeforeTxt.Text != scannerBuffer.Items[DataType.BESTBEFORE].Value)
            {
                scannerBuffer.Items[DataType.BESTBEFORE].Value = bestBeforeTxt.Text;
            }

            if (SSCCTxt.Text != scannerBuffer.Items[DataType.SSCC].Value)
            {
                scannerBuffer.Items[DataType.SSCC].Value = SSCCTxt.Text;
            }


        }


        /// <summary>
        /// Focuses the first visible of batch, then serial, otherwise quantity. Quantity comes from
        /// the buffer helper when the buffer still holds one, otherwise it is blanked with a hint
        /// showing the sum of subModuleList. The other four fields are always emptied.
        /// </summary>
        public void ClearTheView()
        {
            if (batchLayout.Visibility == ViewStates.Visible)
            {
                batchNrTxt.RequestFocus();
            }
            else if (serialNumberLayout.Visibility == ViewStates.Visible)
            {
                serialNrTxt.RequestFocus();
            }
            else
            {
                pickTxt.RequestFocus();
            }

            if (scannerBuffer != null && !string.IsNullOrEmpty(scannerBuffer.Items[DataType.QUANTITY].Value))
            {
                pickTxt.Text = ScannerBuffer.SetSerialValueToDefault(scannerBuffer);
            }
            else
            {
                pickTxt.Text = string.Empty;
                pickTxt.Hint = "Plockat antal: " + (SVCultureInvaraint.ToStringCultureInfo( subModuleList.Sum(x => x.PickedItems)));
            }

            bestBeforeTxt.Text = string.Empty;
            batchNrTxt.Text = string.Empty;
            serialNrTxt.Text = string.Empty;
            SSCCTxt.Text = string.Empty;


        }

        /// <summary>
        /// A GS1 buffer switches the activity's action bar to the navigation item at index 1.
        /// </summary>
        private void Verify_ScannerBuffer()
        {
            if (scannerBuffer != null)
            {
                if (scannerBuffer.BCType == BCType.GS1)
                {
                    (Activity as ProductPickingMainView).ActionBar.SetSelectedNavigationItem(1);
                }
            }
        }

        /// <summary>
        /// Replaces the field with the activity's list so later appends go to the list the activity
        /// holds.
        /// </summary>
        internal void GetOrderSubModuleList()
        {
            subModuleList = new List<OrderSubModule>();
            subModuleList = ((ProductPickingMainView)Activity).GetOrderSubModules();
        }

        /// <summary>
        /// Public entry point for the activity to redraw this tab after it has changed the shared
        /// buffer.
        /// </summary>
        public void UpdateBatchSerialView()
        {
            scannerBuffer = (Activity as ProductPickingMainView).Get_ScannerBuffer();

            if (scannerBuffer != null)
            {
                PopulateViewFrom_ScannerBuffer(scannerBuffer);
            }
        }

        /// <summary>
        /// Keeps the sub-module, codes and count in fields, then shows an alert. The positive
        /// button goes to SaveSubModuleAndAddNewOne; the negative button writes the stored
        /// sub-module into the view on the UI thread.
        /// </summary>
        private void CreateInfoDialog(OrderSubModule model, AiCode aicodes, decimal? itemsPicked, string message)
        {
            tempModel = model;
            tempAicodes = aicodes;
            picked = itemsPicked;

            myDialog = new Android.App.Dialog(context);
            AlertDialog.Builder builder1 = new AlertDialog.Builder(context);
            builder1.SetTitle("Info");
            builder1.SetMessage(message);
            builder1.SetPositiveButton("Spara och lägga till", SaveSubModuleAndAddNewOne);
            builder1.SetNegativeButton("Skriva över", delegate (object senderAlert, DialogClickEventArgs args)
            {
                (Activity as ProductPickingMainView).RunOnUiThread(() =>
                {
                    PopulateViewBySubModuleItem(tempModel);
                    return;
                });

            });

            myDialog = builder1.Create();
            myDialog.Show();
        }

        private void SaveSubModuleAndAddNewOne(object sender, DialogClickEventArgs e)
        {
        }

        private void SaveSubModuleAndAddNewOne(OrderSubModule model, AiCode aicodes)
        {
        }

        /// <summary>
        /// Clears the fields and moves focus to the first visible input.
        /// </summary>
        private void WritenewSubModule(object sender, DialogClickEventArgs e)
        {
            ClearTheView();
        }


        /// <summary>
        /// A null model is ignored. Only article, order, serial, batch, best-before and quantity
        /// are written; SSCC is left as it is.
        /// </summary>
        private void PopulateViewBySubModuleItem(OrderSubModule model)
        {
            if (model != null)
            {

                artTxt.Text = model.ArtNr;
                ordNo.Text = model.Ordernr;


                serialNrTxt.Text = model.SerialNumber;
                batchNrTxt.Text = model.BatchNumber;
                bestBeforeTxt.Text = model.BestBefore;
                pickTxt.Text = SVCultureInvaraint.ToStringCultureInfo(model.PickedItems);
            }
        }


        /// <summary>
        /// Shows the buffer in the view for each key it holds. Non-empty values are written. An
        /// empty value is written and focused if its Visibility is set; SSCC is focused whenever it
        /// is empty. The last such field in the order best-before, batch, serial, SSCC ends up with
        /// focus.
        /// </summary>
        private void PopulateViewFrom_ScannerBuffer(ScannerBuffer scannerBuffer)
        {
            if (scannerBuffer.Items.ContainsKey(DataType.QUANTITY) )
            {
                if (pickTxt != null)
                {
                    // An empty quantity clears the field and shows the activity list's total in
                    // the hint, so the user sees what is already picked.
                    if (!string.IsNullOrEmpty(scannerBuffer.Items[DataType.QUANTITY].Value))
                    {
                        
                        pickTxt.Text = scannerBuffer.Items[DataType.QUANTITY].Value;
                    }
                    else
                    {
                        pickTxt.Text = string.Empty;
                        subModuleList = ((ProductPickingMainView)Activity).GetOrderSubModules();
                        pickTxt.Hint = "Plockat antal: " + (SVCultureInvaraint.ToStringCultureInfo(subModuleList.Sum(x => x.PickedItems)));
                        pickTxt.RequestFocus();
                    }
                }
                else
                {
                    // Without a created view, nothing further is drawn, including the other
                    // fields.
                    return;
                }
            }

            if (scannerBuffer.Items.ContainsKey(DataType.BESTBEFORE) )
            {
                if (!string.IsNullOrEmpty(scannerBuffer.Items[DataType.BESTBEFORE].Value))
                {
                    bestBeforeTxt.Text = scannerBuffer.Items[DataType.BESTBEFORE].Value;
                }
                else if ( scannerBuffer.Items[DataType.BESTBEFORE].Visibility )
                {
                    bestBeforeTxt.Text = scannerBuffer.Items[DataType.BESTBEFORE].Value;
                    bestBeforeTxt.RequestFocus();
                }

            }

            if (scannerBuffer.Items.ContainsKey(DataType.BATCHNR) )
            {
                if (!string.IsNullOrEmpty(scannerBuffer.Items[DataType.BATCHNR].Value))
                {
                    batchNrTxt.Text = scannerBuffer.Items[DataType.BATCHNR].Value;
                }
                else if ( scannerBuffer.Items[DataType.BATCHNR].Visibility )
                {
                    batchNrTxt.Text = scannerBuffer.Items[DataType.BATCHNR].Value;
                    batchNrTxt.RequestFocus();
                }
            }

            if (scannerBuffer.Items.ContainsKey(DataType.SERIALNR) )
            {
                if (!string.IsNullOrEmpty(scannerBuffer.Items[DataType.SERIALNR].Value))
                {
                    serialNrTxt.Text = scannerBuffer.Items[DataType.SERIALNR].Value;
                }
                else if (scannerBuffer.Items[DataType.SERIALNR].Visibility)
                {
                    serialNrTxt.Text = scannerBuffer.Items[DataType.SERIALNR].Value;
                    serialNrTxt.RequestFocus();
                }
            }

            if (scannerBuffer.Items.ContainsKey(DataType.SSCC) )
            {
                if (!string.IsNullOrEmpty(scannerBuffer.Items[DataType.SSCC].Value))
                {
                    SSCCTxt.Text = scannerBuffer.Items[DataType.SSCC].Value;
                }
                else
                {
                    SSCCTxt.Text = scannerBuffer.Items[DataType.SSCC].Value;
                    SSCCTxt.RequestFocus();
                }

            }
      
        }
        /// <summary>
        /// Writes all five fields into the buffer without key checks, so each DataType entry must
        /// exist in it.
        /// </summary>
        private void PopulateScannerBuffer_FromView()
        {
            scannerBuffer.Items[DataType.BATCHNR].Value = batchNrTxt.Text; ;
            scannerBuffer.Items[DataType.SERIALNR].Value = serialNrTxt.Text; ;
            scannerBuffer.Items[DataType.BESTBEFORE].Value = bestBeforeTxt.Text;
            scannerBuffer.Items[DataType.QUANTITY].Value = pickTxt.Text;
            scannerBuffer.Items[DataType.SSCC].Value = SSCCTxt.Text;

        }


    }
}
