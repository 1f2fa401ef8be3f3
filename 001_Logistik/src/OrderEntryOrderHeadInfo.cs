using System;
using Android.App;
using Android.Widget;
using Android.OS;
using Newtonsoft.Json;
using Android.Content;
using Android.Runtime;
using Android.Views;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static Logistik.OOApplication;
using Logistik.Models.OrderEntry.View;
using Logistik;
using Android.Preferences;
using System.Globalization;
using Logistik.Helpers;
using Newtonsoft.Json.Converters;


namespace Logistik
{
	[Activity(Label = "Order info")]
	public class OrderEntryOrderHeadInfo : Activity
	{
		Customer cust;
		DateTime _date = new DateTime();

		EditText delivertyDateTxt;
		EditText yourReference, ourReference;
		EditText yourOrderNr;

		Spinner deliveryWay;

		TextView custNr, custName;

		TextView ordernrTxt;

		Defs.OrderEntryActivities actionState;

		DateTime deliveryDate;

		CheckBox deliveredChk;
		CheckBox notFinishedChk;
		CheckBox invoicedChk;
		CheckBox canceledChk;

		TableRow orderNrTableRow;

		ProgressDialog progressDialog;

		List<string> array_spinner;
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.OrderEntryOrderHeadInfo);

			this.ActionBar.SetHomeButtonEnabled(true);
			this.ActionBar.SetDisplayHomeAsUpEnabled(true);

			custNr = FindViewById<TextView>(Resource.Id.Customernr_OrderEntryOrderHeadTextViewNr);
			custName = FindViewById<TextView>(Resource.Id.Customername_OrderEntryOrderHeadTextViewNr);

			deliveryWay = FindViewById<Spinner>(Resource.Id.deliveryWay);

			yourReference = FindViewById<EditText>(Resource.Id.YourReference);
			ourReference = FindViewById<EditText>(Resource.Id.OurReference);
			yourOrderNr = FindViewById<EditText>(Resource.Id.YourOrderNr);
			delivertyDateTxt = FindViewById<EditText>(Resource.Id.deliveryDate);


			deliveredChk = FindViewById<CheckBox>(Resource.Id.DeliveredChk);
			notFinishedChk = FindViewById<CheckBox>(Resource.Id.NotFinishedChk);
			invoicedChk = FindViewById<CheckBox>(Resource.Id.InvoicedChk);
			canceledChk = FindViewById<CheckBox>(Resource.Id.CanceledChk);

			orderNrTableRow = FindViewById<TableRow>(Resource.Id.OrderNrTableRow);
			ordernrTxt = FindViewById<TextView>(Resource.Id.OrderNrOrderEntryOrderHeadTextViewNr);

			var closeButton = FindViewById<Button>(Resource.Id.OrderEntryOrderHeadinfoCloseButton);
			var saveButton = FindViewById<Button>(Resource.Id.OrderEntryOrderHeadinfoSaveButton);

			LinearLayout myLayout = FindViewById<LinearLayout>(Resource.Id.DeliveredLinearLayout);
			TextView _layoutText = FindViewById<TextView>(Resource.Id.OrderNrInfoTextView);

			string JsonOrderEntryOrderCustomer = Intent.GetStringExtra (Defs.INPUT_ORDERENTRYORDER_CUSTOMER);
			var actionStateString = Intent.GetStringExtra ("OrderActionState");

			actionState = OrderHelper.GetStateFromIntent (actionStateString);

			cust = Customer.CreateFromJSON(JsonOrderEntryOrderCustomer);

			if (cust != null)
			{
				custNr.Text = cust.Nr;
				custName.Text = cust.Name;
			}

			PopulateSpinners ();

			// The action state decides which order store is read here and written in
			// SaveOrderHeadToSqlite.
			if (actionState == Defs.OrderEntryActivities.NewOrder)
			{

				// new order, disable orderNr
				invoicedChk.Enabled = false;
				orderNrTableRow.Visibility = ViewStates.Gone;

				// When customer is null, the data has not been loaded (from Application)
				if (OOApplicationData.Instance.OrderData.CurrentOOCustomer == null)
				{
					// if not, get customer info from web async
					StartProgressDialogBeforeData();
				}
				else
				{
					// Populate from data in cache
					PopulateCustomerInfo(OOApplicationData.Instance.OrderData.CurrentOOCustomer);
				}

			}
			else
			{
				PopulateOrderHeadInfo(cust);
			}
			closeButton.Click += (object s, EventArgs e) =>
			{
					Finish();
			};

			saveButton.Click += (object s, EventArgs e) =>
			{
				SaveOrderHeadToSqlite();
			};


			delivertyDateTxt.Click += new EventHandler (datumEditText_Click);
			yourOrderNr.RequestFocus();

		}

		public override void OnBackPressed()
		{
			// in some cases the progressDialog is visible and therefore it should be disposed before the back to previous activity
			if (progressDialog != null)
			{
				progressDialog.Dispose();
			}
			// the previous view (where we came from) is closed, save the orderhead information
			SaveOrderHeadToSqlite();
			// The header is saved before base.OnBackPressed, while the views still hold the
			// entered values.
			base.OnBackPressed();
		}

		private async Task<int> StartProgressDialogBeforeData()
		{
			// progressDialog will be visible / will disappear if data is retrieved from Web

			using (
				progressDialog = new ProgressDialog (this, AlertDialog.ThemeHoloDark)
				)
			{
				progressDialog.SetTitle ("Vänligen vänta...");
				progressDialog.SetMessage ("Hämtar kund info från Galbemex Administration...");

				// --- SHOW  ----
				RunOnUiThread (() => {
					progressDialog.Show();
				});
				try
				{
					// ---get the information from WEB ---
					await PopulateViewWithInfo();
				}
				catch (Exception ex)
				{
					Android.Util.Log.Error("StartProgressDialogBeforeData", ex.Message);
					Toast.MakeText(this, ex.Message, ToastLength.Long).Show();
				}
				finally
				{
					// ----  Dismiss  ---
					progressDialog.Dismiss (); 
				}
			}
			return 0;
		}

		private async Task<int> PopulateViewWithInfo()
		{
			var custie = await GetCustomerSingle();

			if (custie != null)
			{
				// cust is replaced only when the server returns a customer; otherwise the one from
				// the intent is kept.
				cust = custie;
			}
			// Views may only be touched on the UI thread, so the update is posted there.
			RunOnUiThread (() => {
				PopulateCustomerInfo (cust);
			});
			return 0;
		}

		private void PopulateSpinners()
		{
			PopulateDeliveryWaySpinner();
		}

		private void PopulateDeliveryWaySpinner()
		{
			array_spinner = new List<string>();
			// The spinner items keep the order of OOWayOfDelivery. GetpositionofIndexDeliveryWay
			// and the SQLite lookup rely on that order to turn a code into a spinner position.
			List<string> OOWOD = OOApplicationData.Instance.OOWayOfDelivery.Select (x => x.DisplayText).ToList();
			if (OOWOD != null)
			{
				array_spinner = OOWOD;
			}
			var adapter = new ArrayAdapter<String> (this, Android.Resource.Layout.SimpleSpinnerItem, array_spinner.ToArray());
			adapter.SetDropDownViewResource (Resource.Layout.SpinnerItem);
			deliveryWay.Adapter = adapter;
		}
	
		private int GetpositionofIndexDeliveryWay(Customer customer)
		{
			// With no delivery option on the customer, position 0, the first delivery way, is
			// selected.
			int indexOfDeliveryWay = 0;
			if (!String.IsNullOrEmpty(customer.DeliveryOption) && OOApplicationData.Instance.OOWayOfDelivery != null)
			{
				var currentObj = OOApplicationData.Instance.OOWayOfDelivery.Where (x => x.Code == customer.DeliveryOption).FirstOrDefault();
				indexOfDeliveryWay = OOApplicationData.Instance.OOWayOfDelivery.IndexOf (currentObj);
			}
			return indexOfDeliveryWay;
		}

		private void PopulateCustomerInfo(Customer customer)
		{
			int indexOfDeliveryWay = GetpositionofIndexDeliveryWay(customer);
			deliveryWay.SetSelection (indexOfDeliveryWay);
			// This reads the field cust, not the parameter. PopulateViewWithInfo assigns the field
			// before calling, so both hold the same customer there.
			yourReference.Text = cust.Referens;
			
			// now get orderhead data by ordernumber from SQLITE
			int? orderid = OOApplicationData.Instance.OrderData.ActiveOrderId;

			PopulateOrderHeadDetailsfromSqlite (orderid);
		}

		void PopulateOrderHeadInfo(Customer customer)
		{
			int indexOfDeliveryWay = GetpositionofIndexDeliveryWay (customer);
			deliveryWay.SetSelection (indexOfDeliveryWay);
			// now get orderhead data by ordernumber from SQLITE
			int? orderid = OOApplicationData.Instance.LoadedGalbemexOrderData.ActiveOrderId;

			PopulateOrderHeadDetailsfromSqlite (orderid);
		}

		/// <summary>
		/// Get the information from SQLite by OrderID and pass the information to the views
		/// </summary>
		/// <param name="orderid">Orderid.</param>
		private void PopulateOrderHeadDetailsfromSqlite(int? orderid)
		{
			Models.OrderEntry.Order order = new Models.OrderEntry.Order();
			// Convert.ToInt32 turns a null id into 0.
			order = Controllers.SQLiteController.Get_Loaded_Order (Convert.ToInt32 (orderid));
			yourOrderNr.Text = order.orderHead.ertordernr;
			ourReference.Text = order.orderHead.varref;
			ordernrTxt.Text = order.orderHead.ordernr.ToString();
			custName.Text = order.orderHead.kundnamn;
			custNr.Text = order.orderHead.kundnr;

			// own reference of the customer should be populated if there exists one in Sqlite
			if (!String.IsNullOrEmpty (order.orderHead.erref)) {
				yourReference.Text = order.orderHead.erref;
			}

			// delivery method of the customer should be populated if there exists one in Sqlite
			if (!String.IsNullOrEmpty (order.orderHead.levsatt)) {
				//delivery mode in Sqlite might not have the same index as the one in the spinner list, this has to be adjusted.
				OOApplicationData.RegisterWayOfDelivery wayOfDelivery = OOApplicationData.Instance.OOWayOfDelivery.Where (x => x.Code == order.orderHead.levsatt).FirstOrDefault ();
				// The index in OOWayOfDelivery is used as the spinner position. This holds because
				// the spinner is filled from the same list in the same order.
				var indexOfDeliveryWay = OOApplicationData.Instance.OOWayOfDelivery.IndexOf (wayOfDelivery);
				deliveryWay.SetSelection (indexOfDeliveryWay);
			}

			// DateTime.MinValue means no delivery date is stored. The field then defaults to
			// today, and that date is saved on the next save.
			if (order.DeliveryDate != DateTime.MinValue) {
				// overwrite with the date in sqlite
				deliveryDate = order.DeliveryDate;                    
				delivertyDateTxt.Text = order.DeliveryDate.ToString("yyyy-MM-dd");
			} else {
				delivertyDateTxt.Text = DateTime.Now.ToString("yyyy-MM-dd");
				deliveryDate = DateTime.Now;
			}

			deliveredChk.Checked = order.orderHead.levererad;
			notFinishedChk.Checked = order.orderHead.ej_klar;
			invoicedChk.Checked = order.orderHead.fakturerad;
			canceledChk.Checked = order.orderHead.makulerad;
		}

		private void SaveOrderHead(object sender, EventArgs e)
		{
			SaveOrderHeadToSqlite();
		}

		private void SaveOrderHeadToSqlite()
		{		
			// Any exception is logged and nothing is written to SQLite. That includes a date text
			// not in yyyy-MM-dd form and a failed order lookup. The activity then stays open,
			// because Finish below is skipped.
			try
			{
				int? orderid;
				// This choice of order store must match the one used when loading (OrderData for a
				// new order, LoadedGalbemexOrderData otherwise). If they differ, the header is saved
				// onto a different order.
				if (actionState == Defs.OrderEntryActivities.NewOrder)
				{
					orderid = OOApplicationData.Instance.OrderData.ActiveOrderId;
				}
				else
				{
					orderid = OOApplicationData.Instance.LoadedGalbemexOrderData.ActiveOrderId;
				}

				// date and way of delivery of edit text

				var DelDate = DateTime.ParseExact(delivertyDateTxt.Text, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);

				JsonSerializerSettings settings = new JsonSerializerSettings();
				settings.Converters.Add(new IsoDateTimeConverter());
				var dateFormat = settings.DateFormatString;

				string delWay = string.Empty;
				// delWay stays empty when nothing is selected or the delivery-way list is empty.
				// The spinner shows display texts, so the code is found again by matching
				// DisplayText.
				if (deliveryWay.SelectedItem != null && OOApplicationData.Instance.OOWayOfDelivery != null && OOApplicationData.Instance.OOWayOfDelivery.Count > 0)
					delWay = OOApplicationData.Instance.OOWayOfDelivery.Where(x => x.DisplayText == deliveryWay.SelectedItem.ToString()).Select(x => x.Code).FirstOrDefault().ToString();

				if (orderid != null)
				{
					Models.OrderEntry.Order order = Controllers.SQLiteController.Get_Loaded_Order(Convert.ToInt32(orderid));
					SaveOrderHeadInfoFromGUI (order, DelDate, delWay);
					Controllers.SQLiteController.Update_Loaded_Order(order);
					Finish();
				}
			}
			catch (Exception ex)
			{
				Android.Util.Log.Error("SaveOrderHeadSqlite", ex.Message);
				Toast.MakeText(this, ex.Message, ToastLength.Long).Show();
			}
		}

		/// <summary>
		/// Is used when user jump into OrderEntryOrderHeadInfo Activity without having a customer
		/// in cache(current customer)
		/// </summary>
		private async Task<Customer> GetCustomerSingle()
		{
			var ctrl = new Controllers.ApplicationController ();
			return await Controllers.ApplicationController.GetCustomer (cust.Nr);
		}

		private void SaveOrderHeadInfoFromGUI(Models.OrderEntry.Order order, DateTime DeliveryD, string delWay)
		{
			// this method save all information about custdomer that the user entered more than customer number and more...
			order.DeliveryDate = DeliveryD;
			order.orderHead.ertordernr = yourOrderNr.Text;
			order.orderHead.varref = ourReference.Text;
			order.orderHead.erref = yourReference.Text;
			order.orderHead.levsatt = delWay;
			// levdatum, erelektronisk_referenskod and leveranssatt copy the values set just above,
			// so each pair of fields holds the same value.
			order.orderHead.levdatum = order.DeliveryDate ;
			order.orderHead.erelektronisk_referenskod = order.orderHead.erref;
			order.orderHead.leveranssatt = order.orderHead.levsatt;
			order.orderHead.levererad = deliveredChk.Checked;
			order.orderHead.ej_klar = notFinishedChk.Checked;
			order.orderHead.fakturerad = invoicedChk.Checked;
			order.orderHead.makulerad = canceledChk.Checked;
		}

		private void datumEditText_Click(object sender, EventArgs e)
		{
			// Dialog id 0 is built by OnCreateDialog. Android keeps and reuses managed dialogs, so
			// later opens reuse the first instance and do not rebuild it from deliveryDate.
			this.ShowDialog (0);
		}

		protected override Dialog OnCreateDialog (int id)
		{
			// DatePickerDialog counts months from zero, so the month is shifted down by one: a
			// delivery date of 2 June is passed as month 5. deliveryDate is set in
			// PopulateOrderHeadDetailsfromSqlite, so the picker shows the stored date or today.
			return new DatePickerDialog (this, HandleDateSet, deliveryDate.Year, deliveryDate.Month - 1,deliveryDate.Day);
		}

		void HandleDateSet (object sender, DatePickerDialog.DateSetEventArgs e)
		{
			_date = e.Date;
			delivertyDateTxt.Text = _date.ToString ("yyyy-MM-dd");
		}

		public override bool OnOptionsItemSelected (Android.Views.IMenuItem item)
		{
			switch (item.ItemId)
			{
			// The action bar Home button goes through OnBackPressed, so it saves the header just
			// as the back key does.
			case Android.Resource.Id.Home:
				OnBackPressed ();
				break;

			default:
				return base.OnOptionsItemSelected (item);
			}
			return base.OnOptionsItemSelected (item);
		}
	}
}
