/*
 * Shows a launch screen while it loads server settings on a background worker, then decides which
 * screen opens next. OnResume either starts the worker or goes straight to the main activity when
 * Globals.Instance.ServerGeneralSettings already reports GotSettings. worker_DoWork fills one
 * SettingsController step by step, posts progress text to the UI, and hands the controller back as
 * the worker result. worker_WorkCompleted stores that result globally and routes to the login,
 * main or order-entry screen. Optional watchdog timers, armed when a timeout preference is set,
 * abandon the load and open MainActivity if data hasn't arrived, and a cancelled load offers to
 * save demo server addresses and retry.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Widget;
using System;
using Logistik.Models;
using Logistik.Controllers;
using Newtonsoft.Json;
using System.Linq;
using System.Threading;
using System.ComponentModel;
using Logistik.Helpers;
using System.Timers;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using static Logistik.OOApplication;
using Timer = System.Timers.Timer;

namespace Logistik
{
    /// <summary>
    /// Declared as the launcher activity, so it is the first screen the app shows; its job ends by
    /// starting another activity and finishing itself.
    /// </summary>
    [Activity(Label = "DraraLix", MainLauncher = true, Icon = "@drawable/icon")]
	public class Loading
		: Activity
	{
        /// <summary>
        /// Active Logistik server, read on the worker thread; an empty ServersFullAddress skips all
        /// loading and gives a null result.
        /// </summary>
        SettingsServerModel logistikActive;
        /// <summary>
        /// Active OrderOnline server; an empty ServersFullAddress skips only the OrderOnline steps.
        /// </summary>
        SettingsServerModel OO4Active;
        /// <summary>
        /// Shared between the worker thread and the timer callbacks, which run on thread-pool
        /// threads; the Logistik timeout handler reads ServerVersion from it to decide whether the
        /// server answered.
        /// </summary>
        SettingsController settingsController;
        /// <summary>
        /// Holds one watchdog at a time: first the Logistik timeout, which the OrderOnline one then
        /// replaces. Each Elapsed handler disables and disposes it after its first tick.
        /// </summary>
        Timer _timer;
        TextView loadinStatusTxt;
        /// <summary>
        /// Recreated on every load attempt, including the retry after the demo dialog, so the
        /// handlers always reach the current worker through this field.
        /// </summary>
        BackgroundWorker worker;
        /// <summary>
        /// Keeps the demo question dialog built by displayDialogQuestions.
        /// </summary>
        Dialog dialog;
        public Loading() { }

		protected override void OnCreate( Bundle bundle )
		{
			base.OnCreate( bundle );
			SetContentView( Resource.Layout.Loading );
			loadinStatusTxt = FindViewById<TextView>(Resource.Id.loadingStatusTxtView);

            // Sets the process-wide protocols for ServicePointManager-based connections before any
            // worker call runs, since OnResume, which starts loading, comes after OnCreate.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls |
                           SecurityProtocolType.Tls11 |
                           SecurityProtocolType.Tls12;
		}

		protected override void OnResume()
		{
            // Settings are loaded once per process: when the global controller already has
            // GotSettings set, loading is skipped. worker_DoWork sets GotSettings only after the
            // Logistik registers have been fetched.
            if (!Globals.Instance.ServerGeneralSettings.GotSettings)
            {
                BackgroundWorkerSettings();
            }
            else
            {
                StartMainActivity();
            }
			base.OnResume();
		}

        /// <summary>
        /// Finishes this activity after starting MainActivity, so back navigation doesn't return to
        /// the loading screen. Several paths call it, including the timer callbacks on their
        /// thread-pool threads.
        /// </summary>
        private void StartMainActivity()
        {
            var intent = new Intent(this, typeof(MainActivity));
            StartActivity(intent);
            Finish();
        }

        /// <summary>
        /// Replaces any previous worker with a fresh one, because RunWorkerAsync cannot be called
        /// on a busy BackgroundWorker, and wires it to worker_DoWork and worker_WorkCompleted.
        /// Cancellation support lets the timeout handlers call CancelAsync. worker_DoWork never
        /// checks CancellationPending, so the request only shows up later in worker_WorkCompleted.
        /// </summary>
        void BackgroundWorkerSettings()
        {
            try
            {
                if (worker != null)
                {
                    worker = null;
                }
                worker = new BackgroundWorker()
                {
                    WorkerSupportsCancellation = true
                };
                worker.DoWork += new DoWorkEventHandler(worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_WorkCompleted);
                worker.RunWorkerAsync();
            }
            catch (Exception error)
            {
                // A failure to start is only reported by toast and log; the screen stays open and
                // no navigation happens.
                RunOnUiThread(() => Toast.MakeText(this, error.Message, ToastLength.Long).Show());
                Log.Error("GetSettingsBackgroundWorkerEX", error.Message);
            }
        }

        /// <summary>
        /// Logistik watchdog, fired on a thread-pool thread after the configured timeout.
        /// worker_DoWork resets ServerVersion to null before arming this timer and assigns it right
        /// after. If it is still null here, the load is abandoned: the global settings are cleared,
        /// MainActivity opens and the worker is asked to cancel. Either way the timer is disabled
        /// and disposed, so it acts at most once.
        /// </summary>
        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (settingsController.ServerVersion == null)
            {
                RunOnUiThread(() => Toast.MakeText(this, "Logistik tjänsten svarar inte", ToastLength.Long).Show());
                Globals.Instance.ServerGeneralSettings = null;
                StartMainActivity();
                worker.CancelAsync();
                worker.Dispose();
            }
            _timer.Enabled = false;
            _timer.Dispose();
        }

        /// <summary>
        /// OrderOnline watchdog, armed in place of the Logistik one. An empty delivery-way list or
        /// missing OrderOnline settings at timeout counts as no answer, so it opens MainActivity
        /// and requests cancellation, leaving the global settings untouched. Like the Logistik
        /// handler, it disposes the timer after one tick.
        /// </summary>
        private void _timer_Elapsed1(object sender, ElapsedEventArgs e)
        {
            if (OOApplicationData.Instance.OOWayOfDelivery.Count == 0 || OOApplicationData.Instance.SettingsOO4 == null)
            {
                RunOnUiThread(() => Toast.MakeText(this, "OrderOnline tjänsten svarar inte", ToastLength.Long).Show());
                StartMainActivity();
                worker.CancelAsync();
                worker.Dispose();
            }
            _timer.Enabled = false;
            _timer.Dispose();
        }

        /// <summary>
        /// Runs on the worker thread and blocks it through each step, which is why every UI update
        /// goes through RunOnUiThread. The result is the SettingsController when a Logistik address
        /// is set, partly filled if a step returns early. It is null when no Logistik address is
        /// set. When any exception escapes, Cancel is set instead, including the exception thrown
        /// on purpose when wifi is off.
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                settingsController = new SettingsController();
                var wifiState = WifiHelper.VerifyConnectionState(this);
                // Both address updates run on every load, even with wifi off, because they come
                // before the wifi check.
                ServiceHelper.RemoveOldAddressesToNewServer();
                SQLiteController.ReplaceOO4Addresses(ServerStaticPrefix.OO4Svc);
                if (wifiState)
                {
                    logistikActive =  ServiceHelper.GetActiveServer();
                    OO4Active = ServiceHelper.GetActiveOO4Server();
                    // Timeout in seconds from preferences; 0, the default, means no watchdog is
                    // armed for either server.
                    double secs = GetServerTimeOut();
                    settingsController.WifiState = true;

                    if (!string.IsNullOrEmpty(logistikActive.ServersFullAddress))
                    {
                        // The version is fetched before the watchdog starts, so the timeout covers
                        // the licence, settings and register calls that follow, not this one.
                        var vi =  UpdateHelper.GetServerVersion();
                        var model = new ApplicationController();

                        // Reset so that _timer_Elapsed sees null until the version is assigned
                        // below.
                        settingsController.ServerVersion = null;
                        settingsController.LogistikAppStatus = true;

                        if (secs > 0)
                        {
                            // Converts seconds to the milliseconds Timer expects; for example, a
                            // stored 30 gives an interval of 30000.
                            var mlisecs = secs * 1000;
                            _timer = new Timer(mlisecs);
                            _timer.Enabled = true;
                            _timer.Elapsed += _timer_Elapsed;
                        }

                        RunOnUiThread(() => loadinStatusTxt.Text = "Hämtar inställningar för Logistik...");
                        
                        settingsController.ServerVersion =  new TVersionInfo()
                        {
                            major = vi.Major,
                            minor = vi.Minor,
                            build = vi.Build,
                            revision = vi.Revision

                        };
                        
                        if (settingsController.ServerVersion == null)
                        {
                            RunOnUiThread(() => loadinStatusTxt.Text = "Tjänsten svarade inte...");
                            e.Result = settingsController;
                            return;
                        }

                        RunOnUiThread(() => loadinStatusTxt.Text = "Hämtar licensuppgifter...");

                        // Task.Run(...).Wait() blocks this worker thread until the async licence
                        // call completes. An exception from the call arrives wrapped in an
                        // AggregateException and ends in the outer catch.
                        Task.Run(async () =>
                        {
                           settingsController.licenseResponse = await LicenceHelper.GetLicences(this);
                        }).Wait();

                        // Without a licence answer, every feature flag defaults to 1 and the
                        // server-settings and delivery-settings steps are skipped. The dispatcher
                        // and delivery-way registers are still loaded.
                        if (settingsController.licenseResponse == null)
                        {
                            settingsController.licenseResponse = new LogistikService.GetLicenseFeaturesResponse()
                            {
                                Inventering = 1,
                                OrderPlock = 1,
                                OrderOnline = 1,
                                Bestallning = 1,
                                ManuellInleverans = 1,
                                ManuellUtleverans = 1,
                                OrderLeverans = 1,
                                Inleverans = 1,
                                PlaceraArtikel = 1,
                                InleveransMixad = 1
                            };

                        }
                        else
                        {
                            RunOnUiThread(() => loadinStatusTxt.Text = "Licensuppgifter, OK");
                            RunOnUiThread(() => loadinStatusTxt.Text = "Inställningar...");

                            Task.Run(async () =>
                            {
                                settingsController.ServerSettings =  await model.getServerSettings(this);
                            }).Wait();

                            // Missing server settings end the load before GotSettings is set and
                            // before any OrderOnline data is fetched; worker_WorkCompleted still
                            // receives the controller.
                            if (settingsController.ServerSettings == null)
                            {
                                e.Result = settingsController;
                                return;
                            }
                            else
                            {
                                RunOnUiThread(() => loadinStatusTxt.Text = "Inställningar OK");
                            }

                            if (settingsController.licenseResponse != null)
                            {
                                // Delivery settings are fetched only when the OrderLeverans
                                // licence flag is 1. A failure here shows in the status text and
                                // doesn't stop the load.
                                if (settingsController.licenseResponse.OrderLeverans == 1)
                                {
                                    try
                                    {
                                        settingsController.DeliveryModuleSettings =  WS.SettingsHelper.GetDeliverySettings();

                                        if (settingsController.DeliveryModuleSettings != null)
                                        {
                                            RunOnUiThread(() => loadinStatusTxt.Text = "Leveransinställningarna OK");
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        RunOnUiThread(() => loadinStatusTxt.Text = "Leveransinställningarna fel:" + ex.Message);
                                    }
                                }
                            }
                        }
                        // Servervariabler klar 

                        // Hämta sidoregistret
                        RunOnUiThread(() => loadinStatusTxt.Text = "Hämtar sidoregister...");

                        // Loads both registers inside one blocking task and copies each returned
                        // sequence into a list on the controller.
                        Task.Run(async () =>
                        {
                            settingsController.Dispatchers = (await ApplicationController.GetDispatchers(this)).ToList();

                            settingsController.WayOfDeliveryItems = (await ApplicationController.GetWayOfDelivery(this)).ToList();

                        }).Wait();

                        // Once worker_WorkCompleted stores this controller globally, OnResume
                        // skips loading, even if the OrderOnline steps below fail.
                        settingsController.GotSettings = true;

                        // Inställningar OrderOnline
                     if (!string.IsNullOrEmpty(OO4Active.ServersFullAddress))
                        {
                            // The OrderOnline watchdog uses the same timeout as the Logistik one
                            // but starts counting from here.
                            if (secs > 0)
                            {
                                var mlisecs = secs * 1000;
                                // The Logistik timer is stopped first; else it keeps firing, and its
                                // handler disposes this one.
                                _timer?.Dispose();
                                _timer = new Timer(mlisecs);
                                _timer.Enabled = true;
                                _timer.Elapsed += _timer_Elapsed1;
                            }

                            RunOnUiThread(() => loadinStatusTxt.Text = "Hämtar OrderOnline standardinställningar...");
                            // Set before the settings call, so worker_WorkCompleted routes as if
                            // OrderOnline is active even when the steps below return early.
                            settingsController.OrderOnlineAppStatus = true;
                            // Synchronous call on this worker thread. Its result goes straight
                            // into the shared OrderOnline data singleton, which both the watchdog
                            // and worker_WorkCompleted read.
                            OOApplicationData.Instance.SettingsOO4 =  ApplicationController.GetSettings004Sync(OO4Active.AccessKey, OO4Active.ServersFullAddress);

                            if (OOApplicationData.Instance.SettingsOO4 != null)
                            {
                                RunOnUiThread(() => loadinStatusTxt.Text = "Hämtar OrderOnline standardinställningar OK");
                            }
                            else
                            {
                                // Ends the load early. The completion handler then finds no
                                // OrderOnline settings, shows its warning toast and opens
                                // MainActivity.
                                e.Result = settingsController;
                                return;
                            }

                            RunOnUiThread(() => loadinStatusTxt.Text = "Hämtar leveranssätt...");

                            OOApplicationData.Instance.OOWayOfDelivery =  ApplicationController.PopulateOORegisters();

                            if (OOApplicationData.Instance.OOWayOfDelivery != null)
                            {
                                RunOnUiThread(() => loadinStatusTxt.Text = "Leveranssätt OK");
                            }
                            else
                            {
                                e.Result = settingsController;
                                return;
                            }

                            RunOnUiThread(() => loadinStatusTxt.Text = "Hämtar företag...");

                            // Company info is optional: a null result only skips the status
                            // message.
                            OOApplicationData.Instance.CompanyInfo =  ApplicationController.GetCompanyInfo();

                            if (OOApplicationData.Instance.CompanyInfo != null)
                            {
                                RunOnUiThread(() => loadinStatusTxt.Text = "Företag OK");
                            }
                        }


                        e.Result = settingsController;
                    }
                    else
                    {
                        // No Logistik address is configured, so nothing is loaded, OrderOnline
                        // included.
                        e.Result = null;
                    }

                }
                else
                {
                    // The thrown exception lands in the catch below, which turns it into a
                    // cancelled run; the WifiState set here does not reach the completion handler.
                    settingsController.WifiState = false;
                    e.Result = null;
                    throw new ArgumentException();
                }
            }
            catch (Exception ex)
            {
                // Every failure becomes a cancellation, so worker_WorkCompleted offers the demo
                // dialog rather than reporting e.Error.
                e.Result = null;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs when worker_DoWork returns and picks the next screen. A pending cancellation means
        /// a watchdog has already opened MainActivity. If the worker still finished normally, this
        /// shows a toast based on WifiState and opens MainActivity again. A cancelled run clears
        /// the global settings and asks about the demo servers. Otherwise the result is stored
        /// globally, and the Logistik and OrderOnline flags choose the next activity.
        /// </summary>
        void worker_WorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (worker.CancellationPending && !e.Cancelled)
                {
                    Globals.Instance.ServerGeneralSettings = e.Result as SettingsController;
                    if (!Globals.Instance.ServerGeneralSettings.WifiState)
                    {
                        RunOnUiThread(() => Toast.MakeText(this, "Wifi är avstängd", ToastLength.Long).Show());
                        Globals.Instance.ServerGeneralSettings = null;
                        StartMainActivity();
                    }
                    else
                    {
                        RunOnUiThread(() => Toast.MakeText(this, "Kommunikationen med server fungerar inte", ToastLength.Long).Show());
                        Globals.Instance.ServerGeneralSettings = null;
                        StartMainActivity();
                    }
                    Finish();
                }

                if (e.Cancelled)
                {
                    Globals.Instance.ServerGeneralSettings = null;
                    // This branch never reads e.Result, because RunWorkerCompletedEventArgs.Result
                    // throws when Cancelled is true.
                    RunOnUiThread(() => displayDialogQuestions("Info", "Vill du testa demoversion?"));
                }
                else
                {
                    if (e.Result != null)
                    {
                        Globals.Instance.ServerGeneralSettings = e.Result as SettingsController;
                        // With both apps active, OrderOnline settings that have data decide
                        // between the login screen and MainActivity; settings without data give a
                        // warning toast and MainActivity.
                        if (Globals.Instance.ServerGeneralSettings.LogistikAppStatus && Globals.Instance.ServerGeneralSettings.OrderOnlineAppStatus)
                        {
                            if (OOApplicationData.Instance.SettingsOO4 != null && OOApplicationData.Instance.SettingsOO4.hasData)
                            {
                                // When REQUIRE_LOGON is 1, the user goes to Login with the stored
                                // user as JSON in the LoggedUser extra, or an empty string when
                                // none is stored. Any other value opens MainActivity.
                                if (OOApplicationData.Instance.SettingsOO4.REQUIRE_LOGON == 1)
                                {
                                    var loggedInUser = SQLiteController.GetLoggedInUser();
                                    var intent = new Intent(this, typeof(Logistik.Activities.Login));
                                    if (loggedInUser == null)
                                    {
                                        intent.PutExtra("LoggedUser", string.Empty);
                                        StartActivity(intent);
                                        Finish();
                                    }
                                    else
                                    {
                                        var logginInUserAsString = JsonConvert.SerializeObject(loggedInUser);
                                        intent.PutExtra("LoggedUser", logginInUserAsString);
                                        StartActivity(intent);
                                        Finish();
                                    }
                                }
                                else
                                {
                                    StartMainActivity();

                                }

                            }
                            else
                            {
                                RunOnUiThread(() => Toast.MakeText(this, "OrderOnline tjänstinställningar saknas eller är felaktiga", ToastLength.Short).Show());
                                StartMainActivity();
                            }
                        }
                        else
                        {
                            // With only Logistik active, the app goes straight to MainActivity.
                            // With only OrderOnline active, it follows the same login rule but
                            // opens the order-entry screen instead of MainActivity.
                            if (Globals.Instance.ServerGeneralSettings.LogistikAppStatus && !Globals.Instance.ServerGeneralSettings.OrderOnlineAppStatus)
                            {
                                StartMainActivity();
                            }
                            else if (Globals.Instance.ServerGeneralSettings.OrderOnlineAppStatus && !Globals.Instance.ServerGeneralSettings.LogistikAppStatus)
                            {
                                if (OOApplicationData.Instance.SettingsOO4 != null && OOApplicationData.Instance.SettingsOO4.hasData)
                                {
                                    if (OOApplicationData.Instance.SettingsOO4.REQUIRE_LOGON == 1)
                                    {
                                        var loggedInUser = SQLiteController.GetLoggedInUser();
                                        var intent = new Intent(this, typeof(Logistik.Activities.Login));
                                        if (loggedInUser == null)
                                        {
                                            intent.PutExtra("LoggedUser", string.Empty);
                                            StartActivity(intent);
                                        }
                                        else
                                        {
                                            string logginInUserAsString = JsonConvert.SerializeObject(loggedInUser);
                                            intent.PutExtra("LoggedUser", logginInUserAsString);
                                            StartActivity(intent);
                                        }
                                        Finish();
                                    }
                                    else
                                    {
                                        StartOOMainActivity();
                                    }
                                }
                                else
                                {
                                    RunOnUiThread(() => Toast.MakeText(this,
                                        "OrderOnline tjänstinställningar saknas eller är felaktiga",
                                        ToastLength.Short).Show());
                                    StartOOMainActivity();
                                }

                            }
                        }
                    }

                    if (e.Error != null)
                    {
                        RunOnUiThread(() => Toast.MakeText(this, "Kommunikationen med servern fungerar ej" + e.Error, ToastLength.Short).Show());
                        Globals.Instance.ServerGeneralSettings = null;
                        StartMainActivity();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while routing clears the global settings and falls back to
                // MainActivity, with a wifi toast first when the stored controller reports wifi
                // off.
                if (!Globals.Instance.ServerGeneralSettings.WifiState)
                {
                    RunOnUiThread(() => Toast.MakeText(this, "Wifi är avstängd", ToastLength.Long).Show());
                    Globals.Instance.ServerGeneralSettings = null;
                    StartMainActivity();
                }
                else
                {
                    Log.Error("Getting Settings Loader", ex.Message);
                    Globals.Instance.ServerGeneralSettings = null;
                    StartMainActivity();
                }
            }
        }

        double GetServerTimeOut()
        {
            // Reads the timeout as an int preference in seconds, defaulting to 0, and widens it to
            // double for the timer arithmetic.
            return Convert.ToDouble(Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this).GetInt(Defs.SharedPrefs.serverTimeout, 0));
        }

        void StartOOMainActivity()
        {
            var intent = new Intent(this, typeof(OrderEntryMainView));
            StartActivity(intent);
            Finish();
        }

        /// <summary>
        /// Builds a two-button alert with a custom 18dip title view. The return value is always
        /// true, and the dialog is kept in the dialog field.
        /// </summary>
        bool displayDialogQuestions(string title, string message)
        {
            var alert = new AlertDialog.Builder(this);
            var dialogTitle = new TextView(this);
            dialogTitle.Text = title;
            dialogTitle.SetTextSize(Android.Util.ComplexUnitType.Dip, 18);
            alert.SetCustomTitle(dialogTitle);
            alert.SetMessage(message);
            alert.SetPositiveButton("Ja", TestDemoOk);
            alert.SetNegativeButton("Nej", WithouthDemo);
            dialog = alert.Create();
            dialog.Show();
            return true;
        }

        /// <summary>
        /// Opens the server settings screen without finishing this activity, so this activity stays
        /// on the back stack and its OnResume runs again when the user comes back.
        /// </summary>
        void WithouthDemo(object sender, DialogClickEventArgs e)
        {
            var i = new Intent(this, typeof(GalbemexServerSettings));
            StartActivity(i);
        }

        void TestDemoOk(object sender, DialogClickEventArgs e)
        {
            //save the server dmz address, orderonline and logistik
            SaveLogistikServerAdress();
            // Both demo addresses are saved, marked ActiveOne, before the worker restarts, because
            // the worker reads the active servers at its start.
            SaveOrderOnlineServerAddress();
            BackgroundWorkerSettings();
        }

        void SaveOrderOnlineServerAddress()
        {
            SettingsServerModel settings = new SettingsServerModel
            {
                ActiveOne = true,
                OurServer = Defs.ApplicationName.OrderOnline.ToString(),
                ServerAddress = "gate.demo.example",
                Port = "8733",
                Port1 = "8104",
                Protocol = Defs.ServerProtocol.http.ToString(),
                Name = "BELNOLIO demo",
                Suffix = $"DPServices/{ServerStaticPrefix.OO4Svc}",
                AccessKey = string.Empty
            };

            // Ensures the full address always ends in a slash.
            if (!settings.Suffix.EndsWith("/"))
            {
                settings.Suffix += "/";
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(settings.Protocol);
            sb.Append("://");
            sb.Append(settings.ServerAddress);
            sb.Append(":");
            sb.Append(settings.Port);
            sb.Append("/");
            sb.Append(settings.Suffix);
            settings.ServersFullAddress = (sb).ToString();

            // The display text is the name when one is set and the full address otherwise; here
            // the name is used.
            if (!string.IsNullOrEmpty(settings.Name))
            {
                settings.AddressToShow = settings.Name;
            }
            else
            {
                settings.AddressToShow = settings.ServersFullAddress;
            }

            SQLiteController.SaveServerAddress(settings);
        }

        static void SaveLogistikServerAdress()
        {
            SettingsServerModel settings = new SettingsServerModel
            {
                ActiveOne = true,
                OurServer = Defs.ApplicationName.Logistik.ToString(),
                ServerAddress = "gate.demo.example",
                Port = "8104",
                Port1 = "8733",
                Protocol = Defs.ServerProtocol.http.ToString(),
                Name = "BELNOLIO demo",
                Suffix = "json",
                AccessKey = string.Empty
            };

            if (!settings.Suffix.EndsWith("/"))
            {
                settings.Suffix += "/";
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(settings.Protocol);
            sb.Append("://");
            sb.Append(settings.ServerAddress);
            sb.Append(":");
            sb.Append(settings.Port);
            sb.Append("/");
            sb.Append(settings.Suffix);
            settings.ServersFullAddress = (sb).ToString();
            if (!String.IsNullOrEmpty(settings.Name))
            {
                settings.AddressToShow = settings.Name;
            }
            else
            {
                settings.AddressToShow = settings.ServersFullAddress;
            }

            SQLiteController.SaveServerAddress(settings);
        }
    }
}
