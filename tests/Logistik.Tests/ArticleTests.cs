/*
 * Each test boots the app on the AppTest device, drives it with text commands through Run (start,
 * type, key, scan, tap, select, menu, dialog) and checks the screen text Run returns. It then
 * reads the services' seeded data through Data to confirm what was really stored. The extern alias
 * reaches the server assembly, so its Article type can be read as Srv.Article. Info is the shared
 * route to the ArticleInformation screen.
 */
extern alias server;
using System.Linq;
using Xunit;
using Srv = server::LogistikServer;

namespace Logistik.Tests
{
    /// <summary>Placing an article (articleChangeStockPlace), article information (ArticleInformation), barcode change and
    /// label printing, driven on the device against the services stand-in. Seed: EAN 7312345000014 = 1001 (stock place
    /// A0101); 6001 and 6002 match "600", 6002 has no barcode; GS1 GTIN 07350053850019 = 2001; weight code 2012345012509
    /// → 2002; label templates ART50, HYLL; a barcode used by another article is refused.</summary>
    public class ArticleTests : AppTest
    {
        /// <summary>
        /// Single throws when no article or more than one has the number, so a wrong number in a
        /// test fails at once rather than passing on a default.
        /// </summary>
        Srv.Article Art(string no) => Data.Articles.Single(a => a.ArticleNo == no);

        /// <summary>
        /// Opens ArticleInformation the way a user does: the main menu's article search, the number
        /// typed into the spinner's text field, then Enter. It returns the screen after Enter, so
        /// callers can check either the article shown or the not-found toast.
        /// </summary>
        string Info(string articleNo)
        {
            Boot();
            Run("menu search_article");
            Run("type spinnerText " + articleNo);
            return Run("key spinnerText enter");
        }

        [Fact]
        public void Placing_an_article_found_by_search_saves_its_scanned_barcode_and_stock_place()
        {
            Boot();
            Run("start articleChangeStockPlace");
            Run("type action_search 600");
            Assert.Contains("[1] 6002 | Skyddsglasögon klara", Run("key action_search enter"));   // several hits: a choice
            // Choosing 6002, which has no barcode, leaves the barcode field empty and focused,
            // ready for a scan.
            Assert.Contains("articleSearch \"\" hint=\"Streckkod\" [focused]", Run("dialog item 1"));
            // A scan into the barcode field moves the focus to the stock-place field, which shows
            // the article's current place.
            Assert.Contains("barcodeTxt \"E0102\" [focused]", Run("scan 7312345099995"));

            // Scanning a stock place into the focused field saves both values and returns the
            // screen to its first prompt.
            var screen = Run("scan F0202");

            Assert.Contains("toast: \"Lyckades att spara ändringar i Galbemex\"", screen);
            Assert.Contains("infoTxt \"Skanna för att hitta artikeln\"", screen);
            // The services' data, not just the screen, must hold both the new place and the
            // scanned barcode.
            Assert.Equal("F0202", Art("6002").StockPlace);
            Assert.Equal("7312345099995", Art("6002").Barcode);
        }

        [Fact]
        public void A_scan_on_the_main_menu_shows_the_article_for_plain_gs1_and_weight_codes()
        {
            Boot();
            Assert.Contains("txtDetailsProd \"1001\"", Run("scan 7312345000014 EAN13"));
            Run("back");
            // The GS1 string is AI 01 with GTIN 07350053850019 followed by AI 10 with batch
            // ABC123; only the GTIN decides the article.
            Assert.Contains("txtDetailsProd \"2001\"", Run("scan 010735005385001910ABC123 GS1_128"));
            Run("back");
            Assert.Contains("txtDetailsProd \"1001\"", Run("scan 7312345000014 128"));   // a Code 128 that is no GS1: a plain search
            Run("back");

            // An in-store weight code: prefix 20, article digits 12345, value 01250 grams (1.25
            // kg), check digit 9.
            var screen = Run("scan 2012345012509 EAN13");

            Assert.Contains("activity: ArticleInformation ", screen);
            Assert.Contains("txtDetailsProdName \"Prästost lagrad\"", screen);
            Assert.Contains("txtDetailsPlacering \"K0101\"", screen);
            Assert.Contains("txtDetailsObjektInfo \"kg\"", screen);
            // The barcode shown is the article's own, "20" + 12345 + "00000", without the scanned
            // weight.
            Assert.Contains("txtDetailsBarcode \"201234500000\"", screen);
            Assert.Contains("txtCount \"40,5 / ", screen);
        }

        [Fact]
        public void A_new_barcode_from_article_information_is_saved_and_shown()
        {
            Info("6002");
            // The new-barcode dialog shows the current barcode, which is empty for 6002.
            Assert.Contains("dialog: AlertDialog \"Nuvarande streckkod: \"", Run("menu action_new_barcode"));
            // A scan while the dialog is open only fills its edit field; positive then saves it.
            Assert.Contains("EditText \"7312345099995\"", Run("scan 7312345099995"));

            var screen = Run("dialog positive");

            Assert.Contains("toast: \"Lyckades att spara ny streckkod\"", screen);
            Assert.Contains("txtDetailsBarcode \"7312345099995\"", screen);
            Assert.Equal("7312345099995", Art("6002").Barcode);
        }

        [Fact]
        public void A_label_prints_with_the_chosen_template_and_copies()
        {
            Info("1001");
            // Two increases and one decrease leave 2, the copy count the print job must carry.
            Run("tap btnCountIncrease");
            Run("tap btnCountIncrease");
            Assert.Contains("lblCount \"2\"", Run("tap btnCountDecrease"));
            // Spinner item 1 is the shelf-edge template, which the print job names HYLL.
            Assert.Contains("templateSpinner = \"Hyllkantsetikett\"", Run("select templateSpinner 1"));

            Assert.Contains("toast: \"Etikett utskriven.\"", Run("tap btnPrint"));
            // Exactly one print job must have reached the services.
            var job = Data.Printed.Single();
            Assert.Equal(("Etikett", "1001", "HYLL", 2), (job.Kind, job.Reference, job.Template, job.Copies));
        }

        [Fact]
        public void A_stock_place_longer_than_six_characters_is_refused_typed_or_scanned()
        {
            Boot();
            Run("start articleChangeStockPlace");
            Run("scan 7312345000014");
            // Seven characters is one more than the stock-place field allows, so Enter is refused
            // with a dialog.
            Run("type barcodeTxt ABCDEFG");
            Assert.Contains("TextView \"Fältet är bara 6 tecken långt\"", Run("key barcodeTxt enter"));
            Run("dialog positive");

            // The same value arriving by scan is refused as well, with the wording of the scan
            // path.
            var screen = Run("scan ABCDEFG");

            Assert.Contains("TextView \"Fältet i är bara 6 tecken långt\"", screen);
            // Neither path saved anything: there is no success toast and the seeded place is
            // unchanged.
            Assert.DoesNotContain(Device.Toasts, t => t.StartsWith("Lyckades"));
            Assert.Equal("A0101", Art("1001").StockPlace);
        }

        [Fact]
        public void An_existing_barcode_is_overwritten_only_after_yes()
        {
            Boot();
            Run("start articleChangeStockPlace");
            Run("scan 7312345000014");
            // 1001 already has a barcode, so a scan into its barcode field asks before replacing
            // it.
            Run("tap articleSearch");
            Assert.Contains("message=\"Skriv över befintlig streckkod?\"", Run("scan 7312345099995"));
            // No keeps the old barcode and leaves the focus in the field.
            Assert.Contains("articleSearch \"7312345000014\" [focused]", Run("dialog negative"));
            // A second scan asks again; yes puts the new barcode into the field.
            Run("scan 7312345099995");
            Assert.Contains("articleSearch \"7312345099995\"", Run("dialog positive"));

            Run("scan A0109");

            // Both values are checked only after the stock-place scan that saves the screen.
            Assert.Equal(("7312345099995", "A0109"), (Art("1001").Barcode, Art("1001").StockPlace));
        }

        [Fact]
        public void A_barcode_used_by_another_article_is_refused_on_both_screens()
        {
            // 7312345000014 already belongs to 1001, so setting it on 6002 is refused.
            Info("6002");
            Run("menu action_new_barcode");
            Run("scan 7312345000014");
            var screen = Run("dialog positive");
            Assert.Contains("toast: \"Misslyckades att uppdatera streckkoden\"", screen);
            Assert.DoesNotContain("txtDetailsBarcode \"7312345000014\"", screen);

            // The same barcode on the stock-place screen fails only when the stock place is
            // scanned, and neither the barcode nor the place E0102 is stored.
            Run("start articleChangeStockPlace");
            Run("type action_search 6002");
            Run("key action_search enter");
            Run("scan 7312345000014");
            screen = Run("scan F0202");

            Assert.Contains("TextView \"Något gick fel\"", screen);
            Assert.True(string.IsNullOrEmpty(Art("6002").Barcode));
            Assert.Equal("E0102", Art("6002").StockPlace);
        }

        [Fact]
        public void The_barcode_cannot_be_changed_from_OrderOnline()
        {
            Boot();
            // OrderOnline's own article search, a separate path to the article information screen.
            Run("start OrderEntryMainView");
            Run("tap order_entry__main_button__search_article");
            Run("type articlesearchtxt 1001");
            Assert.Contains("txtDetailsProd \"1001\"", Run("tap orderentryspinnerButdialogok"));

            // From OrderOnline, the new-barcode menu item shows only a toast and opens no dialog.
            var screen = Run("menu action_new_barcode");

            Assert.Contains("toast: \"Det går inte att ändra streckkoden från OrderOnline modulen, använd Logistik\"", screen);
            Assert.DoesNotContain("dialog:", screen);
        }

        [Fact]
        public void An_unknown_article_gives_the_screens_message()
        {
            // The toast text is matched exactly, double space included; after it the app is back
            // on the main menu.
            Assert.Contains("toast: \"Fann ingen artikel med nr  9999\"", Info("9999"));
            Assert.Contains("activity: MainActivity ", Device.Screen());

            Run("start articleChangeStockPlace");
            // No seeded article has this barcode, so the stock-place screen shows its own
            // not-found toast.
            Assert.Contains("toast: \"Fann ingen artikel med streckod 7300000000000\"", Run("scan 7300000000000"));
        }
    }
}
