/*
 * Runs the inventory screen. A scanned barcode or a typed search becomes a SearchQueryProducts,
 * which is looked up on the server in online mode or in the local SQLite database in offline mode.
 * Matching stock goods are handed to the InventoryProduct activity together with the scanner
 * buffer serialized as JSON. On each resume the mode is read from shared preferences, and offline
 * mode may first download the full product list through a BackgroundWorker. The history list shows
 * up to 30 recent inventory rows, and a Back press offers to report, delete or keep rows that were
 * inventoried offline and not yet reported. All confirmation dialogs share one AlertDialog field,
 * and searches and syncs share one progress dialog.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Logistik;
using Logistik.Adapters;
using Logistik.Barcode;
using Logistik.Controllers;
using Logistik.Helpers;
using Logistik.Models;
using Newtonsoft.Json;
using Android.Content;
using Debug = System.Diagnostics.Debug;
using Uri = System.Uri;
using Android.Media;
using Android.Preferences;
using System.IO;
using System.Net.Http;
using Android.Runtime;
using System.Json;
using System.Text;
using System.Threading;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using SE.DPAB.ScannerLib;
using Android.Content.PM;
using Android.Graphics;
using Android.Views.InputMethods;

namespace Logistik.Activities
{
    /// <summary>
    /// Portrait-only activity built on BarcodeActivity, which supplies the OnBarcode event and the
    /// scanner start and stop calls used below.
    /// </summary>
    [Activity(Label = "Inventering", ScreenOrientation = ScreenOrientation.Portrait)]
    public class Inventory : BarcodeActivity
    {
		#region fields       
		/// <summary>
		/// Worker that downloads the offline product list. It is created anew for each sync and is
		/// cancelled and set to null by the progress dialog's Back handler.
		/// </summary>
		private BackgroundWorker offlineInventoryWorker;
		private ProgressBar progressBar;
		/// <summary>
		/// Running total of articles received during a sync, built up by ProgressForward and set
		/// back to zero only when the offline products are deleted.
		/// </summary>
		private int nrOrarticles;
		#endregion

		#region populate logic products outside in offline inventory mode
		/// <summary>
		/// Called from PopulateInventoryStateMode in offline mode. When SQLiteController reports
		/// that a sync is due and the network is up, it shows the progress dialog and starts the
		/// download worker. With no network it shows a toast and finishes the activity. In every
		/// case it then shows the number of offline articles stored in SQLite.
		/// </summary>
		private void ResyncInventoryOffline()
		{
			var sqlCtrl = new SQLiteController();

			if (sqlCtrl.VerifyInventoryLastOfflineSync())
			{
				if (WifiHelper.VerifyConnectionState(this))
				{
					RunOnUiThread(() => 
					{
						StartProgressDialog("Uppdaterar produktlista");
					});
					 StartBackgroundWorkerForOfflineInventory();
				}
				else
				{
					RunOnUiThread(() =>
					{
						Toast.MakeText(this, "Ingen nätverksanslutning, kan inte hämta artiklar för offline inventering", ToastLength.Short).Show();
					});

					Finish();
				}	
			}
			// This count is read at once, before a started worker finishes, so
			// WorkerInventoryOffline_RunWorkerCompleted later overwrites the displayed number with
			// the downloaded count.
			int artinDB = sqlCtrl.GetAllOfflineSavedarticles();
		
			RunOnUiThread(() =>
			{
				offlineProdsTxt.Text = "Offline art. i DB: ";
				offlineProdsNr.Text = artinDB.ToString();
			});
		}

		/// <summary>
		/// Any earlier worker reference is dropped and a new worker is wired. DoWork downloads,
		/// ProgressChanged updates the dialog text, and RunWorkerCompleted saves to SQLite.
		/// Cancellation and progress support must be on before RunWorkerAsync, because
		/// BackgroundWorker throws when ReportProgress or CancelAsync is used without them.
		/// </summary>
		private void StartBackgroundWorkerForOfflineInventory()
		{
			if (offlineInventoryWorker != null)
				offlineInventoryWorker = null;

			offlineInventoryWorker = new BackgroundWorker();
			offlineInventoryWorker.WorkerSupportsCancellation = true;
			offlineInventoryWorker.DoWork += BackgroundWorkerInventoryOffline_DoWork;
			offlineInventoryWorker.ProgressChanged += ProgressForward;
			offlineInventoryWorker.WorkerReportsProgress = true;
			offlineInventoryWorker.RunWorkerCompleted += WorkerInventoryOffline_RunWorkerCompleted;
			offlineInventoryWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Only progress reports whose UserState is OnReceiveProductsEventArgs are counted. For
		/// example, batches of 500 and then 300 articles show "Fick 500" and then "Fick 800".
		/// </summary>
		private void ProgressForward(object sender, ProgressChangedEventArgs e)
		{
			var ev = e.UserState as OnReceiveProductsEventArgs;
			if (ev == null)
				return;

			nrOrarticles += ev.NrOfarticles;
			RunOnUiThread(() =>
				{
					progressDialog.SetMessage("Fick " + nrOrarticles + " artiklar");
				});
		}

		/// <summary>
		/// Runs on a pool thread and blocks on Wait() until the async download finishes, so that
		/// e.Result is set before the completion handler runs. The worker itself is passed to the
		/// download so it can report batches.
		/// </summary>
		private void BackgroundWorkerInventoryOffline_DoWork(object sender, DoWorkEventArgs e)
		{	
			try
			{
				ApplicationController model = new ApplicationController();
				var offlineProds = new List<InventoryOfflineModel>();

				Task.Run(async () => { offlineProds = await model.GetAllProductsForOfflineInventory(offlineInventoryWorker, this); }).Wait();

				// A null download result requests cancellation and leaves e.Result unset. The
				// completion handler then sees null and shows the connection-failure toast.
				if (offlineProds == null)
					offlineInventoryWorker.CancelAsync();
				else
					e.Result = offlineProds;
			}catch (System.Exception ex)
			{
				// Exceptions are only logged, which also leaves e.Result null for the completion
				// handler.
				Android.Util.Log.Error("BackgroundWorkerProducts exception", ex.Message);
			}
		}	

		/// <summary>
		/// A null or empty result is treated as a failed connection. Otherwise the list is saved to
		/// SQLite. On success the count shown is the size of the downloaded list, not a fresh
		/// database count. Each branch ends by dismissing the progress dialog.
		/// </summary>
		private void WorkerInventoryOffline_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			offlineProducts = e.Result as List<InventoryOfflineModel>;

			if (offlineProducts != null && offlineProducts.Count() > 0) //Result kan vara null
			{	
				if(!SQLiteController.SaveOfflineInventoryProductsSqlite(offlineProducts))
				{
					RunOnUiThread(()=> 
						{
							Toast.MakeText(this, "Misslyckades att spara artiklar i databasen", ToastLength.Short).Show();
						});
					DismissProgressDialog();
				}
				else
				{
					RunOnUiThread(()=> 
						{
							Toast.MakeText(this, "Fick " + offlineProducts.Count + " artiklar från Administration", ToastLength.Short).Show();
						});
					RunOnUiThread(()=> 
						{	
							offlineProdsTxt.Text = "Offline art. i DB: "; 
						});
					RunOnUiThread(()=> 
						{
							offlineProdsNr.Text = offlineProducts.Count.ToString();
						});

					DismissProgressDialog();
				}
			}
			else
			{
				RunOnUiThread(()=> 
					{
						Toast.MakeText(this, "Anslutningen till servern misslyckades, ingen artikel hittades", ToastLength.Short).Show();
					});
				DismissProgressDialog();
			}
		}
		#endregion

		#region AlertDialogOfflineProdsHandling
		/// <summary>
		/// Uses the DateInventory of the last row, in list order, whose date is not empty, and
		/// works out how many days ago it was, rounded and made positive. For example, a date 2.7
		/// days back gives 3 and the text "för 3 dagar sedan". If no row has a date,
		/// Convert.ToDateTime(null) gives DateTime.MinValue and so a very large day count. The
		/// three buttons report now, delete after a second confirmation, or leave the rows and
		/// close the screen.
		/// </summary>
		private void OfflineUnreportedProdsDialog(List<InventoryModel> list)
		{
			if (dialog != null)
				dialog = null;

			DateTime inventoryDateTime = Convert.ToDateTime(list.Where(x=> !string.IsNullOrEmpty(x.DateInventory))
				                            .Select(x=> x.DateInventory).LastOrDefault());
			// The current time is read from the device clock, and the stored text is parsed with
			// the current culture.
			var diffInventoriedTime = DateTime.Now - inventoryDateTime;
			var daysOldInventory = Math.Abs(Math.Round(diffInventoriedTime.TotalDays));

			StringBuilder bodyMsg = new StringBuilder();


			if (daysOldInventory > 1)
			{
				bodyMsg.AppendLine("Det finns artiklar som inventerats i offline för " + daysOldInventory + " dagar sedan!");
				bodyMsg.AppendLine("Vad vill du göra med dem?");
			}
			else if (daysOldInventory == 0)
			{
				bodyMsg.AppendLine("Det finns artiklar som inventerats i offline!");
				bodyMsg.AppendLine("Vad vill du göra med dem?");
			}
		
			AlertDialog.Builder adb = new AlertDialog.Builder(this);
			adb.SetTitle("Offline inventerade artiklar");
			adb.SetMessage(bodyMsg.ToString());
			adb.SetPositiveButton("Återrapportera nu", ReportOfflinearticlesToGalbemex);
			adb.SetNegativeButton("Ta bort", DeleteAllOfflineInventoriedarticles);
			adb.SetNeutralButton("Låt vara", LeaveOfflineInventoriedarticlesUntouched);
			dialog = adb.Create();
			dialog.Show();		
		}

		/// <summary>
		/// Asks for a second confirmation. "Nej" reuses LeaveOfflineInventoriedarticlesUntouched,
		/// so declining here also closes the inventory screen.
		/// </summary>
		private void DeleteAllOfflineInventoriedarticles(object sender, DialogClickEventArgs e)
		{
			dialog.Dismiss();
			AlertDialog.Builder adb = new AlertDialog.Builder(this);
			adb.SetTitle("Ta bort alla offline inventerade artiklar");
			adb.SetMessage("Är du säker?");
			adb.SetPositiveButton("Ja", DeleteAllOfflineInventoriedarticlesYes);
			adb.SetNegativeButton("Nej", LeaveOfflineInventoriedarticlesUntouched);
			dialog = adb.Create();
			dialog.Show();
		}

		/// <summary>
		/// Deletes only the inventoried rows still waiting to be reported. The activity stays open,
		/// and a later Back press finds nothing to report.
		/// </summary>
		private void DeleteAllOfflineInventoriedarticlesYes(object sender, DialogClickEventArgs e)
		{
			dialog.Dismiss();
			SQLiteController.DeleteAllOfflineInventoriedarticlesToReport();
		}

		/// <summary>
		/// Shared by the Back-press dialog and the menu confirmation. The result code means 0 for
		/// all rows reported, a positive number for how many rows failed, and -1 for an error. The
		/// history is reloaded before the toast so its icons show the new report state.
		/// </summary>
		private async void ReportOfflinearticlesToGalbemex(object sender, DialogClickEventArgs e)
		{
			dialog.Dismiss();
				
			if (WifiHelper.VerifyConnectionState(this))
			{
				int result = await InventoryOfflineController.ReportToGalbemexOfflineInventoriedProducts(this);

				PopulateHistoryInvTable();

				if (result == 0)
				{
					RunOnUiThread(() =>
					{
						Toast.MakeText(this, "Lyckades att återrapportera alla artiklar till Administration", ToastLength.Short).Show();
					});
				}
				else if (result > 0)
				{
					RunOnUiThread(() =>
					{
						Toast.MakeText(this, "Misslyckades att återrapportera till Administration " + result + " artiklar", ToastLength.Short).Show();
					});
				}
				else if (result == -1)
				{
					RunOnUiThread(() =>
					{
						Toast.MakeText(this, " Fel vid återrapportering till Administration ", ToastLength.Short).Show();
					});
				}
			}
			else
			{
				// Click handlers run on the UI thread, so this toast needs no RunOnUiThread.
				Toast.MakeText(this, "Ingen nätverksanslutning!", ToastLength.Long).Show();
			}
		}

		/// <summary>
		/// Used both as "Låt vara" and as the "Nej" of the delete confirmation, so both of these
		/// leave the rows untouched and finish the activity.
		/// </summary>
		private void LeaveOfflineInventoriedarticlesUntouched(object sender, DialogClickEventArgs e)
		{
			dialog.Dismiss();	
			Finish();
		}

		/// <summary>
		/// Menu path to reporting. "Ja" runs the same upload as the Back-press dialog, and "Nej"
		/// only closes the dialog.
		/// </summary>
		private void ReportOfflineProductGalbemexDialog()
		{
			if (dialog != null)
				dialog = null;

			AlertDialog.Builder adb = new AlertDialog.Builder(this);
			adb.SetTitle("Rapportera alla artiklar som inventeras offline?");
			adb.SetMessage("Är du säker?");
			adb.SetPositiveButton("Ja", ReportOfflinearticlesToGalbemex);
			adb.SetNegativeButton("Nej", ReportOfflineProdsCancel);
			dialog = adb.Create();
			dialog.Show();
		}

		private void ReportOfflineProdsCancel(object sender, DialogClickEventArgs e)
		{
			dialog.Dismiss();
		}

		/// <summary>
		/// Confirms removal of the downloaded offline product catalogue, which is separate from the
		/// inventoried rows awaiting report.
		/// </summary>
		private void DeleteOfflineInventoryData()
		{
			if (dialog != null)
				dialog = null;

			AlertDialog.Builder adb = new AlertDialog.Builder(this);
			adb.SetTitle("Ta bort alla offline artiklar från DB?");
			adb.SetMessage("Är du säker?");
			adb.SetPositiveButton("Ja", DeleteOfflineProducts);
			adb.SetNegativeButton("Nej", DeleteOfflineProductsCancel);
			dialog = adb.Create();
			dialog.Show();
		}

		private void DeleteOfflineProductsCancel(object sender, DialogClickEventArgs e)
		{
			dialog.Dismiss();
		}

		/// <summary>
		/// Deletes every synced offline article, shows how many were removed, and resets both the
		/// on-screen count and nrOrarticles so the next sync counts from zero.
		/// </summary>
		private void DeleteOfflineProducts(object sender, DialogClickEventArgs e)
		{
			dialog.Dismiss();
			int count = SQLiteController.DeleteAllOfflineSyncedarticles();
			Toast.MakeText(this, "Har raderat " + count + " artiklar", ToastLength.Short).Show();
			offlineProdsNr.Text = "0";
			nrOrarticles = 0;
		}
		#endregion

		#region fields
			private TextView offlineProdsTxt;
			private TextView offlineProdsNr;
			/// <summary>
			/// Trimmed text of the last scan. It is read by SimpleCodesSearchQuery and by the
			/// QR-code settings path.
			/// </summary>
			public string Barcode;
			private ListView HistoryListView;
			private TextView textHistory;
			private TextView inventoryMode;

			/// <summary>
			/// Lookup result of the latest search, before it is filtered to stock goods.
			/// </summary>
			public List<InventoryModel> invProds;
			public List<InventoryOfflineModel> offlineProducts;
			public List<InventoryOfflineToReport> leftProductsToReport;
			public List<InventoryModel> history;
			/// <summary>
			/// Rows for HistoryLayoutAdapter: product number, quantity, inventory date, mode and
			/// the drawable id that marks the report state.
			/// </summary>
			private List<Tuple<string, string, string, string,int>> items;

			private View view2;
			private BackgroundWorker backgroundWorkerProducts;
			private ProgressDialog progressDialog;
			private Dialog myDialog;
			private Spinner spinner;
			private EditText spinnerText;
			/// <summary>
			/// Holds the most recently built AlertDialog. Every builder replaces it and every
			/// handler dismisses whatever it points to, so only one alert is tracked at a time.
			/// </summary>
			private AlertDialog dialog;

			private ISharedPreferences _prefs;
			/// <summary>
			/// Static copy of the current mode, set by PopulateInventoryStateMode and stamped into
			/// every search query.
			/// </summary>
			public static Defs.InventoryModeStates inventoryModeState;
			private ISharedPreferencesEditor _editor;

			/// <summary>
			/// Out targets of BarcodeHelper verification. ai is filled again in
			/// BackgroundWorkerGetProducts to read the GS1 quantity.
			/// </summary>
			private SE.DPAB.ScannerLib.EANParser ep;
			private SE.DPAB.ScannerLib.AiParser ai;

			/// <summary>
			/// Captured in OnPrepareOptionsMenu and null until then, which is why
			/// PopulateInventoryStateMode checks them before use.
			/// </summary>
			private IMenuItem eraseOfflineArticlesMenuItem;
			private IMenuItem sendOfflineArticlesMenuItem;
		#endregion
		/// <summary>
		/// Wires the views, the scan and search buttons and the OnBarcode event, and builds the
		/// search dialog once. Mode and history are loaded in OnResume instead.
		/// </summary>
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			RequestWindowFeature(WindowFeatures.ActionBar);
			SetContentView(Resource.Layout.Inventory);
			ActionBar.NavigationMode = ActionBarNavigationMode.Standard;
			ActionBar.SetHomeButtonEnabled(true);
			ActionBar.SetDisplayHomeAsUpEnabled(true);
			progressBar = new ProgressBar(this);

			HistoryListView = FindViewById<ListView>(Resource.Id.historyList);
			textHistory = FindViewById<TextView>(Resource.Id.textHistory);
			offlineProdsTxt = FindViewById<TextView>(Resource.Id.offlineProds);
			offlineProdsNr = FindViewById<TextView>(Resource.Id.offlineProdsNr);
			inventoryMode = FindViewById<TextView>(Resource.Id.InventoryMode);
			view2 = FindViewById<View>(Resource.Id.view2);
			Button scanBtn = FindViewById<Button>(Resource.Id.scanBtn);
			Button searchArticle = FindViewById<Button>(Resource.Id.searcharticle);

			scanBtn.Click += ScanBtn_Clicked;
			searchArticle.Click += Searcharticle_Clicked;

			InitializeSpinnerDialog();
			OnBarcode += Inventory_OnBarcode;
		}

		protected override void OnResume()
		{
			base.OnResume();
			PopulateHistoryInvTable(); //because either we enter o come from other activities
			// Reading the preference on every resume lets a change made in SettingsInventoryModes
			// take effect on return. In offline mode this can also start a sync.
			PopulateInventoryStateMode();
		}

		/// <summary>
		/// The unreported check runs on every Back press, and the key goes on to the base handler
		/// only when no dialog was shown.
		/// </summary>
		public override bool OnKeyDown(Android.Views.Keycode keyCode, KeyEvent e)
		{
			if (keyCode == Keycode.Back)
			{
				UnreportedOfflineInventoriedProducts();
				// The dialog field holds whichever alert was built last. A dismissed dialog has
				// IsShowing false, so the key is consumed only while an alert is actually on
				// screen.
				if (dialog != null && dialog.IsShowing)
					return true;
			}

			return base.OnKeyDown(keyCode, e);
		}

		/// <summary>
		/// Reads the offline-inventoried rows not yet reported from SQLite and opens the dialog
		/// only when at least one exists.
		/// </summary>
		private void UnreportedOfflineInventoriedProducts()
		{
			var leftProdsToReport = new List<InventoryModel>();
			SQLiteController sql = new SQLiteController();
			leftProdsToReport = sql.GetAllProductsOfflineInventoryToReport();

			if (leftProdsToReport.Count > 0)
			{
				OfflineUnreportedProdsDialog(leftProdsToReport);
			}
		}

		/// <summary>
		/// A preference value of 1, which is also the default when none is stored, means online. A
		/// value of 2 means offline. Any other value leaves the state, label and menu unchanged.
		/// Offline mode shows the two offline menu items and runs ResyncInventoryOffline.
		/// </summary>
		private void PopulateInventoryStateMode()
		{
			_prefs = PreferenceManager.GetDefaultSharedPreferences(this);

			var modeState = _prefs.GetInt(Defs.SharedPrefs.InventoryModes, 1);

			if (modeState == 1)
			{
				inventoryModeState = Defs.InventoryModeStates.NormalState;
				inventoryMode.Text = "Onlineläge";
				inventoryMode.SetTextColor(Android.Graphics.Color.Green);

				if (eraseOfflineArticlesMenuItem != null)
				{
					eraseOfflineArticlesMenuItem.SetVisible(false);
					sendOfflineArticlesMenuItem.SetVisible(false);
				}

			}
			else if (modeState == 2)
			{
				inventoryModeState = Defs.InventoryModeStates.OfflineState;
				inventoryMode.Text = "Offlineläge";
				inventoryMode.SetTextColor(Android.Graphics.Color.Red);

				if (eraseOfflineArticlesMenuItem != null)
				{
					eraseOfflineArticlesMenuItem.SetVisible(true);
					sendOfflineArticlesMenuItem.SetVisible(true);
				}

				ResyncInventoryOffline();
			}
		}
		#region Scanner section
		/// <summary>
		/// Stops the scanner, then builds a query according to the symbology. QRCode goes to the
		/// server-settings path. GS1 symbologies use the AI parser, and EAN symbologies other than
		/// EAN8 use the EAN parser. Any other symbology goes to NoSymbologySearchQuery. A parsed
		/// query is used only when server settings are loaded and that code type is enabled;
		/// otherwise the raw barcode is searched.
		/// </summary>
		private async void Inventory_OnBarcode(object sender, BarcodeEventArgs e)
		{
			try
			{
				StopScannerAfterButtonClick();

				// Stored in the field because SimpleCodesSearchQuery and PopulateServerInfoQRCode
				// read it from there.
				Barcode = e.Barcode.Trim();
				string symbology = e.Symbology;

				var search = new SearchQueryProducts();

				if (!symbology.Equals("QRCode"))
				{	
					if (Defs.GS1_Symbology.Contains(e.Symbology))
					{	
						if (BarcodeHelper.AiParserVerifyBarcode(e, out ai))
						{
							// A valid GS1 code still falls back to a raw barcode search when the
							// server settings are missing or AI codes are disabled.
							if (Globals.Instance.ServerGeneralSettings.ServerSettings != null &&
								Globals.Instance.ServerGeneralSettings.ServerSettings.inventory_settings.BarcodeTypesAllowed.AiCodeEnabled)
							{
								search = BarcodeHelper.GS1_Read_Create_SearchQuery(e, ai, Defs.ApplicationName.Logistik);
							}
							else
							{
								search = SimpleCodesSearchQuery();
							}
						}
						else
						{
							search = SimpleCodesSearchQuery();
						}
					}
					else if (Defs.EANSymbology.Contains(e.Symbology))
					{	
						// EAN8 is never parsed and is always searched as a raw barcode.
						if (!e.Symbology.Equals("EAN8"))
						{
							if (BarcodeHelper.EANParserVerifyBarcode(e.Barcode, out ep))
							{
								if (Globals.Instance.ServerGeneralSettings.ServerSettings != null &&
									Globals.Instance.ServerGeneralSettings.ServerSettings.inventory_settings.BarcodeTypesAllowed.EANEnabled)
								{
									search = BarcodeHelper.EAN_Read_Create_SearchQuery(ep, e.Barcode, Defs.ApplicationName.Logistik);
								}
								else
								{
									search = SimpleCodesSearchQuery();
								}
							}
							else
							{
								search = SimpleCodesSearchQuery();
							}
						}
						else
						{
							search = SimpleCodesSearchQuery();
						}
					}
					else
					{
						search = NoSymbologySearchQuery(e);
					}

					// Set after the query is built, because BarcodeHelper's queries do not carry
					// the current mode.
					search.InventoryMode = inventoryModeState;

					// A connection is checked only in online mode; offline lookups read SQLite.
					if (search.InventoryMode == Defs.InventoryModeStates.OfflineState || WifiHelper.VerifyConnectionState(this))
					{
						await BackgroundWorkerGetProducts(search); //here switch between NeInventory and OfflineInventory happen						
					}
					else
					{
						RunOnUiThread(() =>
							{
								Toast.MakeText(this, "Ingen nätverksanslutning", ToastLength.Short).Show();
							});
					}
				}
				else
				{
					PopulateServerInfoQRCode(Barcode);
				}
			}
			catch (System.Exception ex)
			{
				// Any failure while building or running the lookup is only logged, and no toast is
				// shown.
				Android.Util.Log.Error("ScaningEX", ex.Message);
			}
		}

		/// <summary>
		/// Without a known symbology, EAN is tried before GS1. Among scans, only this path starts
		/// the progress dialog.
		/// </summary>
		private SearchQueryProducts NoSymbologySearchQuery(BarcodeEventArgs e)
		{	
			var search = new SearchQueryProducts();

			// The EAN parse is tried first, so a code that the EAN parser accepts is never handled
			// as GS1.
			if (BarcodeHelper.EANParserVerifyBarcode(e.Barcode, out ep))
			{
				if (Globals.Instance.ServerGeneralSettings.ServerSettings != null &&
					Globals.Instance.ServerGeneralSettings.ServerSettings.inventory_settings.BarcodeTypesAllowed.EANEnabled)
				{
					search = BarcodeHelper.EAN_Read_Create_SearchQuery(ep, e.Barcode, Defs.ApplicationName.Logistik);
				}
				else
				{
					search = SimpleCodesSearchQuery();
				}
			}
			else if (BarcodeHelper.AiParserVerifyBarcode(e, out ai))
			{	
				if (Globals.Instance.ServerGeneralSettings.ServerSettings != null &&
					Globals.Instance.ServerGeneralSettings.ServerSettings.inventory_settings.BarcodeTypesAllowed.AiCodeEnabled)
				{
					search = BarcodeHelper.GS1_Read_Create_SearchQuery(e, ai, Defs.ApplicationName.Logistik);
				}
				else
				{
					search = SimpleCodesSearchQuery();
				}  
			}
			else
			{
				search = SimpleCodesSearchQuery();
			}

			// The message shows SearchName, which is the raw barcode when the fallback query is
			// used.
			RunOnUiThread(() =>
				{
					StartProgressDialog("Hämtar alla artiklar med streckkod: " + search.SearchName);
				});

			search.InventoryMode = inventoryModeState;

			return search;
		}
			
		/// <summary>
		/// Fallback query that searches the barcode field for the exact scanned text. Its buffer
		/// has type BCType.NONE, so the GS1 quantity step in BackgroundWorkerGetProducts is
		/// skipped, and the original barcode is kept for InventoryProduct.
		/// </summary>
		private SearchQueryProducts SimpleCodesSearchQuery()
		{
			var search = new SearchQueryProducts();
			search.SearchName = Barcode;
			search.SearchField = TLogArtikelsokFalt.streckkod;

			search.buffer = ScannerBuffer.newInstance(BCType.NONE, Defs.ApplicationName.Logistik);
			search.buffer.OriginalBarcode = Barcode;

			return search;
		}

		/// <summary>
		/// Runs as an awaited task rather than through a BackgroundWorker. The first phase fetches
		/// rows from the server in online mode or from SQLite in offline mode and wraps them in
		/// SearchBarcodeResults. The second phase keeps only stock goods and either reports why
		/// nothing is usable or opens InventoryProduct. Each exit path dismisses the progress
		/// dialog.
		/// </summary>
		private async Task BackgroundWorkerGetProducts(SearchQueryProducts search)
		{
			SearchBarcodeResults res = null;

			try
			{
				ApplicationController model = new ApplicationController();
				invProds = new List<InventoryModel>();
				if (search.InventoryMode == Defs.InventoryModeStates.NormalState)
				{
					invProds = await model.GetarticleFromGalbemexInventoryModel(search.SearchName, this, search.SearchField);
				}
				else if(search.InventoryMode == Defs.InventoryModeStates.OfflineState)
				{
					//Sqlite read mode offline
					var sqlCtrl = new SQLiteController();
					invProds = sqlCtrl.GetProductsInventoryOfflineMode(search.SearchName, search.SearchField);
				}
		
				// res stays null when the fetch returns null, which makes list null below and
				// leads to the communication-error toast.
				if (invProds != null)
					res = new SearchBarcodeResults() { items = invProds.Cast<Object>().ToList(), buffer = search.buffer };
			}
			catch (System.Exception ex)
			{
				Android.Util.Log.Error("BackgroundWorkerProducts exception", ex.Message);
				RunOnUiThread(() =>
					{
						Toast.MakeText(this, "Fel vid hämtning av artiklar", ToastLength.Short).Show();
					});
				DismissProgressDialog();
				return;
			}

			try
			{
				// Null-conditional access turns a null res into a null list instead of throwing.
				List<InventoryModel> list = res?.items.Cast<InventoryModel>().ToList();
				list = list?.Where(w => w.IsStockGoods).ToList();

				// The branch follows the static mode field, which is the same field the query's
				// InventoryMode was copied from.
				if (inventoryModeState == Defs.InventoryModeStates.NormalState)
				{
					//Galbemex Server mode

					if (list == null)
					{
						RunOnUiThread(() =>
							{
								Toast.MakeText(this, "Kommunikationen med servern fungerar inte", ToastLength.Short).Show();
							});
						DismissProgressDialog();
						return;
					}
					else
					{
						if (list.Count == 0)
						{
							// res.items is the unfiltered result. For example, 3 rows found with
							// none marked IsStockGoods gives the "found, but none is stock goods"
							// toast.
							if (res.items != null && res.items.Count > 0)
							{
								RunOnUiThread(() =>
									{
										Toast.MakeText(this, "artiklar hittades, men ingen som är markerad som lagervara.", ToastLength.Short).Show();
									});
							}
							else
							{
								RunOnUiThread(() =>
									{
										Toast.MakeText(this, "Ingen artikel hittades, är den markerad som lagervara?", ToastLength.Short).Show();
									});
							}
							DismissProgressDialog();
							return;
						}
						else if (list.Count >= 1)
						{
							// For GS1 scans the original barcode is parsed again to get its AI
							// code, and the buffer's QUANTITY item is replaced by the quantity
							// that OrderHelper derives for the first matching product.
							if (res.buffer.BCType == BCType.GS1)
							{
								if (BarcodeHelper.AiParserVerifyBarcode(new BarcodeEventArgs { Barcode = res.buffer.OriginalBarcode }, out ai))
								{
									var aiCode = ai.GetAiCode();
									res.buffer.Items[DataType.QUANTITY].Value = OrderHelper.Set_GS1_Quantity_By_Settings(aiCode, list.FirstOrDefault()).ToStringCultureInfo();
								}
							}
							// All matching stock goods go as a parcelable array, and the buffer
							// goes as a JSON string. The progress dialog is dismissed before the
							// next activity starts.
							var intent = new Intent(this, typeof(InventoryProduct));
							intent.PutParcelableArrayListExtra("ProductsInventory", list.ToArray());
							intent.PutExtra("ScannerBuffer", JsonConvert.SerializeObject(res.buffer));
							DismissProgressDialog();
							StartActivity(intent);
						}
					}
					
				}
				else
				{
					//Sqlite Mode offline
					if (list == null)
					{
						RunOnUiThread(() =>
							{
								Toast.MakeText(this, "Misslyckades att hämta data från Sqlite", ToastLength.Short).Show();
							});
						DismissProgressDialog();
						return;
					}
					else
					{
						if (list.Count == 0)
						{
							RunOnUiThread(() =>
								{
									Toast.MakeText(this, "Artikel hittas inte i databasen eller är inte markerad som lagervara i Administration", ToastLength.Short).Show();
								});
							DismissProgressDialog();
							return;
						}
						else if (list.Count >= 1)
						{	
							if (res.buffer.BCType == BCType.GS1)
							{
								if (BarcodeHelper.AiParserVerifyBarcode(new BarcodeEventArgs { Barcode = res.buffer.OriginalBarcode }, out ai))
								{
									var aiCode = ai.GetAiCode();
									res.buffer.Items[DataType.QUANTITY].Value = OrderHelper.Set_GS1_Quantity_By_Settings(aiCode, list.FirstOrDefault()).ToStringCultureInfo();
								}
							}
							var intent = new Intent(this, typeof(InventoryProduct));
							intent.PutParcelableArrayListExtra("ProductsInventory", list.ToArray());
							intent.PutExtra("ScannerBuffer", JsonConvert.SerializeObject(res.buffer));
							DismissProgressDialog();
							StartActivity(intent);
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				Android.Util.Log.Error("BackgroundWorkerProductsEX", ex.Message);
				RunOnUiThread(() =>
					{
						Toast.MakeText(this, "Fel vid hämtning av artiklar", ToastLength.Short).Show();
					});
				DismissProgressDialog();
			}
		}
		#endregion

		/// <summary>
		/// Starts the scanners through BarcodeActivity. Results arrive later through
		/// Inventory_OnBarcode, and a failure here is only logged.
		/// </summary>
		private void ScanBtn_Clicked(object sender, EventArgs e)
		{
			try
			{
				StartScannersOnButtonClick();
			}
			catch (System.Exception ex)
			{
				Android.Util.Log.Error("BtnScanClickedEx", ex.Message);
			}
		}

		/// <summary>
		/// If the QR code yields a non-empty FullURL, the host and access key are written to the
		/// default shared preferences and the server-settings screen opens. Otherwise nothing
		/// visible happens.
		/// </summary>
		private void PopulateServerInfoQRCode(string BarcodeData)
		{	
			try
			{
				var qrCodeOrderInfo = BarcodeHelper.PopulateQRCodeServerInfo(BarcodeData);

				if (!string.IsNullOrEmpty(qrCodeOrderInfo.FullURL))
				{	
					_prefs = PreferenceManager.GetDefaultSharedPreferences(this);
					_editor = _prefs.Edit();
					_editor.PutString("Galbemex Service Host", qrCodeOrderInfo.FullURL);
					_editor.PutString("AccessKey", qrCodeOrderInfo.AccessKey);
					_editor.Commit();

					Intent galbemex = new Intent(this, typeof(GalbemexServerSettings));
					StartActivity(galbemex);
				}
			}catch(System.Exception ex)
			{
				Android.Util.Log.Error("PopulateServerInfoQRCode", ex.Message);
			}
		}

		/// <summary>
		/// Built once in OnCreate and reused by Searcharticle_Clicked. Both the OK button and the
		/// keyboard Search action start a search, but only OK saves the chosen field.
		/// </summary>
		private void InitializeSpinnerDialog()
		{
			if (myDialog != null)
				myDialog = null;
			
			myDialog = new Dialog(this);
			myDialog.SetTitle("Sök artikel");
			myDialog.SetContentView(Resource.Layout.chooseArticle);
			spinner = myDialog.FindViewById<Spinner>(Resource.Id.spinner);
			spinnerText = myDialog.FindViewById<EditText>(Resource.Id.spinnerText);
			Button spinnerCancel = myDialog.FindViewById<Button>(Resource.Id.spinnerCancel);
			Button spinnerOk = myDialog.FindViewById<Button>(Resource.Id.spinnerOk);

			spinnerOk.Click += spinnerDialogOk_Click;
			spinnerText.EditorAction += SpinnerText_EditorAction;
			spinnerCancel.Click += spinnerDialogCancel_Click;

			PopulateSpinnerDialog();
		}

		/// <summary>
		/// Fills the field choices from a string-array resource and selects the choice saved under
		/// "searchArticleInfo", if one is stored.
		/// </summary>
		private void PopulateSpinnerDialog()
		{
			var adaptorSpinner = ArrayAdapter.CreateFromResource(this, Resource.Array.Values, Resource.Layout.support_simple_spinner_dropdown_item);
			adaptorSpinner.SetDropDownViewResource(Resource.Layout.support_simple_spinner_dropdown_item);
			spinner.Adapter = adaptorSpinner;

			_prefs = PreferenceManager.GetDefaultSharedPreferences(this);
			var sharedPrefsValue = _prefs.GetString("searchArticleInfo", string.Empty);

			if (!string.IsNullOrEmpty(sharedPrefsValue))
			{	
				var position = adaptorSpinner.GetPosition(sharedPrefsValue);
				spinner.SetSelection(position);	
			}
		}

		/// <summary>
		/// Depends on _prefs already being set, which PopulateSpinnerDialog does during OnCreate.
		/// </summary>
		private void SaveSpinnerSelection()
		{
			_editor = _prefs.Edit();
			_editor.PutString("searchArticleInfo", spinner.SelectedItem.ToString());
			_editor.Commit();
		}

		/// <summary>
		/// Handles only the Search action and does not save the spinner choice.
		/// </summary>
		private async void SpinnerText_EditorAction(object sender, TextView.EditorActionEventArgs e)
		{
			if (e.ActionId == ImeAction.Search )
			{
				await SearchArticle();
			}
		}

		private void spinnerDialogCancel_Click(object sender, EventArgs e)
		{
			myDialog.Dismiss();
		}

		private async void spinnerDialogOk_Click(object sender, EventArgs e)
		{
			try
			{
				SaveSpinnerSelection();
				await SearchArticle();
			}
			catch (System.Exception ex)
			{
				Android.Util.Log.Error("SearcharticleEx", ex.Message);
			}
		}

		/// <summary>
		/// Builds a typed query from the entered text and the chosen field name, stamps the mode
		/// and awaits the shared lookup. Exceptions are swallowed, and the finally block closes the
		/// search dialog on every path.
		/// </summary>
		private async Task SearchArticle()
		{
			try
			{	
				var search = DeliveryOut.TypedSearchQuery(spinnerText.Text, spinner.SelectedItem.ToString());

				RunOnUiThread(() =>
					{
						StartProgressDialog("Hämtar artiklar från Administration...");
					});

					search.InventoryMode = inventoryModeState;
				await BackgroundWorkerGetProducts(search);

			}
			catch (System.Exception)
			{	
				return;
			}
			finally
			{
				if (myDialog != null)
				{
					RunOnUiThread(() =>
						{
							myDialog.Dismiss();
						});
				}
			}
		}

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			MenuInflater.Inflate(Resource.Menu.InventoryMenu, menu);
			return base.OnCreateOptionsMenu(menu);
		}

		/// <summary>
		/// Runs before the menu is shown. It keeps the two offline items so
		/// PopulateInventoryStateMode can toggle them, and applies the same visibility rule from
		/// the stored mode.
		/// </summary>
		public override bool OnPrepareOptionsMenu(IMenu menu)
		{	
			_prefs = PreferenceManager.GetDefaultSharedPreferences(this);

			eraseOfflineArticlesMenuItem = menu.FindItem(Resource.Id.EraseOfflineArticlesMenu);
			sendOfflineArticlesMenuItem = menu.FindItem(Resource.Id.SendOfflineArticlesMenu);

			var modeState = _prefs.GetInt(Defs.SharedPrefs.InventoryModes, 1);
			if (modeState == 1)
			{
				eraseOfflineArticlesMenuItem.SetVisible(false);
				sendOfflineArticlesMenuItem.SetVisible(false);
			}
			else if (modeState == 2)
			{
				eraseOfflineArticlesMenuItem.SetVisible(true);
				sendOfflineArticlesMenuItem.SetVisible(true);
			}

			return base.OnPrepareOptionsMenu(menu);
		}

		/// <summary>
		/// Always returns true, whatever the base call reports. The three log-page ids do nothing.
		/// </summary>
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			base.OnOptionsItemSelected(item);
			int id = item.ItemId;
			switch (id)
			{
				//OrderMenu
				case Resource.Id.BackMainMenu:
					Intent mainGalbemex = new Intent(this, typeof(MainActivity));
					StartActivity(mainGalbemex);
					break;
				//InventoryMenu
				case Resource.Id.PreferencesMenuInventory:
					Intent modes = new Intent(this, typeof(SettingsInventoryModes));
					StartActivity(modes);
					break;
				//BottomMenu
				case Resource.Id.DeleteHistoryMenu:
					DeleteHistory();
					break;
				case Resource.Id.EraseOfflineArticlesMenu:

					DeleteOfflineInventoryData();
					break;
				case Resource.Id.SendOfflineArticlesMenu:
					ReportOfflineProductGalbemexDialog();
					break;
				// Calling OnBackPressed directly skips OnKeyDown, so the Home button does not run
				// the unreported-rows check.
				case global::Android.Resource.Id.Home:
					OnBackPressed();
					break;

				case Resource.Id.log_error_page:
					
					break;
				case Resource.Id.log_order_page:
					break;
				case Resource.Id.log_inventory_page:
					break;
			}
			return true;
		}

		private void DeleteHistory()
		{	
			if (dialog != null)
				dialog = null;

			AlertDialog.Builder adb = new AlertDialog.Builder(this);
			adb.SetTitle("Ta bort historik");
			adb.SetMessage("Är du säker?");
			adb.SetPositiveButton("Ja", DeleteHistoryYes);
			adb.SetNegativeButton("Nej", DeleteHistoryNo);
			dialog = adb.Create();
			dialog.Show();
		}

		private void DeleteHistoryNo(object sender, DialogClickEventArgs e)
		{
			dialog.Dismiss();
		}

		/// <summary>
		/// Clears all inventory history in SQLite and reloads, which empties the list and hides the
		/// heading. Errors are shown as a toast with the exception message.
		/// </summary>
		private void DeleteHistoryYes(object sender, DialogClickEventArgs e)
		{
			try
			{
				SQLiteController.DeleteInventoryHistory();
				PopulateHistoryInvTable();

				if (dialog != null)
				{
					dialog.Dismiss();
					dialog = null;
				}
			}
			catch (System.Exception ex)
			{
				Toast.MakeText(this, ex.Message, ToastLength.Short).Show();
			}
		}

		/// <summary>
		/// Replaces the adapter data with an empty list and hides the heading and divider, reusing
		/// the adapter when one already exists.
		/// </summary>
		private void ResetListView()
		{
			items = new List<Tuple<string, string, string,string,int>>();

			if (HistoryListView.Adapter == null)
			{
				HistoryListView.Adapter = new HistoryLayoutAdapter(this, items);
			}
			else
				(HistoryListView.Adapter as HistoryLayoutAdapter).DataSource = items;

			textHistory.Text = string.Empty;
			view2.SetBackgroundColor(Android.Graphics.Color.Transparent);
		}

		/// <summary>
		/// Sorts history by the DateInventory text in descending order, then by Id, and keeps at
		/// most 30 rows; for example, 45 stored rows give the 30 first in that order. The icon
		/// reflects report state: CloudUpload for reported, device for not yet sent, and cloud for
		/// a failed report.
		/// </summary>
		private void PopulateHistoryInvTable()
		{ 
			items = new List<Tuple<string, string, string,string,int>>();
			SQLiteController con = new SQLiteController();

			history = con.GetInventoryHistory()
				          .OrderByDescending(q => q.DateInventory)
						  .ThenByDescending(s=> s.Id).ToList();

			if (history.Count > 0)
			{
				if (history.Count > 30)
					history = history.Take(30).ToList();

				textHistory.Text = "Tidigare inventerade artiklar";
				view2.SetBackgroundColor(Android.Graphics.Color.White);

				foreach (var hist in history)
				{
					// A row flagged both reported and failed matches none of the branches and is
					// left out, so fewer than 30 rows may be listed.
					if (hist.ReportedToGalbemex && !hist.FailedToReport)
					{
						items.Add(new Tuple<string, string, string,string,int>(hist.ProdNo, hist.QuantityToReport, hist.DateInventory, hist.ModeInventory ,Resource.Drawable.CloudUpload));
					}
					else if (!hist.ReportedToGalbemex && !hist.FailedToReport)
					{
						items.Add(new Tuple<string, string, string,string,int>(hist.ProdNo, hist.QuantityToReport, hist.DateInventory, hist.ModeInventory, Resource.Drawable.device));
					}
					else if (!hist.ReportedToGalbemex && hist.FailedToReport)
					{
						items.Add(new Tuple<string, string, string,string,int>(hist.ProdNo, hist.QuantityToReport, hist.DateInventory, hist.ModeInventory, Resource.Drawable.cloud));
					}
				}
			}
			else
			{
				textHistory.Text = string.Empty;
				view2.SetBackgroundColor(Android.Graphics.Color.Transparent);
			}

			RepopulateHistoryAdapter();
		}

		/// <summary>
		/// The adapter is created on first use, and later calls only swap its DataSource.
		/// </summary>
		private void RepopulateHistoryAdapter()
		{	
			if (HistoryListView.Adapter == null)
			{
				HistoryListView.Adapter = new HistoryLayoutAdapter(this, items);
			}
			else
				(HistoryListView.Adapter as HistoryLayoutAdapter).DataSource = items;
		}

		/// <summary>
		/// Clears the previous search text and opens the keyboard before showing the dialog.
		/// </summary>
		private void Searcharticle_Clicked(object sender, EventArgs e)
		{	
			spinnerText.Text = String.Empty;
			ShowHideKeyboard.ShowKeyboard(spinnerText, this);
			myDialog.Show();
		}

		/// <summary>
		/// This method governs the action to be taken when the back button is pressed while the progress dialog is up.
		/// If the network connection is slow then the progress dialog might be expended and the user might press
		/// the back button several time while having to wait for a good connection again. After a match has been made
		/// and the user has pressed back button this event will be called several times and stacked to activities previous
		/// made. So this method must handle the back button actions in the following way: if the progress dialog is displayed
		/// and the back button is pressed in the progress dialog, the progress dialog should be revoked, and the activity
		/// should be revoked too since nothing is displayed in the background.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">The back button pressed event</param>
		private void progressDialog_KeyPress(object sender, DialogKeyEventArgs e)
		{
			if (e.KeyCode == Keycode.Back)
			{
				if (progressDialog != null && progressDialog.IsShowing)
				{
					// The dismissal is posted to the UI thread from a short-lived thread.
					new Thread(() =>
					{
						RunOnUiThread(() =>
							{
								progressDialog.Dismiss();
							});
					}).Start();
				}

				if (backgroundWorkerProducts != null)
				{
					// CancelAsync only raises the cancellation flag. Setting the field to null
					// drops the activity's reference, and the next sync builds a new worker.
					backgroundWorkerProducts.CancelAsync();
					backgroundWorkerProducts = null;
				}

				if (offlineInventoryWorker != null)
				{
					offlineInventoryWorker.CancelAsync();
					offlineInventoryWorker = null;		
				}
			}
		}

		/// <summary>
		/// This method is the handler of the progressDialog, the message is the value given to the method from 
		/// the previous called methods.
		/// </summary>
		/// <param name="message">Message to be presented to the user the lenght of the message depends on the implementer.</param>
		private void StartProgressDialog(string message)
		{
			if (progressDialog != null && progressDialog.IsShowing)
				progressDialog = null;

			// ProgressDialog.Show creates and shows a new indeterminate dialog, so the instance
			// from the constructor line is replaced at once.
			progressDialog = new ProgressDialog(this, 1);
			progressDialog = ProgressDialog.Show(this, "Vänligen vänta...", message, true);

			// The handler is attached to each new dialog so that a Back press during a wait
			// reaches progressDialog_KeyPress.
			progressDialog.KeyPress += progressDialog_KeyPress;
		}

		/// <summary>
		/// This method governs the progress dialog. The progress dialog handles the connection window between
		/// the user and the system and the progressdialog also blocks the user from doing anything else at that
		/// moment.
		/// </summary>        
		private void DismissProgressDialog()
		{
			if (progressDialog != null)
			{
				// Can be called from any thread because the dismissal is posted with
				// RunOnUiThread. The field is read when the posted action runs, so it dismisses
				// whichever dialog is current at that moment.
				new Thread(() =>
				{
					RunOnUiThread(() =>
					{
						progressDialog.Dismiss();
					});
				}).Start();
			}
		}
    }
}
