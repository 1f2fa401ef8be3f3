extern alias server;
using System;
using System.Linq;
using Xunit;
using Srv = server::LogistikServer;

namespace Logistik.Tests
{
    /// <summary>Manual delivery in (DeliveryIn → DeliveryInProduct) and out (DeliveryOut → DeliveryOutProduct), with
    /// ManualInOutSettings, driven on the device against the services stand-in. Seed: projects P100 "Nybygge Solna",
    /// P200 "Renovering Kista"; profit centres 10 Stockholm, 20 Göteborg, 30 Malmö; 6001 (EAN 7312345060018) stock 200.</summary>
    public class DeliveryInOutTests : AppTest
    {
        /// <summary>
        /// Looks up a seeded article by number. Single throws unless exactly one matches.
        /// </summary>
        Srv.Article Art(string no) => Data.Articles.Single(a => a.ArticleNo == no);

        [Fact]
        public void A_delivery_in_of_a_scanned_GS1_code_raises_the_stock_with_the_chosen_date_project_and_profit_centre()
        {
            Boot();
            Run("start DeliveryIn");
            var screen = Run("scan 01073500538500193712 GS1_128");           // AI 37: 12 of 2001
            Assert.Contains("ArtNoDeliveryTextViewFalt \"2001\"", screen);
            Assert.Contains("ArtQuantityDeliveryTextViewFalt \"12\"", screen);
            // Opens the date picker, sets the date and confirms it, so the move's date is the
            // chosen one rather than today.
            Run("tap ArtDateDeliveryTextViewFalt");
            Run("dialog date 2026-03-02");
            Run("dialog positive");
            Run("select AddArticleProjectSpinner Nybygge Solna");
            // Malmö is profit centre 30, which is checked on the recorded move.
            Run("select ResehDeliveryTextViewFalt Malmö");
            Run("type ArtAccountDeliveryTextViewFalt 4010");
            Run("type ArtCommentDeliveryTextViewFalt Pall 3");

            screen = Run("tap SaveDeliveryArticleBtn");

            Assert.Contains("toast: \"Inleverans OK\"", screen);
            Assert.Contains("activity: DeliveryIn ", screen);
            // Article 2001 starts at 120, and the scanned quantity of 12 is added.
            Assert.Equal(120 + 12, Art("2001").Stock);
            // The newest move is the one this save created.
            var m = Data.Moves.Last();
            Assert.Equal(("Inleverans", "P100", "30", "4010", "Pall 3"), (m.Kind, m.Project, m.ProfitCentre, m.Account, m.Comment));
            Assert.Equal(new DateTime(2026, 3, 2), m.Date.Date);
        }

        [Fact]
        public void A_delivery_out_found_by_search_lowers_the_stock_and_its_history_can_be_deleted()
        {
            Boot();
            Run("start DeliveryOut");
            Run("tap btnSearchArticle");
            Run("select spinnerSearchArticle Artnr");
            Run("type myDialogText 6001");
            // Pressing enter in the search dialog runs the search, and the article number field is
            // filled with the hit.
            Assert.Contains("ArtNoEditText \"6001\"", Run("key myDialogText enter"));
            Run("type ArtQuantityEditText 5");
            Run("select SpinnerProject Renovering Kista");
            Run("select SpinnerPC Stockholm");

            var screen = Run("tap BtnSaveFromProjectMenu");

            Assert.Contains("toast: \"Lyckades att spara utleverans till Administration...\"", screen);
            // The saved delivery shows as the first row of the history list.
            Assert.Contains("[0] 6001 | 5 |", screen);
            Assert.Equal(195, Art("6001").Stock);
            var m = Data.Moves.Last();
            Assert.Equal(("Utleverans", "P200", "10"), (m.Kind, m.Project, m.ProfitCentre));
            // After confirming the delete dialog, the history list is empty.
            Run("menu menu_deleteHistory");
            Assert.Contains("listViewHistoryDelOut (0 rows)", Run("dialog positive"));
        }

        [Fact]
        public void An_empty_quantity_is_refused_in_and_out_with_each_screens_message()
        {
            Boot();
            Run("start DeliveryIn");
            Run("scan 7312345060018 EAN13");
            // Each screen has its own message for a missing quantity, and neither save goes
            // through.
            Assert.Contains("toast: \"Inget antal har angivits.\"", Run("tap SaveDeliveryArticleBtn"));
            Assert.Contains("\"Vill du lämna aktiviteten?\"", Run("back"));
            Assert.Contains("activity: DeliveryIn ", Run("dialog negative"));   // Lämna

            Run("start DeliveryOut");
            Run("scan 7312345060018 EAN13");
            Assert.Contains("toast: \"Antalsfältet är tomt...\"", Run("tap BtnSaveFromProjectMenu"));
            // Nothing reached the server: no move was recorded and 6001 still holds its seeded
            // 200.
            Assert.Empty(Data.Moves);
            Assert.Equal(200, Art("6001").Stock);
        }

        [Fact]
        public void The_next_delivery_starts_with_the_choices_the_settings_say_to_remember()
        {
            Boot();
            Run("start ManualInOutSettings");
            Run("check prefsInRemComment");                                  // in: remember the comment too
            Run("check prefsOutRemProject");                                 // out: forget the project
            Run("tap saveModesBtn");

            Run("start DeliveryIn");
            Run("tap btnDeliveryInSearchArticle");
            Run("select spinnerSearchArticle Benämning");
            Run("type myDialogText skruv");
            Run("tap btnDialogOk");
            Run("dialog item 1");                                            // 1004
            Run("type ArtQuantityDeliveryTextViewFalt 2");
            Run("select AddArticleProjectSpinner Renovering Kista");
            Run("select ResehDeliveryTextViewFalt Göteborg");
            Run("type ArtCommentDeliveryTextViewFalt Pall 3");
            Run("tap SaveDeliveryArticleBtn");
            // Scanning the next article shows which choices were kept from the previous save.
            var screen = Run("scan 7312345000014 EAN13");
            Assert.Contains("AddArticleProjectSpinner = \"Renovering Kista\"", screen);
            Assert.Contains("ResehDeliveryTextViewFalt = \"Göteborg\"", screen);
            Assert.Contains("ArtCommentDeliveryTextViewFalt \"Pall 3\"", screen);
            // The first save went through: article 1004 rose by the 2 delivered.
            Assert.Equal(302, Art("1004").Stock);

            Run("start DeliveryOut");
            Run("scan 7312345060018 EAN13");
            Run("type ArtQuantityEditText 1");
            Run("select SpinnerProject Renovering Kista");
            Run("select SpinnerPC Göteborg");
            Run("type ArtCommentEditText Pall 4");
            Run("tap BtnSaveFromProjectMenu");
            screen = Run("scan 7312345060018 EAN13");
            // For out, the project comes back empty, the profit centre is kept and the comment is
            // cleared.
            Assert.Contains("SpinnerProject = \"\"", screen);
            Assert.Contains("SpinnerPC = \"Göteborg\"", screen);
            Assert.Contains("ArtCommentEditText \"\"", screen);
        }
    }
}
