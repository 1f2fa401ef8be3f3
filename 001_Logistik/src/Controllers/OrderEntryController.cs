// OrderOnline's local order store and favourites, between the screens' view models and SQLiteController's tables.
using System;
using System.Collections.Generic;
using System.Linq;
using Logistik.Helpers;
using Logistik.Models.OrderEntry;
using Newtonsoft.Json;
using View = Logistik.Models.OrderEntry.View;

namespace Logistik.Controllers
{
    /// <summary>
    /// The class holds no fields. Its methods turn view models into stored rows and back through
    /// SQLiteController, opening a separate connection for each operation rather than sharing one.
    /// </summary>
    public class OrderEntryController
    {
        public enum ScreenOrientation { Landscape, Portrait }

        /// <summary>The favourites template numbers; the main menu's "delete favourites" clears template 4, the default one.</summary>
        public enum OrderFavoritesTemplate { NONE = 0, DefaultTemplate = 4, ArticleGroupsTemplate = 5 }

        public static string SerializeListOfarticles(List<View.Article> articles) => JsonConvert.SerializeObject(articles);

        /// <summary>
        /// Null or empty text gives an empty list rather than throwing, so callers can iterate the
        /// result directly.
        /// </summary>
        public static List<View.Article> DeserializeStringToarticles(string json) =>
            string.IsNullOrEmpty(json) ? new List<View.Article>() : JsonConvert.DeserializeObject<List<View.Article>>(json);

        public static string SerializeMyObjects(List<View.Customer> customers) => JsonConvert.SerializeObject(customers);

        /// <summary>
        /// Stores the article in the current favourites template, or refreshes it there; clearing the
        /// star of a starred favourite takes it out of the template.
        /// </summary>
        public void AddorUpdateFavoriteToSqlite(View.Article article)
        {
            // The current template from Globals decides which favourites set is touched; the same
            // article number can have one row in each template.
            int template = (int)Globals.Instance.CurrentOrderTemplate;
            using (var db = SQLiteController.GetLogistikDbConn())
            {
                var row = db.Table<Article>().Where(a => a.artNr == article.ArtNr && a.Template == template).FirstOrDefault();
                // Only a stored favourite whose incoming article is no longer a favourite is
                // deleted. For example, a row with Favorite true and an article with Favorite
                // false is deleted and the method returns; every other combination updates or
                // inserts.
                if (row != null && row.Favorite && !article.Favorite)
                {
                    db.Delete(row);
                    return;
                }
                // A new row gets its article number and template here. Its Id stays 0 until it is
                // inserted, which the last line uses to choose Insert or Update.
                row = row ?? new Article { artNr = article.ArtNr, Template = template };
                row.Description = article.Description;
                row.Unit = article.Unit;
                row.Price = article.Price;
                row.Quantity = article.Quantity;
                row.SortId = article.SortId;
                // Missing group fields are stored as empty strings, not nulls.
                row.GroupNr = article.GroupNr ?? string.Empty;
                row.GroupName = article.GroupName ?? string.Empty;
                row.Weigth = article.Weight;
                row.Favorite = article.Favorite;
                row.ModifiedTimestamp = DateTime.Now;
                if (row.Id == 0) db.Insert(row); else db.Update(row);
            }
        }

        public Article[] GetTemplatearticles(int template) => SQLiteController.GetTemplatearticles(template);

        /// <summary>Saves a new line on its order, numbered after the order's last row; returns the line's id.</summary>
        public int AddOrderLineToOrderInDatabase(View.Order.OrderLine line)
        {
            var row = Order.OrderLine.CreateFrom(line);
            using (var db = SQLiteController.GetLogistikDbConn())
            {
                // A row number of zero or less is replaced by OrderHelper's next number after the
                // order's highest stored RowNumber, or after 0 when the order has no lines yet.
                if (row.RowNumber <= 0)
                    row.RowNumber = OrderHelper.GetNextRowNumber(db.Table<Order.OrderLine>().Where(l => l.OrderId == row.OrderId).OrderByDescending(l => l.RowNumber).FirstOrDefault()?.RowNumber ?? 0);
                // Resetting Id makes the insert create a new record; the id that Insert sets on
                // row is what is handed back.
                row.Id = 0;
                row.LineSaveState = OrderHelper.GetLineSaveStateBasedOnQty(row);
                row.CreatedTimestamp = row.ModifiedTimestamp = DateTime.Now;
                db.Insert(row);
            }
            // The stored id and final row number are written back to the caller's view line, so
            // later updates find this row.
            line.Id = row.Id;
            line.RowNumber = row.RowNumber;
            return row.Id;
        }

        public void UpdateOrderLineInDatabase(View.Order.OrderLine line)
        {
            // A line whose id has no stored row is saved as a new line instead.
            var old = SQLiteController.GetOrderLine(line.Id);
            if (old == null)
            {
                AddOrderLineToOrderInDatabase(line);
                return;
            }
            var row = Order.OrderLine.CreateFrom(line);
            // OrderId and CreatedTimestamp always come from the stored row, so an update cannot
            // move a line to another order or reset when it was created. RowNumber is kept unless
            // the view gives a positive one.
            row.OrderId = old.OrderId;
            row.RowNumber = line.RowNumber > 0 ? line.RowNumber : old.RowNumber;
            row.CreatedTimestamp = old.CreatedTimestamp;
            row.ModifiedTimestamp = DateTime.Now;
            row.LineSaveState = OrderHelper.GetLineSaveStateBasedOnQty(row);
            using (var db = SQLiteController.GetLogistikDbConn())
                db.Update(row);
        }

        public void UpdateOrderLineInDatabases(List<View.Order.OrderLine> lines) => lines.ForEach(UpdateOrderLineInDatabase);

        /// <summary>Adds the quantity to the order's line for the article, or adds a line for it.</summary>
        public void AddToOrderLineInDatabase(View.Article article, int orderId, decimal quantity)
        {
            // Looks for a non-removed line for this article on the order; the order id is passed
            // as text and parsed back to an int there.
            var old = SQLiteController.GetOrderLineByartNr(article.ArtNr, orderId.ToString());
            // An existing line is copied into a view line by a JSON round-trip. Otherwise a new
            // line starts from the article, with all three price fields set to the article's
            // price.
            var line = old != null ? SQLiteController.Copy<View.Order.OrderLine>(old) : new View.Order.OrderLine
            {
                OrderId = orderId, ArtNr = article.ArtNr, Description = article.Description, Unit = article.Unit, TextRow = article.TextRow,
                Price = article.Price, GalbemexPrice = article.Price, CalculatedPrice = article.Price, Currency = article.Currency,
                GroupNr = article.GroupNr, GroupName = article.GroupName, Weight = article.Weight
            };
            // A null ordered quantity counts as 0. For example, a stored 2 plus an added 3 gives
            // 5.
            line.QuantityOrdered = line.QuantityOrdered.GetValueOrDefault() + quantity;
            // The row total is recomputed from the new quantity.
            line.TotalSumma = OrderHelper.CalcRowTotalAfterChanged(line, line.QuantityOrdered.Value);
            // An existing line keeps its id and row number through the update path; a new line
            // gets both from AddOrderLineToOrderInDatabase.
            if (old != null) UpdateOrderLineInDatabase(line); else AddOrderLineToOrderInDatabase(line);
        }

        public View.Order Get_Loaded_Order_FromDatabase(int orderId)
        {
            // Returns null when no order has this id. Otherwise the head and the non-removed
            // lines, sorted by RowNumber, are copied into view types.
            var order = SQLiteController.Get_Loaded_Order(orderId);
            if (order == null)
                return null;
            return new View.Order
            {
                Id = order.Id, OrderNr = order.OrderNr, CustomerName = order.CustomerName, CustomerNumber = order.CustomerNumber, DeliveryDate = order.DeliveryDate,
                OrderHead = SQLiteController.Copy<View.OrderHead>(order.orderHead),
                OrderLines = order.OrderLines.Select(SQLiteController.Copy<View.Order.OrderLine>).ToList()
            };
        }

        public void RemoveOrderFromDatabase(int orderId)
        {
            // Lines, head and order are deleted in one transaction, children first, so a failure
            // part way leaves the order whole.
            using (var db = SQLiteController.GetLogistikDbConn())
                db.RunInTransaction(() =>
                {
                    db.Table<Order.OrderLine>().Delete(l => l.OrderId == orderId);
                    db.Table<Order.OrderHead>().Delete(h => h.orderId == orderId);
                    db.Delete<Order>(orderId);
                });
        }

        /// <summary>A new order for the customer, laid out as OrderHelper's strategy gives it; returns its id.</summary>
        public int CreateOrderInDatabaseUsingStrategy(View.Customer customer) => SQLiteController.InsertOrder(OrderHelper.GeneraterOrderUsingStrategy(customer));

        /// <summary>Stores an order loaded from OrderOnline; its lines get their new ids. Returns the order's id.</summary>
        public int SaveLoadedOrderInDatabaseUsingStrategy(View.Order loaded)
        {
            // The head's ordernr is kept as the document number, next to the order's own OrderNr.
            var order = new Order
            {
                OrderNr = loaded.OrderNr, CustomerName = loaded.CustomerName, CustomerNumber = loaded.CustomerNumber, DeliveryDate = loaded.DeliveryDate,
                GalbemexDocumentNumber = loaded.OrderHead.ordernr,
                orderHead = SQLiteController.Copy<Order.OrderHead>(loaded.OrderHead),
                OrderLines = loaded.OrderLines.Select(Order.OrderLine.CreateFrom).ToList()
            };
            // InsertOrder sets new ids on order.OrderLines. Select kept the order of
            // loaded.OrderLines, so index i pairs each view line with its stored copy.
            loaded.Id = SQLiteController.InsertOrder(order);
            for (int i = 0; i < loaded.OrderLines.Count; i++)
            {
                loaded.OrderLines[i].Id = order.OrderLines[i].Id;
                loaded.OrderLines[i].OrderId = loaded.Id;
            }
            return loaded.Id;
        }
    }
}
