/*
 * Runs goods receipt, new purchase orders and incoming delivery notes through device commands,
 * then checks the test server's bookings, delivery notes and stock. OpenPurchase sets the
 * back-order mode in the fetched settings and lists bookings by a search field. Receive reports a
 * quantity on one row of PurchaseDetails. Expected and Stock read the server's data directly, so
 * each assertion checks what the screens sent rather than what they show.
 */
using System.Linq;
using Xunit;

namespace Logistik.Tests
{
    /// <summary>Goods receipt (Purchase → PurchaseDetails), new purchase order and incoming delivery note
    /// (SearchSupliers → PurchaseCreateNew), driven on the device against the services stand-in.</summary>
    public class PurchaseTests : AppTest
    {
        /// <summary>
        /// QuantityExpected is what a booking row still waits for; receipts lower it, and rows left
        /// untouched keep it.
        /// </summary>
        double Expected(long booking, string article) =>
            Data.Bookings.Single(b => b.BookingNo == booking).Rows.Single(r => r.ArticleNo == article).QuantityExpected;

        double Stock(string article) => Data.Articles.Single(a => a.ArticleNo == article).Stock;

        /// <summary>Boots, sets the goods receipt's back-order mode and opens Purchase with the
        /// bookings found by search field <paramref name="field"/> (spinner position).</summary>
        string OpenPurchase(TDeliveryBackOrderModes mode, int field, string value)
        {
            Boot();
            // This must follow Boot, because Loading fetches these settings; after NewProcess,
            // ServerGeneralSettings is null until then.
            Globals.Instance.ServerGeneralSettings.ServerSettings.delivery_settings.BackOrderModes = mode;
            Run("start Purchase");
            // The spinner position picks the search field, so callers pass a position, not a field
            // name.
            Run("select searchSpinner " + field);
            Run("type searchValueTxt " + value);
            return Run("tap getPurchaseBtn");
        }

        /// <summary>On PurchaseDetails: taps the row of <paramref name="row"/> and reports the quantity.</summary>
        string Receive(int row, int qty)
        {
            // The row is the list index on PurchaseDetails, the same number the [n] prefix of a
            // row's text shows.
            Run("item dynPurchaseItems " + row);
            Run("type purchInfoPickQtyTxt " + qty);
            return Run("tap ReportBtn");
        }

        [Fact]
        public void Goods_receipt_of_two_purchase_orders_records_the_delivery_note_and_lowers_what_they_expect()
        {
            var screen = OpenPurchase(TDeliveryBackOrderModes.Ask, 2, "Verktyg");   // Levnamn
            Assert.Contains("purchaseListView (2 rows)", screen);
            Run("item purchaseListView 0");
            Run("item purchaseListView 1");
            screen = Run("tap nextBtn");
            // Two orders of one supplier are merged: both numbers show together, and a shared
            // article shows once with the summed expected quantity.
            Assert.Contains("bestnr \"7001,7002\"", screen);
            Assert.Contains("[2] 3002 | 0 | 15 | Batteri", screen);       // 10 on 7001 + 5 on 7002, one row

            Receive(2, 12);                                               // 3002 by tapping
            Run("scan 7312345010013 EAN13");                              // 3001 by scanning
            Run("scan 7312345010013 EAN13");                              // a scan on PurchaseProduct adds one
            Assert.Contains("[1] 3001 | 1 |", Run("tap ReportBtn"));
            Run("menu Search");                                           // 1002 is not on the orders
            Run("type searchView1 1002");
            Run("key searchView1 enter");
            Run("type quantityOrdered 40");
            // An article that is not on the orders is added as a new row with 40 delivered and 0
            // expected.
            Assert.Contains("[4] 1002 | 40 | 0", Run("tap saveQuantityBtn"));
            Run("tap deliveryNoteNrTxt");
            Run("type deliveryNoteNrTxt FS-100");
            // Rows are still short and the mode is Ask, so saving raises the question about the
            // rest.
            Assert.Contains("Hur ska resten hanteras?", Run("tap btnSaveLeveranstInfo"));
            // This choice keeps the rest as back orders, so the bookings keep expecting what was
            // not delivered.
            Run("check alwaysRestRadio");
            screen = Run("tap saveRestDialogBtn");

            var note = Assert.Single(Data.DeliveryNotes);
            Assert.Contains("toast: \"Fick följesedelsnr " + note.DocumentNo + "\"", screen);
            Assert.Contains("activity: Purchase ", screen);
            Assert.Equal(("FS-100", "20001"), (note.DeliveryNumber, note.SupplierNo));
            // Each stock is the seeded stock plus what was received: 12 of 3002, 1 of 3001 and 40
            // of 1002.
            Assert.Equal((37d, 13d, 840d), (Stock("3002"), Stock("3001"), Stock("1002")));
            // 12 of 3002 fill 7001's 10 first, 7002 gets 2 and keeps the rest 3; 3001 keeps 4 - 1.
            Assert.Equal((0d, 3d, 4d), (Expected(7001, "3002"), Expected(7002, "3002"), Expected(7001, "3001")));
            Assert.Equal((20d, 1000d), (Expected(7001, "3003"), Expected(7002, "1001")));   // untouched rows are not sent
            // An article received without an order carries no booking number.
            Assert.Null(note.Items.Single(i => i.ArticleNo == "1002").BookingNo);
        }

        [Fact]
        public void Back_order_modes_of_the_settings_decide_without_asking()
        {
            OpenPurchase(TDeliveryBackOrderModes.NoBackOrder, 1, "20003");           // Levnr
            Run("item purchaseListView 0");
            Run("tap nextBtn");
            Run("menu Search");                                                      // 4001: 5 of 20, found by search
            Run("type searchView1 4001");
            Run("key searchView1 enter");
            Run("type quantityOrdered 5");
            Run("tap saveQuantityBtn");
            Run("type deliveryNoteNrTxt A");
            Assert.Contains("Fick följesedelsnr", Run("tap btnSaveLeveranstInfo"));
            // With NoBackOrder, the partly received 4001 expects nothing more, while 4002, which
            // was not received, keeps its 50.
            Assert.Equal((0d, 50d), (Expected(7004, "4001"), Expected(7004, "4002")));

            // The mode is read when saving, so changing it between receipts takes effect without a
            // new Boot.
            Globals.Instance.ServerGeneralSettings.ServerSettings.delivery_settings.BackOrderModes = TDeliveryBackOrderModes.AlwaysBackOrder;
            Run("select searchSpinner 3");                                           // Levordernr
            Run("type searchValueTxt LN-981");
            // Enter in the search field runs the search just as the button does.
            Assert.Contains("(1 rows)", Run("key searchValueTxt enter"));
            Run("item purchaseListView 0");
            Run("tap nextBtn");
            Receive(0, 4);                                                           // 2001: 4 of 24
            Assert.Contains("Fick följesedelsnr", Run("tap btnSaveLeveranstInfo"));
            // AlwaysBackOrder keeps the rest without asking: 24 - 4 = 20 is still expected.
            Assert.Equal(20d, Expected(7003, "2001"));
            Assert.Equal(2, Data.DeliveryNotes.Count);
        }

        [Fact]
        public void Orders_of_two_suppliers_are_refused_and_none_asks_for_a_choice()
        {
            Boot();
            Assert.Contains("purchaseListView (4 rows)", Run("start Purchase"));
            // Next with nothing chosen only shows a toast and stays.
            Assert.Contains("toast: \"Välj beställning först\"", Run("tap nextBtn"));
            Run("item purchaseListView 0");                                          // 7001, 20001
            Run("item purchaseListView 2");                                          // 7003, 20002
            var screen = Run("tap nextBtn");
            Assert.Contains("toast: \"Du kan välja beställningar från endast en leverantör\"", screen);
            Assert.Contains("activity: Purchase ", screen);
        }

        [Fact]
        public void New_purchase_order_is_created_for_the_supplier_with_scanned_and_searched_articles()
        {
            Boot();
            Run("start SearchSupliers CreateType=NewPurchase");
            Run("select searchSupplierSpinner 1");
            Run("type searchSupplierTxt Verktyg");
            Assert.Contains("[0] Verktygsgrossisten AB - 20001", Run("tap searchSupplierBtn"));
            Run("item supplierListView 0");
            // Saving before any article is added is refused.
            Assert.Contains("toast: \"Lägg till artiklar först\"", Run("tap savePurchaseBtn"));
            Run("scan 7312345010013 EAN13");                                         // 3001
            Run("type purchInfoPickQtyTxt 4");
            Run("tap ReportBtn");
            Run("menu searchArticleMenu");
            Run("type searchView1 3003");
            Run("key searchView1 enter");
            Run("type quantityOrdered 6");
            Run("tap saveQuantityBtn");
            // Counting before and after proves that exactly one booking was created.
            var before = Data.Bookings.Count;
            var screen = Run("tap savePurchaseBtn");

            var booking = Data.Bookings.Last();
            Assert.Equal(before + 1, Data.Bookings.Count);
            Assert.Contains("toast: \"Skapat beställning med nr: " + booking.BookingNo + "\"", screen);
            Assert.Equal("20001", booking.SupplierNo);
            // The rows keep the order they were added in, with the quantity typed after the scan
            // and the one typed after the search.
            Assert.Equal(new[] { ("3001", 4d), ("3003", 6d) }, booking.Rows.Select(r => (r.ArticleNo, r.QuantityOrdered)));
        }

        [Fact]
        public void Incoming_delivery_note_without_purchase_order_raises_stock()
        {
            Boot();
            // DispatchNote makes the same supplier search lead to an incoming delivery note
            // instead of a purchase order.
            Run("start SearchSupliers CreateType=DispatchNote");
            Run("select searchSupplierSpinner 0");
            Run("type searchSupplierTxt 20003");
            Run("key searchSupplierTxt enter");
            Run("item supplierListView 0");
            Run("scan 7312345020029 EAN13");                                         // 4002
            Run("type purchInfoPickQtyTxt 10");
            Run("tap ReportBtn");
            Run("type DeliveryNoteNr FB-55");
            var screen = Run("tap savePurchaseBtn");

            var note = Assert.Single(Data.DeliveryNotes);
            Assert.Contains("toast: \"Fick följesedelsnr " + note.DocumentNo + "\"", screen);
            Assert.Equal(("FB-55", "20003"), (note.DeliveryNumber, note.SupplierNo));
            var item = Assert.Single(note.Items);
            Assert.Equal(("4002", 10d, (long?)null), (item.ArticleNo, item.QuantityDelivered, item.BookingNo));
            Assert.Equal(160d, Stock("4002"));
            // The note raises the stock of 4002 by 10, but since it is tied to no booking, 7004
            // still expects 50.
            Assert.Equal(50d, Expected(7004, "4002"));
        }

        [Fact]
        public void Purchase_menu_opens_the_supplier_search_for_each_kind()
        {
            Boot();
            Run("start PurchaseMainView");
            // The activity title shows which kind the supplier search was opened for.
            Assert.Contains("activity: SearchSupliers \"Ny beställning\"", Run("tap Purchase_Main_CreateBtn"));
            Run("back");
            Assert.Contains("activity: SearchSupliers \"Inkommande följesedel\"", Run("tap Purchase_Main_CreateDispatchBtn"));
        }
    }
}
