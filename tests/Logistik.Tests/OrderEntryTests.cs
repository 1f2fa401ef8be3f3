/*
 * Drives the OrderOnline order-entry screens on the device through Run commands and checks each
 * result in two places: the screen text that Run returns and the server's Data (orders, customers,
 * printouts). Each test starts with Open, which can tick settings first. Helpers then chain the
 * command sequences a user would tap to start, fill, load or park orders. Created finds the order
 * a test just saved as the newest one above the seed numbers. Tests that dispose Server check how
 * the screens behave once the ERP stops answering.
 */
extern alias server;
using System.Linq;
using Xunit;
using Srv = server::LogistikServer;

namespace Logistik.Tests
{
    /// <summary>OrderOnline order entry (OrderEntryMainView and its screens), driven on the device against the services
    /// stand-in. Seed: customers 10001–10004; 5102 open without parcels, 5106 picked with one parcel, 5108 delivered.</summary>
    public class OrderEntryTests : AppTest
    {
        /// <summary>
        /// Single throws unless exactly one row carries the article, so every use of Row also
        /// asserts that the article was neither left out nor split over several rows.
        /// </summary>
        Srv.OrderRow Row(Srv.Order o, string article) => o.Rows.Single(r => r.ArticleNo == article);

        /// <summary>The order the stand-in created last (seed orders end at 5108).</summary>
        Srv.Order Created() => Data.Orders.Single(o => o.OrderNo == Data.Orders.Max(x => x.OrderNo) && o.OrderNo > 5108);

        /// <summary>
        /// Each argument is a checkbox id on OrderEntrySettings. They are ticked and saved before
        /// the main view opens, and with no arguments the settings screen is skipped entirely.
        /// </summary>
        void Open(params string[] settings)
        {
            Boot();
            if (settings.Length > 0)
            {
                Run("start OrderEntrySettings");
                foreach (var s in settings) Run("check " + s);
                Run("tap SaveBtn");
            }
            Run("start OrderEntryMainView");
        }

        /// <summary>Ny order: the customer found by the start of its name opens the order screen.</summary>
        string NewOrder(string customer)
        {
            // Typing the start of a name and pressing enter opens the order screen for that
            // customer straight away. Callers read the returned text to check the customer name
            // field.
            Run("tap order_entry__main_button__new_order");
            Run("type searchView1 " + customer);
            return Run("key searchView1 enter");
        }

        /// <summary>Searches an article by a unique part of its name and sets quantity and discount in OrderEntryArticleInfoQuantity.</summary>
        string AddWithDiscount(string name, string quantity, int discountType, string discount)
        {
            // The assert makes sure the article screen was reached before the price editor is
            // used. The quantity is typed last and committed with enter, so the returned text
            // shows the order list with the new row and its sum.
            Run("menu action_searchArticle");
            Run("type mySearchView " + name);
            Assert.Contains("activity: OrderEntryArticleInfoQuantity", Run("key mySearchView enter"));
            Run("tap EditPricesBtn");
            // discountType is a spinner position, not the stored code. The tests pin position 1 to
            // DiscountType 0 (percent), position 2 to 1 (amount off the row) and position 3 to 3
            // (new price).
            Run("select spinnerDiscount " + discountType);
            Run("type artDiscountTxt " + discount);
            Run("type artQuantityOrderedTxt " + quantity);
            return Run("key artQuantityOrderedTxt enter");
        }

        /// <summary>
        /// Searches by order number and opens the first hit. It returns the loaded order's screen
        /// with its article rows.
        /// </summary>
        string LoadOrder(string no)
        {
            Run("tap order_entry__main_button__load_order");
            Run("type orderSearchValueTxt " + no);
            Run("tap SearchOrderBtn");
            return Run("item ListViewListOrders 0");
        }

        /// <summary>
        /// Covers a full new order: scanned, searched, multi-selected and discounted rows plus a
        /// text row, then header, contact and print choices, the save, and the delivery screen that
        /// okBtn opens because Open ticked OpenDeliveryModuleSettingChk.
        /// </summary>
        [Fact]
        public void A_new_order_with_scanned_searched_and_discounted_articles_a_text_row_head_contacts_and_prints_is_created_and_opens_its_delivery()
        {
            Open("OpenDeliveryModuleSettingChk");
            Assert.Contains("TxtVw_Order_CustomerName \"Delta Livs\"", NewOrder("Delta"));
            Run("scan 7312345000014 EAN13");                                       // 1001 x1
            // Worked sum: 4 × 3,90 = 15,60, and 15,60 less 10 % gives the 14,04 shown.
            Assert.Contains("1004 | Antal: | 4,0 | Summa | 14,04", AddWithDiscount("M8x30", "4", 1, "10"));   // 3,90 less 10 %
            Run("menu action_searchArticle");
            Run("type mySearchView M6");
            Run("key mySearchView enter");                                         // 1001, 1002, 1003
            Run("menu select_item");                                               // Välj flera
            // Boxes #1 and #2 are 1002 and 1003 of the three M6 hits. Box #0 is 1001, which is
            // left unchecked because the scan already put it on the order.
            Run("check OrderEntryarticleActionCheckBox#1");
            Run("check OrderEntryarticleActionCheckBox#2");
            Run("menu select_item");                                               // Spara
            Run("menu action_instertTextRow");
            Run("type TxtTw_OrderEntry_orderline_textRow Leverera före lunch");
            // Five rows: 1001, 1004, 1002, 1003 and the text row, in the order they were added,
            // which the saved order keeps.
            Assert.Contains("listview_OrderEntryOrders (5 rows)", Run("tap orderline_lwc_save"));
            Run("tap backToCustomerBtn");                                          // Orderhuvud
            // Spinner position 3 is the POST entry. Only its code part reaches the order, so
            // WayOfDelivery becomes "POST".
            Assert.Contains("deliveryWay = \"POST | Post\"", Run("select deliveryWay 3"));
            Run("type OurReference Anna");
            Run("type YourOrderNr PO-77");
            Run("tap OrderEntryOrderHeadinfoSaveButton");
            Run("tap addNewCustomerBtn");                                          // Kontakter
            Run("type emailOrderContacts inkop@delta.example");
            // Ticking this makes the save also write the contact e-mail to customer 10004. The
            // second message on the screen and the customer's EmailAddress confirm it.
            Run("check updateCustomerToGalbemexChk");
            Run("tap okBtnContacts");
            Run("tap backToArticelInfoBtn");                                       // Utskrift
            Run("type orderKannandeEmailAddress inkop@delta.example");
            Run("check foljesedelPrinterChk");
            Run("tap OkPrintingBtn");

            // One tap saves the order, updates the customer and hands both printouts to the
            // server.
            var screen = Run("tap btn_orderEntry_SaveOrder_xlView");

            var order = Created();
            Assert.Contains($"\"Skapade order {order.OrderNo}\"", screen);
            Assert.Contains("\"Kund 10004 - Kund 10004 uppdaterad\"", screen);
            Assert.Equal(("10004", "PO-77", "Anna", "POST"), (order.CustomerNo, order.YourOrderNo, order.OurReference, order.WayOfDelivery));
            // The text row carries no article number, hence the null at the end.
            Assert.Equal(new[] { "1001", "1004", "1002", "1003", null }, order.Rows.Select(r => r.ArticleNo));
            Assert.Equal((4d, 10d, 0), (Row(order, "1004").QuantityOrdered, Row(order, "1004").Discount, Row(order, "1004").DiscountType));
            Assert.Equal("Leverera före lunch", order.Rows.Single(r => r.IsTextRow).Text);
            Assert.Equal("inkop@delta.example", Data.Customers.Single(c => c.Nr == "10004").EmailAddress);
            // Exactly one acknowledgement is recorded, e-mailed to the typed address and referring
            // to the new order number. The packing slip is printed rather than e-mailed.
            var ack = Assert.Single(Data.Printed, p => p.Kind == "Ordererkännande");
            Assert.Equal((order.OrderNo.ToString(), "inkop@delta.example", true), (ack.Reference, ack.MailTo, ack.Emailed));
            Assert.Contains(Data.Printed, p => p.Kind == "Följesedel" && p.Printed && p.Reference == order.OrderNo.ToString());

            screen = Run("tap okBtn");
            Assert.Contains("activity: DeliverySignatureOrderDetails", screen);
            Assert.Contains($"orderNrTxt \"{order.OrderNo}\"", screen);
        }

        [Fact]
        public void Saving_an_order_whose_lines_have_no_quantity_is_refused()
        {
            Open();
            Run("tap order_entry__main_button__new_order");
            // Enter on an empty search lists every customer with its name, and position 2 is
            // customer 10003.
            Assert.Contains("[2] 10003 - Gamma Måleri AB", Run("key searchView1 enter"));   // every customer, named
            Assert.Contains("TxtVw_Order_CustomerName \"Gamma Måleri AB\"", Run("item orderentry_searchcustomer_listview 2"));
            Run("menu action_instertTextRow");
            Run("type TxtTw_OrderEntry_orderline_textRow Bara text");
            Run("tap orderline_lwc_save");

            // An order holding only a text row has no quantities, so the save is refused with this
            // toast.
            Assert.Contains("toast: \"Välj antal för artiklar innan du väljer att spara ordern\"", Run("tap btn_orderEntry_SaveOrder_xlView"));
            // No order above the seed's 5108 exists, so nothing reached the server.
            Assert.Equal(5108, Data.Orders.Max(o => o.OrderNo));
        }

        [Fact]
        public void An_amount_discount_and_a_new_price_reach_the_order_as_the_article_screen_sets_them()
        {
            Open();
            NewOrder("Gamma");
            Assert.Contains("4001 | Antal: | 2,0 | Summa | 1773,0", AddWithDiscount("Väggfärg", "2", 2, "25"));   // 2 x 899, less 25 kr on the row
            Assert.Contains("4002 | Antal: | 3,0 | Summa | 150,0", AddWithDiscount("Pensel", "3", 3, "50"));     // new price 50

            Run("tap btn_orderEntry_SaveOrder_xlView");

            var order = Created();
            // The amount discount leaves the list price 899 on the row and stores 25 as Discount
            // with type 1. The new price replaces Price with 50 and leaves Discount 0 with type 3.
            Assert.Equal((2d, 899d, 25d, 1), (Row(order, "4001").QuantityOrdered, Row(order, "4001").Price, Row(order, "4001").Discount, Row(order, "4001").DiscountType));
            Assert.Equal((3d, 50d, 0d, 3), (Row(order, "4002").QuantityOrdered, Row(order, "4002").Price, Row(order, "4002").Discount, Row(order, "4002").DiscountType));
        }

        [Fact]
        public void A_grouped_order_takes_quantities_from_the_groups_of_the_stand_in()
        {
            // With GroupedOrderRadioBtn ticked, choosing a customer opens the grouped-articles
            // screen instead of the ordinary order screen.
            Open("GroupedOrderRadioBtn");
            var screen = NewOrder("Bygg");
            Assert.Contains("activity: OrderEntryCreateOrderGroupedArticles", screen);
            Assert.Contains("GroupedArticlesGridView (6 rows)", screen);
            Assert.Contains("groupedArticlesListView (4 rows)", Run("item GroupedArticlesGridView 0"));   // FAST
            // Art_qty_add#n adds one to article n of the group shown, and the indexes restart at 0
            // in each group.
            Run("tap Art_qty_add#0");
            Run("tap Art_qty_add#0");                                              // 1001 x2
            Run("tap Art_qty_add#1");                                              // 1002 x1
            Run("type Art_qty#2 3");                                               // 1003 x3, typed
            Assert.Contains("[0] Kaffe mellanrost 500 g", Run("item GroupedArticlesGridView 1"));   // LIVS
            Run("tap Art_qty_add#0");                                              // 2001 x1

            screen = Run("tap SaveOrderBtn");

            var order = Created();
            Assert.Contains($"\"Skapade order {order.OrderNo}\"", screen);
            Assert.Equal("10001", order.CustomerNo);
            // The rows follow the order in which quantities were entered, across both groups, and
            // they belong to customer 10001.
            Assert.Equal(new[] { ("1001", 2d), ("1002", 1d), ("1003", 3d), ("2001", 1d) }, order.Rows.Select(r => (r.ArticleNo, r.QuantityOrdered)));
        }

        [Fact]
        public void A_parked_order_is_continued_and_saved_and_delete_all_clears_the_other()
        {
            Open();
            NewOrder("Gamma");
            Run("scan 7312345020029 EAN13");                                       // 4002 x1
            // Back on an unsaved order opens a dialog whose neutral choice parks the order. The
            // two rows found later in the saved list confirm this.
            Run("back");
            Run("dialog neutral");                                                 // Lämna order
            Run("back");
            NewOrder("Delta");
            Run("back");
            Run("dialog neutral");
            Run("back");

            var screen = Run("tap order_entry__main_button__search_saved_order");
            Assert.Contains("SavedOrdersListOrderEntry_lv (2 rows)", screen);
            Assert.Contains("[1] Gamma Måleri AB", screen);
            // Opening the parked order restores its scanned row with quantity 1. The next scan
            // raises that row to 2 rather than adding a second one, which the Single in Row
            // checks.
            Assert.Contains("[0] Pensel 50 mm", Run("item SavedOrdersListOrderEntry_lv 1"));
            Run("scan 7312345020029 EAN13");                                       // 4002 x2
            screen = Run("tap btn_orderEntry_SaveOrder_xlView");
            var order = Created();
            Assert.Contains($"\"Skapade order {order.OrderNo}\"", screen);
            Assert.Equal(("10003", 2d), (order.CustomerNo, Row(order, "4002").QuantityOrdered));

            // After the save, okBtn returns to the saved list, which no longer holds the order
            // just sent.
            screen = Run("tap okBtn");
            Assert.Contains("SavedOrdersListOrderEntry_lv (1 rows)", screen);
            Assert.Contains("[0] Delta Livs", screen);
            Server.Dispose();                                                      // the ERP is out of reach
            // With the server gone, opening the remaining parked order keeps the list on screen
            // and shows no progress dialog.
            screen = Run("item SavedOrdersListOrderEntry_lv 0");
            Assert.Contains("activity: SavedOrdersListOrderEntry ", screen);
            Assert.DoesNotContain("ProgressDialog", screen);
            // Delete all only clears after the positive answer. The list is then empty and a toast
            // says so.
            Run("tap SavedOrdersListOrderEntry_BtnDeleteAll");
            screen = Run("dialog positive");                                       // Ja
            Assert.Contains("SavedOrdersListOrderEntry_lv (0 rows)", screen);
            Assert.Contains("toast: \"Det finns inga sparade order\"", screen);
        }

        [Fact]
        public void A_loaded_order_shows_its_parcels_and_head_and_a_line_changed_before_another_is_tapped_is_updated_in_the_erp()
        {
            Open();
            Assert.Contains("[0] Kaffe mellanrost 500 g | Artnr: | 2001 | Antal: | 4,0", LoadOrder("5106"));
            var screen = Run("menu kolligoodsmenu");
            Assert.Contains("activity: OrderEntryKolli", screen);
            Assert.Contains("Kolli 1: 4,0 2001 Kaffe mellanrost 500 g", screen);
            Run("back");
            // The quantity typed in row 0 is kept when row 1 is tapped, and btnUpdateOrder later
            // sends it to the ERP as 6.
            Run("item listViewarticles 0");
            Run("type article_Qty 6");
            Run("item listViewarticles 1");
            // The header shows the stored references and delivery way. Saving it unchanged must
            // leave them as they are in the ERP.
            screen = Run("tap btnSearchCustomerInfo");                             // Orderhuvud
            Assert.Contains("YourReference \"Beata Beta\"", screen);
            Assert.Contains("OurReference \"Anna Svensson\"", screen);
            Assert.Contains("deliveryWay = \"EXP | Express\"", screen);
            Run("tap OrderEntryOrderHeadinfoSaveButton");

            screen = Run("tap btnUpdateOrder");

            Assert.Contains("\"Order 5106 är uppdaterad \"", screen);
            var order = Data.Orders.Single(o => o.OrderNo == 5106);
            Assert.Equal(6d, Row(order, "2001").QuantityOrdered);
            Assert.Equal(("Beata Beta", "Anna Svensson", "EXP"), (order.YourReference, order.OurReference, order.WayOfDelivery));

            Server.Dispose();                                                      // the ERP is out of reach
            // With the server disposed, a scan on the loaded order only raises the search-failed
            // toast and the screen stays on the order.
            screen = Run("scan 7312345000014 EAN13");
            Assert.Contains("activity: OrderEntryLoadOrderDetail", screen);
            Assert.Contains("toast: \"Kunde inte söka artikel", screen);
        }

        [Fact]
        public void An_order_screen_whose_order_cannot_be_made_closes_in_landscape_too()
        {
            Open();
            Run("rotate");                                                         // landscape
            // The finally turns the device back, so later tests start in the first orientation
            // even when an assertion fails.
            try
            {
                // An order id that cannot be read makes the order screen close back to the main
                // view with a toast, here checked in landscape.
                var screen = Run("start OrderEntryLoadOrderDetail INPUT_ORDERENTRY_ORDER=x");
                Assert.StartsWith("activity: OrderEntryMainView", screen);
                Assert.Contains("toast: \"No order was loaded for id0\"", screen);
            }
            finally { Run("rotate"); }
        }

        [Fact]
        public void An_order_without_parcels_says_so_and_a_delivered_order_is_not_updated()
        {
            Open();
            LoadOrder("5102");
            // Order 5102 has no parcels, so the parcel menu only shows a toast.
            Assert.Contains("toast: \"Det finns ingen kolli för order5102\"", Run("menu kolligoodsmenu"));
            Run("back");
            Run("dialog negative");                                                // Lämna order: back at the search
            Run("type orderSearchValueTxt 5108");
            // 5108 is delivered, so the search ticks searchOrderDeliveredChk to include it.
            Run("check searchOrderDeliveredChk");
            Run("tap SearchOrderBtn");
            Run("item ListViewListOrders 0");
            Run("item listViewarticles 0");
            Run("type article_Qty 12");

            Assert.Contains("Något gick fel,kunde inte uppdatera order", Run("tap btnUpdateOrder"));
            // The ERP still holds 10 on the delivered order's row, and the 12 typed on the device
            // never lands.
            Assert.Equal(10d, Row(Data.Orders.Single(o => o.OrderNo == 5108), "6002").QuantityOrdered);
        }

        [Fact]
        public void A_new_customer_is_created_with_the_number_the_erp_gives_and_is_found_for_a_new_order()
        {
            Open();
            Run("tap order_entry__main_button__new_customer");
            Run("type customerNameContacts Epsilon Bygg AB");
            Run("type emailContacts info@epsilon.example");
            Run("type facCityContacts Västerås");

            // CustomerNrContacts is left empty, so the number comes back from the ERP: 10005, the
            // next one after the seed's 10001–10004.
            var screen = Run("tap SaveCustomerBtn");

            var customer = Data.Customers.Single(c => c.Name == "Epsilon Bygg AB");
            Assert.Equal(("10005", "info@epsilon.example", "Västerås"), (customer.Nr, customer.EmailAddress, customer.City));
            Assert.Contains("toast: \"Kunden 10005 Epsilon Bygg AB är skapad\"", screen);
            Assert.Contains("activity: OrderEntryMainView", screen);
            // The new customer can be found by name for a new order right away.
            Assert.Contains("TxtVw_Order_CustomerName \"Epsilon Bygg AB\"", NewOrder("Epsilon"));
        }

        [Fact]
        public void A_new_customer_with_a_number_already_taken_is_refused_with_the_erps_message()
        {
            Open();
            Run("tap order_entry__main_button__new_customer");
            Run("type CustomerNrContacts 10001");
            Run("type customerNameContacts Kopia AB");

            var screen = Run("tap SaveCustomerBtn");

            Assert.Contains("toast: \"Kunde inte skapa kund: Kundnummer 10001 finns redan\"", screen);
            Assert.Contains("activity: OrderEntryCreateNewCustomer", screen);
            // The refused customer is not stored, and the screen stays on the create form for
            // correction.
            Assert.DoesNotContain(Data.Customers, c => c.Name == "Kopia AB");
        }

        [Fact]
        public void Favourites_added_ordered_and_deleted_start_a_new_order_and_go_to_the_erp_with_a_quantity()
        {
            Open();
            Run("menu updategroupsarticles");                                      // the article groups stay apart from the favourites
            Run("menu sort");
            // Favourites are picked from an article search in multi-select mode, and the second
            // select_item saves the three ticked hits.
            Run("tap addFavoriteBtn");
            Run("type mySearchView M6");
            Run("key mySearchView enter");                                         // 1001, 1002, 1003
            Run("menu select_item");
            Run("check favoriteart#0");
            Run("check favoriteart#1");
            Run("check favoriteart#2");
            Assert.Contains("SortableDragListView (3 rows)", Run("menu select_item"));
            Run("item SortableDragListView 2");
            // Moving row 2 (1003) up twice puts it first, giving 1003, 1001, 1002, so row 2 then
            // holds 1002.
            Assert.Contains("[0] Bricka M6 | 1003", Run("tap buttonUp") + Run("tap buttonUp"));
            Run("item SortableDragListView 2");                                    // 1002
            var screen = Run("tap deleteRowBtn");
            Assert.Contains("SortableDragListView (2 rows)", screen);
            Assert.Contains("[1] Skruv M6x20 förzinkad | 1001", screen);
            Run("back");

            // Customer 10002's new order starts with the remaining favourites as rows with
            // quantity 0.
            screen = NewOrder("Restaurang");
            Assert.Contains("[0] Bricka M6 | Artnr: | 1003 | Antal: | 0,0", screen);
            Assert.Contains("[1] Skruv M6x20 förzinkad | Artnr: | 1001 | Antal: | 0,0", screen);
            // Only 1001 gets a quantity (30). The save sends just that row and leaves 1003, still
            // at 0, out of the order.
            Run("item listview_OrderEntryOrders 1");
            Run("type TextVw_OrderEntry_OrderLineQty 30");
            Run("back");
            Run("tap btn_orderEntry_SaveOrder_xlView");

            var order = Created();
            Assert.Equal("10002", order.CustomerNo);
            Assert.Equal(new[] { ("1001", 30d) }, order.Rows.Select(r => (r.ArticleNo, r.QuantityOrdered)));
        }

        [Fact]
        public void Loading_asks_the_company_information_method_for_the_company()
        {
            // Logging starts before Boot, so the list catches the start-up calls. Each entry ends
            // with the method path and status, and the list is read under a lock on it.
            var requests = StartTests.LogRequests(Server);
            Boot();
            lock (requests)
            {
                Assert.Contains(requests, r => r.EndsWith("-> OO4Svc/GetCompanyInfo 200"));
                // Start-up fetches company information but asks for no parcel data.
                Assert.DoesNotContain(requests, r => r.Contains("GetPackagesForOrder"));
            }
        }
    }
}
