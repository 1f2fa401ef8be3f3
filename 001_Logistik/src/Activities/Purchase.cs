/*
 * Searches purchase orders by a field chosen in a spinner, lists them, and lets the user pick
 * orders from a single supplier to open their rows on a details screen. A search starts from
 * OnResume, the IME search key or the fetch button; each passes a network check, builds a bookings
 * request and runs it on a BackgroundWorker whose completion handler fills the list. The next
 * button checks the selection and runs a second worker that fetches grouped rows, stores them in
 * PurchaseController.Instance and starts PurchaseDetails. Both flows share the backgroundWorker,
 * progressDialog and message fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using LogistikService;
using Logistik.Activities;
using Logistik.Adapters;
using Logistik.Controllers;
using Logistik.Models;
using Logistik.Helpers;

namespace Logistik.Activities {
	[Activity(Label = "Inleverans", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class Purchase : Activity {
		#region --- properties ---
		private EditText searchValueTxt;
		private ProgressDialog progressDialog;
		private BackgroundWorker backgroundWorker;
		private ListView purchaseListView;
		private List<Tuple<string, string, string, string, bool>> items;
		private List<PurchaseModel> purchaseModel;
		/// <summary>
		/// Holds the orders selected when the next button was pressed, so the row-fetch completion
		/// handler can pass them on as parcelable extras.
		/// </summary>
		private List<PurchaseModel> purchaseModelToSend;
		private Spinner searchSpinner;
		private string selectedTextSpinner;
		private CheckBox checkbox;
		/// <summary>
		/// Assigned in PopulateSpinner, which OnCreate calls; SaveSpinnerSelection depends on it
		/// already being set.
		/// </summary>
		private ISharedPreferences _prefs;
		private ISharedPreferencesEditor _editor;
		private string title = "Vänligen vänta...";
		/// <summary>
		/// Overwritten before each progress dialog is shown, by GetAllPurchases or NextBtn_Click.
		/// </summary>
		private string message = string.Empty;
		#endregion

		#region --- activity state ---
		protected override void OnCreate(Bundle bundle) {
			try {
				base.OnCreate(bundle);
				// The Android window feature has to be requested before SetContentView, or the
				// call throws.
				RequestWindowFeature(WindowFeatures.ActionBar);
				this.SetContentView(Resource.Layout.activity_purchase);

				ActionBar.NavigationMode = ActionBarNavigationMode.Standard;
				ActionBar.SetHomeButtonEnabled(true);
				ActionBar.SetDisplayHomeAsUpEnabled(true);

				searchValueTxt = FindViewById<EditText>(Resource.Id.searchValueTxt);
				Button getPurchaseBtn = FindViewById<Button>(Resource.Id.getPurchaseBtn);
				Button nextBtn = FindViewById<Button>(Resource.Id.nextBtn);
				purchaseListView = FindViewById<ListView>(Resource.Id.purchaseListView);
				searchSpinner = FindViewById<Spinner>(Resource.Id.searchSpinner);

				getPurchaseBtn.Click += getPurchaseBtn_Click;
				searchValueTxt.EditorAction += SearchValueTxt_EditorAction;

				nextBtn.Click += NextBtn_Click;
				purchaseListView.ItemClick += PurchaseListView_ItemClick;
				// Runs last because it needs searchSpinner assigned, and it also initializes
				// _prefs.
				PopulateSpinner();
			}
			catch (Exception ex) {
				this.RunOnUiThread(() => {
					Android.Widget.Toast.MakeText(this, ex.Message, ToastLength.Long).Show();
				});
			}
		}

		private void SearchValueTxt_EditorAction(object sender, TextView.EditorActionEventArgs e) {
			// Other editor actions such as Done or Next are ignored.
			if (e.ActionId == Android.Views.InputMethods.ImeAction.Search) {
				VerifyNetworkConnectionAndGetPurhases();
			}
		}

		/// <summary>
		/// Also runs right after OnCreate, so the list loads at once using the restored spinner
		/// field and the current search text, which may be empty.
		/// </summary>
		protected override void OnResume() {
			VerifyNetworkConnectionAndGetPurhases();
			base.OnResume();
		}

		/// <summary>
		/// Toggles the row's checkbox, copies the new state onto the model and tells the adapter
		/// which supplier is active: the row's supplier when it is checked, null when it is
		/// unchecked.
		/// </summary>
		private void PurchaseListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e) {
			var adapter = purchaseListView.Adapter as PurchaseAdapter;
			var puritem = adapter.DataSource[e.Position];
			// With no row view nothing is toggled and the model is left unchanged.
			if (e.View != null) {
				var checkBox = (CheckBox)e.View.FindViewById(Resource.Id.purchase_item_checkbox);
				checkBox.Checked = !checkBox.Checked;
				puritem.IsSelected = checkBox.Checked;
				adapter.DataSource[e.Position].IsSelected = puritem.IsSelected;
				if (puritem.IsSelected) {
					adapter.SetActiveSupplier(puritem.SupplierNr);
				}
				else {
					adapter.SetActiveSupplier(null);
				}
				// Redraws the rows so they reflect the new active supplier.
				adapter.NotifyDataSetChanged();
			}
		}

		public override bool OnCreateOptionsMenu(IMenu menu) {
			MenuInflater.Inflate(Resource.Menu.options_menu, menu);
			base.OnCreateOptionsMenu(menu);
			return true;
		}

		/// <summary>
		/// Always reports the item as handled; the home button behaves like the back key.
		/// </summary>
		public override bool OnOptionsItemSelected(IMenuItem item) {
			base.OnOptionsItemSelected(item);
			var id = item.ItemId;

			switch (id) {
				case Resource.Id.item_settings:
					var intent1 = new Intent(this, typeof(UserSettings));
					StartActivity(intent1);
					break;
				case Android.Resource.Id.Home:
					OnBackPressed();
					break;
				case Resource.Id.item_switchWh:
					var intent = new Intent(this, typeof(MainActivity));
					StartActivity(intent);
					break;
			}
			return true;
		}
		#endregion

		#region --- util and helper methods ---

		private void checkbox_Click(object sender, System.EventArgs e) {
			Toast.MakeText(this, "CheckboxClicked", ToastLength.Short).Show();
		}

		private void PopulateSpinner() {
			// The spinner entries are the field names that GetAllPurchases matches in its switch.
			var items = Defs.searchPurchasesFields;
			var adapter = new ArrayAdapter<string>(this, Resource.Layout.layout_spinner_item, items.ToArray());
			adapter.SetDropDownViewResource(Resource.Layout.layout_spinner_dropdown);
			searchSpinner.Adapter = adapter;

			_prefs = PreferenceManager.GetDefaultSharedPreferences(this);
			var spinnerSelectedValue = _prefs.GetString("purchaseSearch", string.Empty);
			// An empty string means no choice was saved, so the spinner keeps its first entry.
			if (!String.IsNullOrEmpty(spinnerSelectedValue)) {
				var position = adapter.GetPosition(spinnerSelectedValue);
				searchSpinner.SetSelection(position);
			}
		}

		private void NextBtn_Click(object sender, System.EventArgs e) {
			try {
				var selectedItems = (from x in (((purchaseListView.Adapter as PurchaseAdapter)).DataSource) where x.IsSelected == true select x).ToList();
				if (selectedItems.Count > 0) {
					// Counts distinct supplier numbers; for example, two orders from supplier A
					// and one from B give 2, so the selection is rejected.
					var multipleSuppliers = (from s in selectedItems group s by s.SupplierNr into g select g.Key).Count();
					if (multipleSuppliers > 1) {
						Toast.MakeText(this, "Du kan välja beställningar från endast en leverantör", ToastLength.Short).Show();
						return;
					} else {
						message = "Hämtar beställningsrader...";
						// The dialog is posted from a separate thread, so it may appear slightly
						// after the worker below has started.
						new Thread(new ThreadStart(() => {
							this.RunOnUiThread(() => {
								StartProgressDialog(title, message);
							});
						})).Start();
						// Stored before the worker starts, because the completion handler reads
						// it.
						purchaseModelToSend = selectedItems;
						var bestnrlist = (from x in selectedItems select x.Bestnr).ToList();
						StartBackgroundWorkerPurchaseItems(bestnrlist);
					}
				}
				else {
					Toast.MakeText(this, "Välj beställning först", ToastLength.Short).Show();
				}
			}
			catch (Exception ex) {
				Log.Error("NextBtnClicked", ex.Message);
			}
		}

		/// <summary>
		/// The previous worker is not cancelled; it is only dropped. The new worker supports
		/// cancellation so that the back key can flag it.
		/// </summary>
		private void StartBackgroundWorkerPurchaseItems(List<string> puchaseNr) {
			if (backgroundWorker != null) {
				backgroundWorker = null;
			}
			backgroundWorker = new BackgroundWorker();
			backgroundWorker.WorkerSupportsCancellation = true;
			backgroundWorker.DoWork += BackgroundWorkerPurchaseItems_DoWork;
			backgroundWorker.RunWorkerCompleted += worker_RunWorkerCompletedPurchaseItems;
			backgroundWorker.RunWorkerAsync(puchaseNr);
		}

		private void BackgroundWorkerPurchaseItems_DoWork(object sender, DoWorkEventArgs e) {
			try {
				var controller = new PurchaseController();
				List<string> bestnrlist = e.Argument as List<string>;
				// Blocks the worker thread until the async controller call finishes. If the task
				// fails, Wait throws an AggregateException, which is logged and leaves e.Result
				// null.
				Task.Run(async () => {
					var result = await controller.GetGroupedPuchaseRowsGalbemex(this, bestnrlist);
					if (result == null) {
						// CancelAsync only sets CancellationPending, and e.Cancel is never set, so
						// the completion handler still runs and sees a null Result.
						backgroundWorker.CancelAsync();
						return;
					}
					e.Result = result;
				}).Wait();

			}
			catch (Exception ex) {
				Log.Error("GetPurchase", ex.Message);
			}
		}

		private void worker_RunWorkerCompletedPurchaseItems(object sender, RunWorkerCompletedEventArgs e) {
			try {
				if (progressDialog != null) {
					new Thread(new ThreadStart(() => {
						this.RunOnUiThread(() => {
							progressDialog.Dismiss();
						});
					})).Start();
				}

				List<PurchaseLineModel> purchaseLines = e.Result as List<PurchaseLineModel>;
				// Assigned even when null, which clears any rows from an earlier fetch.
				PurchaseController.Instance.PurchaseItems = purchaseLines;

				if (purchaseLines != null) {
					var intent = new Intent(this, typeof(PurchaseDetails));
					// The selected order heads travel with the intent, while the rows travel
					// through the shared controller instance.
					intent.PutParcelableArrayListExtra("PurchaseHead", purchaseModelToSend.ToArray());
					this.StartActivity(intent);
				}
				else {
					Toast.MakeText(this, "Beställningen finns inte eller är redan levererad", ToastLength.Short).Show();
				}
			}
			catch (Exception ex) {
				Log.Error("GetPurchaseCompleted", ex.Message);
			}
		}

		private void getPurchaseBtn_Click(object sender, System.EventArgs e) {
			try {
				// Saves the chosen field first, so the same field is restored the next time the
				// screen is created.
				SaveSpinnerSelection();
				VerifyNetworkConnectionAndGetPurhases();
			}
			catch (Exception ex) {
				Log.Error("GetBeställningarEx", ex.Message);
			}
		}

		private void SaveSpinnerSelection() {
			_editor = _prefs.Edit();
			_editor.PutString("purchaseSearch", searchSpinner.SelectedItem.ToString());
			_editor.Commit();
		}

		private void VerifyNetworkConnectionAndGetPurhases() {
			// When there is no connection, no request or progress dialog is started.
			if (WifiHelper.VerifyConnectionState(this)) {
				GetAllPurchases();
			}
			else {
				Android.Widget.Toast.MakeText(this, "Ingen nätverksanslutning!", ToastLength.Long).Show();
			}
		}

		private void GetAllPurchases() {
			var request = new LogistikService.GetBookingsRequest();

			// Stays BookingNo if the spinner text matches none of the four cases.
			var search = TGetBookingsSearchFields.BookingNo;
			selectedTextSpinner = searchSpinner.SelectedItem.ToString();
			switch (selectedTextSpinner) {
				case "Bestnr":
					search = TGetBookingsSearchFields.BookingNo;
					break;
				case "Levnr":
					search = TGetBookingsSearchFields.SupplierNo;
					break;
				case "Levnamn":
					search = TGetBookingsSearchFields.SupplierName;
					break;
				case "Levordernr":
					search = TGetBookingsSearchFields.SupplierOrderNo;
					break;
			}
			// The request carries the search field as its integer enum value.
			request.SearchField = (int)search;
			request.SearchValue = searchValueTxt.Text;
			message = "Hämtar beställningar...";
			// Called on the UI thread, so the dialog is shown before the worker starts.
			this.RunOnUiThread(() => {
				StartProgressDialog(title, message);
			});
			StartBackgroundWorker(request);

		}

		/// <summary>
		/// Dismisses any dialog still showing first, so the field only ever refers to the newest
		/// dialog.
		/// </summary>
		private void StartProgressDialog(string tit, string mess) {
			if (progressDialog != null) {
				progressDialog.Dismiss();
				progressDialog = null;
			}
			progressDialog = new ProgressDialog(this, 1);
			// The indeterminate dialog returned by Show replaces the instance created on the
			// previous line.
			progressDialog = ProgressDialog.Show(this, tit, mess, true);
			// Hooked so the back key can close the dialog and flag the worker.
			progressDialog.KeyPress += progressDialog_KeyPress;
		}

		/// <summary>
		/// Dismisses the dialog and flags whichever worker is current. Neither DoWork handler reads
		/// CancellationPending, so the request still finishes and its completion handler still
		/// runs.
		/// </summary>
		private void progressDialog_KeyPress(object sender, DialogKeyEventArgs e) {
			if (e.KeyCode == Keycode.Back) {
				if (progressDialog != null) {
					new Thread(new ThreadStart(() => {
						this.RunOnUiThread(() => {
							progressDialog.Dismiss();
						});
					})).Start();
				}
				if (backgroundWorker != null) {
					backgroundWorker.CancelAsync();
				}
			}
		}

		/// <summary>
		/// Follows the same pattern as the row-fetch worker, but carries the bookings request as
		/// its argument.
		/// </summary>
		private void StartBackgroundWorker(LogistikService.GetBookingsRequest request) {
			if (backgroundWorker != null) {
				backgroundWorker = null;
			}
			backgroundWorker = new BackgroundWorker();
			backgroundWorker.WorkerSupportsCancellation = true;
			backgroundWorker.DoWork += BackgroundWorker_DoWork;
			backgroundWorker.RunWorkerCompleted += worker_RunWorkerCompleted;
			backgroundWorker.RunWorkerAsync(request);
		}

		private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e) {
			try {
				var controller = new ApplicationController();
				// The field is replaced from the worker thread, before and after the service call.
				purchaseModel = new List<PurchaseModel>();
				LogistikService.GetBookingsRequest request = e.Argument as LogistikService.GetBookingsRequest;

				Task.Run(async () => {
					// A null result cancels the worker and leaves e.Result unset, which the
					// completion handler treats as not found.
					var result = await controller.GetPurchaseGalbemexNew_RO(this, request);
					purchaseModel = result;
					if (purchaseModel == null) {
						backgroundWorker.CancelAsync();
						return;
					}
					e.Result = purchaseModel;
				}).Wait();
			}
			catch (Exception ex) {
				Log.Error("GetPurchase", ex.Message);
			}
		}

		private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			try {
				if (progressDialog != null) {
					new Thread(new ThreadStart(() => {
						this.RunOnUiThread(() => {
							progressDialog.Dismiss();
						});
					})).Start();
				}
				// A failed or cancelled fetch also gives null here, so the list is cleared and the
				// not-found toast is shown.
				List<PurchaseModel> purchases = e.Result as List<PurchaseModel>;
				if (purchases != null) {
					PopulateListView(purchases);
				}
				else {
					Toast.MakeText(this, "Beställningen finns inte eller är redan leverarad", ToastLength.Short).Show();
					PopulateListView(null);
				}
			}
			catch (Exception ex) {
				Log.Error("GetPurchaseCompleted", ex.Message);
			}
		}

		/// <summary>
		/// Resets the controller's list of selected purchases on every call, whether or not results
		/// came back.
		/// </summary>
		private void PopulateListView(List<PurchaseModel> purchaseList) {
			try {
				if (purchaseList != null && purchaseList.Count > 0) {
		
					PurchaseController.Instance.SelectedPurchasesInList = new List<string>();
					// Reuses an existing adapter by swapping its data source, and clears the
					// active supplier with an empty string in both branches.
					if (purchaseListView.Adapter == null) {
						var adapter = new PurchaseAdapter(this, Resource.Layout.purchase_item, purchaseList);
						adapter.SetActiveSupplier(string.Empty);
						purchaseListView.Adapter = adapter;
					}
					else {
						(purchaseListView.Adapter as PurchaseAdapter).DataSource = purchaseList;
						(purchaseListView.Adapter as PurchaseAdapter).SetActiveSupplier(string.Empty);
					}
					// Hides the keyboard only when results are shown, so the user can refine an
					// empty search.
					var inputManager = (Android.Views.InputMethods.InputMethodManager)this.GetSystemService(Context.InputMethodService);
					inputManager.HideSoftInputFromWindow(searchValueTxt.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
				}
				else {
					PurchaseController.Instance.SelectedPurchasesInList = new List<string>();
					// A null or empty list installs a fresh empty adapter, so NextBtn_Click and
					// the item click handler still find a PurchaseAdapter.
					purchaseListView.Adapter = new PurchaseAdapter(this, Resource.Layout.purchase_item, new List<PurchaseModel>());
				}
			}
			catch (Exception ex) {
				Log.Error("PopulatePurchaseList", ex.Message);
			}
		}
		
		#endregion
	}
}
