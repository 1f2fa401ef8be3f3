/*
 * Calls the app's service wrappers directly against a fresh test server, saved as the active
 * server, without starting Loading. Each test checks what the wrapper returns and, where the call
 * changes something, the server's stored data.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Logistik.Controllers;
using Logistik.Models;
using Logistik.WS;
using Xunit;

namespace Logistik.Tests
{
    /// <summary>
    /// The app's own service helpers and ApplicationController's wrappers against the services
    /// stand-in, with the stand-in saved as the app's server the way Boot() saves it (Loading not started).
    /// </summary>
    public class ServiceHelpersTests : AppTest
    {
        /// <summary>
        /// This saves the same server entry Boot saves, but with an access key the test chooses, so
        /// a wrong key can be tried.
        /// </summary>
        void SaveServer(string accessKey) => SQLiteController.SaveServerAddress(new SettingsServerModel
        {
            ActiveOne = true, OurServer = Defs.ApplicationName.Logistik.ToString(), NewAddress = true, Protocol = "http", ServerAddress = "127.0.0.1",
            Port = Server.Port.ToString(), Port1 = Server.Port.ToString(), Suffix = "DPServices/", AccessKey = accessKey,
            ServersFullAddress = "http://127.0.0.1:" + Server.Port + "/DPServices/", AddressToShow = "Stand-in"
        });

        [Fact]
        public async Task Article_search_finds_by_number_name_and_barcode_and_nothing_for_an_unknown_article()
        {
            SaveServer(Data.AccessKey);
            // Returns only the article numbers, in the order the service gives them.
            async Task<string[]> Find(string value, TLogArtikelsokFalt field) =>
                (await ApplicationController.GetarticleFromGalbemexProductInfoModel(value, null, field)).Select(p => p.ProdNo).ToArray();

            var byNumber = Assert.Single(await ApplicationController.GetarticleFromGalbemexProductInfoModel("1001", null, TLogArtikelsokFalt.artnr_exakt));
            Assert.Equal(("Skruv M6x20 förzinkad", "A0101", "7312345000014", "500"), (byNumber.ProdName, byNumber.StockPlace, byNumber.Barcode, byNumber.QuantityInStock));
            // The name search matches part of the name in any letter case: lower-case skruv finds
            // both 1001 and 1004.
            Assert.Equal(new[] { "1001", "1004" }, await Find("skruv", TLogArtikelsokFalt.ben));
            Assert.Equal(new[] { "1002" }, await Find("7312345000021", TLogArtikelsokFalt.streckkod));
            Assert.Equal(new[] { "2002" }, await Find("201234500000", TLogArtikelsokFalt.streckkod)); // what a weight label's scan searches
            Assert.Empty(await Find("9999", TLogArtikelsokFalt.artnr_exakt));
        }

        [Fact]
        public async Task Picklist_of_an_open_order_gives_its_article_rows_and_takes_it_for_picking()
        {
            SaveServer(Data.AccessKey);
            // Loading is not run, so the server settings it would put in Globals are fetched here
            // before GetOrder.
            Globals.Instance.ServerGeneralSettings.ServerSettings = await new ApplicationController().getServerSettings(null);

            var order = await ApplicationController.GetOrder("5101", null);

            Assert.Equal(("10001", "Byggfirman Alfa AB", "DHL"), (order.CustomerNo, order.CustomerName, order.Dispatcher));
            Assert.Equal(new[] { "1:1001:100", "2:1002:100", "4:3001:1" }, order.OrderRows.Select(r => r.OrderLineNo + ":" + r.ProductNo + ":" + r.QuantityOrdered));
            Assert.Equal("Kontrollera serienummer\nKvitto i kartongen", order.OrderRows.Last().MyTexts);
            // Fetching the picklist also moves the order to Picking on the server.
            Assert.Equal("Picking", Data.Orders.Single(o => o.OrderNo == 5101).Status.ToString());
        }

        [Fact]
        public async Task Bookings_searched_by_supplier_are_that_suppliers_purchase_orders()
        {
            SaveServer(Data.AccessKey);

            var bookings = await new ApplicationController().GetPurchaseGalbemexNew_RO(null,
                new LogistikService.GetBookingsRequest { SearchField = (int)TGetBookingsSearchFields.SupplierNo, SearchValue = "20001" });

            Assert.Equal(new[] { "7001", "7002" }, bookings.Select(b => b.Bestnr));
            Assert.All(bookings, b => Assert.Equal(("20001", "Verktygsgrossisten AB"), (b.SupplierNr, b.SupplierName)));
        }

        [Fact]
        public async Task OrderOnline_order_loads_with_the_customers_contact_fields_and_its_rows()
        {
            SaveServer(Data.AccessKey);
            // Drops the servers held in memory, so LoadOrder starts from the server just saved.
            OOApplication.OOApplicationData.Dispose();

            var order = await OO4Helper.LoadOrder(Data.AccessKey, 5101, "10001");

            Assert.Equal(("5101", "10001", "Byggfirman Alfa AB"), (order.OrderNr, order.CustomerNumber, order.CustomerName));
            Assert.Equal(("Solna", "Storgatan 1", "order@alfabygg.example"), (order.OrderHead.levort, order.OrderHead.adress, order.OrderHead.epost));
            Assert.Equal(new[] { "1001", "1002", null, "3001" }, order.OrderLines.Select(l => l.ArtNr));
            // The third line is a text row, which has no article number.
            Assert.Equal(Defs.TypeOfRow.Text, order.OrderLines[2].RowType);
            Assert.Equal(250m, order.OrderLines[0].TotalSumma);
        }

        [Fact]
        public async Task Wrong_access_key_is_refused_with_the_services_message_and_changes_nothing()
        {
            SaveServer("fel");

            // The wrapper turns the service's refusal into an Exception that carries the service's
            // message.
            var e = await Assert.ThrowsAsync<Exception>(() => ApplicationController.GetOrder("5102", null));
            Assert.Contains("åtkomstnyckel", e.Message);
            // 5102 stays Open, so the refused call did not take it for picking.
            Assert.Equal("Open", Data.Orders.Single(o => o.OrderNo == 5102).Status.ToString());
            // For the same wrong key, LoadOrder returns null instead of throwing.
            Assert.Null(await OO4Helper.LoadOrder("fel", 5102, "10001"));
        }
    }
}
