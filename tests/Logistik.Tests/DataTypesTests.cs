/*
 * Checks the OrderOnline view models built from OO4Service responses, their JSON round trip,
 * storing and reloading a loaded order through OrderEntryController, and the mapping of
 * LogistikService settings onto the T* settings. LoadedOrder and Customer build fresh fixtures on
 * each call, so no test can see another's changes. Tests that read settings clear the shared
 * OOApplication.OOApplicationData singleton before and after they run, so leftover settings cannot
 * change their results. The class sits in the xUnit collection "app", and xUnit does not run tests
 * in one collection in parallel with each other.
 */
using System;
using System.IO;
using System.Linq;
using AndroidHost;
using Logistik.Controllers;
using Logistik.Helpers;
using Logistik.Models.OrderEntry;
using Newtonsoft.Json;
using Xunit;
using View = Logistik.Models.OrderEntry.View;

namespace Logistik.Tests
{
    /// <summary>
    /// Rules the data types carry: the OrderOnline view models made from the service's answers, their
    /// JSON between screens, the view/stored order line conversion, and the Logistik settings mapped
    /// onto the T* wire types that SettingsController saves.
    /// </summary>
    [Collection("app")]
    public class DataTypesTests
    {
        /// <summary>
        /// Covers three kinds of row: an article row with a percent discount (rabatttyp 0), a text
        /// row (textrad true), and an article row with a currency discount (rabatttyp 1). The
        /// Percent and Currency mapping is asserted in the order lines test.
        /// </summary>
        static OO4Service.GetOrderResponse LoadedOrder() => new OO4Service.GetOrderResponse
        {
            OrderHead = new OO4Service.OrderHead { ordernr = 1001, kundnr = "K1", kundnamn = "Kund AB", levdatum = new DateTime(2024, 5, 2), levort = "Lund" },
            OrderRows = new[]
            {
                new OO4Service.OrderRow { radnr = 1, artnr = "A1", text = "Skruv", enhet = "st", antal = 2, pris = 100, rabatt = 10, rabatttyp = 0 },
                new OO4Service.OrderRow { radnr = 2, textrad = true, text = "Levereras fredag" },
                new OO4Service.OrderRow { radnr = 3, artnr = "A2", antal = 3, pris = 50, rabatt = 20, rabatttyp = 1 },
            }
        };

        /// <summary>
        /// Supplies the contact fields that the order head takes from the customer rather than from
        /// the order response: address, e-mail and organisation number.
        /// </summary>
        static View.Customer Customer() => new View.Customer { Nr = "K1", Name = "Kund AB", Address = "Gatan 1", City = "Lund", EmailAddress = "kund@example.com", OrgNr = "556000-0000" };

        [Fact]
        public void View_order_survives_the_json_it_travels_between_screens_in()
        {
            var order = new View.Order { OrderNr = "1001", CustomerNumber = "K1", DeliveryDate = new DateTime(2024, 5, 2) };
            // The head is filled through the OrderHead that a new View.Order already holds, so no
            // head object is assigned here.
            order.OrderHead.kundnamn = "Kund AB";
            order.OrderLines.Add(new View.Order.OrderLine { ArtNr = "A1", QuantityOrdered = 2.5m, DiscountType = OrderHelper.DiscountModel.DiscountType.Currency, RowType = Defs.TypeOfRow.Text });

            // Serialises with Json.NET and reads back through CreateFromJSON. A decimal quantity,
            // both enums and the nested head must all come through unchanged.
            var back = View.Order.CreateFromJSON(JsonConvert.SerializeObject(order));

            Assert.Equal("1001", back.OrderNr);
            Assert.Equal(new DateTime(2024, 5, 2), back.DeliveryDate);
            Assert.Equal("Kund AB", back.OrderHead.kundnamn);
            var line = Assert.Single(back.OrderLines);
            Assert.Equal(2.5m, line.QuantityOrdered);
            Assert.Equal(OrderHelper.DiscountModel.DiscountType.Currency, line.DiscountType);
            Assert.Equal(Defs.TypeOfRow.Text, line.RowType);
        }

        [Fact]
        public void Loaded_order_takes_its_number_and_date_from_the_head_and_contact_fields_from_the_customer()
        {
            // Disposing the singleton before the test means no OrderOnline settings are loaded,
            // which the null document choice below depends on. Disposing it again in finally
            // leaves a clean state for the next test.
            OOApplication.OOApplicationData.Dispose();
            try
            {
                // The numeric ordernr 1001 on the head comes out as the string "1001" on the view
                // order.
                var order = View.Order.CreateOrderFromRequest(LoadedOrder());
                Assert.Equal("1001", order.OrderNr);
                Assert.Equal("K1", order.CustomerNumber);
                Assert.Equal("Kund AB", order.CustomerName);
                Assert.Equal(new DateTime(2024, 5, 2), order.DeliveryDate);

                // Head fields such as ordernr and levort come from the response, and the contact
                // fields come from the customer.
                var head = View.OrderHead.CreateOrderHeadFromResponse(LoadedOrder(), Customer());
                Assert.Equal(1001, head.ordernr);
                Assert.Equal("Lund", head.levort);
                Assert.Equal("Gatan 1", head.adress);
                Assert.Equal("kund@example.com", head.epost);
                Assert.Equal("556000-0000", head.orgNr);
                Assert.Null(head.ordererkannande_skriv_ut); // no OrderOnline settings loaded: no document choices
            }
            finally { OOApplication.OOApplicationData.Dispose(); }
        }

        [Fact]
        public void Loaded_order_document_choices_follow_the_settings_for_existing_orders()
        {
            OOApplication.OOApplicationData.Dispose();
            try
            {
                // Only the Existing settings are filled, because a loaded order is an existing
                // one. Here print value 1 gives a ticked print box, e-mail flag 2 with recipient 1
                // gives sending to the customer's e-mail, and zeros give false.
                OOApplication.OOApplicationData.Instance.SettingsOO4 = new SettingsModel
                {
                    hasData = true,
                    OrderAckExistingPrintDefaultValue = 1, OrderAckExistingDefaultPrinterName = "P1",
                    EmailOrderAckExistingSendEmailFlag = 2, EmailOrderAckExistingDefaultRecipient = 1, EmailOrderAckExistingBCC = "bcc@example.com",
                    DispatchNoteExistingPrintDefaultValue = 0, EmailDispatchNotekExistingSendEmailFlag = 0, EmailDispatchNoteExistingDefaultRecipient = 0,
                    PicklistExistingPrinterDefaultValue = 0, EmailPicklistExistingSendEmailFlag = 0, EmailPicklistExistingDefaultRecipient = 0,
                };
                var head = View.OrderHead.CreateOrderHeadFromResponse(LoadedOrder(), Customer());

                Assert.True(head.ordererkannande_skriv_ut);
                Assert.Equal("P1", head.ordererkannande_skrivare);
                Assert.True(head.ordererkannande_skicka_epost);
                Assert.Equal("kund@example.com", head.ordererkannande_epost_adress);
                Assert.Equal("bcc@example.com", head.ordererkannande_bcc);
                Assert.False(head.foljesedel_skriv_ut);
                Assert.False(head.plocklista_skicka_epost);
                // With recipient 0 the address is an empty string, not null.
                Assert.Equal(string.Empty, head.plocklista_epost_adress);
            }
            finally { OOApplication.OOApplicationData.Dispose(); }
        }

        [Fact]
        public void Loaded_order_lines_keep_row_numbers_text_rows_and_discounted_totals()
        {
            // The 7 is the local order id, and each line must carry it.
            var lines = View.Order.OrderLine.CreateOrderLinesFromResponse(LoadedOrder(), 7);

            Assert.Equal(3, lines.Count);
            Assert.All(lines, l => Assert.Equal(7, l.OrderId));
            Assert.Equal("A1", lines[0].ArtNr);
            // radnr from the service becomes GalbemexRowNumber, and the service price becomes
            // GalbemexPrice.
            Assert.Equal(1, lines[0].GalbemexRowNumber);
            Assert.Equal(OrderHelper.DiscountModel.DiscountType.Percent, lines[0].DiscountType);
            Assert.Equal(100m, lines[0].GalbemexPrice);
            Assert.Equal(180m, lines[0].TotalSumma);      // 2 x 100 less 10 %
            // The row with textrad set becomes a Text row, and its text lands in Description.
            Assert.Equal(Defs.TypeOfRow.Text, lines[1].RowType);
            Assert.Equal("Levereras fredag", lines[1].Description);
            Assert.Equal(OrderHelper.DiscountModel.DiscountType.Currency, lines[2].DiscountType);
            Assert.Equal(130m, lines[2].TotalSumma);      // 3 x 50 less 20 kr
        }

        [Fact]
        public void Customer_from_a_search_or_a_get_survives_its_json()
        {
            // A search hit carries delivery city and currency. AsJSON followed by CreateFromJSON
            // must keep them.
            var found = View.Customer.CreateFromSearchCustomerRequest(new OO4Service.SearchCustomerResponseItem { Nr = "K2", Name = "B AB", DeliveryCity = "Malmö", Currency = "SEK" });
            var back = View.Customer.CreateFromJSON(found.AsJSON());
            Assert.Equal("K2", back.Nr);
            Assert.Equal("B AB", back.Name);
            Assert.Equal("Malmö", back.DeliveryCity);
            Assert.Equal("SEK", back.Currency);

            // A get response fills the same view type, including the e-mail address.
            var got = View.Customer.CreateFromGetCustomerRequest(new OO4Service.GetCustomerResponse { Nr = "K3", EmailAddress = "k3@example.com" });
            Assert.Equal("K3", got.Nr);
            Assert.Equal("k3@example.com", got.EmailAddress);
        }

        [Fact]
        public void Article_from_the_article_service_carries_price_availability_and_incoming()
        {
            // Maps Nr to ArtNr and Name to Description. The three stock figures stay separate:
            // available 5, in stock 8, ordered 3.
            var article = View.Article.CreateFromGetArticleResponse(new OO4Service.GetArticleResponse
            {
                Nr = "A1", Name = "Skruv", Unit = "st", Available = 5, QuantityInStock = 8, QuantityOrderedInStock = 3, Price = 12.5m, Currency = "SEK"
            });
            Assert.Equal("A1", article.ArtNr);
            Assert.Equal("Skruv", article.Description);
            Assert.Equal(5m, article.QuantityAvailable);
            Assert.Equal(8m, article.QuantityInStock);
            Assert.Equal(3m, article.QuantityOrderedInStock);
            Assert.Equal(12.5m, article.Price);
            Assert.Equal("SEK", article.Currency);
        }

        /// <summary>View lines become stored lines (Order.OrderLine.CreateFrom) and come back as view lines.</summary>
        [Fact]
        public void View_lines_convert_to_stored_lines_and_back()
        {
            // Each run uses its own folder under the temp path, so orders stored by other runs
            // cannot be read back here. The using statement disposes the device when the test
            // ends.
            using var device = new Device(Path.Combine(Path.GetTempPath(), "logistik-tests", Guid.NewGuid().ToString("N")));
            var loaded = new View.Order { OrderNr = "1001", CustomerNumber = "K1", CustomerName = "Kund AB", DeliveryDate = new DateTime(2024, 5, 2) };
            loaded.OrderHead.ordernr = 1001;
            loaded.OrderHead.kundnamn = "Kund AB";
            loaded.OrderLines.Add(new View.Order.OrderLine
            {
                ArtNr = "A1", Description = "Skruv", Unit = "st", QuantityOrdered = 2, Price = 100, GalbemexPrice = 100, Discount = 10,
                DiscountType = OrderHelper.DiscountModel.DiscountType.Percent, TotalSumma = 180, RowNumber = 1, GalbemexRowNumber = 1, Weight = 0.5m, KolliNr = 2
            });
            // A text row carries its words in TextRow rather than Description.
            loaded.OrderLines.Add(new View.Order.OrderLine { RowType = Defs.TypeOfRow.Text, TextRow = "Levereras fredag", RowNumber = 2, GalbemexRowNumber = 2 });

            var controller = new OrderEntryController();
            // The id returned by the save is the key for reading the order back, and every
            // reloaded line must point to it through OrderId.
            int id = controller.SaveLoadedOrderInDatabaseUsingStrategy(loaded);
            var back = controller.Get_Loaded_Order_FromDatabase(id);

            Assert.Equal("1001", back.OrderNr);
            Assert.Equal("Kund AB", back.OrderHead.kundnamn);
            // The line ids on the original order must match those read back, in the same order.
            Assert.Equal(loaded.OrderLines.Select(l => l.Id), back.OrderLines.Select(l => l.Id));
            var art = back.OrderLines[0];
            Assert.Equal(id, art.OrderId);
            // Compared as tuples so a single failure shows every field of the article row
            // together.
            Assert.Equal(("A1", 2m, 100m, 10m, OrderHelper.DiscountModel.DiscountType.Percent, 180m), (art.ArtNr, art.QuantityOrdered.Value, art.GalbemexPrice.Value, art.Discount.Value, art.DiscountType, art.TotalSumma.Value));
            Assert.Equal((1, 0.5m, 2), (art.GalbemexRowNumber, art.Weight, art.KolliNr));
            Assert.Equal((Defs.TypeOfRow.Text, "Levereras fredag", 2), (back.OrderLines[1].RowType, back.OrderLines[1].TextRow, back.OrderLines[1].GalbemexRowNumber));
        }

        [Fact]
        public void Logistik_settings_map_onto_the_wire_settings_and_survive_being_saved()
        {
            // One barcode object is shared by every section, so EAN being enabled must show up
            // wherever a section is mapped.
            var barcode = new LogistikService.GetSettingsResponseBarcode { IsEANEnabled = true };
            var section = new LogistikService.GetSettingsResponseBarcodeSettings { Barcode = barcode };
            // Raw numeric codes as the service sends them. The assertions below show the expected
            // enums, for example AI field 3 gives weight, booking mode 1 gives BySupplier, and
            // pick method 2 gives ShowHeadOnly.
            var res = new LogistikService.GetSettingsResponse
            {
                AiCodes = new LogistikService.GetSettingsResponseAiCodes { GtinPrefix = "73", DefaultValueField = 2, Items = new[] { new LogistikService.GetSettingsResponseAiCodesItem { Field = 3, Value = "KG" } } },
                ArticleInfo = section, ManualDeliveryOut = section, TestSettings = section,
                Barcodes = new LogistikService.GetSettingsResponseBarcodes { Delimited = new LogistikService.GetSettingsResponseDelimited { Map = new[] { new LogistikService.GetSettingsResponseDelimitedMap { MapName = "M", Separator = ";", ArtnoField = 1 } } } },
                Bookings = new LogistikService.GetSettingsResponseBookings { Barcode = barcode, DefaultCreateBookingmode = 1 },
                SearchArticle = new LogistikService.GetSettingsResponseSearch { DefaultSearchField = 2 },
                SearchSupplier = new LogistikService.GetSettingsResponseSearch(),
                DeliveryNote = new LogistikService.GetSettingsResponseDeliveryNote { Barcode = barcode, BackOrderModes = 2 },
                Inventory = new LogistikService.GetSettingsResponseInventory { Barcode = barcode, DialogStartValue = "1" },
                Kolli = new LogistikService.GetSettingsResponseKolli { Defaults = new LogistikService.GetSettingsResponseKolliDefaults { Quantity = "1", PackageCode = "PL" }, DialogMode = 1 },
                ManualDeliveryIn = new LogistikService.GetSettingsResponseManualDeliveryIn { Barcode = barcode },
                Picklist = new LogistikService.GetSettingsResponsePicklist { BarcodeArtInfo = barcode, BarcodeItems = barcode, DisplayOrderedAmount = 1, DetailsQuantityStartValue = "0", PackagesPickMethod = 2 },
                Delivery = new LogistikService.GetSettingsResponseDelivery { PrinterEnabled = true, PrintCopies = 2, PrinterMode = 2 },
                SearchOrder = new LogistikService.GetSettingsResponseSearchOrder { SearchField = 2 },
            };

            var settings = ApplicationController.ToLogistikSettings(res);
            Assert.Equal("73", settings.aicode_gtinprefix);
            Assert.Equal(TAiCodeField.weight, settings.aicode_properties.mappings.Single().field);
            Assert.Equal(TCreateBestMode.BySupplier, settings.default_createbest_mode);
            Assert.Equal(TLogArtikelsokFalt.streckkod, settings.default_search_article);
            // Kolli DialogMode 1 turns into hiding the kolli dialog.
            Assert.True(settings.kollidefaultvalues.hidekollidialog);
            Assert.Equal(TPrintMode.Always, settings.orderdelivery_printersettings.PrinterMode);
            Assert.Equal(TOrderPackagesPickMethod.ShowHeadOnly, settings.orderpackagespickmode);
            Assert.True(settings.order_settings.BarcodeTypesAllowed_OrderRows.EANEnabled);

            // Wraps the settings in a SettingsController and round-trips it through Json.NET. Enum
            // values, the AI code mapping and the delimited map separator must survive the save.
            var restored = JsonConvert.DeserializeObject<SettingsController>(JsonConvert.SerializeObject(new SettingsController { ServerSettings = settings }));
            Assert.Equal(TDisplayOrderedAmountModes.Always, restored.ServerSettings.order_settings.DisplayOrderedAmount);
            Assert.Equal(TAiCodeField.weight, restored.ServerSettings.aicode_properties.mappings.Single().field);
            Assert.Equal(";", restored.ServerSettings.barcode_delimited_settings.Maps[0].Separator);
        }
    }
}
