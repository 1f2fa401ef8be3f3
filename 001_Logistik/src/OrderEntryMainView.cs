/*
 * Serves as the main menu of order entry, where buttons start a simple or grouped new order, load
 * a server order, search articles, create a customer or list locally saved orders. Most paths
 * first refresh the OO4 settings when they have no data. Scanned barcodes and typed searches both
 * go through ApplicationController.GetarticlesInfo: one hit opens ArticleInformation, and several
 * open a chooser dialog. The fields products and items hold the latest result and the chooser
 * rows, and ItemClicked reads both. One shared progressDialog field is shown and dismissed through
 * helper methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using SQLite;

using Android.Database;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Android.Util;
using Android.Text;
using Android.Content.PM;
using Android.Preferences;
using Logistik;
using Logistik.Barcode;
using SE.DPAB.ScannerLib;
using Logistik.Helpers;
using AndroidView = Android.Views.View;
using System.Text;
using Logistik.Models;
using OO4Service;
using Logistik.Models.OrderEntry;
using Logistik.Controllers;
using Logistik.Activities.OrderEntry;
using static Logistik.OOApplication;
using Logistik.Activities;
using Logistik.Adapters;

namespace Logistik
{
	[Activity(Label = "OrderOnline")]
	public class OrderEntryMainView : BarcodeActivity
	{
		private Dialog myDialog;
		private Spinner spinner;
		private EditText searcharticleText;

		AiParser ai;
		EANParser ep;

		private ISharedPreferences _prefs;
		private ISharedPreferencesEditor _editor;

		private ProgressDialog progressDialog;

		List<ProductInfoModel> products;
		List<Tuple<string,string,string>> items;
		public Dialog dialog;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			
			SetContentView(Resource.Layout.order_entry__main_view);

			// The same LogistikAppStatus check also decides whether the logout menu item does
			// anything.
			if (Globals.Instance.ServerGeneralSettings != null && Globals.Instance.ServerGeneralSettings.LogistikAppStatus)
			{
				ActionBar.SetHomeButtonEnabled(true);
				ActionBar.SetDisplayHomeAsUpEnabled(true);
			}

			Button buttonNewOrder = FindViewById<Button>(Resource.Id.order_entry__main_button__new_order);
			Button buttonLoadOrder = FindViewById<Button>(Resource.Id.order_entry__main_button__load_order);
			Button buttonSearchArticle = FindViewById<Button>(Resource.Id.order_entry__main_button__search_article);
			Button buttonNewCustomer = FindViewById<Button>(Resource.Id.order_entry__main_button__new_customer);
			Button buttonNewGrouppedOrder = FindViewById<Button>(Resource.Id.order_entry__main_button__new_grouped_order);
			Button buttonSearchSavedOrder = FindViewById<Button>(Resource.Id.order_entry__main_button__search_saved_order);

			// The grouped-order button stays hidden, so grouped orders are reached through the
			// new-order button when the global mode is GroupedMode.
			buttonNewGrouppedOrder.Visibility = ViewStates.Gone;

						// Dispatches on the global order mode; any mode other than the two checked
						// does nothing.
						buttonNewOrder.Click += (sender, e) =>
			{

			
				if (Globals.Instance.OrderOnline_OrderMode == Defs.OrderOnlineOrderMode.SimpleMode)
				{
					StartNewOrderSimpleActivity();
				}
				else if (Globals.Instance.OrderOnline_OrderMode == Defs.OrderOnlineOrderMode.GroupedMode)
				{
					StartNewOrderGrouppedActivity();
				}

			};

			buttonLoadOrder.Click += (sender, e) =>
			{
				// A null SettingsOO4 skips the refresh here, and the settings are refreshed only
				// when they exist but have no data.
				if (OOApplicationData.Instance.SettingsOO4 != null && (!OOApplicationData.Instance.SettingsOO4.hasData))
				{
					ApplicationController.UpdateSettingsOO4(OOApplicationData.Instance.OO4Server.AccessKey);
				}

				// Clears the active Galbemex order and records the load status in the global
				// before the order search screen opens.
				OOApplicationData.Instance.LoadedGalbemexOrderData.ActiveOrderId = null;
				Globals.Instance.OrderOnline_LoadOrderStatus = Defs.OrderOnlineLoadOrderStatus.LoadedOrderGalbemex;
				var intent = new Intent(this, typeof(OrderEntrySearchOrders));	
				StartActivity(intent);
			};

			buttonSearchArticle.Click +=  (c, d) => 
			{
				try
				{

					if (!OOApplicationData.Instance.SettingsOO4.hasData)
					{
						ApplicationController.UpdateSettingsOO4(OOApplicationData.Instance.OO4Server.AccessKey);
					}
					
					// The dialog is rebuilt on every click, so the text starts empty and the last
					// spinner choice is restored from preferences.
					InitializeSpinnerDialog();
					searcharticleText.Text = string.Empty;
					myDialog.Show();
					ShowHideKeyboard.ShowKeyboard(searcharticleText, this);
				}
				catch (Exception ex)
				{
					Toast.MakeText(this, "Ett fel uppstod: " + ex.Message, ToastLength.Short).Show();
				}
			};

			buttonNewCustomer.Click += (c, d) =>
			{
				if (!OOApplicationData.Instance.SettingsOO4.hasData)
				{
					ApplicationController.UpdateSettingsOO4(OOApplicationData.Instance.OO4Server.AccessKey);
				}
				var intent = new Intent(this, typeof(OrderEntryCreateNewCustomer));
				StartActivity(intent);
			};

			buttonNewGrouppedOrder.Click += (c, d) =>
			{
				StartNewOrderGrouppedActivity();
			};

			buttonSearchSavedOrder.Click += SearchsavedOrders_Click;

			#region Barcode callback

			// Scanned codes raised by the BarcodeActivity base are routed to OrderEntryBarcode.
			OnBarcode += OrderEntryBarcode;

			#endregion
		}

		private void StartNewOrderSimpleActivity()
		{
			// Set the default settings.
			if (!OOApplicationData.Instance.SettingsOO4.hasData)
			{
				ApplicationController.UpdateSettingsOO4(OOApplicationData.Instance.OO4Server.AccessKey);
			}

			//Clean up the activeOrderId
			OOApplicationData.Instance.OrderData.ActiveOrderId = null;

			// The grouped path opens the same screen with newOrderType "Grouped".
			var intentIce = new Intent(this, typeof(Logistik.Activities.OrderEntrySearchCustomer));
			intentIce.PutExtra("newOrderType", "Normal");
			Globals.Instance.OrderOnline_OrderMode = Defs.OrderOnlineOrderMode.SimpleMode;
			Globals.Instance.OrderOnline_LoadOrderStatus = Defs.OrderOnlineLoadOrderStatus.NewOrder;

			StartActivity(intentIce);
		}

		private void StartNewOrderGrouppedActivity()
		{
			// Set the default settings.
			if (!OOApplicationData.Instance.SettingsOO4.hasData)
			{
				ApplicationController.UpdateSettingsOO4(OOApplicationData.Instance.OO4Server.AccessKey);
			}

			//Clean up the activeOrderId
			OOApplicationData.Instance.OrderData.ActiveOrderId = null;

			// Not awaited. The method returns at its first await, so the next line can run before
			// the server fetch finishes and before the customer search opens.
			SearchArticlesAndGroupes();
			Globals.Instance.OrderOnline_LoadOrderStatus = Defs.OrderOnlineLoadOrderStatus.NewOrder;
		}

		private void SearchsavedOrders_Click(object sender, EventArgs e)
		{
			Globals.Instance.OrderOnline_LoadOrderStatus = Defs.OrderOnlineLoadOrderStatus.LoadedOrderLocally;

			var intent = new Intent(this, typeof(Logistik.Activities.OrderEntry.SavedOrdersListOrderEntry));

			StartActivity(intent);
		}

		/// <summary>
		/// Asks about a parked order. "Fortsätt" makes id the active order and opens order
		/// creation, while "Ta bort" hands the id to OrderHelper.DismissOrder.
		/// </summary>
		private void Create_LoadOrderDialog(int id)
		{
			AlertDialog.Builder alert = new AlertDialog.Builder(this);
			TextView myMsg = new TextView(this);
			myMsg.Text = "Parkerad order";
			myMsg.SetTextSize(Android.Util.ComplexUnitType.Dip, 18);

			alert.SetCustomTitle(myMsg);
			alert.SetMessage("Vill du fortsätta med den eller ska vi ta bort? ");

			alert.SetPositiveButton("Fortsätt", (sender, args) =>
			{
				OOApplicationData.Instance.OrderData.ActiveOrderId = id;
				var intent = new Intent(this, typeof(OrderEntryCreateOrder));
				StartActivity(intent);
			});

			alert.SetNegativeButton("Ta bort", (sender, args) =>
			{
				OrderHelper.DismissOrder(id);
			});

			dialog = alert.Create();
			dialog.Show();
		}

		/// <summary>
		/// Upserts every fetched item into SQLite through OrderEntryController. It returns true for
		/// a non-null result, and false with a toast for null. An exception from the fetch
		/// propagates to whoever awaits the task.
		/// </summary>
		private async Task<bool> UpdateGroupedArticles()
		{
			Globals.Instance.CurrentOrderTemplate = OrderEntryController.OrderFavoritesTemplate.ArticleGroupsTemplate;

			RunOnUiThread(() => this.StartProgressDialog("Uppdaterar grupperade artiklar från tjänsten..."));

			var result = await ApplicationController.GetArticlesAndGroupsFromServer(0);
			if (result != null)
			{

				var controller = new OrderEntryController();
				foreach (var item in result)
				{
					controller.AddorUpdateFavoriteToSqlite(item);
				}

				DismissProgressDialog();
				return true;
			}
			else
			{
				DismissProgressDialog();
				RunOnUiThread(() => Toast
				.MakeText(this, "Fel att hämta/uppdatera grupperade artiklar", ToastLength.Short)
				.Show());

				return false;
			}
		}

		private async Task<int> SearchArticlesAndGroupes()
		{
			try
			{
				Globals.Instance.CurrentOrderTemplate = OrderEntryController.OrderFavoritesTemplate.ArticleGroupsTemplate;
				// The template enum is cast to its int id for the SQLite lookup.
				var myfavorites = SQLiteController.GetTemplatearticles((int)Globals.Instance.CurrentOrderTemplate).ToList();


				if ((myfavorites.Count > 0) && ((myfavorites != null)))
				{
					// Takes the timestamp of the last row in query order. For example, 30 hours
					// ago gives 1.25 days, which rounds to 1 and triggers a refresh. 6 hours ago
					// gives 0.25, which rounds to 0, so there is no refresh. A null timestamp
					// throws on .Value and lands in the catch below.
					DateTime? lastUpdated = myfavorites.Select(x => x.ModifiedTimestamp).LastOrDefault();
					double totalDays = Math.Abs(Math.Round((DateTime.Now - lastUpdated.Value).TotalDays));

					if (totalDays >= 1)
					{
						// Not awaited, so the customer search opens while the refresh still runs
						// and shows its own progress dialog.
						UpdateGroupedArticles();
					}
				}
				else
				{
					// With an empty cache the fetch is awaited, because the grouped order needs
					// the data before continuing.
					RunOnUiThread(() => this.StartProgressDialog("Hämtar grupperade artiklar från tjänsten..."));
					var result = await ApplicationController.GetArticlesAndGroupsFromServer(0);
					if (result == null)
					{
						RunOnUiThread(() => Toast
						.MakeText(this, "Fel att hämta/uppdatera grupperade artiklar", ToastLength.Short)
						.Show());
						// On a failed first fetch the method returns without opening the customer
						// search. The finally block still dismisses the progress dialog.
						return 0;
					}

					var controller = new OrderEntryController();
					foreach (var item in result)
					{
						controller.AddorUpdateFavoriteToSqlite(item);
					}

					DismissProgressDialog();
				}

				// Reached both after a cached or refreshing path and after a successful first
				// fetch.
				var intent = new Intent(this, typeof(OrderEntrySearchCustomer));

				intent.PutExtra("newOrderType", "Grouped");

				StartActivity(intent);
			}
			catch (Exception ex)
			{
				RunOnUiThread(() => Toast.MakeText(this, "Ett fel uppstod: " + ex.Message, ToastLength.Short).Show());
			}
			finally
			{
				DismissProgressDialog();
			}

			// Also returned after an exception was caught and shown.
			return 1;
		}

		/// <summary>
		/// This is an async void event handler, so the outer try catches every failure and shows it
		/// as a toast rather than letting it escape.
		/// </summary>
		public async void OrderEntryBarcode(object sender, BarcodeEventArgs e)
		{
			try
			{
				// Parsing and lookup happen only with a network connection; otherwise only a toast
				// is shown.
				if (WifiHelper.VerifyConnectionState(this))
				{
					// EAN parsing is tried first. For a weight barcode the code is rebuilt, so a
					// CompositeArtno of "12345" becomes "201234500000".
					if (BarcodeHelper.EANParserVerifyBarcode(e.Barcode, out ep))
					{
						var eanCode = ep.GetBarcode(e.Barcode);

						if (eanCode.TypeOfBarcode == EanBarcode.BarcodeType.Weight)
						{
							e.Barcode = "20" + eanCode.CompositeArtno + "00000";
						}
					}
					else if (BarcodeHelper.AiParserVerifyBarcode(e, out ai))
					{
						// For a GS1 application-identifier code the GTIN replaces the scanned text
						// when present; otherwise the original text is kept.
						var aicode = ai.GetAiCode();
						if (!String.IsNullOrEmpty(aicode.GTIN))
							e.Barcode = aicode.GTIN;
					}

					// The lookup runs on the thread pool. A failure inside returns null, which
					// then follows the not-found branch below.
					var result = await Task.Run(async () =>
					{
						try
						{
							return await ApplicationController.GetarticlesInfo(e.Barcode.Trim(), SearchArticleFields.bybarcode);
						}
						catch
						{
							RunOnUiThread(() => Toast.MakeText(this, "Misslyckades att hämta artiklar", ToastLength.Long));
							return null;
						}
					});
					// Stored in the shared field because ItemClicked resolves the chosen row
					// against it later.
					products = result;

					if ((products == null) || products.Count() == 0)
					{
						RunOnUiThread(() => Toast.MakeText(this, "Ingen artikel hittades.", ToastLength.Long).Show());
						return;
					}

					// One hit opens the article directly with the "OrderOnline" marker, and
					// several hits go to the chooser.
					if (products.Count == 1)
					{
						var product = products.FirstOrDefault();

						var intent = new Intent(this, typeof(ArticleInformation));
						intent.PutExtra("Application", "OrderOnline");
						intent.PutExtra("Product", product);

						StartActivity(intent);
					} else if (products.Count > 1)
					{
						PopulateView(products);
					}
				}
				else
				{
					RunOnUiThread(() => Toast.MakeText(this, "Ingen nätverksanslutning", ToastLength.Short).Show());
				}

			}
			catch (Exception ex)
			{
				RunOnUiThread(() =>
				Toast
				.MakeText(this, "Misslyckades:" + ex.Message, ToastLength.Short)
				.Show());
			}

		}

		protected override void OnResume()
		{
			base.OnResume();

		}

		/// <summary>
		/// Same lookup as the scan handler but without barcode parsing or a network check, and it
		/// opens the first product even when several match.
		/// </summary>
		public async void FindBarcode(BarcodeEventArgs e)
		{
			var result = await ApplicationController.GetarticlesInfo(e.Barcode.Trim(), SearchArticleFields.bybarcode);
			products = result;

			if ((products == null) || products.Count() == 0)
			{
				RunOnUiThread(() => Toast
				.MakeText(this, "Ingen artikel hittades.", ToastLength.Long)
				.Show());
				return;
			}

			var product = products.FirstOrDefault();

			var intent = new Intent(this, typeof(ArticleInformation));
			intent.PutExtra("Application", "OrderOnline");
			intent.PutExtra("Product", product);

			StartActivity(intent);

		}
		#region Alternative

		/// <summary>
		/// Detaches the handlers from an earlier dialog and dismisses it before replacing it,
		/// ignoring any error there. It then rebinds the spinner and searcharticleText fields that
		/// spinnerOk_Click and SaveSpinnerSelection read.
		/// </summary>
		private void InitializeSpinnerDialog()
		{
			if (myDialog != null)
			{
				try
				{
					myDialog.FindViewById<Button>(Resource.Id.orderentryspinnerButdialogok).Click -= spinnerOk_Click;
					myDialog.FindViewById<Button>(Resource.Id.orderentryspinnerButdialogCancel).Click -= spinnerCancel_Click;
					myDialog.Dismiss();
				}
				catch { }
				myDialog = null;
			}

			myDialog = new Dialog(this);
			myDialog.SetTitle("Sök artikel");
			myDialog.SetContentView(Resource.Layout.order_entry__enter_article__dialog);

			spinner = myDialog.FindViewById<Spinner>(Resource.Id.orderentryspinnerButdialog);
			searcharticleText = myDialog.FindViewById<EditText>(Resource.Id.articlesearchtxt);

			Button btnOk = myDialog.FindViewById<Button>(Resource.Id.orderentryspinnerButdialogok);
			Button btnCancel = myDialog.FindViewById<Button>(Resource.Id.orderentryspinnerButdialogCancel);

			btnOk.Click += spinnerOk_Click;
			btnCancel.Click += spinnerCancel_Click;


			PopulateSpinnerDialog();

		}


		/// <summary>
		/// Fills the spinner from a string-array resource and restores the saved choice by matching
		/// its text against the adapter items.
		/// </summary>
		private void PopulateSpinnerDialog()
		{
			var spinnerSource = ArrayAdapter.CreateFromResource(this, Resource.Array.order_entry_search_articles_spinner_values
				, Resource.Layout.simple_spinner);
			spinnerSource.SetDropDownViewResource(Resource.Layout.simple_spinner_dropdown);
			spinner.Adapter = spinnerSource;

			// _prefs is only assigned here, so SaveSpinnerSelection depends on this method having
			// run first.
			_prefs = PreferenceManager.GetDefaultSharedPreferences(this);

			string preferredSelection = _prefs.GetString("searchArticleInfo", string.Empty);

			if (!string.IsNullOrEmpty(preferredSelection))
			{
				int spinnerPosition = spinnerSource.GetPosition(preferredSelection);

				//set the default according to value
				spinner.SetSelection(spinnerPosition);
			}


		}

		private void SaveSpinnerSelection()
		{
			_editor = _prefs.Edit();
			// Stores the displayed label, which PopulateSpinnerDialog later matches back to a
			// position.
			_editor.PutString("searchArticleInfo", spinner.SelectedItem.ToString());
			_editor.Commit();
		}

		private void spinnerCancel_Click(object sender, EventArgs e)
		{
			ShowHideKeyboard.HideKeyboard(searcharticleText, this);
			myDialog.Dismiss();
		}

		private async void spinnerOk_Click(object sender, EventArgs e)
		{
			try
			{
				// Maps the label to a search field. A label outside the three cases leaves the
				// enum default.
				SearchArticleFields myChoice = default(SearchArticleFields);

				//get the choice
				switch (spinner.SelectedItem.ToString())
				{
					case "Artnr":
						myChoice = SearchArticleFields.byIdent;
						break;
					case "Benämning":
						myChoice = SearchArticleFields.byName;
						break;
					case "Streckkod":
						myChoice = SearchArticleFields.bybarcode;
						break;
				}

				// Saved before searching, so the choice is kept even if the search fails.
				SaveSpinnerSelection();

				myDialog.Dismiss();

				RunOnUiThread(() => this.StartProgressDialog("Hämtar artiklar från Administration..."));

				var result = await ApplicationController.GetarticlesInfo(searcharticleText.Text, myChoice);
				products = result;

				// Null means the search itself failed, while an empty list means no match; each
				// gets its own message.
				if (products == null)
				{
					DismissProgressDialog();
					RunOnUiThread(() => Toast
					.MakeText(this, "Kunde inte söka efter artikeln", ToastLength.Long)
					.Show());

					return;
				}

				if (products.Count == 0)
				{
					DismissProgressDialog();
					RunOnUiThread(() => Toast
					   .MakeText(this, "Fann ingen artikel med nr  " + searcharticleText.Text, ToastLength.Short)
					   .Show());

					return;
				}

				if (products.Count == 1)
				{
					var product = products.FirstOrDefault();

					var intent = new Intent(this, typeof(ArticleInformation));
					intent.PutExtra("Application", "OrderOnline");
					intent.PutExtra("Product", product);

					DismissProgressDialog();

					StartActivity(intent);
				}
				else if (products.Count > 1)
				{
					DismissProgressDialog();
					PopulateView(products);
				}

			}
			catch (Exception ex)
			{
				DismissProgressDialog();
				Log.Error("SearcharticleEx", ex.Message);
				RunOnUiThread(() => Toast.MakeText(this, "Ett fel uppstod" + ex.Message, ToastLength.Short).Show());
			}
			finally
			{
				// Dismisses the search dialog again on the UI thread, whatever path the method
				// took.
				if (myDialog != null)
				{
					RunOnUiThread(() => myDialog.Dismiss());
				}
			}
		}

		/// <summary>
		/// The ProgressDialog built on the next line is replaced by the one ProgressDialog.Show
		/// returns, which is indeterminate. The key handler lets Back close it.
		/// </summary>
		private void StartProgressDialog(string message)
		{
			if (progressDialog != null)
			{
				progressDialog = null;
			}
			progressDialog = new ProgressDialog(this, 1);
			progressDialog = ProgressDialog.Show(this, "Vänligen vänta...", message, true);
			progressDialog.KeyPress += progressDialog_KeyPress;
		}

		/// <summary>
		/// The field is not cleared, so a later call dismisses the same dialog again.
		/// </summary>
		private void DismissProgressDialog()
		{
			if (progressDialog != null)
			{
				RunOnUiThread(() => progressDialog.Dismiss());
			}
		}

		/// <summary>
		/// Back closes the progress dialog through a short-lived thread that posts the dismissal to
		/// the UI thread.
		/// </summary>
		private void progressDialog_KeyPress(object sender, DialogKeyEventArgs e)
		{
			if (e.KeyCode == Keycode.Back)
			{
				if (progressDialog != null)
				{
					System.Threading.Thread waitThread = new System.Threading.Thread(
					   new System.Threading.ThreadStart(() =>
					   {
						   RunOnUiThread(() => progressDialog.Dismiss());

					   }));

					waitThread.Start();
				}
			}
		}

		/// <summary>
		/// Builds rows of article number, name and stock place in the same order as products.
		/// ItemClicked depends on that order through the row index. Nothing happens for one product
		/// or fewer.
		/// </summary>
		private void PopulateView(List<ProductInfoModel> products)
		{
			items = new List<Tuple<string, string, string>>();
			var fnames = new ListView(this);

			if (products.Count > 1)	
			{
				foreach (var product in products)
				{
					items.Add(new Tuple<string, string, string>(product.ProdNo, product.ProdName, product.StockPlace));
				}

				if (fnames.Adapter == null)
				{
					fnames.Adapter = new InventoryAdapter(this, items);
				}
				else
				{
					(fnames.Adapter as InventoryAdapter).DataSource = items;
				}

				// CreateDialog stores the new dialog in the shared dialog field, which is shown
				// next; ItemClicked dismisses it through that field.
				CreateDialog(fnames);
				dialog.Show();
				fnames.ItemClick += ItemClicked;
			}
		}

		private void ItemClicked(object sender, AdapterView.ItemClickEventArgs e)
		{
			// The row is found by position, and the product by ProdNo, so when two products share
			// a number the first one wins.
			var SelectedTupleItem = items[e.Position];

			var selectedProduct = new ProductInfoModel();
			selectedProduct = products.Where(x => x.ProdNo == SelectedTupleItem.Item1).FirstOrDefault();

			var intent = new Intent(this, typeof(ArticleInformation));
			intent.PutExtra("Application", "OrderOnline");
			intent.PutExtra("Product", selectedProduct);

			StartActivity(intent);

			dialog.Dismiss();
		}

		/// <summary>
		/// Wraps the list in an AlertDialog and keeps it in the same dialog field that
		/// Create_LoadOrderDialog also assigns.
		/// </summary>
		private void CreateDialog(ListView modeList)
		{
			if (dialog != null)
			{
				dialog = null;
			}
			dialog = new Dialog(this);
			AlertDialog.Builder alert = new AlertDialog.Builder(this);
			alert.SetTitle("Välj artikel");
			alert.SetView(modeList);
			dialog = alert.Create();
		}
		#endregion

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			this.MenuInflater.Inflate(Resource.Menu.offlineMenu, menu);

			return base.OnCreateOptionsMenu(menu);
		}

		/// <summary>
		/// Every item, handled or not, still goes through the base implementation at the end.
		/// </summary>
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			int id = item.ItemId;

			switch (id)
			{
				case Resource.Id.logout:
					// Without LogistikAppStatus, logout does nothing.
					if (Globals.Instance.ServerGeneralSettings != null && Globals.Instance.ServerGeneralSettings.LogistikAppStatus)
					{
						var intentLogout = new Intent(this, typeof(MainActivity));
						StartActivity(intentLogout);
					}
					break;

				case Resource.Id.action_settings:

					var intentUserSettins = new Intent(this, typeof(UserSettings));
					StartActivity(intentUserSettins);

					break;
				case Resource.Id.about:
					var intentabout = new Intent(this, typeof(About));
					StartActivity(intentabout);

					break;
				case Resource.Id.sort:
					var intentSort = new Intent(this, typeof(OrderEntrySortarticles));
					StartActivity(intentSort);

					break;
				case Resource.Id.updategroupsarticles:
					// Not awaited; the refresh continues after the menu handler returns.
					UpdateGroupedArticles();
					break;

				case Resource.Id.deletefavorites:
					//DeleteFavoritesArticles
					SQLiteController.DeleteAllFavoritesByTemplateId(4);
					break;

				// The action-bar home button behaves like the back key.
				case Android.Resource.Id.Home:
					OnBackPressed();
					break;
			}

			return base.OnOptionsItemSelected(item);
		}
	}
}
