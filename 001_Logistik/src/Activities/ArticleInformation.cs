/*
 * Shows the details of one product passed in through the launching intent, lets the user print
 * labels of it and lets the user replace its barcode. OnCreate fills the text views from the
 * parcelable product, wires the button handlers and starts loading label templates in the
 * background; the spinner gets its adapter on the UI thread once they arrive. Printing combines
 * the article number, the selected template's code and the copy count into a print job for the
 * controller. While the barcode dialog is showing, scanned barcodes are written into its text box,
 * and saving sends the product to the controller.
 */
using System;
using Android.OS;
using Android.Runtime;
using System.Text;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Logistik.Models;
using Logistik.Barcode;
using System.Threading.Tasks;
using Logistik.Helpers;
using Logistik.Controllers;
using System.Linq;
using PrintService;

namespace Logistik.Activities
{
	[Activity(Label = "Artikelinformation")]
	public class ArticleInformation : BarcodeActivity
	{
		/// <summary>
		/// Filled from the "Product" intent extra; its fields feed the labels, Article and the
		/// barcode change.
		/// </summary>
		private ProductInfoModel product;
		/// <summary>
		/// Static, so it is shared across instances; it is replaced each time the barcode dialog is
		/// built, written by the scan handler and read by SaveNewBarcode.
		/// </summary>
		public static EditText barcodeEditText;
		private AlertDialog _alertdialog;
		/// <summary>
		/// Filled from the "Application" intent extra; the new-barcode menu action opens the dialog
		/// only when this contains "Logistik".
		/// </summary>
		private string app;

		private Spinner _templateSpinner;
		private ImageButton btnPrint;
		private ProgressDialog _mDialog;

		// UI labels
		private TextView barcodeTxt;
		/// <summary>
		/// Holds the copy count as text; GetLabelCount parses it back each time it is needed.
		/// </summary>
		private EditText lblCount;

		// Controls
		private Button btnInc, btnDec;


        /// <summary>
        /// Detaches the three button click handlers that OnCreate attached, so the buttons no
        /// longer reference this activity.
        /// </summary>
        protected override void OnDestroy()
        {
            if (btnDec != null)
            {
                btnDec.Click -= DecreaseLabelCount_Click;
                btnInc.Click -= IncreaseLabelCount_Click;
                btnPrint.Click -= PrintArticleLabel_Click;
            }

            base.OnDestroy();
        }


		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			RequestWindowFeature(WindowFeatures.ActionBar);
			SetContentView(Resource.Layout.ZdetailsViewLayout);

			ActionBar.NavigationMode = ActionBarNavigationMode.Standard;
			ActionBar.SetHomeButtonEnabled(true);
			ActionBar.SetDisplayHomeAsUpEnabled(true);

			Window.SetSoftInputMode(SoftInput.AdjustResize | SoftInput.StateHidden);

			product = new ProductInfoModel();
			// The product arrives as a parcelable Java object and is cast to the managed model
			// with JavaCast.
			product = Intent.GetParcelableExtra("Product").JavaCast<ProductInfoModel>();
			app = Intent.GetStringExtra("Application");

			TextView prodNo = FindViewById<TextView>(Resource.Id.txtDetailsProd);
			TextView prodName = FindViewById<TextView>(Resource.Id.txtDetailsProdName);
			TextView extraDescription = FindViewById<TextView>(Resource.Id.txtDetailsExtraDescription);
			TextView stockPlace = FindViewById<TextView>(Resource.Id.txtDetailsPlacering);
			TextView unit = FindViewById<TextView>(Resource.Id.txtDetailsObjektInfo);
			TextView note1 = FindViewById<TextView>(Resource.Id.txtDetailsNote1);
			TextView note2 = FindViewById<TextView>(Resource.Id.txtDetailsNote2);
			TextView count = FindViewById<TextView>(Resource.Id.txtCount);

			barcodeTxt = FindViewById<TextView>(Resource.Id.txtDetailsBarcode);

			lblCount = FindViewById<EditText>(Resource.Id.lblCount);

			btnInc = FindViewById<Button>(Resource.Id.btnCountIncrease);
			btnDec = FindViewById<Button>(Resource.Id.btnCountDecrease);

			btnInc.Click += IncreaseLabelCount_Click;
			btnDec.Click += DecreaseLabelCount_Click;

			// Shows quantity in stock and available quantity side by side, e.g. 12 and 5 give "12
			// / 5".
			StringBuilder str = new StringBuilder();
			str.Append(product.QuantityInStock);
			str.Append(" / ");
			str.Append(product.AvailableInStock);

			prodNo.Text = product.ProdNo;
			prodName.Text = product.ProdName;
			extraDescription.Text = product.ExtraDescription;
			stockPlace.Text = product.StockPlace;
			unit.Text = product.Unit;
			note1.Text = product.Note1;
			note2.Text = product.Note2;
			barcodeTxt.Text = product.Barcode;
			count.Text = str.ToString();

			// Scans are routed to ArticleInformation_OnBarcode, which only acts while the barcode
			// dialog is open.
			OnBarcode += new OnBarcodeHandler(ArticleInformation_OnBarcode);

			_templateSpinner = FindViewById<Spinner>(Resource.Id.templateSpinner);
			btnPrint = FindViewById<ImageButton>(Resource.Id.btnPrint);

			btnPrint.Click += PrintArticleLabel_Click;

			// Template loading runs off the UI thread so the screen appears without waiting for
			// the controller.
			Task.Run(() =>
			{
				LoadTemplates();
			});
		}


		/// <summary>
		/// With the field at "1", GetLabelCount returns 1 and SetLabelCount(0) writes "1", so the
		/// count never drops below 1.
		/// </summary>
		private void DecreaseLabelCount_Click(object sender, EventArgs e)
		{
			try
			{
				var cnt = GetLabelCount();
				SetLabelCount(cnt - 1);
			}
			catch (Exception ex)
			{
				Android.Util.Log.Error("ARTINFO", string.Format("Failed to decrease label count: {0}", ex.Message));
			}
		}

		private void IncreaseLabelCount_Click(object sender, EventArgs e)
		{
			try
			{
				var cnt = GetLabelCount();
				SetLabelCount(cnt + 1);
			}
			catch (Exception ex)
			{
				Android.Util.Log.Error("ARTINFO", string.Format("Failed to increase label count: {0}", ex.Message));
			}
		}

		/// <summary>
		/// Falls back to 1 for unparsable or non-positive text, e.g. "abc" gives 1, "-3" gives 1
		/// and "4" gives 4.
		/// </summary>
		private int GetLabelCount()
		{
			int cnt;
			if (int.TryParse(lblCount.Text, out cnt))
			{
				if (cnt <= 0)
				{
					cnt = 1;
				}
			}
			else
			{
				cnt = 1;
			}

			return cnt;
		}

		private void SetLabelCount(int cnt)
		{
			// Posted to the UI thread because the field may only be changed there; a value of zero
			// or less is shown as "1".
			RunOnUiThread(() =>
			{
				if (cnt > 0)
				{
					lblCount.Text = cnt.ToString();
				}
				else
				{
					lblCount.Text = "1";
				}
			});
		}

        /// <summary>
        /// StartNew with an async lambda returns once the first await is reached, so the adapter is
        /// set later. A failure while fetching templates is caught and ignored, which leaves the
        /// spinner without items.
        /// </summary>
        private void LoadTemplates()
        {
            Task.Factory.StartNew(async () =>
            {

                try
                {
                    var templates = await ApplicationController.GetTemplates();
                    RunOnUiThread(() =>
                    {
                        // Each template is wrapped so that the spinner rows show DisplayName while
                        // TemplateCode can still reach the Template object.
                        var spinnerArrayAdapter = new ArrayAdapter<SpinnerWrapper>(
                            this, Resource.Layout.template_list_entry, templates.Select(q => new SpinnerWrapper(q, q.DisplayName)).ToArray());
                        spinnerArrayAdapter.SetDropDownViewResource(Resource.Layout.template_list_dropdown_entry);
                        _templateSpinner.Adapter = spinnerArrayAdapter;
                    });
                }
                catch (Exception)
                {
                }
            });
        }

		/// <summary>
		/// Product number for the print job, or an empty string when no product is set.
		/// </summary>
		public string Article
		{
			get
			{
				if (product != null)
				{
					return product.ProdNo;
				}

				return string.Empty;
			}
		}

		/// <summary>
		/// Empty when there is no spinner, nothing is selected (-1), or the selected item cannot be
		/// read as a Template; otherwise that template's Code.
		/// </summary>
		public string TemplateCode
		{
			get
			{
				if (_templateSpinner == null)
				{
					return string.Empty;
				}

				if (_templateSpinner.SelectedItemPosition == -1)
				{
					return string.Empty;
				}

				try
                {
                    var selectedItem = _templateSpinner.SelectedItem;
                    var adapter = _templateSpinner.Adapter as ArrayAdapter<SpinnerWrapper>;
                    var item = adapter.GetItem(_templateSpinner.SelectedItemPosition).Obj as Template;
                    return item.Code;
                }
				catch
				{
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// The tapped button is disabled to stop repeated taps during printing. Every exit path
		/// enables it again: the early return, the success path and the catch block.
		/// </summary>
		private async void PrintArticleLabel_Click(object sender, EventArgs e)
		{
			try
			{
				var controller = new ApplicationController();
                if (sender is ImageButton)
                {
                    (sender as ImageButton).Enabled = false;
                }

				// Without a template code no job is sent and no dialog is shown.
				if (string.IsNullOrWhiteSpace(TemplateCode))
				{
					if (sender is ImageButton)
					{
						(sender as ImageButton).Enabled = true;
					}
					return;
				}

				var job = new ApplicationController.PrintArticleJob()
				{
					ArticleNo = Article,
					Template = TemplateCode,
					Copies = GetLabelCount()
				};

				// The progress dialog cannot be cancelled by the user; it is dismissed in the
				// success path or in the catch block.
				_mDialog = new ProgressDialog(this);
				_mDialog.SetMessage("Skriver ut etikett...");
				_mDialog.SetCancelable(false);
				_mDialog.Show();

				var result = await controller.PrintArticleLabel(job, this);

                // An error message in the result is turned into an exception, so the catch block
                // reports it in a toast.
                if(!string.IsNullOrEmpty(result.ErrorMessage))
                {
                    throw new Exception(result.ErrorMessage);
                }

				RunOnUiThread(() =>
				{
					Toast.MakeText(this, "Etikett utskriven.", ToastLength.Short).Show();

                    if (sender is ImageButton)
                    {
                        (sender as ImageButton).Enabled = true;
                    }

					if (_mDialog != null)
					{
                        _mDialog.Dismiss();
					}
				});
            }
            catch (Exception ex)
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, String.Format("Misslyckades att skriva ut {0}", ex.Message), ToastLength.Long).Show();
                    if (sender is ImageButton)
                    {
                        (sender as ImageButton).Enabled = true;
                    }

                    if (_mDialog != null)
                    {
                        _mDialog.Dismiss();
                    }
                });
            }

		}

		/// <summary>
		/// Scans count only while the dialog is showing and its text box exists; at other times
		/// they are ignored.
		/// </summary>
		private void ArticleInformation_OnBarcode(object sender, BarcodeEventArgs e)
		{
			if (_alertdialog != null && _alertdialog.IsShowing)
				if (barcodeEditText != null)
				{
					barcodeEditText.Text = e.Barcode;
				}
		}

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			base.OnCreateOptionsMenu(menu);
			MenuInflater.Inflate(Resource.Menu.new_barcode_Menu, menu);
			return true;
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{

			base.OnOptionsItemSelected(item);

			switch (item.ItemId)
			{
				// Home opens the Logistik main view when that status is true, otherwise the order
				// entry view when its status is true, and otherwise nothing.
				case Resource.Id.action_home:
					if (Globals.Instance.ServerGeneralSettings.LogistikAppStatus == true)
					{
						Intent intent1 = new Intent(this, typeof(MainActivity));
						StartActivity(intent1);
					}
					else if (Globals.Instance.ServerGeneralSettings.OrderOnlineAppStatus == true)
					{
						Intent intent1 = new Intent(this, typeof(OrderEntryMainView));
						StartActivity(intent1);
					}
					break;

				case Resource.Id.action_settings:
					Intent intent = new Intent(this, typeof(UserSettings));
					StartActivity(intent);
					break;

				case Resource.Id.action_new_barcode:
					// Barcode changes are offered only when the launching application name
					// contains "Logistik"; otherwise a toast explains that the change cannot be
					// made from this module.
					if (app.Contains("Logistik"))
					{
						CreateBacodeDialog();
					}
					else
					{
						RunOnUiThread(() =>
						{
							Toast.MakeText(this, "Det går inte att ändra streckkoden från OrderOnline modulen, använd Logistik", ToastLength.Long).Show();
						});
					}
					break;

				case Android.Resource.Id.Home:
					OnBackPressed();
					break;
			}
			// Every item is reported as handled, including ids matched by no case.
			return true;
		}

		/// <summary>
		/// Builds a dialog whose message shows the current barcode, with a fresh text box and
		/// Save/Cancel buttons. The instance that is shown is the one created after the buttons
		/// were set.
		/// </summary>
		private void CreateBacodeDialog()
		{
			AlertDialogHelper alertDialogHelper = new AlertDialogHelper();
			AlertDialog.Builder alert = alertDialogHelper.CreateSearchDialog(this, "Nuvarande streckkod: " + product.Barcode, "Ny streckkod");
			barcodeEditText = new EditText(this);
			alert.SetView(barcodeEditText);
			_alertdialog = alert.Create();
			alert.SetPositiveButton("Spara", SaveNewBarcode);
			alert.SetNegativeButton("Avbryt", CancelSavingBarcode);
			_alertdialog = alert.Create();
			_alertdialog.Show();
		}

		private void CancelSavingBarcode(object sender, DialogClickEventArgs e)
		{
			_alertdialog.Dismiss();
		}

		/// <summary>
		/// The new barcode is copied into the product before the controller call. The label on
		/// screen changes only when ChangeBarcode returns true, and the dialog is dismissed in both
		/// cases.
		/// </summary>
		private async void SaveNewBarcode(object sender, DialogClickEventArgs e)
		{
			product.Barcode = barcodeEditText.Text;

			if (await ApplicationController.ChangeBarcode(this, product))
			{
				RunOnUiThread(() =>
				{
					RepopulateBarcodeTxtandSetMEssage();
				});
			}

			RunOnUiThread(() =>
			{
				_alertdialog.Dismiss();
			});
		}

		/// <summary>
		/// Must run on the UI thread; it copies the text from the dialog field into the barcode
		/// label.
		/// </summary>
		private void RepopulateBarcodeTxtandSetMEssage()
		{
			Toast.MakeText(this, "Lyckades att spara ny streckkod", ToastLength.Short).Show();
			barcodeTxt.Text = barcodeEditText.Text;
		}

		public override bool OnPrepareOptionsMenu(IMenu menu)
		{
			return base.OnPrepareOptionsMenu(menu);
		}

		/// <summary>
		/// Pairs any object with display text. ArrayAdapter renders items through ToString, so
		/// spinner rows show the text while Obj keeps the object. The parameterless constructor
		/// leaves both null.
		/// </summary>
		public class SpinnerWrapper
		{
			private string _display;

			public object Obj
			{
				get
				{
					return _obj;
				}
			}

			public SpinnerWrapper()
			{
			}

			private object _obj;


			public SpinnerWrapper(object obj, string display)
			{
				_display = display;
				_obj = obj;
			}

			public override string ToString()
			{
				return _display;
			}
		}
	}
}
