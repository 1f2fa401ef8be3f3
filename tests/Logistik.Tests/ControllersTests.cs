/*
 * Tests call the app's controllers and helpers directly rather than through screens. Each one
 * writes through SQLiteController, or a controller over it, and reads back through the same class
 * from the fresh device's SQLite file. Tests that reach the services first store an active server
 * pointing at the test Server's port, since the app builds every service URL from that row. Tests
 * that change app-wide statics (inventory mode, current order template) restore the old value in
 * finally, because other tests share them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Logistik.Controllers;
using Logistik.Helpers;
using Logistik.Models;
using Logistik.Models.OrderEntry;
using Xunit;
using View = Logistik.Models.OrderEntry.View;

namespace Logistik.Tests
{
    /// <summary>
    /// SQLiteController and the controllers over it, in the app's SQLite file of a fresh device
    /// (AppTest); the offline inventory report goes to the services stand-in.
    /// </summary>
    public class ControllersTests : AppTest
    {
        SettingsServerModel SaveServer(string host, int port, int port1, bool active = true)
        {
            var s = new SettingsServerModel
            {
                ActiveOne = active, OurServer = Defs.ApplicationName.Logistik.ToString(), NewAddress = true, Protocol = "http", ServerAddress = host,
                Port = port.ToString(), Port1 = port1.ToString(), Suffix = "DPServices/", AccessKey = Data.AccessKey,
                ServersFullAddress = "http://" + host + ":" + port + "/DPServices/", AddressToShow = host
            };
            SQLiteController.SaveServerAddress(s);
            return s;
        }

        [Fact]
        public void Active_server_gives_each_services_base_url()
        {
            int ro = Server.Port + 1; // the old remote-call channel's port
            SaveServer("127.0.0.1", Server.Port, ro);
            // Each prefix asks the active server for one service's base URL.
            string Url(ServerStaticPrefix p) => SQLiteController.GetActiveServer(p).ServersFullAddress;

            // Each service prefix is appended to the DPServices root as a folder with a trailing
            // slash.
            var root = "http://127.0.0.1:" + Server.Port + "/DPServices/";
            Assert.Equal(root + "Logistik/", Url(ServerStaticPrefix.Logistik));
            Assert.Equal(root + "OO4Svc/", Url(ServerStaticPrefix.OO4Svc));
            Assert.Equal(root + "AuthService/", Url(ServerStaticPrefix.AuthService));
            Assert.Equal(root + "MainService/", Url(ServerStaticPrefix.MainService));
            Assert.Equal(root + "PrintService/", Url(ServerStaticPrefix.PrintService));
            Assert.Equal("http://127.0.0.1:" + ro + "/json/", Url(ServerStaticPrefix.LogistikRO));
            Assert.Equal(Data.AccessKey, SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik).AccessKey);
            // The method name is appended to the service base URL without a trailing slash.
            Assert.Equal(root + "Logistik/GetSettings", ServiceHelper.GetMethodUrl(LogistikMethods.GetSettings, Url(ServerStaticPrefix.Logistik)).ToString());
        }

        [Fact]
        public void Setting_a_server_active_leaves_it_the_only_active_one()
        {
            var first = SaveServer("127.0.0.1", Server.Port, Server.Port);
            // The second server is saved inactive, so at first only the first one is active.
            var second = SaveServer("localhost", 9001, 9001, active: false);

            // Activating the second clears the first's flag, and the Logistik URL then follows the
            // new server.
            SQLiteController.SetActiveServer(second);
            var servers = new SQLiteController().GetServers();
            Assert.Equal(new[] { second.Id }, servers.Where(s => s.ActiveOne).Select(s => s.Id));
            Assert.Equal("http://localhost:9001/DPServices/Logistik/", SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik).ServersFullAddress);

            // Switching back must also leave exactly one active row.
            SQLiteController.SetActiveServer(first);
            Assert.Equal(new[] { first.Id }, new SQLiteController().GetServers().Where(s => s.ActiveOne).Select(s => s.Id));
        }

        /// <summary>
        /// The picked lines and their sub-modules (batch, best-before, SSCC) are kept per order and line;
        /// the picklist report is built from them, one row per batch/date/serial combination, the first
        /// editing the order row and the others added. Reporting clears only that order.
        /// </summary>
        [Fact]
        public void Picking_lines_and_sub_modules_are_kept_per_order_and_read_back_into_the_report()
        {
            SQLiteController.SaveOrderLineItemsSQLite(new List<OrderLineModel>
            {
                new OrderLineModel { OrderNo = "5101", OrderLineNo = 1, ProductNo = "1001", QuantityOrdered = 100, PickedItems = 6 },
                new OrderLineModel { OrderNo = "5101", OrderLineNo = 2, ProductNo = "1002", QuantityOrdered = 100, PickedItems = 4 },
                new OrderLineModel { OrderNo = "5102", OrderLineNo = 1, ProductNo = "1003", QuantityOrdered = 50 },
            });
            SQLiteController.SaveOrderSubModule(new List<OrderSubModule>
            {
                new OrderSubModule { Ordernr = "5101", OrderLineNr = "1", ArtNr = "1001", BatchNumber = "B1", BestBefore = "2025-12-31", PickedItems = 2, SSCC = "373123450000000017" },
                new OrderSubModule { Ordernr = "5101", OrderLineNr = "1", ArtNr = "1001", BatchNumber = "B1", BestBefore = "2025-12-31", PickedItems = 3, SSCC = "373123450000000017" },
                new OrderSubModule { Ordernr = "5101", OrderLineNr = "1", ArtNr = "1001", BatchNumber = "B2", PickedItems = 1, SSCC = "373123450000000024" },
            });
            var order = new OrderModel { OrderNo = "5101" };

            // Only order 5101's lines come back, in line order, with 5102's left out.
            var lines = new SQLiteController().GetOrderSqlite(order);
            Assert.Equal(new[] { "1001", "1002" }, lines.Select(l => l.ProductNo));
            Assert.Equal(3, SQLiteController.GetOrderSubModule("5101", "1").Count);
            Assert.Empty(SQLiteController.GetOrderSubModule("5101", "2"));

            var request = OrderHelper.ReportPicklistCreateFrom(lines, order, new List<KolliModel>());
            // DocumentNo is the order number as a number.
            Assert.Equal(5101, request.DocumentNo);
            Assert.Equal(new[] { "1:1:B1:5:2025-12-31", "0:1:B2:1:", "1:2::4:" },
                request.Items.Select(i => i.Mode + ":" + i.RowNo + ":" + i.BatchNo + ":" + i.Quantity + ":" + i.BestBefore?.ToString("yyyy-MM-dd")));

            // Deleting by order number removes only 5101's lines and sub-modules; 5102's line
            // stays.
            SQLiteController.DeleteOrderItemsForOrder("5101");
            SQLiteController.DeleteOrderSubModules("5101");
            Assert.Empty(new SQLiteController().GetOrderSqlite(order));
            Assert.Empty(SQLiteController.GetOrderSubModule("5101", "1"));
            Assert.Single(new SQLiteController().GetOrderSqlite(new OrderModel { OrderNo = "5102" }));
        }

        /// <summary>
        /// Offline counts queue up (summed per article); reporting sends each to the service, takes the
        /// accepted ones off the queue and keeps the refused one queued, marked failed, with the history
        /// showing which were reported.
        /// </summary>
        [Fact]
        public void Offline_counts_are_queued_then_reported_leaving_only_the_refused_one()
        {
            SaveServer("127.0.0.1", Server.Port, Server.Port);
            // The mode is static and shared, so it is saved here and restored in finally.
            var mode = Activities.Inventory.inventoryModeState;
            Activities.Inventory.inventoryModeState = Defs.InventoryModeStates.OfflineState;
            try
            {
                // 1001 is counted twice, 3 and then 4; 5001 once.
                foreach (var (no, qty) in new[] { ("1001", "3"), ("1001", "4"), ("5001", "1") })
                {
                    var count = new InventoryModel { ProdNo = no, QuantityToReport = qty };
                    Assert.True(SQLiteController.SaveOfflineInventoriedProduct(count));
                    SQLiteController.SaveReportedProd_InventoryHistory(count);
                }
                var sql = new SQLiteController();
                // The quantity already counted offline sums the queued counts: 3 + 4 = 7.
                Assert.Equal(7.0, sql.GetAlreadyOfflineInventoriedQuantityByProd("1001"));
                // Each count stays its own queue row: three rows, not two.
                Assert.Equal(3, sql.GetAllProductsOfflineInventoryToReport().Count);
                // Every history row starts as an offline count not yet reported.
                Assert.All(sql.GetInventoryHistory(), h => Assert.Equal(("Offline", false), (h.ModeInventory, h.ReportedToGalbemex)));

                // Result blocks until reporting is done; the returned number is the count of
                // refused rows.
                int failed = InventoryOfflineController.ReportToGalbemexOfflineInventoriedProducts(null).Result;

                Assert.Equal(1, failed);                                        // 5001 is no stock article
                var left = Assert.Single(sql.GetAllProductsOfflineInventoryToReport());
                Assert.Equal(("5001", true), (left.ProdNo, left.FailedToReport));
                // Both 1001 history rows are marked reported, and 5001's is not.
                Assert.Equal(new[] { "1001:True", "1001:True", "5001:False" }, sql.GetInventoryHistory().Select(h => h.ProdNo + ":" + h.ReportedToGalbemex));
                var article = Data.Articles.Single(a => a.ArticleNo == "1001");
                // The article ends at 4, not the 7 summed on the device.
                Assert.Equal((4.0, 4.0), (article.Stock, article.QuantityInventoried)); // the last count stands
            }
            finally { Activities.Inventory.inventoryModeState = mode; }
        }

        /// <summary>
        /// A local OrderOnline order: a new line is numbered 10 after the last, an article already on
        /// the order gets the quantity added (total recalculated with its discount), a line without
        /// quantity is not saved to the order, and removing the order removes it with its lines.
        /// </summary>
        [Fact]
        public void Local_order_lines_are_numbered_added_to_and_removed_with_the_order()
        {
            var c = new OrderEntryController();
            // The loaded order has one line: 1001, row 10, 2 at 100 with a 10 percent discount.
            var loaded = new View.Order { OrderNr = "5101", CustomerNumber = "10001", CustomerName = "Byggfirman Alfa AB" };
            loaded.OrderLines.Add(new View.Order.OrderLine { ArtNr = "1001", QuantityOrdered = 2, Price = 100, Discount = 10, DiscountType = OrderHelper.DiscountModel.DiscountType.Percent, RowNumber = 10 });
            int id = c.SaveLoadedOrderInDatabaseUsingStrategy(loaded);

            // A new line is numbered 10 after the last row: 10 → 20.
            int added = c.AddOrderLineToOrderInDatabase(new View.Order.OrderLine { OrderId = id, ArtNr = "1002", QuantityOrdered = 1, Price = 5 });
            Assert.Equal(20, SQLiteController.GetOrderLine(added).RowNumber);
            // 1001 is already on the order, so 3 is added to its 2, giving 5; the total is 5 × 100
            // less 10 % = 450.
            c.AddToOrderLineInDatabase(new View.Article { ArtNr = "1001", Price = 100 }, id, 3);
            // 1003 is new, so it gets row 30 and a total of 5 × 2 = 10.
            c.AddToOrderLineInDatabase(new View.Article { ArtNr = "1003", Description = "Bricka M6", Price = 2 }, id, 5);

            var order = SQLiteController.Get_Loaded_Order(id);
            // 1002's total prints empty because the line added through
            // AddOrderLineToOrderInDatabase has no TotalSumma.
            Assert.Equal(new[] { "1001:10:5:450", "1002:20:1:", "1003:30:5:10" },
                order.OrderLines.Select(l => l.ArtNr + ":" + l.RowNumber + ":" + l.QuantityOrdered?.ToString("0") + ":" + l.TotalSumma?.ToString("0")));
            // Every line with a quantity is marked to be saved to the ERP.
            Assert.All(order.OrderLines, l => Assert.Equal(Defs.LineSaveStates.SaveToGalbemex, l.LineSaveState));

            var none = c.Get_Loaded_Order_FromDatabase(id).OrderLines.Single(l => l.ArtNr == "1002");
            // Setting the quantity to zero and updating marks the line as not to be saved.
            none.QuantityOrdered = 0;
            c.UpdateOrderLineInDatabase(none);
            Assert.Equal(Defs.LineSaveStates.DoNotSaveToGalbemex, SQLiteController.GetOrderLine(none.Id).LineSaveState);

            // Removing the order removes its lines too, and no saved orders remain.
            c.RemoveOrderFromDatabase(id);
            Assert.Null(c.Get_Loaded_Order_FromDatabase(id));
            Assert.Null(SQLiteController.GetOrderLine(added));
            Assert.Empty(SQLiteController.Get_All_SavedOrders_OrderEntry());
        }

        [Fact]
        public void Favourites_are_kept_per_template_in_sort_order_and_unstarring_removes_one()
        {
            var c = new OrderEntryController();
            // The current template is a shared singleton value, so it is restored in finally.
            var template = Globals.Instance.CurrentOrderTemplate;
            try
            {
                Globals.Instance.CurrentOrderTemplate = OrderEntryController.OrderFavoritesTemplate.DefaultTemplate;
                c.AddorUpdateFavoriteToSqlite(new View.Article { ArtNr = "1001", Description = "Skruv", SortId = 2, Favorite = true });
                c.AddorUpdateFavoriteToSqlite(new View.Article { ArtNr = "1002", Description = "Mutter", SortId = 1, Favorite = true });
                // A second save of 1002 under the same template updates its description rather
                // than adding a row.
                c.AddorUpdateFavoriteToSqlite(new View.Article { ArtNr = "1002", Description = "Mutter M6", SortId = 1, Favorite = true });
                Globals.Instance.CurrentOrderTemplate = OrderEntryController.OrderFavoritesTemplate.ArticleGroupsTemplate;
                // 3001 is saved under the other template only.
                c.AddorUpdateFavoriteToSqlite(new View.Article { ArtNr = "3001", Description = "Borrmaskin", Favorite = true });

                // Template 4 here is the default template's favourites, sorted by SortId: 1002 (1)
                // before 1001 (2). 3001 sits under template 5.
                Assert.Equal(new[] { "1002:Mutter M6", "1001:Skruv" }, c.GetTemplatearticles(4).Select(a => a.artNr + ":" + a.Description));
                Assert.Null(SQLiteController.SearchIfFavorite("3001", 4));

                Globals.Instance.CurrentOrderTemplate = OrderEntryController.OrderFavoritesTemplate.DefaultTemplate;
                // Saving with Favorite false removes 1001 from the template.
                c.AddorUpdateFavoriteToSqlite(new View.Article { ArtNr = "1001", Favorite = false });
                Assert.Equal(new[] { "1002" }, c.GetTemplatearticles(4).Select(a => a.artNr));
                // Deleting template 4's favourites leaves template 5's untouched.
                SQLiteController.DeleteAllFavoritesByTemplateId(4);
                Assert.Empty(c.GetTemplatearticles(4));
                Assert.NotNull(SQLiteController.SearchIfFavorite("3001", 5));
            }
            finally { Globals.Instance.CurrentOrderTemplate = template; }
        }

        [Fact]
        public void Kolli_colours_follow_the_kolli_number_and_repeat_after_the_palette()
        {
            // colorIndex is static and shared, so it is reset before the sequence is checked.
            ColorHelper.colorIndex = 0;
            Assert.Equal(ColorHelper.GetColorByKolliNr(1).ToString(), ColorHelper.GetSetCurrectColor().ToString());
            // Starting from index 0, the first next call gives kolli 1's colour and the second
            // gives kolli 2's; the current colour is then the last one given.
            var first = ColorHelper.GetSetNextColor();
            var second = ColorHelper.GetSetNextColor();

            Assert.Equal(ColorHelper.GetColorByKolliNr(1).ToString(), first.ToString());
            Assert.Equal(ColorHelper.GetColorByKolliNr(2).ToString(), second.ToString());
            Assert.NotEqual(first.ToString(), second.ToString());
            Assert.Equal(second.ToString(), ColorHelper.GetSetCurrectColor().ToString());
            // The palette repeats, so kolli 11 gets kolli 1's colour.
            Assert.Equal(ColorHelper.GetColorByKolliNr(1).ToString(), ColorHelper.GetColorByKolliNr(11).ToString());
            // Darkening white by 10 comes out as opaque black in Color's ToString form.
            Assert.Equal("#FF000000", ColorHelper.darker(Android.Graphics.Color.White, 10).ToString());
        }
    }
}
