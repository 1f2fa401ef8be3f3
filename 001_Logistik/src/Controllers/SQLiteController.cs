// The app's local SQLite database (sqlite-net, file Logistik.db3 in the app's data folder): servers, user, picking, inventory, deliveries, purchases and OrderOnline orders.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Logistik.Activities.OrderEntry.ModalView;
using Logistik.Helpers;
using Logistik.Models;
using Logistik.Models.OrderEntry;
using Newtonsoft.Json;
using SQLite;

namespace Logistik.Controllers
{
    /// <summary>
    /// Database work goes through the Db helpers, which open a connection for each call and dispose
    /// it afterwards. Only GetLogistikDbConn hands its connection to the caller, who must dispose
    /// it. Instance members use no instance state.
    /// </summary>
    public class SQLiteController
    {
        /// <summary>
        /// Paths whose tables have already been created in this process; the lock makes the first
        /// caller for a path the only one that runs CreateTables.
        /// </summary>
        static readonly HashSet<string> created = new HashSet<string>();

        public static SQLiteConnection GetLogistikDbConn()
        {
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Logistik.db3");
            var db = new SQLiteConnection(path);
            // sqlite-net's CreateTables creates missing tables and adds new columns to existing
            // ones, so running it once per process on the first connection is enough.
            lock (created)
                if (created.Add(path))
                    db.CreateTables(CreateFlags.None, typeof(SettingsServerModel), typeof(LoginModel), typeof(OrderLineModel), typeof(OrderSubModule),
                        typeof(KolliModel), typeof(KolliRowModel), typeof(PrintersModel), typeof(InventoryModel), typeof(InventoryOfflineModel),
                        typeof(InventoryOfflineToReport), typeof(ProductDeliveryModel), typeof(PurchaseLineModel), typeof(Order), typeof(Order.OrderHead),
                        typeof(Order.OrderLine), typeof(Article), typeof(OrderEntryCustomer));
            return db;
        }

        /// <summary>
        /// Runs a function or action on a fresh connection that is disposed afterwards, even when
        /// it throws.
        /// </summary>
        static T Db<T>(Func<SQLiteConnection, T> f) { using (var db = GetLogistikDbConn()) return f(db); }
        static void Db(Action<SQLiteConnection> f) { using (var db = GetLogistikDbConn()) f(db); }

        #region Servers
        /// <summary>
        /// Update returns the number of rows changed. 0 means no row has this primary key yet, so
        /// the server is inserted instead.
        /// </summary>
        public static void SaveServerAddress(SettingsServerModel server) => Db(db => { if (db.Update(server) == 0) db.Insert(server); });

        public List<SettingsServerModel> GetServers() => Db(db => db.Table<SettingsServerModel>().ToList());

        /// <summary>The chosen server becomes the only active one.</summary>
        public static void SetActiveServer(SettingsServerModel server) => Db(db => db.RunInTransaction(() =>
        {
            // Other active servers are cleared in the same transaction, so the chosen server ends
            // up the only ActiveOne row.
            foreach (var s in db.Table<SettingsServerModel>().Where(s => s.ActiveOne && s.Id != server.Id).ToList())
            {
                s.ActiveOne = false;
                db.Update(s);
            }
            server.ActiveOne = true;
            if (db.Update(server) == 0) db.Insert(server);
        }));

        /// <summary>
        /// Any active server, whichever app it is marked for; GetActiveServer falls back to it.
        /// </summary>
        public static SettingsServerModel GetActiveServer1() => Db(db => db.Table<SettingsServerModel>().Where(s => s.ActiveOne).FirstOrDefault());

        public static SettingsServerModel GetActiveServerByAppName(string appName) =>
            Db(db => db.Table<SettingsServerModel>().Where(s => s.ActiveOne && s.OurServer == appName).FirstOrDefault());

        /// <summary>
        /// The active server with ServersFullAddress set to the base URL of one service: the saved
        /// address (protocol://host:Port/DPServices/) + prefix + "/", e.g. .../DPServices/Logistik/.
        /// LogistikRO is the old remote-call JSON channel on Port1: protocol://host:Port1/json/.
        /// </summary>
        public static SettingsServerModel GetActiveServer(ServerStaticPrefix prefix)
        {
            // Only OO4Svc belongs to OrderOnline; every other prefix looks up the Logistik app's
            // active server.
            var app = prefix == ServerStaticPrefix.OO4Svc ? Defs.ApplicationName.OrderOnline : Defs.ApplicationName.Logistik;
            // Falls back to any active server when none is active for that app; returns null when
            // none is active at all.
            var s = GetActiveServerByAppName(app.ToString()) ?? GetActiveServer1();
            if (s == null)
                return null;
            if (prefix == ServerStaticPrefix.LogistikRO)
                s.ServersFullAddress = string.Format("{0}://{1}:{2}/json/", s.Protocol, s.ServerAddress, string.IsNullOrEmpty(s.Port1) ? s.Port : s.Port1);
            else
                s.ServersFullAddress = (s.ServersFullAddress ?? string.Empty).TrimEnd('/') + "/" + Describe(prefix) + "/";
            return s;
        }

        /// <summary>
        /// The path segment is the text of the enum member's Description attribute; a member
        /// without one makes the [0] index throw.
        /// </summary>
        static string Describe(ServerStaticPrefix prefix) =>
            ((DescriptionAttribute)typeof(ServerStaticPrefix).GetField(prefix.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description;

        public static void DeleteAllServerAddresses() => Db(db => db.DeleteAll<SettingsServerModel>());

        /// <summary>Old saved addresses that end in the service prefix (.../DPServices/OO4Svc/) become the server's base address.</summary>
        public static void ReplaceOO4Addresses(ServerStaticPrefix prefix)
        {
            // For example, a stored address ending .../DPServices/OO4Svc/ loses this part and
            // becomes .../DPServices/.
            var part = Describe(prefix) + "/";
            Db(db =>
            {
                foreach (var s in db.Table<SettingsServerModel>().ToList().Where(s => (s.ServersFullAddress ?? string.Empty).EndsWith(part)))
                {
                    // The display address is shortened only when it equals the full address, so a
                    // differently written display text is left as it is.
                    if (s.AddressToShow == s.ServersFullAddress)
                        s.AddressToShow = s.ServersFullAddress.Substring(0, s.ServersFullAddress.Length - part.Length);
                    s.ServersFullAddress = s.ServersFullAddress.Substring(0, s.ServersFullAddress.Length - part.Length);
                    if ((s.Suffix ?? string.Empty).EndsWith(part))
                        s.Suffix = s.Suffix.Substring(0, s.Suffix.Length - part.Length);
                    s.NewAddress = true;
                    db.Update(s);
                }
            });
        }
        #endregion

        #region Logged in user
        /// <summary>
        /// Only one login row is kept: earlier ones are deleted in the same transaction before the
        /// new one is inserted.
        /// </summary>
        public static void SaveLoginUser(UserData user, string password) => Db(db => db.RunInTransaction(() =>
        {
            db.DeleteAll<LoginModel>();
            db.Insert(new LoginModel { Username = user.Username, Password = password, LoginDate = DateTime.Now, Email = user.Email, SalesMan = user.Salesman, OurRef = user.Ourref, RememberMe = true });
        }));

        public static UserData GetLoggedInUser()
        {
            // The highest Id is taken as the latest login; null is returned when no user is saved.
            var l = Db(db => db.Table<LoginModel>().OrderByDescending(x => x.Id).FirstOrDefault());
            return l == null ? null : new UserData { Username = l.Username, Password = l.Password, Email = l.Email, Salesman = l.SalesMan, Ourref = l.OurRef };
        }
        #endregion

        #region Picking: order lines, sub-modules, kolli
        public List<OrderLineModel> GetOrderSqlite(OrderModel order) => Db(db => db.Table<OrderLineModel>().Where(x => x.OrderNo == order.OrderNo).ToList());

        public static void SaveOrderLineItemsSQLite(List<OrderLineModel> lines) => Db(db => db.InsertAll(lines));

        public static void AddNewOrderLineSqlite(OrderLineModel line) => Db(db => db.Insert(line));

        public static void Update_OrderLine_Quantity_QtyDeliveredOriginal(decimal quantity, OrderLineModel line, bool changesMade) => Db(db =>
        {
            // A line is matched on order number, line number and product number together; when
            // nothing matches, nothing is changed.
            var row = db.Table<OrderLineModel>().Where(x => x.OrderNo == line.OrderNo && x.OrderLineNo == line.OrderLineNo && x.ProductNo == line.ProductNo).FirstOrDefault();
            if (row == null)
                return;
            row.QtyDeliveredOriginal = quantity;
            row.ChangesMade = changesMade;
            db.Update(row);
        });

        public static void DeleteOrderFromSqlite(OrderModel order) => DeleteOrdersSQLiteByOrderNo(order.OrderNo);

        public static void DeleteOrderItemsForOrder(string orderNo) => DeleteOrdersSQLiteByOrderNo(orderNo);

        /// <summary>
        /// Deletes every picking line of the order; the two methods above only forward here.
        /// </summary>
        public static void DeleteOrdersSQLiteByOrderNo(string orderNo) => Db(db => db.Table<OrderLineModel>().Delete(x => x.OrderNo == orderNo));

        public static List<OrderSubModule> GetOrderSubModule(string orderNo, string orderLineNo) =>
            Db(db => db.Table<OrderSubModule>().Where(x => x.Ordernr == orderNo && x.OrderLineNr == orderLineNo).ToList());

        public static void SaveOrderSubModule(List<OrderSubModule> subModules) => Db(db => db.InsertAll(subModules));

        public static void DeleteOrderSubModules(string orderNo, string orderLineNo, string artNo) =>
            Db(db => db.Table<OrderSubModule>().Delete(x => x.Ordernr == orderNo && x.OrderLineNr == orderLineNo && x.ArtNr == artNo));

        public static void DeleteOrderSubModules(string orderNo) => Db(db => db.Table<OrderSubModule>().Delete(x => x.Ordernr == orderNo));

        public static void DeleteKolliForOrder(string orderNo) => Db(db => db.Table<KolliModel>().Delete(x => x.OrderNo == orderNo));

        /// <summary>
        /// Kolli rows can be deleted either by order number or by order id, which are different
        /// columns.
        /// </summary>
        public static void DeleteAllKolliRowsByOrderNo(int orderNo) => Db(db => db.Table<KolliRowModel>().Delete(x => x.OrderNo == orderNo));

        public static void DeleteAllKolliRowsSqlite(int orderId) => Db(db => db.Table<KolliRowModel>().Delete(x => x.OrderId == orderId));

        public static PrintersModel GetDefaultPrinter() => Db(db => db.Table<PrintersModel>().Where(x => x.DefaultPrinter).FirstOrDefault());
        #endregion

        #region Inventory: history, offline articles and offline counts to report
        /// <summary>
        /// A text timestamp to the second. MarkOfflineInventoryReported matches history rows to
        /// queued counts by product number plus this exact text.
        /// </summary>
        static string Now() => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        /// <summary>History of counts; a count made offline stays unreported until InventoryOfflineController reports it.</summary>
        public static void SaveReportedProd_InventoryHistory(InventoryModel product)
        {
            // The mode is read from the static inventory screen state at save time. Offline counts
            // start as not reported.
            var offline = Activities.Inventory.inventoryModeState == Defs.InventoryModeStates.OfflineState;
            // A date already set on the product is kept; only a missing one is filled in.
            product.DateInventory = product.DateInventory ?? Now();
            product.ModeInventory = offline ? "Offline" : "Online";
            product.ReportedToGalbemex = !offline;
            Db(db => db.Insert(product));
        }

        public List<InventoryModel> GetInventoryHistory() => Db(db => db.Table<InventoryModel>().ToList());

        public static void DeleteInventoryHistory() => Db(db => db.DeleteAll<InventoryModel>());

        /// <summary>Clears the history written in the mode being left.</summary>
        public static void DeleteHistoryWhenInventoryModesChanged(Defs.InventoryModeStates leftMode)
        {
            // The mode text must match what SaveReportedProd_InventoryHistory stores: "Offline" or
            // "Online".
            var mode = leftMode == Defs.InventoryModeStates.OfflineState ? "Offline" : "Online";
            Db(db => db.Table<InventoryModel>().Delete(x => x.ModeInventory == mode));
        }

        /// <summary>Queues an offline count for reporting.</summary>
        public static bool SaveOfflineInventoriedProduct(InventoryModel product)
        {
            try
            {
                // The caller's product also gets the new date, so it carries the same text as the
                // queued row.
                product.DateInventory = Now();
                Db(db => db.Insert(new InventoryOfflineToReport { ProdNo = product.ProdNo, ProdName = product.ProdName, QuantityToReport = product.QuantityToReport, DateInventory = product.DateInventory }));
                return true;
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("SaveOfflineInventoriedProduct", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Queued counts come back oldest first by Id, each keeping the queue row's Id, which
        /// MarkOfflineInventoryReported uses to find it again.
        /// </summary>
        public List<InventoryModel> GetAllProductsOfflineInventoryToReport() =>
            Db(db => db.Table<InventoryOfflineToReport>().OrderBy(x => x.Id).ToList())
            .Select(x => new InventoryModel { Id = x.Id, ProdNo = x.ProdNo, ProdName = x.ProdName, QuantityToReport = x.QuantityToReport, DateInventory = x.DateInventory, FailedToReport = x.FailedToReport }).ToList();

        /// <summary>A reported count leaves the queue and its history row shows it reported; a failed one stays queued, marked failed.</summary>
        internal static void MarkOfflineInventoryReported(InventoryModel count, bool success) => Db(db =>
        {
            // The history row is matched on product, date text and not yet reported; when none
            // matches, only the queue row changes.
            var hist = db.Table<InventoryModel>().Where(x => x.ProdNo == count.ProdNo && x.DateInventory == count.DateInventory && !x.ReportedToGalbemex).FirstOrDefault();
            if (hist != null)
            {
                hist.ReportedToGalbemex = success;
                hist.FailedToReport = !success;
                db.Update(hist);
            }
            // On success the queued row is removed, so the next run does not report it again. On
            // failure it stays queued with FailedToReport set, and since the queue read is not
            // filtered on that flag it is sent again next time.
            var queued = db.Find<InventoryOfflineToReport>(count.Id);
            if (success)
                db.Delete(queued);
            else
            {
                queued.FailedToReport = true;
                db.Update(queued);
            }
        });

        public static void DeleteAllOfflineInventoriedarticlesToReport() => Db(db =>
        {
            db.DeleteAll<InventoryOfflineToReport>();
            // Only offline history rows not yet reported are removed along with the queue;
            // reported rows stay as history.
            db.Table<InventoryModel>().Delete(x => x.ModeInventory == "Offline" && !x.ReportedToGalbemex);
        });

        /// <summary>
        /// Adds up every queued count for the product, each quantity text parsed as a double; gives
        /// 0 when none is queued.
        /// </summary>
        public double GetAlreadyOfflineInventoriedQuantityByProd(string prodNo) =>
            Db(db => db.Table<InventoryOfflineToReport>().Where(x => x.ProdNo == prodNo).ToList()).Sum(x => SVCultureInvaraint.ConvertToDouble(x.QuantityToReport));

        public static bool SaveOfflineInventoryProductsSqlite(List<InventoryOfflineModel> products) => Db(db =>
        {
            // Replaces all offline articles in one transaction, so a failed insert keeps the old
            // set. InsertAll gets false because a transaction is already open.
            db.RunInTransaction(() =>
            {
                db.DeleteAll<InventoryOfflineModel>();
                db.InsertAll(products, false);
            });
            return true;
        });

        public int GetAllOfflineSavedarticles() => Db(db => db.Table<InventoryOfflineModel>().Count());

        public static int DeleteAllOfflineSyncedarticles() => Db(db => db.DeleteAll<InventoryOfflineModel>());

        /// <summary>True when the offline articles must be fetched again: none saved, or last fetched before today.</summary>
        public bool VerifyInventoryLastOfflineSync()
        {
            var last = Db(db => db.Table<InventoryOfflineModel>().OrderByDescending(x => x.Id).FirstOrDefault());
            DateTime synced;
            // The newest row by Id is taken as the last fetch. For example, a SyncDate of
            // yesterday 23:00 gives true today, and an empty or unparseable SyncDate also gives
            // true.
            return last == null || !DateTime.TryParse(last.SyncDate, out synced) || synced.Date < DateTime.Today;
        }

        public List<InventoryModel> GetProductsInventoryOfflineMode(string value, TLogArtikelsokFalt field)
        {
            // The name search is a case-insensitive contains; the number-prefix, barcode and
            // exact-number searches use the value exactly as given.
            var lower = (value ?? string.Empty).ToLower();
            var found = Db(db =>
            {
                var q = db.Table<InventoryOfflineModel>();
                switch (field)
                {
                    case TLogArtikelsokFalt.ben: return q.Where(x => x.ProdName.ToLower().Contains(lower)).ToList();
                    case TLogArtikelsokFalt.artnr_fuzzy: return q.Where(x => x.ProdNo.StartsWith(value)).ToList();
                    case TLogArtikelsokFalt.streckkod:
                    case TLogArtikelsokFalt.streckkod_galbemex: return q.Where(x => x.Barcode == value).ToList();
                    default: return q.Where(x => x.ProdNo == value).ToList();
                }
            });
            // Each article found also carries the quantity already queued offline for it, which
            // costs one more query per article.
            return found.Select(x => new InventoryModel
            {
                ProdNo = x.ProdNo, ProdName = x.ProdName, Barcode = x.Barcode, Unit = x.UnitCode, IsStockGoods = x.IsStockGoods,
                OfflineAlreadyInventoried = SVCultureInvaraint.ToStringCultureInfo(GetAlreadyOfflineInventoriedQuantityByProd(x.ProdNo))
            }).ToList();
        }
        #endregion

        #region Manual delivery in and out
        public static void ReportDeliveryInSQLite(ProductDeliveryModel product)
        {
            // The flag records the direction. Deliveries in and out share one table, and the
            // history reads filter on these flags.
            product.DeliveryIn = true;
            Db(db => db.Insert(product));
        }

        public static void ReporDeliveryOutSQLite(ProductDeliveryModel product)
        {
            product.DeliveryOut = true;
            Db(db => db.Insert(product));
        }

        public List<ProductDeliveryModel> GetDeliveryOutHistory() => Db(db => db.Table<ProductDeliveryModel>().Where(x => x.DeliveryOut).OrderByDescending(x => x.Id).ToList());

        public static void DeleteDeliveryOutHistory() => Db(db => db.Table<ProductDeliveryModel>().Delete(x => x.DeliveryOut));
        #endregion

        #region Purchase (grouped delivery-note rows)
        public void DeleteExistingPurchaseItems() => Db(db => db.DeleteAll<PurchaseLineModel>());

        public void SavePurhaseItems(List<PurchaseLineModel> items) => Db(db => db.InsertAll(items, false));

        /// <summary>
        /// Rows of a booking pass as they are; grouped rows (PurchaseNo 0) are spread back over the
        /// saved booking rows of their article.
        /// </summary>
        public List<PurchaseLineModel> GetOriginalSavedPurchaseSQLite(List<PurchaseLineModel> list)
        {
            // Rows with PurchaseNo 0 are grouped rows. All other rows are returned unchanged,
            // ahead of the rows spread back out.
            var grouped = list.Where(x => x.PurchaseNo == 0).ToList();
            var result = list.Where(x => x.PurchaseNo != 0).ToList();
            if (grouped.Count > 0)
            {
                var products = grouped.Select(x => x.ProductNo).ToList();
                // All saved rows are loaded and then filtered in memory to the grouped products,
                // before being handed to PurchaseController with the PurchaseNo sort.
                var saved = Db(db => db.Table<PurchaseLineModel>().ToList()).Where(x => products.Contains(x.ProductNo)).ToList();
                result.AddRange(new PurchaseController().ApplyLogicalStuffForQuantityAndRest(PurchaseController.PurchaseSort.PurchaseNo, saved, grouped));
            }
            return result;
        }
        #endregion

        #region OrderOnline: local orders, lines, customers, favourites
        /// <summary>
        /// Null members are left out of the JSON, so Copy leaves the target's defaults for them;
        /// reference loops are skipped rather than throwing.
        /// </summary>
        static readonly JsonSerializerSettings copySettings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, ReferenceLoopHandling = ReferenceLoopHandling.Ignore };

        /// <summary>Copies the members two model classes share by name.</summary>
        internal static T Copy<T>(object o) => JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(o, copySettings));

        public static Order Get_Loaded_Order(int orderId) => Db(db =>
        {
            var order = db.Find<Order>(orderId);
            if (order == null)
                return null;
            // A missing head is replaced by an empty one tied to the order, so callers can always
            // read orderHead. Lines flagged Removed are left out, and the rest are sorted by
            // RowNumber.
            order.orderHead = db.Table<Order.OrderHead>().Where(h => h.orderId == orderId).FirstOrDefault() ?? new Order.OrderHead { orderId = orderId };
            order.OrderLines = db.Table<Order.OrderLine>().Where(l => l.OrderId == orderId && !l.Removed).OrderBy(l => l.RowNumber).ToList();
            return order;
        });

        public static Order GetOrder(int orderId) => Get_Loaded_Order(orderId);

        /// <summary>
        /// Saves the order and its head in one transaction and does not touch the lines. The head
        /// is linked to the order's Id and inserted when no row has its key.
        /// </summary>
        public static void Update_Loaded_Order(Order order) => Db(db => db.RunInTransaction(() =>
        {
            order.ModifiedTimestamp = DateTime.Now;
            db.Update(order);
            order.orderHead.orderId = order.Id;
            if (db.Update(order.orderHead) == 0) db.Insert(order.orderHead);
        }));

        /// <summary>Saves a new order with its head and lines; returns the order's id.</summary>
        internal static int InsertOrder(Order order) => Db(db =>
        {
            db.RunInTransaction(() =>
            {
                // Ids are reset so every row is inserted as new and gets a fresh id; the order's
                // new Id then links the head and each line.
                order.Id = 0;
                db.Insert(order);
                order.orderHead.Id = 0;
                order.orderHead.orderId = order.Id;
                db.Insert(order.orderHead);
                int rowNo = 0;
                foreach (var line in order.OrderLines)
                {
                    line.Id = 0;
                    line.OrderId = order.Id;
                    // A line with a positive row number keeps it. Otherwise the counter moves on,
                    // so three unnumbered lines get GetNextRowNumber(0), then the next number from
                    // that result, and so on.
                    line.RowNumber = line.RowNumber > 0 ? line.RowNumber : (rowNo = OrderHelper.GetNextRowNumber(rowNo));
                    line.LineSaveState = OrderHelper.GetLineSaveStateBasedOnQty(line);
                    line.CreatedTimestamp = line.ModifiedTimestamp = DateTime.Now;
                    db.Insert(line);
                }
            });
            return order.Id;
        });

        /// <summary>
        /// Removed is filtered in memory after loading, and a null Removed counts as not removed;
        /// the newest modified orders come first.
        /// </summary>
        public static List<Order> Get_All_SavedOrders_OrderEntry() => Db(db => db.Table<Order>().ToList().Where(o => o.Removed != true).OrderByDescending(o => o.ModifiedTimestamp).ToList());

        public static void DeleteOrderHeadByOrderId(int orderId) => Db(db => db.Table<Order.OrderHead>().Delete(h => h.orderId == orderId));

        public static Order.OrderLine GetOrderLine(int id) => Db(db => db.Find<Order.OrderLine>(id));

        /// <summary>
        /// A non-numeric order id gives null without querying.
        /// </summary>
        public static Order.OrderLine GetOrderLineByartNr(string artNr, string orderId)
        {
            int id;
            if (!int.TryParse(orderId, out id))
                return null;
            return Db(db => db.Table<Order.OrderLine>().Where(l => l.OrderId == id && l.ArtNr == artNr && !l.Removed).FirstOrDefault());
        }

        public static void RemoveOrderLine(int id) => Db(db => db.Delete<Order.OrderLine>(id));

        public static OrderEntryCustomer GetCustomer(string customerNumber)
        {
            int nr;
            // The same holds for customer numbers: text that does not parse as an int finds
            // nothing.
            return int.TryParse(customerNumber, out nr) ? Db(db => db.Table<OrderEntryCustomer>().Where(c => c.CustomerNumber == nr).FirstOrDefault()) : null;
        }

        public static OrderEntryCustomer GetCustomer(int id) => Get_CustomerObject(id);

        public static OrderEntryCustomer Get_CustomerObject(int id) => Db(db => db.Find<OrderEntryCustomer>(id));

        public static void CreateCustomer(OrderEntryCustomer customer) => Db(db => db.Insert(customer));

        /// <summary>The favourites of a template (the articles a new order of that template starts with).</summary>
        public static Article[] GetTemplatearticles(int template) =>
            Db(db => db.Table<Article>().Where(a => a.Template == template).OrderBy(a => a.SortId).ToArray()).Where(a => a.Removed != true).ToArray();

        /// <summary>
        /// Returns the template's row for the article whether it is flagged Removed or not, or null
        /// when there is none.
        /// </summary>
        public static Article SearchIfFavorite(string artNr, int template) =>
            Db(db => db.Table<Article>().Where(a => a.artNr == artNr && a.Template == template).FirstOrDefault());

        /// <summary>
        /// Deletes every row of the template, including those flagged Removed.
        /// </summary>
        public static void DeleteAllFavoritesByTemplateId(int template) => Db(db => db.Table<Article>().Delete(a => a.Template == template));
        #endregion
    }
}
