/*
 * Drives order picking on the device. OpenOrderList writes picklist settings into the server's
 * Data before Boot, and each test then opens orders from OrderList, picks rows by tapping, typing,
 * scanning or picking all, and reports. Assertions read both the screen text Run returns and the
 * server's order status, holder, delivered quantities, stock and parcels. The settings choose one
 * order at a time or several orders of one customer, and whether reporting first passes through
 * the parcel screen OrderDetailsKolli. Some tests change seed orders before the list is opened.
 */
extern alias server;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using Srv = server::LogistikServer;

namespace Logistik.Tests
{
    /// <summary>Order picking with parcels (OrderList → OrderDetails → ProductPickingMainView → OrderDetailsKolli), driven on
    /// the device against the services stand-in. Seed: open orders 5101 (1001 ×100, 1002 ×100, 3001 ×1) and 5102 of customer
    /// 10001, 5103 (2001 GS1 GTIN 07350053850019, 2002 weight code 201234500000, 2003), 5104, and 5105 held by another user;
    /// the list shows them by delivery date: 5101, 5102, 5105, 5103, 5104.</summary>
    public class PickingTests : AppTest
    {
        /// <summary>
        /// These lookups use Single, so a wrong number fails the test at once instead of returning
        /// null.
        /// </summary>
        Srv.Order Order(long no) => Data.Orders.Single(o => o.OrderNo == no);
        Srv.Article Art(string no) => Data.Articles.Single(a => a.ArticleNo == no);

        /// <summary>Sets the stand-in's picklist settings, starts the app as a new process does (settings fetched from this
        /// stand-in) and opens OrderList, which lists the open orders.</summary>
        string OpenOrderList(Action<server::LogistikService.GetSettingsResponsePicklist> settings = null)
        {
            settings?.Invoke(Data.Settings.Picklist);
            Boot();
            return Run("start OrderList");
        }

        [Fact]
        public void An_order_picked_by_tap_and_by_scan_is_reported_and_booked_on_the_services()
        {
            var screen = OpenOrderList();
            Assert.Contains("custom_listview (5 rows)", screen);
            Assert.Contains("activity: OrderDetails ", Run("item custom_listview 0"));
            // Opening an order marks it Picking on the server before anything is picked.
            Assert.Equal(Srv.OrderStatus.Picking, Order(5101).Status);
            // Reporting with nothing picked is refused.
            Assert.Contains("toast: \"Plocka artiklar först\"", Run("tap saveOrderBtn"));

            Assert.Contains("art \"1001\"", Run("item listview 0"));
            Run("type textbox_enteramount 100");
            Run("key textbox_enteramount enter");
            // Scanning a code selects its row, here 1002, just as tapping the row would.
            Assert.Contains("art \"1002\"", Run("scan 7312345000021 EAN13"));
            Run("type textbox_enteramount 60");
            // The row shows 60 picked out of 100 ordered.
            Assert.Contains("1002 | Mutter M6 förzinkad | A0102 | 60 | 100", Run("key textbox_enteramount enter"));

            screen = Run("tap saveOrderBtn");

            Assert.Contains("toast: \"Återrapporterade order: 5101\"", screen);
            Assert.Contains("custom_listview (4 rows)", screen);
            Assert.DoesNotContain("5101 |", screen);
            var o = Order(5101);
            // Reporting sets Picked and clears PickedBy. The text row is skipped, and 3001, which
            // was never picked, is delivered as 0.
            Assert.Equal((Srv.OrderStatus.Picked, (int?)null), (o.Status, o.PickedBy));
            Assert.Equal(new[] { 100.0, 60, 0 }, o.Rows.Where(r => !r.IsTextRow).Select(r => r.QuantityDelivered));
            // Stock falls by the delivered quantities: 500 − 100 = 400 and 800 − 60 = 740, while
            // 3001 stays at 12. These starting values agree with the kolli test.
            Assert.Equal((400.0, 740.0, 12.0), (Art("1001").Stock, Art("1002").Stock, Art("3001").Stock));
        }

        [Fact]
        public void Orders_are_searched_by_each_field_and_choosing_the_same_sort_again_flips_it()
        {
            OpenOrderList();
            // Sets the search field, types the value and triggers the search either with the
            // button or with the key given in how.
            string Search(string field, string value, string how = "tap btnGetOrders")
            {
                Run("select searchFieldSpinner " + field);
                Run("type txtSearchValue " + value);
                return Run(how);
            }
            Assert.Contains("custom_listview (1 rows)\n    [0] 5104 |", Search("Speditör", "PostNord"));
            Assert.Contains("custom_listview (1 rows)\n    [0] 5103 |", Search("Ordernr", "5103", "key txtSearchValue enter"));
            var screen = Search("Kundnr", "10001");
            Assert.Contains("custom_listview (2 rows)\n    [0] 5101 |", screen);
            Assert.Contains("[1] 5102 |", screen);
            // Customer-name search matches regardless of case, so "beta" finds 5103.
            Assert.Contains("custom_listview (1 rows)\n    [0] 5103 |", Search("Kundnamn", "beta"));
            Assert.Contains("custom_listview (5 rows)", Search("Alla", ""));

            Run("tap btnSortorders");
            Assert.Contains("[4] 5103 |", Run("dialog item 3"));                 // by customer name: Restaurang Beta last
            Run("tap btnSortorders");
            Assert.Contains("[0] 5103 |", Run("dialog item 3"));                 // the same again: descending
            Run("tap btnSortorders");
            screen = Run("dialog item 1");                                       // by order number
            // Sorted by order number, 5105 comes last, although it is third in the default
            // delivery-date order.
            Assert.Contains("[0] 5101 |", screen);
            Assert.Contains("[4] 5105 |", screen);
        }

        [Fact]
        public void Scans_find_the_row_by_plain_GS1_and_weight_codes_and_an_unknown_code_is_named()
        {
            OpenOrderList();
            Run("item custom_listview 3");                                      // 5103

            var screen = Run("scan 0107350053850019376 GS1_128");              // GTIN of 2001, AI 37: 6
            Assert.Contains("art \"2001\"", screen);
            Assert.Contains("textbox_enteramount \"6\"", screen);
            Run("back");
            screen = Run("scan 2012345012509 EAN_Weight");                      // article 12345, 1,250 kg
            Assert.Contains("art \"2002\"", screen);
            // The weight code's kilograms fill the amount box as 1,25.
            Assert.Contains("textbox_enteramount \"1,25\"", screen);
            Run("back");
            // This code belongs to 1001, which has no row on 5103. A toast therefore names the
            // code and the screen stays on OrderDetails.
            Assert.Contains("toast: \"Inga artiklar med streckoden: [7312345000014]\"", Run("scan 7312345000014 Code_39"));
            Assert.Contains("activity: OrderDetails ", Run("screen"));
        }

        [Fact]
        public void In_multiple_mode_checking_an_order_keeps_only_its_customers_orders_and_next_picks_them_together()
        {
            OpenOrderList(p => p.PicklistMode = 1);                            // TPicklistOrderModes.Multiple

            // Checking 5101 cuts the list down to customer 10001's orders, 5101 and 5102.
            var screen = Run("item custom_listview 0");
            Assert.Contains("[0] [x]  | 5101 |", screen);
            Assert.Contains("[1] [ ]  | 5102 |", screen);
            Assert.DoesNotContain("5103 |", screen);                           // other customers' rows are hidden
            Assert.Contains("[1] [x]  | 5102 |", Run("item custom_listview 1"));

            screen = Run("tap btnnext");

            Assert.Contains("ordero \"5101,5102\"", screen);
            // Next opens one pick list of both orders: 5101's three rows plus 5102's two make
            // five. Each row carries its order number, and both orders turn Picking while 5103
            // stays Open.
            Assert.Contains("listview (5 rows)", screen);
            Assert.Contains("1003 | Bricka M6 | #5102 |", screen);
            Assert.All(new[] { Order(5101), Order(5102) }, o => Assert.Equal(Srv.OrderStatus.Picking, o.Status));
            Assert.Equal(Srv.OrderStatus.Open, Order(5103).Status);
        }

        [Fact]
        public void Leaving_releases_the_order_and_a_half_picked_order_asks_to_continue_or_start_over()
        {
            OpenOrderList();
            // 5105 is held by another user, so opening it is refused.
            Assert.Contains("toast: \"Order plockas av någon annan.\"", Run("item custom_listview 2"));   // 5105
            Run("item custom_listview 0");
            Run("item listview 0");
            Run("type textbox_enteramount 30");
            Run("key textbox_enteramount enter");

            // Back after picking asks before leaving.
            Assert.Contains("message=\"Vill du lämna aktiviteten?\"", Run("back"));
            Assert.Contains("activity: OrderList ", Run("dialog negative"));       // Lämna
            // Leaving sets 5101 back to Open and clears its holder, while 5105 keeps PickedBy 5.
            Assert.Equal((Srv.OrderStatus.Open, (int?)null), (Order(5101).Status, Order(5101).PickedBy));
            Assert.Equal(5, Order(5105).PickedBy);

            var screen = Run("item custom_listview 0");
            Assert.Contains("message=\"Order har redan behandlats tidigare av handdator. Fortsätt eller börja om?\"", screen);
            // Continuing restores the 30 picked before leaving.
            Assert.Contains("1001 | Skruv M6x20 förzinkad | A0101 | 30 | 100", Run("dialog positive"));   // Fortsätt
            Assert.Equal(Srv.OrderStatus.Picking, Order(5101).Status);

            // After confirmation, pick all sets each row to its ordered quantity, and opening a
            // row and going back keeps that quantity.
            Run("menu menu_pickall");
            Run("dialog positive");
            Run("item listview 0");
            Assert.Contains("1002 | Mutter M6 förzinkad | A0102 | 100 | 100", Run("back"));   // still all picked after a row
        }

        [Fact]
        public void With_the_kolli_mode_on_two_orders_picked_together_are_each_reported_with_their_own_parcel()
        {
            // With 1001 in both orders, the parcels must keep the two rows apart by order.
            Order(5102).Rows.Add(new Srv.OrderRow { RowNo = 3, ArticleNo = "1001", Text = "Skruv M6x20 förzinkad", Unit = "st", QuantityOrdered = 20 });   // an article both orders hold
            OpenOrderList(p => (p.PicklistMode, p.DisplayKolliDialogMode, p.IsEnabledBatchNo, p.IsEnabledSerialNo, p.IsEnabledBestBefore) = (1, 1, 1, 1, 1));   // multiple orders, kolli: SingleAfterRows
            Run("item custom_listview 0");                                      // 5101
            Run("item custom_listview 1");                                      // 5102
            Run("tap btnnext");
            // Row 2 is 3001. With batch, serial and best-before enabled, its dialog gets a second
            // tab.
            Assert.Contains("tabs: [0]\"Plocka\"* [1]\"Batch/Serienr\"", Run("item listview 2"));   // 3001
            Run("tab 1");
            Run("type batchNrTxt B77");
            Run("type serialNrTxt SN123");
            Run("tap bestBeforeTxt");
            Run("dialog date 2025-12-31");
            Run("dialog positive");
            Run("type pickTxt 1");
            // The row now shows 1 picked of 1 for order 5101.
            Assert.Contains("3001 | Borrmaskin 18 V | #5101 | C0101 | 1 | 1", Run("tap saveBtn"));
            Run("menu menu_pickall");
            Run("dialog positive");                                             // Ja
            // With the kolli mode on, reporting first opens the parcel screen instead of reporting
            // straight away.
            Assert.Contains("activity: OrderDetailsKolli ", Run("tap saveOrderBtn"));

            Run("tap KolliButton#0");
            Run("tap editKolliBtn");                                            // Lägg till artiklar i kolli
            for (int i = 0; i < 3; i++) Run("item gridViewAddKolli " + i);      // 5101's rows
            Run("tap addkolliBtnOk");
            Run("menu dialogKolliAdd");                                         // Nytt kolli
            for (int i = 0; i < 3; i++) Run("item gridViewAddKolli " + i);      // 5102's rows
            // Zero left unpacked means all six rows, three per order, sit in the two parcels.
            Assert.Contains("totalKollinotpickedarticles \"0,0\"", Run("tap addkolliBtnOk"));
            Assert.Contains("kolliHeadKolliNrTxt \"1\"", Run("menu showHead"));
            Run("type packageQty");
            // An empty parcel count blocks the save, and the toast names the parcel.
            Assert.Contains("toast: \"Antal kolli är tomt för kollinr:1\"", Run("menu save_kolli"));
            Run("type packageQty 2");
            Run("select packageType Helpall");
            Run("type bWeight 12,5");
            Run("type lenght 120");
            Run("type height 50");
            // The chosen names are stored as codes: Helpall becomes PALL, this dispatcher PN and
            // Post POST.
            Run("select dispatchers PostNord");
            Run("select wayOfDelivery Post");

            var screen = Run("menu save_kolli");

            Assert.Contains("toast: \"Återrapporterade order 5101,5102\"", screen);
            Assert.Contains("activity: OrderList ", screen);
            var o = Order(5101);
            Assert.Equal((Srv.OrderStatus.Picked, "PN", "POST"), (o.Status, o.Dispatcher, o.WayOfDelivery));
            var drill = o.Rows.Single(r => r.ArticleNo == "3001");
            Assert.Equal((1.0, "B77", "SN123", new DateTime(2025, 12, 31)), (drill.QuantityDelivered, drill.BatchNo, drill.SerialNo, drill.BestBefore?.Date));
            // Stock falls by both orders' 1001 rows, 500 − 100 − 20 = 380. 1002 drops 800 − 100 =
            // 700 and 3001 drops 12 − 1 = 11.
            Assert.Equal((380.0, 700.0, 11.0), (Art("1001").Stock, Art("1002").Stock, Art("3001").Stock));
            var parcel = Assert.Single(o.Packages);
            Assert.Equal((2, "PALL", "12,5", 120.0, 50.0), (parcel.Quantity, parcel.PackageCode, parcel.GrossWeight, parcel.Length, parcel.Height));
            // Each order gets exactly one parcel holding only its own rows, under the order's row
            // numbers.
            Assert.Equal(new[] { (1, "1001", 100.0), (2, "1002", 100.0), (4, "3001", 1.0) }, parcel.Lines.Select(l => (l.RowNo, l.ArticleNo, l.Quantity)).OrderBy(l => l.RowNo));
            parcel = Assert.Single(Order(5102).Packages);
            Assert.Equal(new[] { (1, "1003", 50.0), (2, "6001", 5.0), (3, "1001", 20.0) }, parcel.Lines.Select(l => (l.RowNo, l.ArticleNo, l.Quantity)).OrderBy(l => l.RowNo));
        }

        [Fact]
        public void An_article_split_by_quantity_or_weight_keeps_its_quantity_and_merged_parcels_are_reported_as_one()
        {
            OpenOrderList(p => (p.PicklistMode, p.DisplayKolliDialogMode) = (0, 1));   // one order, kolli: SingleAfterRows
            Run("item custom_listview 1");                                      // 5102
            Run("menu menu_pickall");
            Run("dialog positive");
            Run("tap saveOrderBtn");
            Run("tap KolliButton#0");
            Run("tap editKolliBtn");
            Run("item gridViewAddKolli 0");                                     // 1003 x50
            Run("tap addkolliBtnOk");
            Run("tap ArticleButton#0");
            Run("tap splitArticleBtn");
            Run("type qtyPerKolli 20");

            var screen = Run("tap splitByQtyBtnOk");

            // Worked split: 50 at 20 per parcel gives 20, 20 and the remaining 10, each in its own
            // parcel.
            Assert.Equal(new[] { "20", "20", "10" }, Regex.Matches(screen, @"Antal: (\d+)").Select(m => m.Groups[1].Value));
            Run("tap ArticleButton#2");
            Run("tap splitByWeightBtn");
            // Splitting the third parcel's 10 by weight at 4 per parcel gives 4, 4 and 2, so the
            // total stays 50.
            Run("type artWeightPerKolli 4");
            screen = Run("tap splitByQtyBtnOk");
            Assert.Equal(new[] { "20", "20", "4", "4", "2" }, Regex.Matches(screen, @"Antal: (\d+)").Select(m => m.Groups[1].Value));
            Run("tap KolliButton#0");
            Run("tap mergeKollisBtn");
            // The parcel numbers to merge are typed as a comma list. Merging all five leaves a
            // single parcel.
            Run("type chooseKolliBtnTxt 1,2,3,4,5,");
            Assert.Contains("totalkolliLayout \"1\"", Run("tap MergeKolliBtnOk"));
            Assert.Contains("toast: \"Återrapporterade order 5102\"", Run("menu save_kolli"));
            var parcel = Assert.Single(Order(5102).Packages);
            // The single reported parcel keeps the five split lines, which still add up to 50.
            Assert.Equal(new[] { 20.0, 20, 4, 4, 2 }, parcel.Lines.Select(l => l.Quantity));
        }
    }
}
