/*
 * Drives the app through text commands on a host device and checks the returned screen text, the
 * SQLite store, in-memory settings and the request log of the test services. Each test starts from
 * AppTest's empty data folder and fresh server. Boot saves that server and starts Loading, while
 * the first test reaches the same state by hand through the first-start dialogs. The settings test
 * restarts by disposing the device and opening a new Device on the same data folder.
 */
extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AndroidHost;
using Logistik.Controllers;
using Xunit;

namespace Logistik.Tests
{
    /// <summary>The program starts: the first start with an empty data folder through the app's own server
    /// settings to the main menu, the settings screens UserSettings lists, and Login when OrderOnline requires it.</summary>
    public class StartTests : AppTest
    {
        /// <summary>The requests a stand-in answers from now on, one line each ("... -> Service/Method status").</summary>
        internal static List<string> LogRequests(server::LogistikServer.Server server)
        {
            // Replaces any earlier Log handler on this server, so only the latest recorder or
            // delay handler is active.
            var requests = new List<string>();
            // Lines are added under a lock on the list, and readers take the same lock before
            // inspecting it.
            server.Log = line => { lock (requests) requests.Add(line); };
            return requests;
        }

        [Fact]
        public void A_first_start_leads_through_the_server_settings_to_the_main_menu_whose_modules_the_licence_refuses()
        {
            // Recording starts before the first command so the requests Loading makes after saving
            // are captured.
            var requests = LogRequests(Server);

            // With no saved server the app first offers the demo; declining it on the next line
            // opens the service settings.
            Assert.Contains("message=\"Vill du testa demoversion?\"", Run("start"));      // no saved server
            Assert.Contains("activity: GalbemexServerSettings \"Tjänstinställningar\"", Run("dialog negative"));
            Assert.Contains("activity: ServerSettings", Run("tap showLogistikaddressBtn"));
            Run("type serverAddressTxt 127.0.0.1");
            Run("type serverPortTxt " + Server.Port);
            Run("type serverPortROTxt " + Server.Port);
            Run("type serverAccessKeyTxt demo");
            Assert.Contains($"addressesspinner = \"http://127.0.0.1:{Server.Port}/DPServices/\"", Run("tap saveServerBtn"));
            var screen = Run("tap saveGalbemexServerBtn");                              // saves and restarts through Loading

            Assert.Contains("activity: MainActivity \"DraraLix\"", screen);
            Assert.All(new[] { "orderpickingBtn", "inventoryBtn", "deliveryInBtn", "deliveryOutBtn", "deliveryandSignatureBtn",
                "purchaseBtn", "mainPurchaseBtn", "deliveryNoteBtn", "orderEntryBtn", "placeraarticle" }, b => Assert.Contains("ImageButton " + b, screen));
            // Reads back the active server row so the typed address, port and key are checked as
            // stored, not just as shown.
            var saved = SQLiteController.GetActiveServer1();
            Assert.Equal(("127.0.0.1", Server.Port.ToString(), "demo"), (saved.ServerAddress, saved.Port, saved.AccessKey));
            // The server may still be appending lines, so the list is read under its lock.
            lock (requests)
                Assert.All(new[] { "MainService/GetServerVersion", "Logistik/GetLicenseFeatures", "Logistik/GetSettings", "Logistik/GetDispatchers", "Logistik/GetWaysOfDelivery" },
                    m => Assert.Contains(requests, r => r.EndsWith("-> " + m + " 200")));
            var settings = Globals.Instance.ServerGeneralSettings;
            Assert.True(settings.GotSettings);
            // A zero OrderPlock in the licence response goes with the refusal toast checked when
            // order picking is tapped.
            Assert.Equal(0, settings.licenseResponse.OrderPlock);
            // Equal counts show the dispatchers and delivery ways from the server data arrived in
            // full.
            Assert.Equal(Data.Dispatchers.Count, settings.Dispatchers.Count);
            Assert.Equal(Data.WaysOfDelivery.Count, settings.WayOfDeliveryItems.Count);

            Assert.Contains("toast: \"Orderplockning är inte tillgänglig\"", Run("tap orderpickingBtn"));
            screen = Run("menu menu_settings");
            Assert.Contains("activity: UserSettings", screen);
            // The seven rows are indexed 0 to 6 by the next test: Server, Inventering,
            // OrderOnline, Plocklista, Leverans, In/utleverans and About.
            Assert.Contains("ListView listView1 (7 rows)", screen);
        }

        [Fact]
        public void Each_settings_screen_keeps_what_is_chosen_after_the_app_starts_again()
        {
            Boot();
            Run("menu menu_settings");
            // "item" opens the row at that index in the UserSettings list.
            Run("item listView1 1");                                                      // Inventering
            Run("check offlinemode_radio");
            Run("tap savemodesBtn");
            Run("item listView1 2");                                                      // OrderOnline
            Run("check GroupedOrderRadioBtn");
            Run("check CreateAutomaticallyKolliRBtn");
            Run("check OpenDeliveryModuleSettingChk");
            Run("tap SaveBtn");
            Run("item listView1 3");                                                      // Plocklista
            Run("check OrderRowSplitiKolliRadioBtn");
            Run("tap SaveBtn");
            Run("item listView1 4");                                                      // Leverans
            Run("type printerNameTxt Kvitto");
            Run("type printerMacAddressTxt 00:11:22:33:44:55");
            Run("check PrintServerPrinterChk");
            Run("tap SaveBtn");
            Run("item listView1 5");                                                      // In/utleverans
            Run("check prefsInRemComment");
            Run("check prefsOutRemProject");
            Run("tap saveModesBtn");
            Assert.Contains("activity: About \"Om oss\"", Run("item listView1 6"));
            Run("back");
            // Opening the Server row closes UserSettings, so the "back" below returns to the main
            // menu.
            Run("item listView1 0");                                                      // Server (UserSettings closes)
            Run("check checkboxTimeout");
            Run("type txtTimeout 30");
            // Leaving the Server screen with back is what stores its timeout choices.
            Assert.Contains("activity: MainActivity", Run("back"));                      // back saves

            // HOME points at files/ inside the data folder, so its parent is the folder the second
            // Device reopens.
            var dir = Path.GetDirectoryName(Environment.GetEnvironmentVariable("HOME"));  // the data folder (HOME is its files/)
            // The first device is disposed before a second one opens the same folder.
            Device.Dispose();
            using var phone = new Device(dir);
            string Open(int item) { phone.Run("menu menu_settings"); return phone.Run("item listView1 " + item); }
            // A saved server now exists, so a plain start lands on the main menu without the demo
            // prompt.
            Assert.Contains("activity: MainActivity", phone.Run("start"));

            Assert.Contains("offlinemode_radio \"Offline-läge\" [x]", Open(1));
            phone.Run("back");
            var oo = phone.Run("item listView1 2");
            Assert.Contains("GroupedOrderRadioBtn \"Grupperade artiklar\" [x]", oo);
            Assert.Contains("CreateAutomaticallyKolliRBtn \"Skapa kolli automatiskt\" [x]", oo);
            // Only the line naming the checkbox is searched; Single fails if none or several lines
            // mention it.
            Assert.Contains("[x]", oo.Split('\n').Single(l => l.Contains("OpenDeliveryModuleSettingChk")));
            phone.Run("back");
            Assert.Contains("OrderRowSplitiKolliRadioBtn \"Kollirader\" [x]", phone.Run("item listView1 3"));
            phone.Run("back");
            var printer = phone.Run("item listView1 4");
            Assert.Contains("printerNameTxt \"Kvitto\"", printer);
            Assert.Contains("printerMacAddressTxt \"00:11:22:33:44:55\"", printer);
            Assert.Contains("[x]", printer.Split('\n').Single(l => l.Contains("PrintServerPrinterChk")));
            phone.Run("back");
            var inOut = phone.Run("item listView1 5");
            Assert.Contains("prefsInRemComment \"Kom ihåg kommentar\" [x]", inOut);
            Assert.Contains("prefsOutRemProject \"Kom ihåg projekt\" [ ]", inOut);
            phone.Run("back");
            var server = phone.Run("item listView1 0");
            Assert.Contains("txtTimeout \"30\"", server);
            Assert.Contains("checkboxTimeout \"Ingen timeout\" [ ]", server);
        }

        [Fact]
        public void OrderOnline_settings_that_miss_the_timeout_are_reported_and_the_main_menu_opens()
        {
            Boot();
            Run("menu menu_settings");
            Run("item listView1 0");                                                      // Server
            Run("check checkboxTimeout");
            Run("type txtTimeout 1");
            Run("back");
            // Clears fetched settings and held servers so Loading fetches everything again.
            NewProcess();                                                                 // the app starts again
            // Sleeps 3000 ms on the server whenever it logs an OrderOnline GetSettings request, so
            // that call outlasts the timeout of 1 saved above.
            Server.Log = line => { if (line.Contains("OO4Svc/GetSettings ")) System.Threading.Thread.Sleep(3000); };

            var screen = Run("start Loading");

            Assert.Contains("toast: \"OrderOnline tjänsten svarar inte\"", screen);
            // The toast is reported, yet the main menu is still the opened activity.
            Assert.StartsWith("activity: MainActivity", screen);
        }

        [Fact]
        public void With_logon_required_Login_refuses_a_wrong_password_and_signs_in_a_user_of_the_services()
        {
            // Set before Boot so the OrderOnline settings Loading fetches demand logon and Login
            // opens instead of the main menu.
            Data.OO4Settings.Picklist.REQUIRE_LOGON = 1;

            Assert.Contains("activity: Login \"Logga in\"", Boot());
            // An empty username is refused before any password check.
            Assert.Contains("login_failed \"Inget användarnamn har angivits.\"", Run("tap login_btn"));
            Run("type login_username demo");
            Run("type login_password fel");
            Assert.Contains("login_failed \"Fel användarnamn/lösenord\"", Run("tap login_btn"));
            // A refused login leaves no user stored.
            Assert.Null(SQLiteController.GetLoggedInUser());

            Run("type login_password demo");
            Run("check login_remember_User");
            Assert.Contains("activity: MainActivity", Run("tap login_btn"));
            Assert.Equal("demo", SQLiteController.GetLoggedInUser().Username);
            // The OrderOnline application data also records that logon has been done.
            Assert.True(OOApplication.OOApplicationData.Instance.SettingsOO4.LogIn_Done);
        }
    }
}
