/*
 * Lets the user choose which saved server the app talks to, test the connection, set a request
 * timeout and save the choice. Each resume first makes any server scanned into the shared
 * preferences the active SQLite row and clears it from the preferences. It then rebuilds the
 * spinner from SQLiteController.GetServers and selects the active row. The test button queries the
 * server version and, when the tested address differs from the active one, opens a prompt. Its
 * save path stores the active server and timeout, resets the application data and restarts through
 * the Loading activity. Pressing back also saves, but without the reset and restart.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using SQLite;
using Android.Preferences;
using System.Threading;

using Java.IO;
using Logistik.Models;
using Logistik.Controllers;
using Logistik.Helpers;
using ZXing;
using ZXing.Mobile;


namespace Logistik
{
    [Activity(Label = "Tjänstinställningar", Icon = "@drawable/icon")]
    public class GalbemexServerSettings : Activity
    {
        /// <summary>
        /// Default shared preferences, loaded in GetPreferences and again in SaveServerAddresses;
        /// _editor is used only inside SaveServerAddresses.
        /// </summary>
        ISharedPreferences _prefs;
        ISharedPreferencesEditor _editor;
        /// <summary>
        /// Full address of the active server. PopulateServerAddressesList loads it, the OO4 test
        /// may append the OO4 service prefix, and SaveServerAddresses replaces it with the spinner
        /// selection before the save helpers match on it.
        /// </summary>
        string ActiveSavedAddress = String.Empty;

        Button saveBtn;
        Button testBtn;
        Button openLogitikaddressesBtn;

        ProgressDialog progressDialog;

        BackgroundWorker testConnectionWorkerLo;
        /// <summary>
        /// Rows from SQLite in the same order as the spinner items, so spinner text maps back to a
        /// row through AddressToShow.
        /// </summary>
        List<SettingsServerModel> myserverList;
        Spinner addressesSpinner;
        EditText timeoutTxt;
        CheckBox checkboxTimeout;

        /// <summary>
        /// Version text from the last successful OO4 test. ResetDataAfterAddressChanged copies it
        /// into the OO4 server data, so that value is null if no test ran since this activity was
        /// created.
        /// </summary>
        String ooserverVersion;
        /// <summary>
        /// The save prompt shown after a test, kept so OnBackPressed and the prompt's button
        /// handlers can dismiss it.
        /// </summary>
        Dialog dialog;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            RequestWindowFeature(WindowFeatures.ActionBar);
            // Create your application here
            SetContentView(Resource.Layout.textView1);

            ActionBar.NavigationMode = ActionBarNavigationMode.Standard;
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            saveBtn = FindViewById<Button>(Resource.Id.saveGalbemexServerBtn);
            testBtn = FindViewById<Button>(Resource.Id.testGalbemexServerBtn);
            openLogitikaddressesBtn = FindViewById<Button>(Resource.Id.showLogistikaddressBtn);
            addressesSpinner = FindViewById<Spinner>(Resource.Id.addressesspinner);

            timeoutTxt = FindViewById<EditText>(Resource.Id.txtTimeout);
            checkboxTimeout = FindViewById<CheckBox>(Resource.Id.checkboxTimeout);

            myserverList = new List<SettingsServerModel>();

            // Handlers are wired once here; the data they use (server list, active address,
            // timeout) is loaded later in OnResume.
            saveBtn.Click += SaveBtnClicked;
            testBtn.Click += testBtnOO4_Click;
            openLogitikaddressesBtn.Click += ShowLogistikAddresses;

            // A checked box disables the timeout field, and SaveServerAddresses then stores 0
            // instead of the field's text.
            checkboxTimeout.Click += delegate
            {
                if (checkboxTimeout.Checked)
                {
                    timeoutTxt.Enabled = false;
                }
                else
                {
                    timeoutTxt.Enabled = true;
                }
            };
        }

        private void GetPreferences()
        {
            _prefs = PreferenceManager.GetDefaultSharedPreferences(this);

            // A server scanned from a QR code (MainActivity, Inventory, DeliveryOut store it in the
            // prefs) becomes the saved, active server listed here; one saved under the same address is made active.
            SettingsServerModel scannedServer = SettingsServerModel.CreateFromPrefsLogistik(_prefs);
            // An empty full address means no scanned server is waiting, and the prefs are left
            // untouched.
            if (!String.IsNullOrEmpty(scannedServer.ServersFullAddress))
            {
                var saved = new SQLiteController().GetServers().FirstOrDefault(s => s.ServersFullAddress == scannedServer.ServersFullAddress);
                // After activation the scanned settings are deleted from the prefs, so the next
                // OnResume does not apply them again.
                SQLiteController.SetActiveServer(saved ?? scannedServer);
                ((OOApplication)Application).DeleteSettingsFromPreferencesLogistik(_prefs);
            }

            // A missing key reads as 0, the same value stored when the box is checked, so 0 shows
            // as a checked box with the field disabled.
            timeoutTxt.Text = _prefs.GetInt(Defs.SharedPrefs.serverTimeout, 0).ToString();

            if (timeoutTxt.Text == "0")
            {
                checkboxTimeout.Checked = true;
                timeoutTxt.Enabled = false;
            }
            else
            {
                checkboxTimeout.Checked = false;
                timeoutTxt.Enabled = true;
            }
        }

        public override void OnBackPressed()
        {
            // The save prompt is dismissed first so it does not stay attached to the finishing
            // activity.
            if (dialog != null)
            {
                dialog.Dismiss();

            }
            // Back stores the spinner selection and timeout but skips
            // ResetDataAfterAddressChanged, so the application data is not reset and the app does
            // not restart.
            SaveServerAddresses();

            base.OnBackPressed();
        }




        protected override void OnResume()
        {
            // GetPreferences runs first so a scanned server is already the active row in SQLite
            // when the spinner selects the active entry.
            GetPreferences();
            PopulateServerAddressesList();
            base.OnResume();
        }

        private void PopulateServerAddressesList()
        {

            try
            {
                // If no server is active, ActiveSavedAddress keeps its previous value, which is
                // empty on the first load.
                SettingsServerModel Active = ServiceHelper.GetActiveServer();

                if (Active != null)
                {
                    ActiveSavedAddress = Active.ServersFullAddress;
                }

                List<String> logisticItems = new List<String>();
                myserverList = new List<SettingsServerModel>();
                SQLiteController sqliteController = new SQLiteController();
                myserverList = sqliteController.GetServers();

                if (myserverList != null)
                {
                    // for Logistik
                    var myserverListLogistik = myserverList.Select(x => x.AddressToShow).ToList();
                    logisticItems.AddRange(myserverListLogistik);
                    var adapter = new ArrayAdapter<String>(this, Resource.Layout.SpinnerItem, logisticItems.ToArray());
                    adapter.SetDropDownViewResource(Resource.Layout.SpinnerDropDownItem);
                    addressesSpinner.Adapter = adapter;

                    // The active row is found by full address; if none matches, FirstOrDefault
                    // gives null and IndexOf returns -1.
                    var choosenServer = myserverList.Where(x => x.ServersFullAddress == ActiveSavedAddress).FirstOrDefault();
                    addressesSpinner.SetSelection(myserverList.IndexOf(choosenServer));
                }
                else
                {
                    // With no list the spinner gets an empty adapter, and
                    // GetSelectedAddressFromSpinner then returns an empty string.
                    var adapter = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleListItem1, new String[] { });
                    addressesSpinner.Adapter = adapter;
                }
            }
            catch (Exception ex)
            {
                
                // Failures are only logged, and the spinner keeps whatever adapter it had before.
                Android.Util.Log.Error("PopulateLogistikSpinner", ex.Message);
                 
            }
        }

        private void ShowLogistikAddresses(object sender, EventArgs e)
        {
            Intent sett = new Intent(this, typeof(ServerSettings));
            StartActivity(sett);

        }
          

        // For testing the OO4 service and also getting the current version
        private async void testBtnOO4_Click(object sender, EventArgs e)
        {
            try
            {


                if (WifiHelper.VerifyConnectionState(this))
                {
                    // The back key handler can dismiss this progress dialog while the await below
                    // continues; the finally block dismisses it again when the request ends.
                    progressDialog = ProgressDialog.Show(this, "Vänligen vänta...", "Testar anslutning mot servern...\n ", true);
                    progressDialog.KeyPress += new EventHandler<global::Android.Content.DialogKeyEventArgs>(progressDialog_KeyPressOO4);

                    try
                    {
                        if (myserverList != null)
                        {
                            string myaddr = GetSelectedAddressFromSpinner();
                            // The tested address is the selected full address with
                            // ServerStaticPrefix.OO4Svc appended. For a selection ending in
                            // DPServices/, the request goes to that address plus the OO4 service
                            // segment.
                            myaddr = String.Concat(myaddr, ServerStaticPrefix.OO4Svc.ToString());


                            // ActiveSavedAddress gets the same suffix so both sides of the
                            // comparison below have the same form. This changes the field itself
                            // until PopulateServerAddressesList reloads it or SaveServerAddresses
                            // overwrites it. An active address not ending in DPServices/ is left
                            // as it is.
                            if (!string.IsNullOrEmpty(ActiveSavedAddress))
                            {
                                string Suffix = "DPServices/";
                                if (ActiveSavedAddress.EndsWith(Suffix))
                                {
                                    ActiveSavedAddress = String.Format("{0}{1}", ActiveSavedAddress, ServerStaticPrefix.OO4Svc.ToString());

                                }
                            }

                            // Any exception from this request, and the exception thrown below for
                            // a null version, reach the inner catch and show the failure toast.
                            Models.OrderEntry.Version version = await new ApplicationController().GetServerVersion(myaddr);
                            ooserverVersion = ServiceHelper.GetFriendlyVersion(version);
                            if (version != null)
                            {
                                // An address other than the active one leads to the save prompt.
                                // Its positive button saves, resets and restarts; its negative
                                // button clears the stored OO4 version.
                                if (!myaddr.Equals(ActiveSavedAddress))
                                {
                                    AlertDialog.Builder alert = new AlertDialog.Builder(this);

                                    alert.SetTitle("Anslutningen lyckades. Serverversion:" + ServiceHelper.GetFriendlyVersion(version));
                                    alert.SetMessage("Vill du spara adressen?");

                                    alert.SetPositiveButton("Ja", SaveAddress);
                                    alert.SetNegativeButton("Nej", CancelSavingAddress);

                                    if (dialog != null)
                                        dialog = null;
                                    dialog = new Dialog(this);
                                    dialog = alert.Create();
                                    dialog.Show();
                                }
                                else
                                {
                                    RunOnUiThread(() => Toast.MakeText(this, String.Format("Anslutningen lyckades. Serverversion: {0}\n{1}", ServiceHelper.GetFriendlyVersion(version), myaddr), ToastLength.Short).Show());
                                    // The version is written only when the stored OO4 version is
                                    // empty and the new one is not, so an existing stored version
                                    // is never replaced here. For example, if the stored version
                                    // is empty and the test returns one, it is stored and
                                    // OrderOnlineAppStatus becomes true.
                                    if (!String.IsNullOrEmpty(ooserverVersion) &&
                                        OOApplication.OOApplicationData.Instance.OO4Server.ServerVersion != ooserverVersion &&
                                        String.IsNullOrEmpty(OOApplication.OOApplicationData.Instance.OO4Server.ServerVersion))
                                    {
                                        OOApplication.OOApplicationData.Instance.OO4Server.ServerVersion = ooserverVersion;
                                        Globals.Instance.ServerGeneralSettings.OrderOnlineAppStatus = true;
                                    }
                                }
                            }
                            else
                            {
                                throw new Exception();
                            }
                        }
                    }
                    catch
                    {
                        RunOnUiThread(() => Toast.MakeText(this, "Anslutningen misslyckades. Ingen åtkomst till server.", ToastLength.Short).Show());

                    }
                    finally
                    {
                        if (progressDialog != null)
                            progressDialog.Dismiss();

                        Android.Util.Log.Info(this.GetType().Name, "Done testing connection to OO4 service");

                    }


                }
                else
                    RunOnUiThread(() => Toast.MakeText(this, "Ingen nätverksanslutning!", ToastLength.Short).Show());
            }
            catch (System.Exception ex)
            {
                Android.Util.Log.Error(this.GetType().Name, ex.Message);
            }

        }

        /// <summary>
        /// Back only closes the progress dialog; the pending version request keeps running and
        /// still reaches its finally block.
        /// </summary>
        void progressDialog_KeyPressOO4(object sender, DialogKeyEventArgs e)
        {
            if (e.KeyCode == Keycode.Back)
            {
                if (progressDialog != null)
                {
                    // The dismiss is posted to the UI thread through RunOnUiThread from a
                    // short-lived thread.
                    new Thread(new ThreadStart(delegate
                    {
                        RunOnUiThread(() => progressDialog.Dismiss());
                    })).Start();
                }
            }
        }

        void progressDialog_KeyPress(object sender, DialogKeyEventArgs e)
        {
            if (e.KeyCode == Keycode.Back)
            {
                if (progressDialog != null)
                {
                    new Thread(new ThreadStart(delegate
                    {
                        RunOnUiThread(() => progressDialog.Dismiss());
                    })).Start();
                }
                // CancelAsync only sets the worker's CancellationPending flag.
                if (testConnectionWorkerLo != null)
                {
                    testConnectionWorkerLo.CancelAsync();
                }
            }
        }

        private void SaveBtnClicked(object sender, EventArgs e)
        {
            SaveServerAddresses();
            // Reset follows save because ResetDataAfterAddressChanged reads the ActiveSavedAddress
            // that SaveServerAddresses has just set from the spinner.
            ResetDataAfterAddressChanged();
        }

        /// <summary>
        /// Tests the selected address on a BackgroundWorker rather than with await. The progress
        /// dialog is shown through the UI thread, and the result arrives in
        /// testConnectionWorker_RunWorkerCompleted.
        /// </summary>
        private void TestLogistikBtn_Click(object sender, EventArgs e)
        {


            if (WifiHelper.VerifyConnectionState(this))
            {
                progressDialog = new ProgressDialog(this);
                progressDialog.SetTitle("Vänligen vänta...");
                progressDialog.SetMessage("Testar anslutning med servern... ");
                progressDialog.KeyPress += new EventHandler<DialogKeyEventArgs>(progressDialog_KeyPress);
                new Thread(new ThreadStart(delegate
                {
                    RunOnUiThread(() => progressDialog.Show());
                })).Start();

               
                 TestConnectionBackgroundWorker();
                 
            }
            else
            {
                RunOnUiThread(() => Toast.MakeText(this, "Ingen nätverksanslutning!", ToastLength.Short).Show());
            }

        }

        private void TestConnectionBackgroundWorker()
        {
            try
            {
                // An earlier worker is only dropped as a reference; a run it already started is
                // not stopped.
                if (testConnectionWorkerLo != null)
                {
                    testConnectionWorkerLo = null;
                    
                }

                testConnectionWorkerLo = new BackgroundWorker();
                // Cancellation support is required because DoWork and progressDialog_KeyPress call
                // CancelAsync, which throws on a worker without it.
                testConnectionWorkerLo.WorkerSupportsCancellation = true;
                testConnectionWorkerLo.DoWork += new DoWorkEventHandler(testConnectionWorker_DoWork);
                testConnectionWorkerLo.RunWorkerAsync();
                testConnectionWorkerLo.RunWorkerCompleted += new RunWorkerCompletedEventHandler(testConnectionWorker_RunWorkerCompleted);
                
            }
            catch (Exception ex)
            {
                Toast.MakeText(this, ex.Message, ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Runs off the UI thread. With a null version or no server list it calls CancelAsync and
        /// leaves e.Result unset. Because e.Cancel is not set, the completed handler sees a null
        /// Result and takes its failure branch.
        /// </summary>
        private  void testConnectionWorker_DoWork(object sender, DoWorkEventArgs e)
        {

            try
            {
                ApplicationController Test = new ApplicationController();
                TVersionInfo ver = new TVersionInfo();
                if (myserverList != null)
                {
                    string myaddr = GetSelectedAddressFromSpinner();
                    //test if the connection with the logistik service works
                    ver = Test.ConnectToServerTestingURL(this, myaddr);

                    if (ver == null)
                    {
                        testConnectionWorkerLo.CancelAsync();
                    }
                    else
                    {
                        // The version object is handed over through e.Result, which becomes
                        // RunWorkerCompletedEventArgs.Result.
                        e.Result = ver;

                    }
                }
                else
                {
                    base.RunOnUiThread(() => Toast.MakeText(this, "Ingen adress att ansluta till", ToastLength.Long).Show());
                    testConnectionWorkerLo.CancelAsync();
                }


            }
            catch (Exception ex)
            {
                Toast.MakeText(this, ex.Message, ToastLength.Short).Show();
            }

        }


        // The parameter e holds the Result of the DoWork
        private void testConnectionWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A null Result also fails the is test, so every path that did not set e.Result shows
            // the failure toast.
            if (!(e.Result is TVersionInfo))
            {
                Android.Util.Log.Error("Server info ", "Could not connect to the service");
                Toast.MakeText(this, "Kommunikationen med servern fungerar inte", ToastLength.Short).Show();
                new Thread(new ThreadStart(delegate
                {
                    RunOnUiThread(() => progressDialog.Dismiss());
                })).Start();
                return;
            }
            new Thread(new ThreadStart(delegate
            {
                RunOnUiThread(() => progressDialog.Dismiss());
            })).Start();

            // Unlike the OO4 test, this compares the selection without the OO4 suffix against
            // ActiveSavedAddress as currently stored.
            if (!GetSelectedAddressFromSpinner().Equals(ActiveSavedAddress))
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle("Kommunikationen med servern fungerar OK");
                builder.SetMessage("Vill du spara adressen?");
                builder.SetPositiveButton("Ja", SaveAddress);
                builder.SetNegativeButton("Nej", CancelSavingAddress);

                if (dialog != null)
                    dialog = null;
                dialog = new Dialog(this);
                dialog = builder.Create();
                dialog.Show();
                return;
            }
            Toast.MakeText(this, "Kommunikationen med servern fungerar", ToastLength.Short).Show();
        }

        private void CancelSavingAddress(object sender, DialogClickEventArgs e)
        {
            // Declining clears the OO4 server version kept in the application data; the prompt
            // branch of the test did not write one.
            OOApplication.OOApplicationData.Instance.OO4Server.ServerVersion = String.Empty;
            dialog.Dismiss();
        }

        private void SaveAddress(object sender, DialogClickEventArgs e)
        {
            // The prompt is dismissed first; the save and reset that follow end in a restart that
            // finishes this activity.
            dialog.Dismiss();
            SaveServerAddresses();
            ResetDataAfterAddressChanged();
        }

        private void SaveLogistikActiveServerSqlite()
        {
            if (myserverList != null)
            {
                // The row is looked up by the ActiveSavedAddress just taken from the spinner; with
                // no match nothing is activated and LogistikServer is not reloaded.
                SettingsServerModel server = myserverList.Where(x => x.ServersFullAddress ==  ActiveSavedAddress).FirstOrDefault();

                if (server != null)
                {
                    server.ActiveOne = true;
                    // NewAddress is set only here. SaveOO4ActiveServerSqlite finds the same
                    // instance in myserverList, so its SetActiveServer call also carries
                    // NewAddress = true.
                    server.NewAddress = true;

                    SQLiteController.SetActiveServer(server);
                    OOApplication.OOApplicationData.Instance.LogistikServer = ServiceHelper.GetActiveLogistikServer();
                }
            }

        }


        private void SaveOO4ActiveServerSqlite()
        {
            if (myserverList != null)
            {
                SettingsServerModel server = myserverList.Where(x => x.ServersFullAddress == ActiveSavedAddress).FirstOrDefault();
                if (server != null)
                {
                    server.ActiveOne = true;


                    SQLiteController.SetActiveServer(server);
                    // Reloads the OO4 server data in the application object from the row just made
                    // active.
                    OOApplication.OOApplicationData.Instance.OO4Server = ServiceHelper.GetActiveOO4Server();
                }
            }

        }


        private  void SaveServerAddresses()
        {
            // The selection becomes the active address before the two save helpers run, since both
            // match on ActiveSavedAddress. This also drops any OO4 suffix the test appended. A
            // selection with no matching row gives null, and nothing is activated.
            ActiveSavedAddress = GetSelectedAddressFromSpinner();

            SaveLogistikActiveServerSqlite();
            SaveOO4ActiveServerSqlite();

            int timeout;
            // TryParse leaves timeout at 0 when the text is empty or not a whole number; for
            // example "30" gives 30 and "30s" gives 0.
            int.TryParse(timeoutTxt.Text, out timeout);
            _prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            _editor = _prefs.Edit();
            // A disabled field means the box is checked, so 0 is stored whatever the field shows,
            // and GetPreferences turns 0 back into a checked box.
            if (timeoutTxt.Enabled)
            {
                _editor.PutInt(Defs.SharedPrefs.serverTimeout, timeout);
            }
            else
            {
                _editor.PutInt(Defs.SharedPrefs.serverTimeout, 0);
            }
            // Commit writes synchronously, so the value is stored before any reset and restart
            // that follow.
            _editor.Commit();
        }

        private  void ResetDataAfterAddressChanged()
        {
            ((OOApplication)Application).ResetApplicationData();
            // An empty or null active address turns both app statuses off; otherwise both are on.
            // The home menu item reads these flags to choose which screen to open.
            if (string.IsNullOrEmpty(ActiveSavedAddress))
            {
                Globals.Instance.ServerGeneralSettings.LogistikAppStatus = false;
                Globals.Instance.ServerGeneralSettings.OrderOnlineAppStatus = false;
                Globals.Instance.ServerGeneralSettings.GotSettings = false;
            }
            else
            {
                Globals.Instance.ServerGeneralSettings.LogistikAppStatus = true;
                Globals.Instance.ServerGeneralSettings.OrderOnlineAppStatus = true;
                Globals.Instance.ServerGeneralSettings.GotSettings = false;
                // Stores the version from the last OO4 test, which is null if no test ran on this
                // screen.
                OOApplication.OOApplicationData.Instance.OO4Server.ServerVersion = ooserverVersion;

            }
            RestartApp();

        }

        private void RestartApp()
        {
            // Restart goes through the Loading activity, and Finish removes this screen so back
            // does not return to it.
            Intent mainactIntent = new Intent(this, typeof(Loading));
            StartActivity(mainactIntent);
            Finish();
        }

        private  string GetSelectedAddressFromSpinner()
        {
            if (myserverList != null)
            {
                // Maps the displayed text back to a full address. The first row with that
                // AddressToShow wins, so rows sharing display text cannot be told apart, and no
                // match returns null.
                return myserverList.Where(x => x.AddressToShow == addressesSpinner.SelectedItem.ToString()).Select(x => x.ServersFullAddress).FirstOrDefault();
            }
            // Without a list the result is an empty string, which callers compare against
            // ActiveSavedAddress like any address.
            return String.Empty;
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            base.OnCreateOptionsMenu(menu);
            this.MenuInflater.Inflate(Resource.Menu.topMenu, menu);
            return true;

        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);

            switch (item.ItemId)
            {
                case Resource.Id.menu_home:
                    // Home opens the screen for the first enabled status, Logistik before
                    // OrderOnline; with neither set, Finish alone closes this screen.
                    if (Globals.Instance.ServerGeneralSettings.LogistikAppStatus)
                    {
                        Intent logistik = new Intent(this, typeof(MainActivity));
                        StartActivity(logistik);
                    }
                    else if (Globals.Instance.ServerGeneralSettings.OrderOnlineAppStatus)
                    {
                        Intent oo = new Intent(this, typeof(OrderEntryMainView));
                        StartActivity(oo);
                    }

                    Finish();
                    break;

                // Same path as the save button: store, reset and restart.
                case Resource.Id.save:

                    SaveServerAddresses();
                    ResetDataAfterAddressChanged();
                    break;

                case Android.Resource.Id.Home:
                    // The layout used here has no back event for the home button,
                    // so the event is sent to the back function manually

                    this.OnBackPressed();
                    break;

                // The back item is consumed without action, and returning true marks every item as
                // handled.
                case Resource.Id.back:
                    break;
            }
            return true;
        }

    }
}
