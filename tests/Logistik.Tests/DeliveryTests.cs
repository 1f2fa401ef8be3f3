extern alias server;
using System;
using System.IO;
using System.Linq;
using ReceiptPrinter;
using Xunit;
using Srv = server::LogistikServer;

namespace Logistik.Tests
{
    /// <summary>Order delivery with the customer's signature (DeliverySignatureSearchOrdersList →
    /// DeliverySignatureOrderDetails → Signature, DeliveryEmailSettings, SearchArticleLogistik), driven on the
    /// device against the services stand-in. Seed: 5106 and 5107 are picked and ready for delivery.</summary>
    public class DeliveryTests : AppTest
    {
        Srv.Order Order(long no) => Data.Orders.Single(o => o.OrderNo == no);

        /// <summary>
        /// Returns the delivered quantity of the order's row for one article. Single throws if that
        /// article is on no row or on several.
        /// </summary>
        double Delivered(long order, string article) => Order(order).Rows.Single(r => r.ArticleNo == article).QuantityDelivered;

        /// <summary>Boots and opens the order in row <paramref name="row"/> of the delivery list (0 = 5106, 1 = 5107).</summary>
        string Open(int row)
        {
            // Booting first means each test that uses Open starts from a fresh app.
            Boot();
            Run("start DeliverySignatureSearchOrdersList");
            return Run("item deliveryOrdersListView " + row);
        }

        void Sign()
        {
            Run("tap delivery_signatureBtn");
            Run("sign");
            // Fails at once if the signature screen does not confirm the save, so later delivery
            // failures are not blamed on the signature.
            Assert.Contains("toast: \"Signaturen har sparats\"", Run("tap SaveBtn"));
        }

        string Deliver()
        {
            Run("tap delivery_deliverOrderBtn");
            // Confirms the delivery dialog and returns the screen after it.
            return Run("dialog positive");
        }

        [Fact]
        public void A_signed_delivery_stores_the_signature_reports_the_changed_quantity_and_prints_the_receipt()
        {
            Boot();
            Run("start PrinterSettings");
            // The printer's MAC address is later expected as the prefix of the printed receipt.
            Run("type printerNameTxt Kvitto");
            Run("type printerMacAddressTxt 00:11:22:33:44:55");
            Run("check PrintReceiptDeliveryModuleChk");
            Run("check PrintServerPrinterChk");
            Run("tap SaveBtn");
            Assert.Contains("deliveryOrdersListView (2 rows)", Run("start DeliverySignatureSearchOrdersList"));
            Run("select deliverySearchFieldSpinner 2");                       // Ordernr
            Run("type deliverySearchValueTxt 5107");
            Assert.Contains("deliveryOrdersListView (1 rows)", Run("key deliverySearchValueTxt enter"));
            Run("item deliveryOrdersListView 0");
            Run("item listView2 1");                                           // 4002: 2 of 3 delivered so far
            // Adds 1 to the 2 already delivered, so the row then shows 3.0.
            Run("type quantityOrdered 1");
            Assert.Contains("[1] 4002 | Pensel 50 mm | 3.0", Run("key quantityOrdered enter"));
            Sign();
            // Remembers how many receipts exist, so Skip below leaves only the one this delivery
            // printed.
            var printed = ReceiptPrinterPort.Printed.Count;

            var screen = Deliver();

            Assert.Contains("Ordern är levererad.", screen);
            Assert.Contains("Orderkvitto skrevs ut", screen);
            var order = Order(5107);
            Assert.Equal(Srv.OrderStatus.Delivered, order.Status);
            Assert.Equal(new byte[] { 137, 80, 78, 71 }, order.Signature.Take(4));   // the pad's PNG
            // 4001 keeps its delivered 2, and 4002 now has 3.
            Assert.Equal((2d, 3d), (Delivered(5107, "4001"), Delivered(5107, "4002")));
            var receipt = Assert.Single(ReceiptPrinterPort.Printed.Skip(printed));
            Assert.StartsWith("00:11:22:33:44:55|", receipt);
            Assert.Contains("Order: 5107", receipt);
            Assert.Contains("4002 Pensel 50 mm", receipt);
            Assert.Contains("3,0 st", receipt);
            Assert.Contains("Lossning vid port 4", receipt);                   // the order's header and footer
            Assert.Contains("Reklamation inom 8 dagar", receipt);
            // The receipt is also written to receipts.txt in the personal folder.
            Assert.Contains("Order: 5107", File.ReadAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "receipts.txt")));
            var claim = Assert.Single(Data.Printed, p => p.Kind == "Leveranskvittens");   // on the server's printer
            Assert.Equal(("5107", true, false), (claim.Reference, claim.Printed, claim.Emailed));
            // The neutral button leaves the order and goes back to the delivery list.
            screen = Run("dialog neutral");
            Assert.Contains("activity: DeliverySignatureSearchOrdersList", screen);
            Assert.Contains("toast: \"Inga order att leverera\"", screen);      // 5107 is no longer ready for delivery
        }

        [Fact]
        public void Delivery_without_a_signature_is_refused_and_a_signature_does_not_carry_over_to_another_order()
        {
            Open(0);                                                           // 5106
            Sign();
            Run("back");
            Run("dialog negative");                                            // Lämna
            Run("item deliveryOrdersListView 1");                              // 5107

            Assert.Contains("toast: \"Det finns ingen signatur sparat\"", Deliver());
            // Neither order changed: both are still Picked with no signature. The signature made
            // on 5106 did not count for 5107, and leaving 5106 did not deliver it.
            Assert.All(new[] { Order(5106), Order(5107) }, o => Assert.Equal((Srv.OrderStatus.Picked, (byte[])null), (o.Status, o.Signature)));
        }

        [Fact]
        public void An_added_article_is_kept_on_the_device_and_delivered_as_a_new_row_after_continuing()
        {
            Open(0);                                                           // 5106: 2001 x4, 5001 x1
            Run("menu menu_SearchArticle");
            Run("type search_src_text 4001");
            Run("key search_src_text enter");
            Run("type quantityOrdered 2");
            // The added article appears as a third row, at index 2, after the order's own two
            // rows.
            Assert.Contains("[2] 4001 | Väggfärg vit 10 l | 2", Run("tap saveQuantityBtn"));
            Run("back");
            Run("dialog negative");                                            // Lämna
            // Reopening an order that has already been worked on shows a warning. Continuing
            // restores the row that was added on the device.
            Assert.Contains("Order har redan behandlats tidigare av handdator", Run("item deliveryOrdersListView 0"));
            Assert.Contains("[2] 4001 | Väggfärg vit 10 l | 2", Run("dialog positive"));   // Fortsätt
            Sign();

            Assert.Contains("Ordern är levererad.", Deliver());
            // The added article reaches the server as a new row with its quantity of 2.
            Assert.Equal(3, Order(5106).Rows.Count);
            Assert.Equal((4d, 1d, 2d), (Delivered(5106, "2001"), Delivered(5106, "5001"), Delivered(5106, "4001")));
        }

        [Fact]
        public void The_delivery_claim_goes_to_the_recipient_and_bcc_set_in_the_email_settings_and_to_the_servers_printer()
        {
            Open(0);                                                           // 5106
            Sign();
            Run("tap delivery_emailSettingsBtn");
            Run("check Deliverysignatureordredetails_liveo_SendEmailCheckbox");
            Run("type Deliverysignatureordredetails_liveo_SendEmailTo kund@example.com");
            // The salesman's address is expected on the claim as its Bcc.
            Run("type Deliverysignatureordredetails_liveo_SendEmailSalesman saljare@example.com");
            Run("check Deliverysignatureordredetails_liveo_printOnServerChk");
            Run("tap Deliverysignatureordredetails_liveo_CreateEmailOKBtn");

            var screen = Deliver();

            Assert.Contains("E-post har skickats.", screen);
            Assert.Contains("Följesedeln har skickats till skrivaren.", screen);
            var claim = Assert.Single(Data.Printed, p => p.Kind == "Leveranskvittens");
            Assert.Equal(("5106", "kund@example.com", "saljare@example.com"), (claim.Reference, claim.MailTo, claim.Bcc));
            // The same claim was both printed on the server's printer and sent by e-mail.
            Assert.True(claim.Printed && claim.Emailed);
            Assert.Equal(Srv.OrderStatus.Delivered, Order(5106).Status);
        }
    }
}
