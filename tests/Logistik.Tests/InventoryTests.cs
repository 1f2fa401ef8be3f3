/*
 * Drives the inventory screens through device commands against a fresh test server, then checks
 * the server's data. Online, sending a count sets the article's stock at once. Offline, the stock
 * articles are first downloaded to the device and counts stay there; leaving Inventory then asks
 * to report them. Art reads the server side, so assertions check what the screens sent, not what
 * they show.
 */
extern alias server;
using System.Linq;
using Xunit;
using Srv = server::LogistikServer;

namespace Logistik.Tests
{
    /// <summary>Inventory count online and offline (Inventory → InventoryProduct, SettingsInventoryModes), driven on the
    /// device against the services stand-in. Seed: EAN 7312345000014 = 1001 (stock 500); 2002 is sold by weight
    /// (EAN 201234500000); GS1 GTIN 07350053850019 = 2001; 5001/5002 are no stock goods; 14 stock articles.</summary>
    public class InventoryTests : AppTest
    {
        /// <summary>
        /// Single throws if the seed lacks the number or holds it twice, so a changed seed fails
        /// here at once.
        /// </summary>
        Srv.Article Art(string no) => Data.Articles.Single(a => a.ArticleNo == no);

        /// <summary>
        /// Leaves the app on Inventory in offline mode and returns the screen shown after saving
        /// the mode, which is where the download of stock articles is reported.
        /// </summary>
        string Offline()
        {
            Boot();
            Run("start Inventory");
            Run("menu PreferencesMenuInventory");
            Run("check offlinemode_radio");
            return Run("tap savemodesBtn");
        }

        [Fact]
        public void An_online_count_of_a_scanned_article_becomes_its_stock_and_shows_in_the_history()
        {
            Boot();
            Run("start Inventory");
            Assert.Contains("artNumberText \"1001\"", Run("scan 7312345000014 EAN13"));
            Run("type quantityInvTxt 7");
            Assert.Contains("quantityInvTxt \"8\"", Run("scan 7312345000014 EAN13"));   // the same barcode adds one

            var screen = Run("tap btnSendInventoryToGalbemex");

            Assert.Contains("activity: Inventory ", screen);
            // The history row shows article, counted quantity and mode; the count of 8 replaces
            // the seeded stock of 500 instead of adding to it.
            Assert.Matches(@"\[0\] 1001 \| 8 \| .* \| Online", screen);
            Assert.Equal(8, Art("1001").Stock);
            Assert.Equal("Inventering", Data.Moves.Last().Kind);
        }

        [Fact]
        public void An_offline_count_is_kept_on_the_device_until_it_is_reported_on_leaving()
        {
            Assert.Contains("toast: \"Fick 14 artiklar från Administration\"", Offline());
            Run("set connected false");                                       // offline needs no network
            Assert.Contains("artNumberText \"1001\"", Run("scan 7312345000014 EAN13"));
            Run("set connected true");
            Run("type quantityInvTxt 12");
            Assert.Matches(@"\[0\] 1001 \| 12 \| .* \| Offline", Run("tap btnSendInventoryToGalbemex"));
            // Offline, the send only records the count on the device, so the server still holds
            // the seeded stock.
            Assert.Equal(500, Art("1001").Stock);

            // Leaving Inventory with unreported offline counts raises this dialog instead of
            // closing the screen.
            Assert.Contains("dialog: AlertDialog \"Offline inventerade artiklar\"", Run("back"));
            var screen = Run("dialog positive");                              // Återrapportera nu

            Assert.Contains("toast: \"Lyckades att återrapportera alla artiklar till Administration\"", screen);
            Assert.Equal(12, Art("1001").Stock);
            Assert.Contains("activity: MainActivity", Run("back"));           // nothing left to report
        }

        [Fact]
        public void The_offline_copy_holds_every_stock_article_and_no_other_until_it_is_erased()
        {
            // The download takes only stock articles: 14 of them, with 5001 and 5002 left out.
            Assert.Contains("offlineProdsNr \"14\"", Offline());
            Run("back");
            Run("start Inventory");                                           // no download this time
            Run("tap searcharticle");
            Run("select spinner Artnr");
            Run("type spinnerText 5001");
            var screen = Run("tap spinnerOk");
            // Offline, the search looks only in the downloaded copy, so a no stock article is not
            // found and gets this offline message.
            Assert.Contains("toast: \"Artikel hittas inte i databasen eller är inte markerad som lagervara i Administration\"", screen);
            Assert.DoesNotContain("ProgressDialog", screen);                  // the search's progress dialog is closed
            Run("tap searcharticle");
            Run("type spinnerText ");
            screen = Run("tap spinnerOk");                                    // every article number starts with ""

            Assert.Contains("dialog: AlertDialog \"Välj artikel att inventera\"", screen);
            Assert.Contains("ListView (14 rows)", screen);                   // all downloaded articles count as stock goods
            // No listed row may show 5001 or 5002.
            Assert.DoesNotMatch(@"\] 500[12] ", screen);
            Run("back");                                                      // cancel the choice: back on Inventory
            Run("menu EraseOfflineArticlesMenu");
            screen = Run("dialog positive");
            Assert.Contains("toast: \"Har raderat 14 artiklar\"", screen);
            // After the erase, the counter on the screen drops to zero.
            Assert.Contains("offlineProdsNr \"0\"", screen);
        }

        [Fact]
        public void Only_stock_articles_are_offered_and_the_chosen_one_is_counted()
        {
            Boot();
            Run("start Inventory");
            Run("tap searcharticle");
            Run("select spinner Artnr");
            Run("type spinnerText 5001");
            // Online, a search that matches only a no stock article gives a different message from
            // the offline search.
            Assert.Contains("toast: \"Ingen artikel hittades, är den markerad som lagervara?\"", Run("tap spinnerOk"));
            Run("tap searcharticle");
            Run("type spinnerText 1");
            var screen = Run("key spinnerText enter");                        // 1001-1004, 2001, 3001, 4001, 5001, 6001

            Assert.Contains("dialog: AlertDialog \"Välj artikel att inventera\"", screen);
            // Of the nine numbers listed above, 5001 is left out as no stock good, which leaves 8
            // rows with 6001 last at index 7.
            Assert.Contains("ListView (8 rows)", screen);
            Assert.DoesNotMatch(@"\] 5001 ", screen);
            Assert.Contains("[7] 6001 |", screen);
            Assert.Contains("artNumberText \"6001\"", Run("dialog item 7"));
            Run("type quantityInvTxt 150");
            Run("tap btnSendInventoryToGalbemex");
            // Only the chosen 6001 gets the count; 1001 keeps its seeded 500.
            Assert.Equal((150d, 500d), (Art("6001").Stock, Art("1001").Stock));
        }

        [Fact]
        public void Weight_and_GS1_codes_set_the_quantity_and_an_empty_quantity_is_not_saved()
        {
            Boot();
            Run("start Inventory");
            Assert.Contains("quantityInvTxt \"1,25\"", Run("scan 2012345012509 EAN13"));   // 1.250 kg of 2002
            Assert.Contains("quantityInvTxt \"2,00\"", Run("scan 2012345007505 EAN13"));   // plus 0.750 kg
            // An empty quantity must keep the user on InventoryProduct and record no move, as the
            // next two asserts check.
            Run("type quantityInvTxt ");
            Assert.Contains("activity: InventoryProduct", Run("tap btnSendInventoryToGalbemex"));
            Assert.Empty(Data.Moves);
            // The comma is the decimal separator the screen reads, so this is 2.00 kg.
            Run("type quantityInvTxt 2,00");
            Run("tap btnSendInventoryToGalbemex");
            Assert.Equal(2, Art("2002").Stock);

            Assert.Contains("quantityInvTxt \"12\"", Run("scan 01073500538500193712 GS1_128"));   // AI 37: 12 of 2001
            Assert.Contains("quantityInvTxt \"15\"", Run("scan 01073500538500193703 GS1_128"));   // plus 3
            Run("tap btnSendInventoryToGalbemex");
            // The count sent is the summed 15, which becomes the stock of 2001.
            Assert.Equal(15, Art("2001").Stock);
        }
    }
}
