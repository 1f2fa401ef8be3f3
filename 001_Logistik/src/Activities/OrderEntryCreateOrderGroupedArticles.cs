/*
 * Runs an order in grouped mode: it continues the parked order or creates one for the customer in
 * the intent. It shows the order's article groups in a grid and lists the lines of the tapped
 * group for quantity changes. The lines live in Globals.Instance.CurrentOrderLines_OOrderEntry,
 * while the list works on Article copies of them. KeepQuantities copies changed quantities back to
 * the lines and to SQLite before another group is shown, before saving and on leaving. Saving
 * sends the stored order to the ERP, runs the print and e-mail steps and shows their result
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Logistik.Adapters;
using Logistik.Controllers;
using Logistik.Helpers;
using Logistik.Models.ArticleRegistry;
using Logistik.Models.OrderEntry.View;
using static Logistik.OOApplication;

namespace Logistik.Activities
{
    /// <summary>
    /// An order in grouped mode: the new order starts with a line for every grouped article (the
    /// ArticleGroupsTemplate favourites); the user picks a group and sets quantities, and the order
    /// is saved to the ERP the way OrderEntryCreateOrder saves it. Leaving keeps the order parked.
    /// </summary>
    [Activity(Label = "Skapa order")]
    public class OrderEntryCreateOrderGroupedArticles : Activity
    {
        /// <summary>
        /// Stays -1 until OnCreate picks a parked order or creates a new one.
        /// </summary>
        private int loadedOrderId = -1;
        private GridView groupsGridView;
        private ListView articlesListView;
        /// <summary>
        /// Holds one entry per grid cell, in the same order, so a grid position indexes this list.
        /// </summary>
        private List<ArticleGroups> groups;
        /// <summary>
        /// Copies of the shown group's lines; it starts empty, so the first KeepQuantities has
        /// nothing to do.
        /// </summary>
        private List<Article> groupArticles = new List<Article>();
        private OrderEntryController oController;
        private ProgressDialog progressDialog;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.OrderEntryGroupedLayout);

            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            oController = new OrderEntryController();
            // Set before CreateOrderInDatabaseUsingStrategy runs below.
            Globals.Instance.CurrentOrderTemplate = OrderEntryController.OrderFavoritesTemplate.ArticleGroupsTemplate;

            // A parked order is continued; otherwise a new one is made for the customer.
            if (OOApplicationData.Instance.OrderData.ActiveOrderId.HasValue)
            {
                loadedOrderId = OOApplicationData.Instance.OrderData.ActiveOrderId.Value;
            }
            else if (Intent.Extras != null && Intent.Extras.ContainsKey(Defs.INPUT_ORDERENTRYORDER_CUSTOMER))
            {
                var customer = Customer.CreateFromJSON(Intent.GetStringExtra(Defs.INPUT_ORDERENTRYORDER_CUSTOMER));
                OOApplicationData.Instance.OrderData.CurrentOOCustomer = customer;
                loadedOrderId = oController.CreateOrderInDatabaseUsingStrategy(customer);
                // The new order's id becomes the active one, so leaving and coming back continues
                // this order instead of creating another.
                OOApplicationData.Instance.OrderData.ActiveOrderId = loadedOrderId;
            }

            var order = oController.Get_Loaded_Order_FromDatabase(loadedOrderId);
            // With neither a parked order nor a customer extra the id stays -1, and if the lookup
            // returns no order the screen closes.
            if (order == null)
            {
                Toast.MakeText(this, "Ingen orderdata.", ToastLength.Long).Show();
                Finish();
                return;
            }
            // The lines are shared through Globals, and ShowGroup and KeepQuantities work on that
            // list rather than on order.
            Globals.Instance.CurrentOrderLines_OOrderEntry = order.OrderLines;

            FindViewById<TextView>(Resource.Id.CustomerNameTxt).Text = order.CustomerNumber + " " + order.CustomerName;
            groupsGridView = FindViewById<GridView>(Resource.Id.GroupedArticlesGridView);
            articlesListView = FindViewById<ListView>(Resource.Id.groupedArticlesListView);
            FindViewById<Button>(Resource.Id.SaveOrderBtn).Click += async (s, e) => await SaveOrderToGalbemex();

            // Only article rows count. Lines without a group number fall into one group with key
            // "", and groups keep the order in which they first appear; GroupNr '10', '20', null,
            // '10' give the groups '10', '20' and ''. Each group's name is taken from its first
            // line.
            groups = order.OrderLines.Where(x => x.RowType == Defs.TypeOfRow.art)
                .GroupBy(x => x.GroupNr ?? string.Empty)
                .Select(g => new ArticleGroups { GroupNr = g.Key, GroupName = g.First().GroupName })
                .ToList();
            groupsGridView.Adapter = new OOrderEntryGridViewGroupesAdapter(this, Resource.Layout.orderGroupGridRow, groups);
            groupsGridView.ItemClick += (s, e) => ShowGroup(e.Position);

            if (groups.Count == 0)
                Toast.MakeText(this, "Det finns inga grupperade artiklar", ToastLength.Short).Show();
        }

        /// <summary>
        /// Lists the group's lines with plus and minus buttons; the quantities shown before are kept
        /// on their lines first.
        /// </summary>
        private void ShowGroup(int position)
        {
            // The previous group's quantities are kept before groupArticles is replaced.
            KeepQuantities();
            (groupsGridView.Adapter as OOrderEntryGridViewGroupesAdapter).SetActiveBackground(position);

            // Selects by the same null-to-empty key as the grouping, so ungrouped lines show under
            // the '' group; a line with no quantity shows 0.
            groupArticles = Globals.Instance.CurrentOrderLines_OOrderEntry
                .Where(x => x.RowType == Defs.TypeOfRow.art && (x.GroupNr ?? string.Empty) == groups[position].GroupNr)
                .Select(x => new Article { Id = x.Id, ArtNr = x.ArtNr, Description = x.Description, Quantity = x.QuantityOrdered.GetValueOrDefault() })
                .ToList();
            articlesListView.Adapter = new OOrderEntryRowWithButtonsAdapter(this, Resource.Layout.orderAndCountListRow, groupArticles);
        }

        private void KeepQuantities()
        {
            // Matches copies to lines by Id and writes only changed ones. A line at 1 shown as 3
            // gets quantity 3, a recalculated TotalSumma and a database update. A line with no
            // quantity shown as 0 counts as unchanged and stays null.
            foreach (var article in groupArticles)
            {
                var line = Globals.Instance.CurrentOrderLines_OOrderEntry.FirstOrDefault(x => x.Id == article.Id);
                if (line != null && line.QuantityOrdered.GetValueOrDefault() != article.Quantity)
                {
                    line.QuantityOrdered = article.Quantity;
                    line.TotalSumma = OrderHelper.CalcRowTotalAfterChanged(line, article.Quantity);
                    oController.UpdateOrderLineInDatabase(line);
                }
            }
        }

        private async Task SaveOrderToGalbemex()
        {
            KeepQuantities();
            // A line whose quantity is null fails the > 0 test, so at least one line needs a real
            // positive quantity.
            if (!Globals.Instance.CurrentOrderLines_OOrderEntry.Any(x => x.QuantityOrdered > 0))
            {
                Toast.MakeText(this, "Välj antal för artiklar innan du väljer att spara ordern", ToastLength.Long).Show();
                return;
            }
            if (!WifiHelper.VerifyConnectionState(this))
            {
                Toast.MakeText(this, "Ingen nätverksanslutning", ToastLength.Short).Show();
                return;
            }

            var listPrintModel = new List<PrintingModel>();
            var sb = new StringBuilder();
            progressDialog = ProgressDialog.Show(this, "Vänligen vänta...", "Sparar order till Galbemex...", true);
            try
            {
                // The order is passed by its local id, and KeepQuantities has already stored the
                // current quantities under it.
                var response = await new ApplicationController().CreateNewOrderGalbemex(loadedOrderId);
                // No response or Nr -1 is a failure. There is no finally here, so the progress
                // dialog is closed by hand on each path.
                if (response == null || response.Nr == -1)
                {
                    progressDialog.Dismiss();
                    Toast.MakeText(this, "Något gick fel,kunde inte spara order- " + (response == null ? string.Empty : response.ErrorMessage), ToastLength.Long).Show();
                    return;
                }

                string ordermessage = "Skapade order " + response.Nr;
                sb.AppendLine(ordermessage);
                // A response with a number and an error message still counts as created; the error
                // is added to the message.
                if (!string.IsNullOrEmpty(response.ErrorMessage))
                {
                    sb.AppendLine("Fel - " + response.ErrorMessage);
                    ordermessage = sb.ToString();
                }

                // Printing and e-mail follow the order head's choices, as after a simple order.
                var order = oController.Get_Loaded_Order_FromDatabase(loadedOrderId);
                // The reloaded order gets the new ERP number before the steps below, and each step
                // appends to sb and listPrintModel in turn.
                order.OrderHead.ordernr = Convert.ToInt32(response.Nr);
                await OrderHelper.PrintOrderAck(order, sb, listPrintModel);
                await OrderHelper.EmailOrderAck(order, sb, listPrintModel);
                await OrderHelper.DeliveryNotePrint(order, sb, listPrintModel);
                await OrderHelper.DeliveryNoteEmail(order, sb, listPrintModel);
                await OrderHelper.PicklistPrint(order, sb, listPrintModel);
                await OrderHelper.PicklistEmail(order, sb, listPrintModel);
                progressDialog.Dismiss();

                // Its close button discards the local order and finishes this screen.
                new PrintAndEmailDialogHelper().DisplayPrintEmailDialog(this, order, listPrintModel, ordermessage, string.Empty);
            }
            catch (Exception ex)
            {
                // Any exception ends here with the failure toast, including one from the print or
                // e-mail steps after the order was created.
                progressDialog.Dismiss();
                Toast.MakeText(this, "Något gick fel,kunde inte spara order- " + ex.Message, ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// The quantities stay in SQLite, so the order can be continued from the saved orders.
        /// </summary>
        public override void OnBackPressed()
        {
            KeepQuantities();
            base.OnBackPressed();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                // The up arrow goes through OnBackPressed, so it keeps the quantities too.
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
