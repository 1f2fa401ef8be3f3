/*
 * Boots the app against test servers whose update data or server version a test sets first, then
 * checks the dialogs, downloaded files and saved server entries that result.
 * StartTests.LogRequests records the requests a server answers, so tests can count calls; the list
 * is locked while it is read.
 */
extern alias server;
using System.IO;
using System.Linq;
using Logistik.Controllers;
using Logistik.Models;
using Xunit;
using Srv = server::LogistikServer;

namespace Logistik.Tests
{
    /// <summary>The update check on the main menu, the server settings from a QR code, and the older picking
    /// screen OrderProduct. The app's own version is 1.0.0.0.</summary>
    public class UpdateQrTests : AppTest
    {
        [Fact]
        public void A_newer_version_is_offered_and_Ja_downloads_it_in_chunks_into_Downloads()
        {
            var requests = StartTests.LogRequests(Server);
            var file = Data.Update.Files.Single();
            // 150000 bytes split into 65536 + 65536 + 18928, hence the three GetUpdateFile calls
            // asserted below.
            file.Bytes = Enumerable.Range(0, 150000).Select(i => (byte)(i * 7 + i / 256)).ToArray();   // three chunks of 64 KiB
            Data.Update.Version = "1.1.0.0";

            Assert.Contains("dialog: AlertDialog \"Bekräfta\" message=\"Uppdatering finns, hämta nu?\"", Boot());
            var screen = Run("dialog positive");

            Assert.Contains("toast: \"" + file.Md5 + "\"", screen);
            var downloads = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).AbsolutePath;
            Assert.Equal(file.Bytes, File.ReadAllBytes(Path.Combine(downloads, file.Filename)));
            lock (requests) Assert.Equal(3, requests.Count(r => r.EndsWith("-> MainService/GetUpdateFile 200")));
        }

        [Fact]
        public void A_version_higher_only_in_its_revision_asks_nothing()
        {
            var requests = StartTests.LogRequests(Server);
            // Only the revision is higher, so no update is offered, although the update
            // information is still fetched.
            Data.Update.Version = "1.0.0.9";

            var screen = Boot();

            Assert.Contains("activity: MainActivity", screen);
            Assert.DoesNotContain("dialog:", screen);
            lock (requests) Assert.Contains(requests, r => r.EndsWith("-> MainService/GetUpdateInformation 200"));
        }

        [Fact]
        public void A_scanned_server_QR_code_becomes_the_saved_server_whose_test_answers_with_its_version()
        {
            Boot();
            // A second server, disposed at the end of the test, plays the one the QR code points
            // to.
            using var scanned = Srv.Server.Start();
            scanned.Data.ServerVersion = "3.1.0.0";
            var requests = StartTests.LogRequests(scanned);
            var url = $"http://127.0.0.1:{scanned.Port}/DPServices/";
            Run("start DeliveryOut");

            // The QR text is JSON with host, port, path and access key; the address offered is
            // built from those parts, as url above.
            var screen = Run("scan {\"HostName\":\"127.0.0.1\",\"Port\":\"" + scanned.Port + "\",\"Message\":\"DPServices/\",\"AccessKey\":\"demo\"} QRCode");
            Assert.Contains("dialog: AlertDialog \"Serverinställningar\" message=\"Spara ny serveradress?\\n" + url + "\"", screen);
            screen = Run("dialog positive");
            Assert.Contains("activity: GalbemexServerSettings", screen);
            // After the scan, the spinner holds two entries, the booted server and the scanned
            // one, and shows the scanned one.
            Assert.Contains($"addressesspinner = \"{url}\" (1/2)", screen);
            Assert.Contains($"toast: \"Anslutningen lyckades. Serverversion: 3.1.0.0\\n{url}OO4Svc\"", Run("tap testGalbemexServerBtn"));
            Assert.Contains("activity: MainActivity", Run("tap saveGalbemexServerBtn"));        // saved: Loading starts again
            Run("start DeliveryOut");
            Run("scan {\"HostName\":\"127.0.0.1\",\"Port\":\"" + scanned.Port + "\",\"Message\":\"DPServices/\",\"AccessKey\":\"demo\"} QRCode");
            Assert.Contains($"addressesspinner = \"{url}\" (1/2)", Run("dialog positive"));   // the same server again: no second entry
            Run("tap saveGalbemexServerBtn");

            var active = SQLiteController.GetActiveServer1();
            // The scanned server is now the active one, with its port and access key, and the next
            // line checks that no other entry is also active.
            Assert.Equal((url, "127.0.0.1", scanned.Port.ToString(), "demo"), (active.ServersFullAddress, active.ServerAddress, active.Port, active.AccessKey));
            Assert.Single(new SQLiteController().GetServers(), s => s.ActiveOne);
            lock (requests) Assert.Contains(requests, r => r.EndsWith("-> Logistik/GetLicenseFeatures 200"));   // Loading asked the scanned server
        }

        [Fact]
        public void OrderProduct_adds_the_entered_quantity_to_the_line_in_the_local_order_and_warns_when_more_than_ordered()
        {
            Boot();
            // Always makes OrderProduct show the ordered amount beside the delivered one, as the
            // Lev/(Best) label below checks.
            Globals.Instance.ServerGeneralSettings.ServerSettings.order_settings.DisplayOrderedAmount = TDisplayOrderedAmountModes.Always;
            // The line is passed as JSON in the start command; only PickedItems differs between
            // runs, as the list would hand it on.
            string Line(int picked) => "start OrderProduct currentProduct={\"OrderNo\":\"5001\",\"OrderLineNo\":1,\"ProductNo\":\"1001\",\"ProductName\":\"Skruv\"," +
                "\"QuantityOrdered\":10,\"QtyOrderedOriginal\":10,\"QtyDeliveredOriginal\":0,\"PickedItems\":" + picked + "}";
            // Reads the line back from the app's local SQLite database, not from the screen.
            OrderLineModel Saved() { using var db = SQLiteController.GetLogistikDbConn(); return db.Table<OrderLineModel>().Where(l => l.OrderNo == "5001").ToList().Single(); }

            var screen = Run(Line(0));
            Assert.Contains("qtyLabel \"Lev/(Best)\"", screen);
            Assert.Contains("qtyTxt \"0/(10) \"", screen);
            Run("type pickTxt 4");
            Assert.Contains("activity: MainActivity", Run("key pickTxt enter"));
            // 4 picked of 10 ordered leaves 6 to pick.
            Assert.Equal((4m, 6d), (Saved().PickedItems, Saved().QuantityLeftToPick));

            Assert.Contains("qtyPicked \"4\"", Run(Line(4)));                                  // the list hands on what the line has picked
            Run("type pickTxt 7");
            Assert.Contains("toast: \"Plockat är mer än beställt.\"", Run("tap saveBtn"));
            // The 7 entered is added to the 4 already picked: 11 of 10 leaves -1, and the line is
            // flagged as changed.
            Assert.Equal((11m, -1d, true), (Saved().PickedItems, Saved().QuantityLeftToPick, Saved().ChangesMade));
        }
    }
}
