using Logistik.Activities;
using Logistik.Barcode;
using Logistik.Helpers;
using Logistik.Models;
using Logistik.Models.OrderEntry;
using Logistik.Models.OrderEntry.View;
using Logistik.WS;
using Newtonsoft.Json;
using static Logistik.OOApplication;
using PrintService;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using static Logistik.Defs;

namespace Logistik.Controllers
{
    /// <summary>
    /// Declares no instance fields, so its instance and static methods both work only on their
    /// arguments and on the global singletons; Dispose does nothing unless a subclass overrides
    /// Dispose(bool).
    /// </summary>
    public class ApplicationController : System.IDisposable
    {
        /// <summary>
        /// Static, so one value is shared by every instance; only code in the same assembly can set
        /// it.
        /// </summary>
        public static string LastMd5 { get; internal set; }

        /// <summary>
        /// Returns the constant -1 whatever the app's state, without looking at any stored login.
        /// </summary>
        internal static int GetCurrentUser()
        {
            return -1;
        }

        //this method is used to test that the webservice is available and
        //this method sends a object containing the web services version to the method it was called from
        [Obsolete(message: "Branomex - remove me")]
        public TVersionInfo ConnectToServerTestingURL(Android.Content.Context context, string url)
        {
            try
            {
                // The request goes through ServiceHelper.GetRequestSync and is not awaited. Its
                // reply, turned into text with ToString, is deserialized by Json.NET into the
                // version response.
                OO4Service.GetServerVersionResponse serverVersion = JsonConvert.DeserializeObject<OO4Service.GetServerVersionResponse>(ServiceHelper.GetRequestSync(ServiceHelper.GetMethodUrl(MainSvc.GetServerVersion, url)).ToString());
                // The service's Release number is copied into revision; GetServerVersion further
                // down does the reverse, storing the service's Revision as Release.
                return new TVersionInfo { build = serverVersion.Build, major = serverVersion.Major, minor = serverVersion.Minor, revision = serverVersion.Release };

            }
            catch (Exception ex)
            {
                // Any failure, whether in the request or in deserialization, is logged under the
                // message text and ends in the null return below, so callers must treat null as
                // failure.
                Android.Util.Log.Error("Getting Server Info ", ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Fills three registries in Globals.Instance.ServerGeneralSettings, each only while it is
        /// still empty, so calls after a successful load make no round trips: package types, kolli
        /// default values and dispatchers. There is no catch here; an exception from any helper
        /// call reaches the caller, which in the order search below becomes a toast and a null
        /// result.
        /// </summary>
        private async static Task UpdateOrderRegistries()
        {
            SettingsServerModel config = ServiceHelper.GetActiveLogistikServer();
            string CurrentPassword = !string.IsNullOrEmpty(config.AccessKey) ? config.AccessKey : string.Empty;

            // Package types are fetched only while the cached list is empty. A response with no
            // items leaves the list empty, so the fetch is tried again on the next call.
            if ((Globals.Instance.ServerGeneralSettings.PackagesGalbemex.Count == 0) && config != null)
            {
                var res = await SettingsHelper.GetPackageTypes();
                if (res != null && res.Items != null)
                {
                    // Each service item becomes a TPackageType. The picklist reporting method
                    // later matches its text against KolliModel.PackageType to find the package
                    // code that is sent to the server.
                    TPackageType[] viscas = res.Items.Select(q => new TPackageType
                    {
                        code = q.Code,
                        descr = q.Description,
                        text = q.Text
                    }).ToArray();
                    Globals.Instance.ServerGeneralSettings.PackagesGalbemex = viscas.ToList();
                }
            }

            // An empty quantity in the cached kolli defaults is taken as the sign that server
            // settings were never loaded. The whole settings response is converted by
            // ToLogistikSettings, but only kollidefaultvalues is kept here.
            if (string.IsNullOrEmpty(Globals.Instance.ServerGeneralSettings.TKolliSettings.quantity))
            {
                TServerDefinedSettings settings = ToLogistikSettings(await SettingsHelper.GetLogistikSettings());
                Globals.Instance.ServerGeneralSettings.TKolliSettings = settings.kollidefaultvalues;
            }

            // Dispatchers are reloaded when the list is null or empty; a null response leaves the
            // cache as it was.
            if (Globals.Instance.ServerGeneralSettings.Dispatchers == null || Globals.Instance.ServerGeneralSettings.Dispatchers.Count == 0)
            {
                var res = await DispatcherHelper.GetDispatchers();
                if (res != null)
                {
                    Globals.Instance.ServerGeneralSettings.Dispatchers = res.Items.Select(q => new TDispatcher() { code = q.Code, name = q.Name }).ToList();
                }
            }
        }
        /// <summary>
        /// Searches orders that are ready for picking, by a value and a search field that is sent
        /// as its integer value. Before mapping the hits it makes sure the package, kolli and
        /// dispatcher registries are cached. No hits give an empty list, while any exception shows
        /// a toast and gives null, so callers must tell null (error) apart from an empty list
        /// (nothing found). The context is cast to OrderList, so it must be that activity.
        /// </summary>
        public async Task<List<OrderModel>> GetOrdersGalbemexWithSearchField(Android.Content.Context context, string searchvalue, TSearchOrderForPick searchField)
        {
            List<OrderModel> myorders = new List<OrderModel>();
            try
            {
                // The enum search field is cast to int for the service call; the search value is
                // passed as entered.
                var result = await OrderHelper2.GetOrdersForPick(searchvalue, (int)searchField);

                // A null or empty item list returns the empty list at once, and the registry
                // refresh below is then skipped.
                if (result.Items == null || result.Items.Count() == 0)
                    return myorders;

                // Hits are first copied into TLogOrderinfo and then into OrderModel. A missing
                // delivery date becomes DateTime.MinValue here, not the fixed fallback date used
                // when an order is converted for delivery.
                var res = result.Items.Select(w => new TLogOrderinfo()
                {
                    Info1 = w.ContractNo,
                    Kundnamn = w.CustomerName,
                    Kundnr = w.CustomerNo,
                    LevDatum = w.DeliveryDate.GetValueOrDefault(DateTime.MinValue),
                    LevSatt = w.WayOfDeliveryCode,
                    Ordernr = w.OrderNo,
                    Ordertotal = w.TotalAmount,
                    Speditor = w.Dispatcher
                }).ToArray();

                // Awaited only after the search found orders, so registries are loaded only when
                // there is something to show. A failure here discards the search result and goes
                // to the catch.
                await UpdateOrderRegistries();

                if (res.Count() > 0)
                {
                    foreach (var item in res)
                    {
                        // The numeric order number from the service is stored as text with
                        // ToString, because OrderModel keeps OrderNo as a string.
                        myorders.Add(new OrderModel()
                        {
                            OrderNo = item.Ordernr.ToString(),
                            CustomerName = item.Kundnamn,
                            CustomerNo = item.Kundnr,
                            Dispatcher = item.Speditor,
                            Info = item.Info1,
                            DeliveryDate = item.LevDatum,
                            WayOfDelivery = item.LevSatt,
                        });
                    }
                }
                // The list is returned only after every hit has been mapped.
                return myorders;
            }
            catch (Exception ex)
            {
                ((OrderList)context).RunOnUiThread(() =>
                {
                    // RunOnUiThread queues the toast on the activity's UI thread, whichever thread
                    // runs this catch.
                    Android.Widget.Toast.MakeText(context, "Hämta order error: " + ex.Message, Android.Widget.ToastLength.Short).Show();
                });
                Android.Util.Log.Error("Misslyckades att hämta alla order från Galbemex ", ex.Message);

            }
            // Reached only from the catch, so null always means that the search or the registry
            // load failed.
            return null;

        }

        /// <summary>
        /// Searches suppliers by name or by another field and maps each hit, with its address, to a
        /// Suppliers model. A list is returned only when at least one supplier was found. No hits
        /// and a null item list give null; a non-zero State and any exception also give null, after
        /// a toast on the SearchSupliers activity.
        /// </summary>
        internal async Task<List<Suppliers>> GetSuppliers(Android.Content.Context context, string searchName, TLevSokFalt searchField)
        {

            var suppliers = new List<Models.Suppliers>();
            try
            {

                // The supplier search field is sent as its integer value.
                var result = await SupplierHelper.SearchSupplier(searchName, (int)searchField);

                // A non-zero State is turned into an exception that carries the server's message,
                // so it takes the same toast-and-null path as a transport error.
                if (result.State != 0)
                    throw new Exception(result.ErrorMessage);

                if (result != null)
                {
                    if (result.Items != null)
                    {
                        if (result.Items.Count() > 0)
                        {
                            foreach (var item in result.Items)
                            {
                                // The service address field GS1Loc is stored as the model
                                // address's GLN. Every other address field is copied one to one.
                                suppliers.Add(new Suppliers()
                                {
                                    SupplierName = item.SupplierName,
                                    SupplierNr = item.SupplierNo,
                                    SuppliersAddress = new Address()
                                    {
                                        Name = item.Address.Name,
                                        Adress = item.Address.Address1,
                                        Adress2 = item.Address.Address2,
                                        ZipCode = item.Address.ZipCode,
                                        City = item.Address.City,
                                        CountryCode = item.Address.CountryCode,
                                        Country = item.Address.Country,
                                        GLN = item.Address.GS1Loc
                                    },

                                });
                            }

                            // Returned from inside the nested checks, so an empty item list falls
                            // through to the null return at the end.
                            return suppliers;
                        }
                    }

                }

            }
            catch (Exception ex)
            {

                ((Activities.SearchSupliers)context).RunOnUiThread(() =>
                {
                    Android.Widget.Toast.MakeText(context, "Hämta leverantör fel: " + ex.Message, Android.Widget.ToastLength.Short).Show();
                });
                Android.Util.Log.Error("Misslyckades att hämta alla levereantör från Galbemex ", ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Loads the picklist for each order number in turn and builds one OrderModel per number,
        /// in the order given. Rows are filtered as in GetOrder: package heads and package rows are
        /// dropped according to the server's package pick mode, and text rows are left out. No
        /// toast is shown here; a non-zero State or a non-numeric order number throws, and the
        /// exception reaches the caller, so one failing order stops the whole batch.
        /// </summary>
        public async Task<List<OrderModel>> GetMultipleOrders(List<string> orders, Android.Content.Context context)
        {
            var myOrder = new OrderModel();
            var myListOrders = new List<OrderModel>();
            List<OrderLineModel> myorders = new List<OrderLineModel>();

            try
            {

                foreach (string ordernr in orders)
                {

                    OrderLineModel[] items = new OrderLineModel[0];

                    // Convert.ToInt64 throws a FormatException for an order number that is not a
                    // whole number, for example "12A".
                    var result = await OrderHelper2.GetSinglePicklist(Convert.ToInt64(ordernr));

                    if (result.State != 0)
                        throw new Exception(result.ErrorMessage);

                    // ToROOrder converts the service response into the TLogOrder shape that the
                    // row filters below read.
                    var order = ToROOrder(result);

                    if (order != null)
                    {


                        TLogOrderrad[] orderArray = order.Orderrader;
                        items = new OrderLineModel[orderArray.Count()];

                        List<TLogOrderrad> orderRows = orderArray.ToList();


                        // A new row list and a new OrderModel are made for each order number, so
                        // rows from one order never end up on another.
                        myorders = new List<OrderLineModel>();
                        myOrder = new OrderModel();

                        myOrder.OrderNo = ordernr;
                        myOrder.CustomerNo = order.Orderhuvud.kundnr;
                        myOrder.CustomerName = order.Orderhuvud.namn;
                        myOrder.OrderHeader = order.Header;
                        myOrder.OrderFooter = order.Footer;
                        myOrder.WayOfDelivery = order.Orderhuvud.levsatt;
                        myOrder.Dispatcher = order.Orderhuvud.speditor;

                        // Rows are processed in the order the service returned them, and that
                        // order is kept in OrderRows.
                        foreach (var item in orderRows)
                        {
                            if (item != null)
                            {
                                // With NoPackages or ShowRowsOnly the package head row is skipped,
                                // so only the package's component rows (or none) stay on the list.
                                if (item.paketartikel == TArtikelRadTyp.PackageHead && (Globals.Instance.ServerGeneralSettings.ServerSettings.orderpackagespickmode == TOrderPackagesPickMethod.NoPackages || Globals.Instance.ServerGeneralSettings.ServerSettings.orderpackagespickmode == TOrderPackagesPickMethod.ShowRowsOnly))
                                    continue;

                                // With NoPackages or ShowHeadOnly the component rows of a package
                                // are skipped. Together with the check above, NoPackages drops
                                // both kinds, and any other mode keeps both.
                                if (item.paketartikel == TArtikelRadTyp.PackageRow && (Globals.Instance.ServerGeneralSettings.ServerSettings.orderpackagespickmode == TOrderPackagesPickMethod.NoPackages || Globals.Instance.ServerGeneralSettings.ServerSettings.orderpackagespickmode == TOrderPackagesPickMethod.ShowHeadOnly))
                                    continue;

                                // Only article rows (textrad false) become order lines; text rows
                                // are dropped here.
                                if (!item.textrad)
                                {
                                    string strTextRow = string.Empty;

                                    if (!string.IsNullOrWhiteSpace(item.textlines))
                                    {
                                        /*Replacing marking for line break*/
                                        string[] splitString = { "###" };
                                        // Connected text lines arrive as one string with "###"
                                        // between lines; for example "Fragile###Keep dry" becomes
                                        // "Fragile" and "Keep dry" on two lines.
                                        string[] textRows = item.textlines.Split(splitString, StringSplitOptions.None);
                                        strTextRow = string.Join("\n", textRows);
                                    }
                                    // The quantity to pick comes from
                                    // OrderHelper.GetCorrectQuantityFromSettings, while the raw
                                    // ordered and delivered quantities are kept unchanged in the
                                    // two Original fields. PickedItems starts at 0.
                                    myorders.Add(new OrderLineModel()
                                    {
                                        OrderNo = ordernr,
                                        OrderLineNo = item.befintligtradnr,
                                        ProductNo = item.artnr,
                                        ProductName = item.text,
                                        BarCode = item.streckkod,
                                        QuantityOrdered = OrderHelper.GetCorrectQuantityFromSettings(item),
                                        PickedItems = 0,
                                        StockPlace = item.lagerplats,
                                        QtyOrderedOriginal = item.qtyordered,
                                        QtyDeliveredOriginal = item.qtydelivered,
                                        MyTexts = strTextRow,
                                        Unit = item.enhet
                                    });

                                    // OrderRows is assigned after each added row. An order that
                                    // has only text rows, or nothing left after filtering, keeps
                                    // whatever OrderRows a new OrderModel starts with.
                                    myOrder.OrderRows = myorders;
                                }

                            }

                        }



                    }

                    // The order is added even when every one of its rows was filtered out.
                    myListOrders.Add(myOrder);
                }
                // The list is returned only if every order number was loaded without an exception.
                return myListOrders;



            }
            catch (Exception e)
            {
                // The exception is passed on to the caller; nothing is logged or shown here.
                throw e;
            }
        }

        /// <summary>
        /// Synchronous wrapper around OO4Helper.GetCompanyInfo that logs any exception and returns
        /// null instead.
        /// </summary>
        internal static OO4Service.GetCompanyInfoResponse GetCompanyInfo()
        {
            try
            {
                return OO4Helper.GetCompanyInfo();
            }
            catch (Exception e)
            {

                Android.Util.Log.Error("GetCompanyInfo", e.Message);
            }
            return null;
        }
        /// <summary>
        /// Builds one OrderModel with its pickable rows for a single order number, using the same
        /// package-mode and text-row filters as GetMultipleOrders. A non-zero State is thrown as an
        /// exception that carries the server's message, and every exception reaches the caller.
        /// </summary>
        public static async Task<OrderModel> GetOrder(string orderNo, Android.Content.Context context)
        {
            var myOrder = new OrderModel();
            var orderitemsGalbemex = new List<OrderLineModel>();

            try
            {
                var config = ServiceHelper.GetActiveLogistikServer();
                string CurrentPassword = !string.IsNullOrEmpty(config.AccessKey) ? config.AccessKey : string.Empty;

                // Like every picklist fetch here, the order number must be a whole number, or
                // Convert.ToInt64 throws before any call is made.
                var res = await OrderHelper2.GetSinglePicklist(Convert.ToInt64(orderNo));

                if (res.State != 0)
                    throw new Exception(res.ErrorMessage);

                var order = ToROOrder(res);

                if (order != null)
                {
                    // Header fields are copied before the rows, so the returned model has order
                    // number, customer and dispatcher even when no row passes the filters.
                    TLogOrderrad[] orderArray = order.Orderrader;

                    myOrder.OrderNo = orderNo;
                    myOrder.CustomerNo = order.Orderhuvud.kundnr;
                    myOrder.CustomerName = order.Orderhuvud.namn;
                    myOrder.OrderHeader = order.Header;
                    myOrder.OrderFooter = order.Footer;
                    myOrder.Dispatcher = order.Orderhuvud.speditor;
                    myOrder.WayOfDelivery = order.Orderhuvud.levsatt;


                    foreach (var item in orderArray)
                    {

                        // Null entries in the converted row array are skipped, so they cannot
                        // break the filters below.
                        if (item != null)
                        {

                            if (item.paketartikel == TArtikelRadTyp.PackageHead && (Globals.Instance.ServerGeneralSettings.ServerSettings.orderpackagespickmode == TOrderPackagesPickMethod.NoPackages || Globals.Instance.ServerGeneralSettings.ServerSettings.orderpackagespickmode == TOrderPackagesPickMethod.ShowRowsOnly))
                                continue;

                            if (item.paketartikel == TArtikelRadTyp.PackageRow && (Globals.Instance.ServerGeneralSettings.ServerSettings.orderpackagespickmode == TOrderPackagesPickMethod.NoPackages || Globals.Instance.ServerGeneralSettings.ServerSettings.orderpackagespickmode == TOrderPackagesPickMethod.ShowHeadOnly))
                                continue;

                            if (!item.textrad)
                            {
                                string strTextRow = string.Empty;

                                // Blank or whitespace-only textlines leave MyTexts as an empty
                                // string, not null.
                                if (!string.IsNullOrWhiteSpace(item.textlines))
                                {
                                    string[] splitString = { "###" };
                                    string[] textRows = item.textlines.Split(splitString, StringSplitOptions.None);
                                    strTextRow = string.Join("\n", textRows);
                                }
                                orderitemsGalbemex.Add(new OrderLineModel()
                                {
                                    OrderNo = orderNo,
                                    OrderLineNo = item.befintligtradnr,
                                    ProductNo = item.artnr,
                                    ProductName = item.text,
                                    BarCode = item.streckkod,
                                    QuantityOrdered = OrderHelper.GetCorrectQuantityFromSettings(item),
                                    PickedItems = 0,
                                    StockPlace = item.lagerplats,
                                    QtyOrderedOriginal = item.qtyordered,
                                    QtyDeliveredOriginal = item.qtydelivered,
                                    MyTexts = strTextRow,
                                    Unit = item.enhet
                                });

                                myOrder.OrderRows = orderitemsGalbemex;
                            }

                        }

                    }
                }
                // Returned with the header filled even when the service sent no rows.
                return myOrder;
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// Returns the pickable rows of one order without building an OrderModel. Package rows are
        /// filtered by the pick mode as in the other methods, but text rows are kept and no MyTexts
        /// are built. A server error whose message starts with the fixed order prefix is returned
        /// as a one-row list whose ServerResponse holds the message; any other failure gives null.
        /// </summary>
        public async Task<List<OrderLineModel>> GetOrderItemsGalbemex(string orderNo, Android.Content.Context context)
        {
            var orderitemsGalbemex = new List<OrderLineModel>();
            try
            {
                var res = await OrderHelper2.GetSinglePicklist(Convert.ToInt64(orderNo));

                // A non-zero State becomes an exception, so its message can be matched by the
                // prefix test in the catch.
                if (res.State != 0)
                    throw new Exception(res.ErrorMessage);

                var order = ToROOrder(res);
                TLogOrderrad[] orderArray = order.Orderrader;
                var myOrderheader = order.Header;
                var myOrderFooter = order.Footer;


                // Unlike GetOrder, rows are used here without a null check and without the
                // text-row filter.
                foreach (var item in orderArray)
                {

                    if (item.paketartikel == TArtikelRadTyp.PackageHead && (Globals.Instance.ServerGeneralSettings.ServerSettings.orderpackagespickmode == TOrderPackagesPickMethod.NoPackages || Globals.Instance.ServerGeneralSettings.ServerSettings.orderpackagespickmode == TOrderPackagesPickMethod.ShowRowsOnly))
                        continue;

                    if (item.paketartikel == TArtikelRadTyp.PackageRow && (Globals.Instance.ServerGeneralSettings.ServerSettings.orderpackagespickmode == TOrderPackagesPickMethod.NoPackages || Globals.Instance.ServerGeneralSettings.ServerSettings.orderpackagespickmode == TOrderPackagesPickMethod.ShowHeadOnly))
                        continue;

                    orderitemsGalbemex.Add(new OrderLineModel()
                    {
                        OrderNo = orderNo,
                        OrderLineNo = item.befintligtradnr,
                        ProductNo = item.artnr,
                        ProductName = item.text,
                        BarCode = item.streckkod,
                        QuantityOrdered = OrderHelper.GetCorrectQuantityFromSettings(item),
                        PickedItems = 0,
                        StockPlace = item.lagerplats,
                        QtyOrderedOriginal = item.qtyordered,
                        QtyDeliveredOriginal = item.qtydelivered,
                        Unit = item.enhet
                    });
                }

                // The list may be empty when every row was a filtered package row.
                return orderitemsGalbemex;

            }
            catch (Exception ex)
            {
                // The test is on message text, so the exact wording of the server's exception
                // decides whether the caller gets a message row or null.
                if (ex.Message.StartsWith("An exception occurred on the server: Order"))
                {
                    orderitemsGalbemex = new List<OrderLineModel>();
                    // The single row carries only ServerResponse; every other field is left at its
                    // default.
                    orderitemsGalbemex.Add(new OrderLineModel() { ServerResponse = ex.Message });
                    return orderitemsGalbemex;
                }

            }

            return null;
        }
        /// <summary>
        /// Fetches an order that is prepared for delivery and keeps the full converted order in
        /// Globals.Instance.OrderToDeliveryOriginal. It returns a view model with one line per
        /// article row and, when the server's text-row mode is above zero, one line per text row.
        /// Returns null when the service returns nothing; any exception is replaced by a new
        /// Exception with the same message.
        /// </summary>
        public static async Task<OrderModel> GetSingleOrderForDelivery(Android.Content.Context context, string orderno)
        {
            var order = new OrderModel();
            try
            {

                // A non-numeric order number throws here, before the service is called.
                var res = await OrderHelper2.GetOrderForDelivery(Convert.ToInt64(orderno));

                if (res != null)
                {
                    // The response is first converted into a TLogOrder. Missing delivery dates
                    // become a fixed fallback date, missing volume and weight become 0, RowType 1
                    // marks a text row, and StructureArticleMode is cast to the package row type.
                    var returnorder = new TLogOrder
                    {
                        Footer = res.Footer.ToArray(),
                        Header = res.Header.ToArray(),
                        Orderhuvud = new TLogOrderhuvud()
                        {
                            erref = res.YourRef,
                            kundnr = res.CustomerNo,
                            levdatum = res.DeliveryDate.GetValueOrDefault(new DateTime(1899, 12, 31)),
                            speditor = res.Dispatcher,
                            namn = res.Name,
                            ordernr = Convert.ToInt32(res.OrderNo),
                            ordertotal = res.TotalAmount,
                            levsatt = res.WayOfDelivery,
                            epost = res.SuggestedEmail

                        },
                        Orderrader = res.Items.Select(w => new TLogOrderrad()
                        {
                            artnr = w.ArticleNo,
                            streckkod = w.Barcode,
                            textlines = w.ConnectedTextLines,
                            antal = w.QuantityDelivered,
                            qtydelivered = Convert.ToDecimal(w.QuantityDelivered),
                            qtyordered = Convert.ToDecimal(w.QuantityOrdered),
                            anm1 = w.Remark1,
                            anm2 = w.Remark2,
                            befintligtradnr = w.RowNo,
                            textrad = w.RowType == 1,
                            lagerplats = w.StockPlace,
                            paketartikel = (TArtikelRadTyp)w.StructureArticleMode,
                            text = w.Text,
                            enhet = w.Unit,
                            volym = Convert.ToDecimal(w.Volume.GetValueOrDefault(0)),
                            vikt = Convert.ToDecimal(w.Weight.GetValueOrDefault(0)),

                        }).ToArray()
                    };

                    // Replaces any order stored earlier for delivery, so only the most recently
                    // fetched delivery order is held globally.
                    Globals.Instance.OrderToDeliveryOriginal = returnorder;

                    order.OrderNo = returnorder.Orderhuvud.ordernr.ToString();
                    order.CustomerName = returnorder.Orderhuvud.namn;
                    order.CustomerNo = returnorder.Orderhuvud.kundnr;
                    order.Dispatcher = returnorder.Orderhuvud.speditor;
                    // OrderRows starts as an empty list here, so the returned model never has null
                    // rows even when the order has none.
                    order.OrderRows = new List<OrderLineModel>();
                    order.DeliveryDate = returnorder.Orderhuvud.levdatum;
                    order.WayOfDelivery = returnorder.Orderhuvud.levsatt;
                    order.CustomerEmail = returnorder.Orderhuvud.epost;
                    order.OrderHeader = returnorder.Header;
                    order.OrderFooter = returnorder.Footer;

                    // The mode is compared as an integer: any value above zero shows text rows,
                    // and zero or below leaves them out.
                    int textRowMode = (int)Globals.Instance.ServerGeneralSettings.ServerSettings.ordertextrowsmode;

                    foreach (var item in returnorder.Orderrader)
                    {

                        if (!item.textrad)
                        {
                            // Article rows get the ordered quantity as a double for the screen,
                            // plus the original decimal ordered and delivered quantities.
                            order.OrderRows.Add(new OrderLineModel

                            {
                                OrderLineNo = item.befintligtradnr,
                                OrderNo = returnorder.Orderhuvud.ordernr.ToString(),
                                QuantityOrdered = Convert.ToDouble(item.qtyordered),
                                QtyDeliveredOriginal = item.qtydelivered,
                                QtyOrderedOriginal = item.qtyordered,
                                ProductNo = item.artnr,
                                ProductName = item.text,
                                Unit = item.enhet
                            });
                        }
                        else
                        {
                            if (textRowMode > 0)
                            {
                                // Text rows get only the row number, the order number and the
                                // text; their quantities stay at their defaults.
                                order.OrderRows.Add(new OrderLineModel
                                {
                                    OrderLineNo = item.befintligtradnr,
                                    OrderNo = returnorder.Orderhuvud.ordernr.ToString(),
                                    ProductName = item.text
                                });
                            }
                        }


                    }
                }
                else
                {
                    // A null response gives null rather than an empty order.
                    return null;
                }

                return order;
            }
            catch (Exception e)
            {
                // The new exception keeps only the message text of the original.
                throw new Exception(e.Message);
            }

        }
        /// <summary>
        /// Sends the signature image bytes for an order and returns true when the service answers
        /// with State 0. A non-zero State or any exception shows a long toast with the reason and
        /// returns false. The toast is made directly, not through RunOnUiThread.
        /// </summary>
        public static async Task<bool> ReportSignature(string orderno, byte[] image, Android.Content.Context context)
        {
            try
            {
                var result = await SignatureHelper.StoreOrderSignature(Convert.ToInt64(orderno), image);

                if (result.State == 0)
                    return true;

                // Reached only on a non-zero State; the server's message becomes the toast text in
                // the catch.
                throw new Exception(result.ErrorMessage);
            }
            catch (Exception e)
            {
                Android.Widget.Toast.MakeText(context, "Misslyckades att återrapportera signatur\r\n" + e.Message, Android.Widget.ToastLength.Long).Show();
            }

            return false;


        }

        /// <summary>
        /// Sets the request's AccessKey from the active OO4 server record, which changes the
        /// caller's request object, and forwards the request to PrintDeliveryClaim. Any exception,
        /// including one from reading the server record, gives null.
        /// </summary>
        public static async Task<OO4Service.PrintDeliveryClaimResponse> SendEmailAfterDeliveryDone(OO4Service.PrintDeliveryClaimRequest req)
        {
            try
            {
                var act = SQLiteController.GetActiveServer(ServerStaticPrefix.OO4Svc);
                req.AccessKey = act.AccessKey;
                // The service response is returned as is; its outcome is not checked here.
                var res = await OO4Helper.PrintDeliveryClaim(req);
                return res;
            }
            catch (Exception e)
            {
                return null;
            }
        }
        /// <summary>
        /// Matches a saved order with the local customer it was made for.
        /// </summary>
        public static Task<OOApplicationData.OrderMatchContainer> FillOrderContainersForCheckOut(int orderId, List<Customer> customers)
        {
            // The SQLite reads run inside Task.Run, away from the calling thread. The task
            // completes with a container whose only filled part is the matched customer.
            return Task.Run(() =>
            {
                // A customer number that is not an integer, for example "A-12", becomes customer
                // number 0 in the fallback object.
                var order = SQLiteController.GetOrder(orderId);
                // The order's customer as kept locally, else as the order names it (not yet kept).
                var customer = order == null ? null : SQLiteController.GetCustomer(order.CustomerNumber)
                    ?? new Activities.OrderEntry.ModalView.OrderEntryCustomer { CustomerNumber = int.TryParse(order.CustomerNumber, out var nr) ? nr : 0, Name = order.CustomerName };
                // When the order id is unknown the customer is null, but a container is still
                // returned.
                return new OOApplicationData.OrderMatchContainer { dataMatches = new Activities.OrderEntry.ModalView.DataMatches { OrderCustomer = customer } };
            });
        }

        /// <summary>
        /// Thin wrapper that logs and then rethrows, so callers still see the failure.
        /// </summary>
        public static async Task<LogistikService.GetCustomerResponse> GetCustomerLog(string custNr)
        {
            try
            {
                return await LogistikCustomerHelper.GetCustomerAsync(custNr);
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("ApplicationController.GetCustomerLog", ex.Message);
                throw ex;
            }

        }
        /// <summary>
        /// Sends the delivered order through OrderHelper2 and returns its raw response without
        /// checking State, so callers must check it themselves.
        /// </summary>
        public static async Task<LogistikService.ReportBackDeliveryResponse> ReportOrderDelivery(OrderModel order)
        {
            try
            {
                return await OrderHelper2.ReportOrderDelivery(order);
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("ApplicationController.SearchCustomersByNr", ex.Message);
                throw ex;
            }

        }


        /// <summary>
        /// Synchronous search for orders that are ready for delivery; a missing delivery date
        /// becomes today's date. The exception is logged and rethrown with throw;, which keeps its
        /// original stack trace.
        /// </summary>
        [Obsolete(message: "This method might be duplicated.")]
        public static List<OrderModel> GetOrdersForDelivery_WCF(Android.Content.Context context, string searchValue, LogistikService.GetOrdersForDeliverySearchField searchfield)
        {
            try
            {
                var orders = new List<OrderModel>();

                // The search field enum is sent as its integer value, and the items are read
                // directly from the synchronous result.
                foreach (var order in OrderHelper2.GetOrdersForDeliverySync(searchValue, (int)searchfield).Items)
                {
                    orders.Add(new OrderModel()
                    {
                        OrderNo = order.OrderNo.ToString(),
                        CustomerName = order.CustomerName,
                        CustomerNo = order.CustomerNo,
                        Dispatcher = order.Dispatcher,
                        Info = order.Info1,
                        DeliveryDate = order.DeliveryDate.GetValueOrDefault(DateTime.Today),
                        WayOfDelivery = order.WayOfDeliveryCode
                    });
                }
                return orders;
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("ApplicationController.SearchCustomersByNr", ex.Message);
                throw;
            }

        }

        /// <summary>
        /// Joins the "###"-separated parts with newlines. Text without a separator comes back
        /// unchanged, and a trailing "###" leaves an empty last line: "A###" gives "A" followed by
        /// an empty line.
        /// </summary>
        private static string GetTextLinesFromTxt(string row)
        {
            string strTextRow = string.Empty;

            // Deliminer for ny rad
            string[] splitString = { "###" };
            string[] textRows = row.Split(splitString, StringSplitOptions.None);
            strTextRow = string.Join("\n", textRows);
            return strTextRow;
        }


        /// <summary>
        /// Searches articles and returns only stock goods, as inventory models; hits that are not
        /// stock goods are dropped. An empty result gives an empty list. A server error that starts
        /// with the fixed not-found prefix also gives an empty list; any other failure is logged
        /// and gives null.
        /// </summary>
        public async Task<List<InventoryModel>> GetarticleFromGalbemexInventoryModel(string fieldname, Android.Content.Context context, TLogArtikelsokFalt searchField)
        {
            var products = new List<InventoryModel>();

            try
            {

                // The search field is passed as the enum itself; ArticleHelper sends it on.
                var result = await ArticleHelper.SearchArticle(fieldname, searchField);

                if (result != null)
                {
                    if (result.Items != null)
                    {
                        // The stock-goods filter runs twice, once to test and once to loop, and
                        // both runs give the same items.
                        if (result.Items.Where(q => q.IsStockGoods).Count() > 0)
                        {
                            foreach (var item in result.Items.Where(q => q.IsStockGoods))
                            {
                                // LastInventoryDate is set only when InvFlg is true, and otherwise
                                // stays null even if InvDat has a value. QuantityAlreadyReported
                                // is kept as text.
                                products.Add(new InventoryModel
                                {
                                    ProdNo = item.ArticleNo,
                                    ProdName = item.ArticleName,
                                    Barcode = item.Barcode,
                                    QuantityAlreadyReported = item.QuantityInventoried.ToString(),
                                    StockPlace = item.StockPlace,
                                    IsStockGoods = item.IsStockGoods,
                                    Unit = item.UnitCode,
                                    LastInventoryDate = item.InvFlg ? item.InvDat : (DateTime?)null
                                });
                            }
                        }
                    }
                }

                // Also reached when there are no stock-goods hits, giving an empty list.
                return products;
            }

            catch (Exception ex)
            {
                Android.Util.Log.Error("Misslyckades att hämta artikel med streckkod från Galbemex ", ex.Message);

                // Only this one message prefix turns an exception into an empty list; the
                // comparison is ordinal and case-sensitive, as StartsWith with one string argument
                // compares in the current culture.
                if (ex.Message.StartsWith("An exception occurred on the server: Hittade inte artikeln i SPCS Administration"))
                {
                    products = new List<InventoryModel>();
                    return products;
                }

            }
            return null;
        }

        /// <summary>
        /// Searches articles and maps every hit, stock goods or not, to a ProductInfoModel. The
        /// time the search takes is logged under the TimeInfo tag. On failure a toast is queued on
        /// the activity's UI thread and the list built so far is returned, which is empty unless
        /// the error came during mapping.
        /// </summary>
        public static async Task<List<ProductInfoModel>> GetarticleFromGalbemexProductInfoModel(string fieldname, Android.Content.Context context, TLogArtikelsokFalt searchField)
        {
            var products = new List<ProductInfoModel>();

            try
            {
                DateTime dt = DateTime.Now;
                // Only the search call falls inside the measured span; the mapping below is not
                // timed.
                var result = await ArticleHelper.SearchArticle(fieldname, searchField);
                TimeSpan x = DateTime.Now - dt;
                Android.Util.Log.Info("TimeInfo", x.ToString());
                if (result != null)
                {
                    // No hits give an empty list rather than null.
                    if (result.Items != null && result.Items.Count() > 0)
                    {
                        foreach (var item in result.Items)
                        {
                            // Available and in-stock quantities are converted to decimal and
                            // formatted by SVCultureInvaraint.ToStringCultureInfo before being
                            // stored as text.
                            products.Add(new ProductInfoModel()
                            {
                                ProdNo = item.ArticleNo,
                                ProdName = item.ArticleName,
                                ExtraDescription = item.ArticleName2,
                                Barcode = item.Barcode,
                                StockPlace = item.StockPlace,
                                Unit = item.UnitCode,
                                Note1 = item.Remark1,
                                Note2 = item.Remark2,
                                AvailableInStock = SVCultureInvaraint.ToStringCultureInfo(Convert.ToDecimal(item.Disposable)).ToString(),
                                QuantityInStock = SVCultureInvaraint.ToStringCultureInfo(Convert.ToDecimal(item.QuantityInStock)).ToString(),
                                MainSupplier = item.MainSupplierNo
                            }
                            );
                        }
                    }
                }

                return products;
            }
            catch (Exception ex)
            {
#pragma warning disable CS0618 // Type or member is obsolete
                ((Android.App.Activity)context).RunOnUiThread(() =>
                {
                    Android.Widget.Toast.MakeText(context, "Misslyckades att ta emot artikelinformation\r\n" + ex.Message, Android.Widget.ToastLength.Short).Show();
                });
#pragma warning restore CS0618 // Type or member is obsolete
                // The catch returns the list instead of null, so callers here never get null.
                return products;

            }
        }

        /// <summary>
        /// Searches articles for a manual delivery out. It also fills the cached project and
        /// profit-centre lists in Globals when they are empty, and those lists are read from
        /// Globals afterwards. Each hit becomes a ProductDeliveryModel with unit, calculated
        /// purchase price and cargo cost. The same not-found prefix as in the inventory search
        /// gives an empty list; other failures give null.
        /// </summary>
        public static async Task<List<ProductDeliveryModel>> GetarticleFromGalbemexDeliveryModel(string fieldname, Android.Content.Context context, TLogArtikelsokFalt searchField)
        {
            var products = new List<ProductDeliveryModel>();

            try
            {
                DateTime dt = DateTime.Now;
                // The article search runs before the registry loads, so a failed search skips
                // them.
                LogistikService.SearchArticleResponse article = await ArticleHelper.SearchArticle(fieldname, searchField);

                // Projects are loaded only while the cached list is empty. A response without
                // items leaves it empty, so the load is tried again on the next search.
                if (Globals.Instance.ServerGeneralSettings.ListProjects.Count == 0)
                {
                    LogistikService.GetProjectsResponse res = await ProjectHelper.GetProjects();

                    if (res != null)
                    {
                        if (res.Items != null && res.Items.Count() > 0)
                        {
                            // Missing start or end dates become a fixed fallback date, so TProject
                            // always holds a DateTime.
                            Globals.Instance.ServerGeneralSettings.ListProjects = res.Items.Select(q => new TProject
                            {
                                Active = q.Active,
                                Code = q.Code,
                                EndDate = q.EndDate.GetValueOrDefault(new DateTime(1899, 1, 1)),
                                Name = q.Name,
                                StartDate = q.StartDate.GetValueOrDefault(new DateTime(1899, 1, 1))
                            }).ToList();
                        }
                    }
                }

                // Profit centres are stored whenever Items is not null, even if it is empty, and
                // an empty list causes another load next time.
                if (Globals.Instance.ServerGeneralSettings.ListProfitCenter.Count == 0)
                {
                    LogistikService.GetProfitCentresResponse res = await ProfitCentreHelper.GetProfitCentres();
                    if (res != null)
                    {
                        if (res.Items != null)
                        {
                            Globals.Instance.ServerGeneralSettings.ListProfitCenter = res.Items.Select(q => new TProfitCentre { Code = q.Code, Name = q.Name }).ToList();
                        }
                    }
                }
                // The logged time covers the article search and any registry loads.
                TimeSpan x = DateTime.Now - dt;
                Android.Util.Log.Info("TimeInfo", x.ToString());

                // The registry loads above do not change the article result; only the search
                // response is mapped.
                if (article != null)
                {
                    if (article.Items != null && article.Items.Count() > 0)
                    {
                        foreach (var item in article.Items)
                        {
                            products.Add(new ProductDeliveryModel
                            {
                                ProdNo = item.ArticleNo,
                                ProdName = item.ArticleName,
                                Unit = item.UnitCode,
                                Price = item.CalculatedPurchasePrice,
                                ShippingPrice = item.CalculatedCargo
                            });
                        }
                    }
                }

                return products;
            }

            catch (Exception ex)
            {
                Android.Util.Log.Error("Misslyckades att hämta artikel från Galbemex ", ex.Message);

                if (ex.Message.StartsWith("An exception occurred on the server: Hittade inte artikeln i SPCS Administration"))
                {
                    products = new List<ProductDeliveryModel>();
                    return products;
                }

            }
            return null;
        }



        /// <summary>
        /// Parses the entered quantity text with SVCultureInvaraint.ConvertToDouble and reports the
        /// counted quantity through InventoryController. It returns the service's Success flag. A
        /// parse error or a service failure shows a long toast and returns false.
        /// </summary>
        public async Task<bool> ReportProductInventoryToGalbemex(InventoryModel product, Android.Content.Context context)
        {
            try
            {

                double quantityToReportConverted = SVCultureInvaraint.ConvertToDouble(product.QuantityToReport);

                try
                {
                    // The Success flag of the awaited result is returned directly, so a false
                    // answer from the service gives false without a toast.
                    return (await InventoryController.InventoryArticle(product.ProdNo, quantityToReportConverted)).Success;

                }
                catch (Exception e)
                {
                    // Service errors get a Swedish prefix and keep the original exception as
                    // InnerException. A parse failure above is outside this inner try, so it
                    // reaches the outer catch with its own message.
                    throw new Exception("Misslyckades skriva inventering till Administration:" + e.Message, e);
                }

            }

            catch (Exception exc)
            {
                Android.Widget.Toast.MakeText(context, exc.Message, Android.Widget.ToastLength.Long).Show();
                Android.Util.Log.Error("ReportInventoryEx", exc.Message);
            }
            return false;
        }


        /// <summary>
        /// Converts one package entered on the device into the TKolli request shape. Weights,
        /// volumes and loading metres are text, with a decimal point replaced by a comma: "12.5"
        /// becomes "12,5", and null becomes an empty string. Length, width and height are parsed to
        /// double in the current culture; blank gives 0, and unparsable text throws a
        /// FormatException that names the field and keeps the cause as InnerException. The package
        /// code kod comes from the caller and is null when no package type matched.
        /// </summary>
        public static TKolli ToKolliItem(KolliModel item, string kod)
        {
            var Rows = new List<TKolliRad>();

            // The rows come from CreateFromKolliRow, which returns an empty array when the package
            // has no rows. A missing PackageIdentity is sent as an empty string.
            TKolli kolli = new TKolli
            {
                antal = Convert.ToInt32(item.NrOfPackages),
                nettovikt = (item.NettoWeight ?? string.Empty).Replace(".", ","),
                nettovolym = (item.NettoVolume ?? string.Empty).Replace(".", ","),
                batchnr = item.BatchNumber,
                bastfore = item.BestBefore,
                bruttovikt = (item.BruttoWeight ?? string.Empty).Replace(".", ","),
                bruttovolym = (item.BruttoVolume ?? string.Empty).Replace(".", ","),
                flakmeter = (item.flakmeter ?? string.Empty).Replace(".", ","),
                forpfulltext = item.PackageType,
                forpkod = kod,
                kolliidentitet = string.IsNullOrEmpty(item.PackageIdentity) ? string.Empty : item.PackageIdentity,
                rader = CreateFromKolliRow(item.KolliRows)
            };

            try
            {
                // Each dimension has its own try, so the message tells which of the three fields
                // held bad text; the first bad one stops the conversion.
                kolli.length = string.IsNullOrWhiteSpace(item.Length) ? 0 : Convert.ToDouble(item.Length);
            }
            catch (Exception e)
            {
                throw new FormatException("Length has invalid characters", e);
            }
            try
            {
                kolli.width = string.IsNullOrWhiteSpace(item.Width) ? 0 : Convert.ToDouble((item.Width ?? "0"));
            }
            catch (Exception e)
            {
                throw new FormatException("Width has invalid characters", e);
            }
            try
            {
                kolli.height = string.IsNullOrWhiteSpace(item.Height) ? 0 : Convert.ToDouble((item.Height ?? "0"));
            }
            catch (Exception e)
            {
                throw new FormatException("Height has invalid characters", e);
            }
            return kolli;

        }

        /// <summary>
        /// Copies each package row's row number, quantity, article number and name into a
        /// TKolliRad, and sets serial, batch and due date to empty strings. Null or empty input
        /// gives an empty array, never null, and null article numbers or names become empty
        /// strings.
        /// </summary>
        private static TKolliRad[] CreateFromKolliRow(List<KolliRowModel> kolliRows)
        {
            List<TKolliRad> rows = new List<TKolliRad>();
            TKolliRad tKolliRad = new TKolliRad();

            if (kolliRows != null)
            {
                if (kolliRows.Any())
                {
                    foreach (KolliRowModel item in kolliRows)
                    {
                        // A new TKolliRad is made for each row, so the rows added to the list are
                        // separate objects.
                        tKolliRad = new TKolliRad();

                        tKolliRad.GalbemexRowNumber = item.GalbemexRowNumber;
                        tKolliRad.Quantity = Convert.ToDouble(item.Quantity);
                        tKolliRad.Serial = string.Empty;
                        tKolliRad.Batchnr = string.Empty;
                        tKolliRad.DueDate = string.Empty;
                        tKolliRad.Artnr = string.IsNullOrEmpty(item.Articlenr) ? string.Empty : item.Articlenr;
                        tKolliRad.Name = string.IsNullOrEmpty(item.Articlename) ? string.Empty : item.Articlename;

                        rows.Add(tKolliRad);
                    }
                    return rows.ToArray();
                }
            }
            // Returned for both null and empty input.
            return new TKolliRad[0];
        }

        /// <summary>
        /// Reports a finished picklist in two stages. First every picked order row is sent, with
        /// one service call per row or per batch, serial and best-before combination. Then the
        /// packages and send date for the whole order are sent through ReportPicklist. It returns
        /// true only when every row call and the final call answer with State 0. A failed row shows
        /// a toast that names the row and returns false at once, and rows already sent stay sent.
        /// Any other failure, including a bad package dimension in ToKolliItem before anything is
        /// sent, shows a toast, deletes the order's locally stored packages and returns false.
        /// </summary>
        public async Task<bool> ReportOrderToGalbemex(List<OrderLineModel> orderItems, OrderModel order, List<KolliModel> listKolli, Android.Content.Context context)
        {
            try
            {
                var kolli = new List<TKolli>();

                // All packages are converted before any row is reported, so bad package data stops
                // the report before the first service call.
                foreach (var item in listKolli)
                {
                    // The package code is found by matching the package type text against the
                    // cached package registry; with no match kod is null.
                    var kod = Globals.Instance.ServerGeneralSettings.PackagesGalbemex.Where(x => x.text == item.PackageType).Select(x => x.code).FirstOrDefault();
                    TKolli validKolli = ToKolliItem(item, kod);

                    kolli.Add(validKolli);
                }

                DateTime sendingDelivery;

                if (listKolli.Count > 0)
                {
                    // The send date is the latest SendingDate among the packages, and the current
                    // time when there are none.
                    sendingDelivery = listKolli.Max(x => x.SendingDate);
                }
                else
                {
                    sendingDelivery = DateTime.Now;
                }

                var sets = ServiceHelper.GetActiveLogistikServer();
                string CurrentPassword = !string.IsNullOrEmpty(sets.AccessKey) ? sets.AccessKey : string.Empty;

                foreach (var item in orderItems)
                {

                    // Each row has its own try, so its failure can be reported with its row number
                    // instead of reaching the outer catch.
                    List<OrderSubModule> subModules;
                    try
                    {
                        subModules = new List<OrderSubModule>();
                        // Sub-rows stored locally for this order line hold the batch, serial and
                        // best-before details picked for it.
                        subModules = SQLiteController.GetOrderSubModule(item.OrderNo, item.OrderLineNo.ToString());
                        // Detailed reporting is used only when sub-rows exist and the picklist
                        // write mode is not WriteToKolliRows. Otherwise the row is reported as one
                        // total without batch, serial or best-before.
                        if (subModules != null && subModules.Count() > 0 && Globals.Instance.PicklistSettingsWriteOrderRowMode != Defs.PickListSettingsWritMode.WriteToKolliRows) //write to orderrows mode
                        {
                            LogistikService.ReportPicklistRowResponse res;
                            // The sub-rows are passed through OrderHelper.PopulateFromSettings
                            // before they are grouped, so the grouping sees their values after
                            // that step.
                            OrderHelper.PopulateFromSettings(subModules);
                            // Sub-rows with the same batch, best-before and serial are merged and
                            // their picked quantities summed; for example 2 and 3 picked of one
                            // batch become a single report of 5.
                            List<OrderSubModule> uniqueCombinations = OrderHelper.GetUniqueCombinationsForOrderLine(subModules);

                            //first has to be appended: 
                            var first = uniqueCombinations.FirstOrDefault();
                            // Best-before is normalised by OrderSubModule.GetCorrectDateFormat
                            // before sending, and the result is written back into the combination
                            // object itself.
                            first.BestBefore = OrderSubModule.GetCorrectDateFormat(first.BestBefore);
                            // The first combination is sent with 1 as the first argument; every
                            // later combination below is sent with 0.
                            res = await OrderHelper2.ReportPicklistRow(1, first.ArtNr, Convert.ToDouble(first.PickedItems), Convert.ToInt32(first.Ordernr), Convert.ToInt32(first.OrderLineNr), first.BatchNumber, first.SerialNumber, first.BestBefore);

                            if (res.State != 0)
                                throw new Exception(res.ErrorMessage);

                            // Removing the first entry keeps it from being sent a second time by
                            // the loop.
                            uniqueCombinations.Remove(first);

                            foreach (var combination in uniqueCombinations)
                            {
                                combination.BestBefore = OrderSubModule.GetCorrectDateFormat(combination.BestBefore);
                                // Each further combination is one more service call for the same
                                // order line, and its failure stops the whole report with the row
                                // toast.
                                res = await OrderHelper2.ReportPicklistRow(0, combination.ArtNr, Convert.ToDouble(combination.PickedItems), Convert.ToInt32(combination.Ordernr), Convert.ToInt32(combination.OrderLineNr), combination.BatchNumber, combination.SerialNumber, combination.BestBefore);

                                if (res.State != 0)
                                    throw new Exception(res.ErrorMessage);
                            }


                        }
                        else
                        {
                            // A line without sub-rows is sent as one total with 1 as the first
                            // argument and empty batch, serial and best-before; a non-numeric
                            // order number throws here and ends in the row toast.
                            var res = await OrderHelper2.ReportPicklistRow(1, item.ProductNo, Convert.ToDouble(item.PickedItems), Convert.ToInt32(item.OrderNo), item.OrderLineNo, string.Empty, string.Empty, string.Empty);
                            if (res.State != 0)
                                throw new Exception(res.ErrorMessage);
                        }

                    }
                    catch (Exception exc)
                    {
                        Android.Widget.Toast.MakeText(context, "Misslyckades återrapportera rad " + item.OrderLineNo + "\n" + exc.Message, Android.Widget.ToastLength.Long).Show();
                        // Returning here skips both the final ReportPicklist call and the outer
                        // catch, so the local packages are kept after a row failure.
                        return false;
                    }
                    // Reached only after the row was reported; the global current picklist line is
                    // replaced by an empty model.
                    Globals.Instance.Current_Picklist_OrderLine_Logistik = new OrderLineModel();
                }

                // Called only after every row succeeded, with an empty string as the third
                // argument.
                var result = await OrderHelper2.ReportPicklist(order.OrderNo, kolli.ToArray(), string.Empty, sendingDelivery);

                // Only this final State decides the result once all rows have gone through.
                if (result.State == 0)
                    return true;

                throw new Exception(result.ErrorMessage);

            }

            catch (Exception exc)
            {
                Android.Widget.Toast.MakeText(context, "Ett fel uppstod:" + exc.Message, Android.Widget.ToastLength.Long).Show();
                // The order's local packages are removed on any failure that reaches this catch,
                // including a non-zero State from the final call.
                SQLiteController.DeleteKolliForOrder(order.OrderNo);
                Android.Util.Log.Error("ErrorReportingOrder", exc + exc.Message);
            }
            return false;
        }


        /// <summary>
        /// Parses a best-before text by its length: 6 characters as yyMMdd, 8 as yyyyMMdd with a
        /// fallback to yy-MM-dd, and 10 as yyyy-MM-dd. Blank input or any other length gives null.
        /// Parsing is exact in the invariant culture, so text of a matching length but another
        /// pattern throws a FormatException; only the 8-character case tries a second pattern.
        /// </summary>
        public static DateTime? ConvertBestBefore(string Bastfore)
        {
            if (!string.IsNullOrWhiteSpace(Bastfore))
            {
                if ((Bastfore.Length == 6))
                {
                    // Six characters have no separators, so only the compact two-digit-year
                    // pattern fits.
                    return DateTime.ParseExact(Bastfore, "yyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (Bastfore.Length == 8)
                {
                    try
                    {
                        return DateTime.ParseExact(Bastfore, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        // Eight characters fit either the compact four-digit-year form or the
                        // dashed two-digit-year form; if this second pattern also fails the
                        // FormatException goes to the caller.
                        return DateTime.ParseExact(Bastfore, "yy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);

                    }
                }
                else if (Bastfore.Length == 10)
                {
                    // Ten characters are read only as the dashed four-digit-year form; there is no
                    // fallback.
                    return DateTime.ParseExact(Bastfore, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Groups sub-rows by batch number, best-before and serial number and returns one entry per
        /// group with the picked quantities summed. Article, article name, order and row numbers
        /// come from the first sub-row of each group. Sub-rows that differ only in serial number
        /// stay separate, so two serials of one batch give two entries.
        /// </summary>
        private List<OrderSubModule> GetUniqueCombinationsForOrderLine(List<OrderSubModule> subModules)
        {
            return subModules
              .GroupBy(t => new { t.BatchNumber, t.BestBefore, t.SerialNumber })
              .Select(grp => new OrderSubModule
              {
                  BatchNumber = grp.Key.BatchNumber,
                  SerialNumber = grp.Key.SerialNumber,
                  PickedItems = grp.Sum(t => t.PickedItems),
                  ArtNr = grp.Select(t => t.ArtNr).FirstOrDefault(),
                  ArtName = grp.Select(t => t.ArtName).FirstOrDefault(),
                  OrderLineNr = grp.Select(t => t.OrderLineNr).FirstOrDefault(),
                  BestBefore = grp.Key.BestBefore,
                  Ordernr = grp.Select(t => t.Ordernr).FirstOrDefault(),
              }).ToList();
        }

        /// <summary>
        /// Sets a new barcode on an article, with an empty barcode type. Returns true on State 0;
        /// otherwise, or on any exception, it shows a short toast and logs the error.
        /// </summary>
        public static async Task<bool> ChangeBarcode(Android.Content.Context context, ProductInfoModel product)
        {
            try
            {

                // The product's number and barcode are sent as they are; no trimming or check is
                // done here.
                var res = await ArticleHelper.SetArticleBarcode(new LogistikService.SetArticleBarcodeRequest()
                {
                    ArticleNo = product.ProdNo,
                    Barcode = product.Barcode,
                    BarcodeType = string.Empty
                });

                if (res.State == 0)
                    return true;

                throw new Exception(res.ErrorMessage);
                
            }
            catch (Exception exc)
            {
                Android.Widget.Toast.MakeText(context, "Misslyckades att uppdatera streckkoden", Android.Widget.ToastLength.Short).Show();
                Android.Util.Log.Error("UpdateBarcodeEx", exc.Message);
            }
            return false;
        }


        /// <summary>
        /// Sends stock place and barcode together in one call. Nulls are first replaced by empty
        /// strings on the caller's product object itself, so the request never carries null in
        /// these two fields.
        /// </summary>
        public static async Task<bool> ArticleChange_Barcode_Stock(Android.Content.Context context, ProductInfoModel product)
        {
            try
            {
                if (product.StockPlace == null)
                    product.StockPlace = string.Empty;

                if (product.Barcode == null)
                    product.Barcode = string.Empty;

                // Both fields are always sent, so an article updated for its stock place also gets
                // the product's barcode written.
                var res = await ArticleHelper.SetArticleStockplace(new LogistikService.SetArticleStockplaceRequest() { ArticleNo = product.ProdNo, Stockplace = product.StockPlace, Barcode = product.Barcode });

                if (res.State != 0)
                    throw new Exception(res.ErrorMessage);

                return true;
            }
            catch (Exception exc)
            {
                Android.Widget.Toast.MakeText(context, "Misslyckades att uppdatera artikeln", Android.Widget.ToastLength.Long).Show();
                Android.Util.Log.Error("Update Barcode/StockPlace error", exc.Message);
            }
            return false;
        }

        /// <summary>
        /// Creates a manual delivery out from the form model. The delivery date text is parsed with
        /// Convert.ToDateTime in the current culture, so an unparsable date throws before any call
        /// is made and ends in the toast. Returns true on State 0 and shows the service's error
        /// message otherwise.
        /// </summary>
        public async Task<bool> ReportDeliveryOut(ProductDeliveryModel productToReport, Android.Content.Context context)
        {
            try
            {
                DateTime date = Convert.ToDateTime(productToReport.DateDelivery);


                // Account, project, profit centre, comment and quantity are copied one to one from
                // the form model.
                var res = await InOutHelper.ManuellUtleverans(new LogistikService.CreateManualDeliveryOutRequest()
                {
                    Account = productToReport.Account,
                    ArticleNo = productToReport.ProdNo,
                    Comment = productToReport.Comment,
                    Date = Convert.ToDateTime(productToReport.DateDelivery),
                    ProfitCentre = productToReport.Resenh,
                    Project = productToReport.Project,
                    Quantity = productToReport.Quantity
                });


                if (res.State == 0)
                    return true;

                throw new Exception(res.ErrorMessage);

            }
            catch (Exception ex)
            {
                Android.Widget.Toast.MakeText(context, ex.Message, Android.Widget.ToastLength.Long).Show();
                Android.Util.Log.Error("ReportDeliveryOUTEx", ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Fetches the server settings and converts them; any failure, including a missing section
        /// in the response, is logged and gives null.
        /// </summary>
        public async Task<TServerDefinedSettings> getServerSettings(Android.Content.Context context)
        {
            try
            {
                return ToLogistikSettings(await SettingsHelper.GetLogistikSettings());
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("GetSettingsEx", e.Message);
            }
            return null;
        }

        /// <summary>
        /// Copies the settings response, section by section, into TServerDefinedSettings. Numeric
        /// codes from the service are cast directly to the local enums, so the numbers must line up
        /// with the enum members; a code with no member is kept as an unnamed enum value.
        /// hidekollidialog is true only when the kolli dialog mode is 1. No section is
        /// null-checked, so a missing one throws a NullReferenceException to the caller.
        /// </summary>
        public static TServerDefinedSettings ToLogistikSettings(LogistikService.GetSettingsResponse res)
        {
            return new TServerDefinedSettings
            {
                aicode_gtinprefix = res.AiCodes.GtinPrefix,
                aicode_properties = new TAiCodeSettings
                {
                    defaultvaluefield = (TAiCodeField)res.AiCodes.DefaultValueField,
                    mappedrowfield = (TAiMappableFields)res.AiCodes.MappedRowField,
                    mappings = res.AiCodes.Items.Select(q => new TAiCodeMapping
                    {
                        field = (TAiCodeField)q.Field,
                        value = q.Value
                    }).ToArray()
                },
                artinfo_settings = new TArtInfoSettings
                {
                    BarcodeTypesAllowed = new TBarcodeTypesAllowed
                    {
                        AiCodeEnabled = res.ArticleInfo.Barcode.IsAiCodeEnabled,
                        Code38 = res.ArticleInfo.Barcode.IsCode38Enabled,
                        Delimited = res.ArticleInfo.Barcode.IsDelimitedEnabled,
                        EANEnabled = res.ArticleInfo.Barcode.IsEANEnabled
                    }
                },
                barcode_delimited_settings = new TDelimitedBarcodeSettings
                {
                    Maps = res.Barcodes.Delimited.Map.Select(del => new TDelimitedBarcodeMapping
                    {
                        ArtnoField = del.ArtnoField,
                        BarcodeField = del.BarcodeField,
                        BatchNoField = del.BatchNo,
                        BestBeforeDateField = del.BestBeforeField,
                        BestBeforeDateFormat = del.BestBeforeDateFormatField,
                        MapName = del.MapName,
                        MaxFields = del.MaxFields,
                        Separator = del.Separator,
                        SerialNoField = del.SerialNoField
                    }).ToArray()
                },
                booking_settings = new TBookingSettings
                {
                    BarcodeTypesAllowed = new TBarcodeTypesAllowed
                    {
                        AiCodeEnabled = res.Bookings.Barcode.IsAiCodeEnabled,
                        Code38 = res.Bookings.Barcode.IsCode38Enabled,
                        Delimited = res.Bookings.Barcode.IsDelimitedEnabled,
                        EANEnabled = res.Bookings.Barcode.IsEANEnabled
                    }
                },
                default_createbest_mode = (TCreateBestMode)res.Bookings.DefaultCreateBookingmode,
                default_search_article = (TLogArtikelsokFalt)res.SearchArticle.DefaultSearchField,
                default_search_supplier = (TLevSokFalt)res.SearchSupplier.DefaultSearchField,
                delivery_settings = new TDeliverySettings
                {
                    BackOrderModes = (TDeliveryBackOrderModes)res.DeliveryNote.BackOrderModes,
                    BarcodeTypesAllowed = new TBarcodeTypesAllowed
                    {
                        AiCodeEnabled = res.DeliveryNote.Barcode.IsAiCodeEnabled,
                        Code38 = res.DeliveryNote.Barcode.IsCode38Enabled,
                        Delimited = res.DeliveryNote.Barcode.IsDelimitedEnabled,
                        EANEnabled = res.DeliveryNote.Barcode.IsEANEnabled
                    }
                },
                inventory_settings = new TInventorySettings
                {
                    BarcodeTypesAllowed = new TBarcodeTypesAllowed
                    {
                        AiCodeEnabled = res.Inventory.Barcode.IsAiCodeEnabled,
                        Code38 = res.Inventory.Barcode.IsCode38Enabled,
                        Delimited = res.Inventory.Barcode.IsDelimitedEnabled,
                        EANEnabled = res.Inventory.Barcode.IsEANEnabled
                    },
                    DialogStartValue = res.Inventory.DialogStartValue,
                    ScannerMode = res.Inventory.ScannerMode
                },
                kollidefaultvalues = new TKolliSettings
                {
                    default_height = res.Kolli.Defaults.Height,
                    default_length = res.Kolli.Defaults.Length,
                    default_width = res.Kolli.Defaults.Width,
                    grossvolume = res.Kolli.Defaults.GrossVolume,
                    grossweight = res.Kolli.Defaults.GrossWeight,
                    hidekollidialog = res.Kolli.DialogMode == 1,
                    m2 = res.Kolli.Defaults.SquareMeters,
                    netvolume = res.Kolli.Defaults.NetVolume,
                    netweight = res.Kolli.Defaults.NetWeight,
                    packagecode = res.Kolli.Defaults.PackageCode,
                    quantity = res.Kolli.Defaults.Quantity,
                    ShowChangeDispatcher = (TShowChangeDispatcherModes)res.Kolli.ShowChangeDispatcherModes,
                    ShowChangeWayOfDelivery = (TShowChangeWayOfDeliveryModes)res.Kolli.ShowChangeWayOfDelivery
                },
                manualdeliveryin_pricemode = (TManualDeliveryInPriceMode)res.ManualDeliveryIn.PriceMode,
                manual_delivery_in_settings = new TManualDeliveryInSettings
                {
                    BarcodeTypesAllowed = new TBarcodeTypesAllowed
                    {
                        AiCodeEnabled = res.ManualDeliveryIn.Barcode.IsAiCodeEnabled,
                        Code38 = res.ManualDeliveryIn.Barcode.IsCode38Enabled,
                        Delimited = res.ManualDeliveryIn.Barcode.IsDelimitedEnabled,
                        EANEnabled = res.ManualDeliveryIn.Barcode.IsEANEnabled
                    }
                },
                manual_delivery_out_settings = new TManualDeliveryOutSettings
                {
                    BarcodeTypesAllowed = new TBarcodeTypesAllowed
                    {
                        AiCodeEnabled = res.ManualDeliveryOut.Barcode.IsAiCodeEnabled,
                        Code38 = res.ManualDeliveryOut.Barcode.IsCode38Enabled,
                        Delimited = res.ManualDeliveryOut.Barcode.IsDelimitedEnabled,
                        EANEnabled = res.ManualDeliveryOut.Barcode.IsEANEnabled
                    }
                },
                orderallownewrows = (TGenericFeatureMode)res.Picklist.AllowNewRows,
                orderbackordermode = (TOrderBackOrderMode)res.Picklist.BackOrderMode,
                orderbastforeenabled = (TGenericFeatureMode)res.Picklist.IsEnabledBestBefore,
                orderbatchnrenabled = (TGenericFeatureMode)res.Picklist.IsEnabledBatchNo,
                orderdelivery_printersettings = new TLogPrinterSettings
                {
                    PrintCopies = res.Delivery.PrintCopies,
                    PrinterEnabled = res.Delivery.PrinterEnabled,
                    PrinterMode = (TPrintMode)res.Delivery.PrinterMode
                },
                orderdelivery_requiresignature = (TGenericFeatureMode)res.Delivery.RequireSignature,
                orderdetailongenericbarcode = (TOrderDetailOnGenericBarcode)res.Picklist.DetailOnGeneriBarcode,
                orderdetailquantitymode = (TOrderDetailQuantityMode)res.Picklist.DetailQuantityMode,
                orderforpick_default_searchfield = (TSearchOrderForPick)res.SearchOrder.SearchField,
                orderpackagespickmode = (TOrderPackagesPickMethod)res.Picklist.PackagesPickMethod,
                orderserienrenabled = (TGenericFeatureMode)res.Picklist.IsEnabledSerialNo,
                ordertextrowsmode = (TOrderTextRowsMethod)res.Picklist.TextrowsMode,
                order_settings = new TOrderSettings
                {
                    BarcodeTypesAllowed_ArtInfo = new TBarcodeTypesAllowed
                    {
                        AiCodeEnabled = res.Picklist.BarcodeArtInfo.IsAiCodeEnabled,
                        Code38 = res.Picklist.BarcodeArtInfo.IsCode38Enabled,
                        Delimited = res.Picklist.BarcodeArtInfo.IsDelimitedEnabled,
                        EANEnabled = res.Picklist.BarcodeArtInfo.IsEANEnabled
                    },
                    BarcodeTypesAllowed_OrderRows = new TBarcodeTypesAllowed
                    {
                        AiCodeEnabled = res.Picklist.BarcodeItems.IsAiCodeEnabled,
                        Code38 = res.Picklist.BarcodeItems.IsCode38Enabled,
                        Delimited = res.Picklist.BarcodeItems.IsDelimitedEnabled,
                        EANEnabled = res.Picklist.BarcodeItems.IsEANEnabled
                    },
                    DeliveredQuantityMode = (TOrderDetailQtyModes)res.Picklist.DetailsQtyMode,
                    DialogStartValue = res.Picklist.DetailsQuantityStartValue,
                    DisplayKolliDialogMode = (TOrderDisplayKolliDialogModes)res.Picklist.DisplayKolliDialogMode,
                    DisplayOrderedAmount = (TDisplayOrderedAmountModes)res.Picklist.DisplayOrderedAmount,
                    DisplayShipDateMode = (TOrderDisplayShipDateModes)res.Picklist.DisplayShipDateMode,
                    PicklistOrderMode = (TPicklistOrderModes)res.Picklist.PicklistMode
                },
                order_show_change_dispatcher = (TGenericFeatureMode)res.Picklist.ShowChangeDispatcher,
                order_show_commandbar = (TGenericFeatureMode)res.Picklist.ShowCommandBar,
                scanner_barcodetype = (TScannerBarcodeType)res.Picklist.BarcodeType,
                test_settings = new TTestSettings
                {
                    BarcodeTypesAllowed = new TBarcodeTypesAllowed
                    {
                        AiCodeEnabled = res.TestSettings.Barcode.IsAiCodeEnabled,
                        Code38 = res.TestSettings.Barcode.IsCode38Enabled,
                        Delimited = res.TestSettings.Barcode.IsDelimitedEnabled,
                        EANEnabled = res.TestSettings.Barcode.IsEANEnabled
                    }
                }


            };
        }


        /// <summary>
        /// Returns the dispatcher register as an array. A non-zero State or an exception gives an
        /// empty array, never null. Unlike UpdateOrderRegistries it does not write to the cached
        /// list.
        /// </summary>
        public static async Task<TDispatcher[]> GetDispatchers(Android.Content.Context context)
        {
            try
            {
                var res = await DispatcherHelper.GetDispatchers();

                // Only State 0 maps the items; any other State falls through to the empty array.
                if (res.State == 0)
                    return res.Items.Select(q => new TDispatcher() { code = q.Code, name = q.Name }).ToArray();
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("Registry", string.Format("Failed to get Dispatchers {0}", e.Message));
            }
            return new TDispatcher[0];
        }

        /// <summary>
        /// Returns the ways of delivery as an array. A non-zero State or an exception gives an
        /// empty array; the catch logs a fixed text without the exception details.
        /// </summary>
        public static async Task<TWayOfDeliveryItem[]> GetWayOfDelivery(Android.Content.Context context)
        {
            try
            {
                var res = await WayOfDeliveryHelper.GetWaysOfDeliveries();

                if (res.State == 0)
                    return res.Items.Select(q => new TWayOfDeliveryItem() { Code = q.Code, Name = q.Name }).ToArray();
            }
            catch
            {
                Android.Util.Log.Error("Registry", "Failed to get way of delivery");
            }

            return new TWayOfDeliveryItem[0];
        }

        /// <summary>
        /// Cancels the picklist for an order on the server. It returns true only for State 0, and
        /// failures are logged without a toast.
        /// </summary>
        internal static async Task<bool> ReleaseOrder(OrderModel order, Android.Content.Context context)
        {
            try
            {
                // The order number must be a whole number, or Convert.ToInt64 throws and the
                // method returns false.
                var res = await OrderHelper2.CancelPicklistOrder(Convert.ToInt64(order.OrderNo));
                if (res.State == 0)
                    return true;

            }
            catch (Exception e)
            {
                Android.Util.Log.Error("ReleaseOrder", e.Message);
            }
            return false;
        }

        /// <summary>
        /// Uses the OnProductsReceive delegate declared at the end of the class, which takes a
        /// sender and plain EventArgs.
        /// </summary>
        public event OnProductsReceive OnProdsReceive;

        /// <summary>
        /// Downloads articles for offline inventory and reports the size of each batch through the
        /// BackgroundWorker. The worker must have WorkerReportsProgress set, or ReportProgress
        /// throws an InvalidOperationException, which is caught here and gives null. Every call
        /// reports percentage 0 with an OnReceiveProductsEventArgs holding the number of articles
        /// in that batch.
        /// </summary>
        public async Task<List<InventoryOfflineModel>> GetAllProductsForOfflineInventory(BackgroundWorker sender, Android.Content.Context context)
        {
            var list = new List<InventoryOfflineModel>();
            var finalList = new List<InventoryOfflineModel>();

            //Get data with 0 on every parameter, through this way we will retrieve all
            var req = new LogistikService.GetOfflineArticlesRequest()
            {
                Quantity = 0,
                StartFromArticle = string.Empty
            };

            try
            {

                // A null response skips all mapping and progress reports, and an empty finalList
                // is returned.
                var res = await ArticleHelper.GetOfflineArticles(req);

                if (res != null)
                {
                    if (res.Items.Count() > 0)
                    {
                        foreach (var item in res.Items)
                        {
                            // Items from the first response are marked as stock goods and stamped
                            // with the current time as text.
                            list.Add(new InventoryOfflineModel()
                            {
                                ProdNo = item.ArticleNo,
                                ProdName = item.Name1,
                                Barcode = item.Barcode,
                                UnitCode = item.UnitCode,
                                SyncDate = DateTime.Now.ToString(),
                                IsStockGoods = true
                            });
                        }
                    }

                    finalList.AddRange(list);
                    // Progress is reported even for an empty first batch, with a count of 0.
                    sender.ReportProgress(0, new OnReceiveProductsEventArgs()
                    {
                        NrOfarticles = list.Count
                    });
                    // Further pages are asked for only while the last page was full, that is while
                    // its count equals req.Quantity. With Quantity left at 0 a non-empty page can
                    // never equal it, so only the first response is used.
                    while (res.Items.Count() > 0 && res.Items.Count() == req.Quantity)
                    {

                        // The next page starts from the article number of the last item received;
                        // if a page ends with article "A100", the next request has
                        // StartFromArticle "A100".
                        req.StartFromArticle = res.Items.Select(x => x.ArticleNo).LastOrDefault();
                        list = new List<InventoryOfflineModel>();
                        res = await ArticleHelper.GetOfflineArticles(req);
                        if (res != null)
                        {
                            if (res.Items.Count() > 0)
                            {
                                foreach (var item in res.Items)
                                {
                                    list.Add(new InventoryOfflineModel()
                                    {
                                        ProdNo = item.ArticleNo,
                                        ProdName = item.Name1,
                                        Barcode = item.Barcode,
                                        UnitCode = item.UnitCode,
                                        SyncDate = DateTime.Now.ToString()
                                    });
                                }
                            }

                            finalList.AddRange(list);
                            // Each later batch reports only its own count, so a listener must add
                            // the counts up to get the total.
                            sender.ReportProgress(0, new OnReceiveProductsEventArgs()
                            {
                                NrOfarticles = list.Count
                            });

                        }
                    }
                }
                // Holds every batch in the order received.
                return finalList;

            }
            catch (Exception exc)
            {
                Android.Util.Log.Error("OfflineInventoryGetProducts", exc.Message);
            }
            // Reached only from the catch, so null means the download failed.
            return null;
        }

        /// <summary>
        /// Creates purchase bookings from picked rows. The header uses the given supplier, the
        /// current date and empty texts and addresses. The rows depend on the mode: BySupplier
        /// books every row with the header supplier, PerArticle books each row with its own main
        /// supplier, and any other mode sends no rows. Returns the booking and supplier numbers the
        /// service created, or null after a log entry and a toast.
        /// </summary>
        public async Task<List<TCreatedBest>> CreateNewPurchase_RO(Android.Content.Context context, PurchaseModel head, List<PurchaseLineModel> rows, TCreateBestMode mode)
        {
            var response = new List<TCreatedBest>();
            try
            {
                // Built first in the local TBest shape and then converted field by field into the
                // service request below.
                var origin = new TBest
                {
                    BestHuvud = new TBestHuvud
                    {
                        bestdatum = DateTime.Now,
                        levnr = head.SupplierNr,
                        levnamn = head.SupplierName,
                        bestnr = string.Empty,
                        erref = string.Empty,
                        levdatum = DateTime.Now,
                        kontraktsnr = string.Empty,
                        levorder = string.Empty,
                        varref = string.Empty,
                        leveransadress = new TLogAdress
                        {
                            adress = string.Empty,
                            adress2 = string.Empty,
                            eanlok = string.Empty,
                            land = string.Empty,
                            landskod = string.Empty,
                            namn = string.Empty,
                            ort = string.Empty,
                            postnr = string.Empty
                        },
                        fakturaadress = new TLogAdress
                        {
                            adress = string.Empty,
                            adress2 = string.Empty,
                            eanlok = string.Empty,
                            land = string.Empty,
                            landskod = string.Empty,
                            namn = string.Empty,
                            ort = string.Empty,
                            postnr = string.Empty
                        }
                    }
                };

                var newRows = new List<TBestRad>();

                // The two branches differ only in the leverantor value; every row gets the current
                // date and empty unit and texts.
                if (mode == TCreateBestMode.BySupplier)
                {
                    foreach (var item in rows)
                    {
                        newRows.Add(new TBestRad
                        {
                            artnr = item.ProductNo,
                            bestallt = item.QuantityPicked,
                            enhet = string.Empty,
                            annanbenamning = string.Empty,
                            leveransdatum = DateTime.Now,
                            leverantor = head.SupplierNr,
                            streckkod = item.Barcode,
                            levartnr = string.Empty,
                            kortnamn = string.Empty,
                            text = string.Empty,
                            textrad = false
                        });
                    }
                }
                else if (mode == TCreateBestMode.PerArticle)
                {
                    foreach (var item in rows)
                    {
                        newRows.Add(new TBestRad
                        {
                            artnr = item.ProductNo,
                            bestallt = item.QuantityPicked,
                            enhet = string.Empty,
                            annanbenamning = string.Empty,
                            leveransdatum = DateTime.Now,
                            leverantor = item.MainSupplierNr,
                            streckkod = item.Barcode,
                            levartnr = string.Empty,
                            kortnamn = string.Empty,
                            text = string.Empty,
                            textrad = false
                        });
                    }
                }

                // Rows are attached after the mode switch, so an unmatched mode sends a header
                // with an empty row array.
                origin.BestRader = newRows.ToArray();

                // The mode is sent both inside the request and as a separate argument to
                // CreateBooking, and every row goes as an article row, because textrad is false
                // for all of them.
                LogistikService.CreateBookingRequest req = new LogistikService.CreateBookingRequest
                {
                    CreateMode = (int)mode,
                    SupplierNo = origin.BestHuvud.levnr,
                    SupplierOrderNo = origin.BestHuvud.levorder,
                    BookingDate = origin.BestHuvud.bestdatum,
                    OurReference = origin.BestHuvud.varref,
                    YourReference = origin.BestHuvud.erref,
                    InvoiceAddress = origin.BestHuvud.fakturaadress != null ? new LogistikService.GenericAddress
                    {
                        Name = origin.BestHuvud.fakturaadress.namn,
                        Address1 = origin.BestHuvud.fakturaadress.adress,
                        Address2 = origin.BestHuvud.fakturaadress.adress2,
                        City = origin.BestHuvud.fakturaadress.ort,
                        ZipCode = origin.BestHuvud.fakturaadress.postnr,
                        Country = origin.BestHuvud.fakturaadress.land,
                        CountryCode = origin.BestHuvud.fakturaadress.landskod
                    } : new LogistikService.GenericAddress(),
                    DeliveryAddressModified = origin.BestHuvud.levadress_andrad,
                    DeliveryAddress = origin.BestHuvud.leveransadress != null ? new LogistikService.GenericAddress
                    {
                        Name = origin.BestHuvud.leveransadress.namn,
                        Address1 = origin.BestHuvud.leveransadress.adress,
                        Address2 = origin.BestHuvud.leveransadress.adress2,
                        City = origin.BestHuvud.leveransadress.ort,
                        ZipCode = origin.BestHuvud.leveransadress.postnr,
                        Country = origin.BestHuvud.leveransadress.land,
                        CountryCode = origin.BestHuvud.leveransadress.landskod
                    } : new LogistikService.GenericAddress(),
                    Items = origin.BestRader.Select(w => new LogistikService.CreateBookingRequestItem
                    {
                        ArticleNo = w.artnr,
                        RowType = w.textrad ? 1 : 0,
                        Text = w.text,
                        QuantityOrdered = w.bestallt,
                        UnitCode = w.enhet
                    }).ToArray()
                };

                var res = await PurchaseHelper2.CreateBooking(req, (int)mode);
                // Only a negative State with a message that is not blank is treated as failure; in
                // every other case the returned items are mapped.
                if (res.State < 0 && !string.IsNullOrWhiteSpace(res.ErrorMessage))
                    throw new Exception(res.ErrorMessage);

                // Each created booking number is stored as text, paired with the supplier it was
                // booked for.
                response = res.Items.Select(q => new TCreatedBest { bestnr = q.BookingNo.ToString(), lev = q.SupplierNo }).ToList();
                return response;
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("CreateNewPurchase", e.Message);
                try
                {
                    ((Android.App.Activity)context).RunOnUiThread(() =>
                    {
                        Android.Widget.Toast.MakeText(context, "Misslyckades: " + e.Message, Android.Widget.ToastLength.Long).Show();
                    });
                }
                catch { }
            }
            return null;
        }


        /// <summary>
        /// Lists the bookings that match the request. It returns null for a non-zero State, for no
        /// bookings and for any exception, so null also means that none were found. Booking dates
        /// are formatted as yyyy-MM-dd; a booking without a date throws from .Value, and the whole
        /// call then returns null.
        /// </summary>
        public async Task<List<PurchaseModel>> GetPurchaseGalbemexNew_RO(Android.Content.Context context, LogistikService.GetBookingsRequest request)
        {
            List<PurchaseModel> bestallning = new List<PurchaseModel>();

            try
            {
                var res = await BookingHelper.GetBookings(request);

                if (res.State != 0)
                    throw new Exception(res.ErrorMessage);

                // An empty item list falls through to the null return, not to an empty list.
                if (res.Items.Count() > 0)
                {
                    foreach (var item in res.Items)
                    {
                        bestallning.Add(new PurchaseModel
                        {
                            Bestnr = item.BookingNo.ToString(),
                            SupplierNr = item.SupplierNo,
                            SupplierName = item.SupplierName,
                            Bestdate = item.BookingDate.Value.ToString("yyyy-MM-dd"),
                            IsSelected = false

                        });
                    }
                    return bestallning;

                }
            }
            catch (Exception ee)
            {
                Android.Util.Log.Error("GetPurchase", ee.Message);
            }
            return null;
        }

        /// <summary>
        /// Collects the rows of several bookings into one list. Each booking is fetched in its own
        /// try, so a booking that fails is logged and skipped while the others are still returned.
        /// The booking number text is converted to double and stored on each of its rows as
        /// PurchaseNo.
        /// </summary>
        public async Task<List<PurchaseLineModel>> GetPurchaseRowsGalbemex_RO(Android.Content.Context context, List<string> bestnr)
        {
            var bestrows = new List<PurchaseLineModel>();
            try
            {
                var purchases = new List<TBestRad>();

                foreach (var item in bestnr)
                {
                    try
                    {
                        // A non-numeric booking number throws here and only that booking is
                        // skipped.
                        var res = await BookingHelper.GetSingleBooking(Convert.ToInt64(item));
                        if (res.State != 0)
                            throw new Exception(res.ErrorMessage);

                        var order = ToTBest(res);

                        if (order != null)
                        {
                            // Text rows are not filtered out; every row of the booking becomes a
                            // PurchaseLineModel with its expected quantity and delivery date.
                            List<TBestRad> orderRows = order.BestRader.ToList();

                            foreach (TBestRad itemOrderrad in orderRows)
                            {
                                bestrows.Add(new PurchaseLineModel
                                {
                                    PurchaseNo = Convert.ToDouble(item),
                                    ProductNo = itemOrderrad.artnr,
                                    ProductName = itemOrderrad.text,
                                    Barcode = itemOrderrad.streckkod,
                                    ExpectedNo = itemOrderrad.vantas,
                                    ExtraName = itemOrderrad.annanbenamning,
                                    RowNr = itemOrderrad.radnr,
                                    PurchaseDate = itemOrderrad.leveransdatum.ToString("yyyy-MM-dd"),
                                    Unit = itemOrderrad.enhet
                                });
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Android.Util.Log.Error("GetPurchaseRowsGalbemex", e.Message);
                    }

                }
                // Returned even when every booking failed, in which case it is empty.
                return bestrows;

            }
            catch (Exception exc)
            {
                Android.Util.Log.Error("PurchaserowsEx", exc.Message);

            }
            return null;
        }

        /// <summary>
        /// Maps a single-booking response into the local TBest shape, with both addresses and every
        /// row including its expected quantity; no part of the response is null-checked.
        /// </summary>
        private TBest ToTBest(LogistikService.GetSingleBookingResponse res)
        {
            return new TBest
            {
                BestHuvud = new TBestHuvud
                {
                    bestdatum = res.BookingDate,
                    bestnr = res.BookingNo.ToString(),
                    erref = res.YourReference,
                    kontraktsnr = res.ContractNo,
                    levadress_andrad = res.IsDeliveryAddressChanged,
                    levdatum = res.DeliveryDate,
                    levnamn = res.SupplierName,
                    levnr = res.SupplierNo,
                    levorder = res.SupplierOrderNo,
                    varref = res.OurReference,
                    fakturaadress = new TLogAdress
                    {
                        adress = res.InvoiceAddress.Address1,
                        adress2 = res.InvoiceAddress.Address2,
                        eanlok = res.InvoiceAddress.GS1Loc,
                        land = res.InvoiceAddress.Country,
                        landskod = res.InvoiceAddress.CountryCode,
                        namn = res.InvoiceAddress.Name,
                        ort = res.InvoiceAddress.City,
                        postnr = res.InvoiceAddress.ZipCode
                    },
                    leveransadress = new TLogAdress
                    {
                        adress = res.DeliveryAddress.Address1,
                        adress2 = res.DeliveryAddress.Address2,
                        eanlok = res.DeliveryAddress.GS1Loc,
                        land = res.DeliveryAddress.Country,
                        landskod = res.DeliveryAddress.CountryCode,
                        namn = res.DeliveryAddress.Name,
                        ort = res.DeliveryAddress.City,
                        postnr = res.DeliveryAddress.ZipCode
                    }
                },
                BestRader = res.Items.Select(w => new TBestRad
                {
                    artnr = w.ArticleNo,
                    annanbenamning = w.ArticleName2,
                    bestallt = w.QuantityOrdered,
                    enhet = w.UnitCode,
                    kortnamn = w.Shortname,
                    levartnr = w.SupplierArticleNo,
                    leveransdatum = w.DeliveryDate,
                    leverantor = w.SupplierNo,
                    radnr = w.RowNo,
                    streckkod = w.BarCode,
                    text = w.Text,
                    textrad = w.IsTextRow,
                    vantas = w.QuantityExpected
                }).ToArray()
            };
        }

        /// <summary>
        /// Books an incoming delivery note against one or more bookings. Rows with PurchaseNo -1
        /// were added without a booking and are sent as they are, with no booking number. Rows with
        /// PurchaseNo 0 or above first go through the purchase controller's lookup of saved items.
        /// Rows with any other negative number fall into neither group. Returns the created
        /// document number on State 0 and 0 for any other State, and rethrows failures wrapped in a
        /// Swedish message.
        /// </summary>
        public async Task<int> ReportPurchase_RO(PurchaseLineModel[] purchases, PurchaseModel[] purchmodel, Android.Content.Context context)
        {
            try
            {
                var controller = new PurchaseController();


                var newOrderRows = purchases.Where(x => x.PurchaseNo == -1).ToList();

                // Only rows tied to a booking (PurchaseNo zero or more) go through the saved-items
                // lookup, and the rows it returns are the ones sent.
                var defaultOrderRows = controller.GetDefaultSavedItemsFromGalbemex(purchases.Where(x => x.PurchaseNo >= 0).ToList());

                TInkommandeFS fs = new TInkommandeFS();

                #region Huvud
                fs.huvud = new TInkommandeFSHuvud();
                fs.huvud.ankomstdatum = DateTime.Now;
                // Supplier and delivery note number come only from the first purchase model; with
                // an empty purchmodel array FirstOrDefault returns null and the access to
                // DeliveryNoteNr throws.
                fs.huvud.levnr = purchmodel.Select(x => x.SupplierNr).FirstOrDefault();
                fs.huvud.foljesedeldatum = DateTime.Now;
                fs.huvud.anm1 = string.Empty;
                fs.huvud.anm2 = string.Empty;
                fs.huvud.anm3 = string.Empty;
                fs.huvud.projekt = string.Empty;
                fs.huvud.resenh = string.Empty;
                fs.huvud.foljesedelsnr = purchmodel.FirstOrDefault().DeliveryNoteNr;
                #endregion

                #region Rader
                List<TInkommandeFSRad> rader = new List<TInkommandeFSRad>();
                // Existing booking rows keep their original row number in ursprradnr, and a
                // PurchaseNo of 0 is sent as an empty booking number.
                foreach (PurchaseLineModel item in defaultOrderRows)
                {
                    rader.Add(new TInkommandeFSRad
                    {
                        artnr = item.ProductNo,
                        text = item.ProductName,
                        bestnr = item.PurchaseNo == 0 ? string.Empty : item.PurchaseNo.ToString(),
                        streckkod = item.Barcode,
                        lev = Convert.ToDouble(item.QuantityPicked),
                        rest = Convert.ToDouble(item.Rest),
                        projekt = string.Empty,
                        resenh = string.Empty,
                        levartnr = string.Empty,
                        ursprradnr = item.RowNr,

                    });
                }

                if (newOrderRows.Any())
                {
                    // New rows carry no original row number, and because their PurchaseNo is -1
                    // their booking number is empty.
                    foreach (PurchaseLineModel item in newOrderRows)
                    {
                        rader.Add(new TInkommandeFSRad
                        {
                            artnr = item.ProductNo,
                            text = item.ProductName,
                            bestnr = item.PurchaseNo == -1 ? string.Empty : item.PurchaseNo.ToString(),
                            streckkod = item.Barcode,
                            lev = Convert.ToDouble(item.QuantityPicked),
                            rest = Convert.ToDouble(item.Rest),
                            projekt = string.Empty,
                            resenh = string.Empty,
                            levartnr = string.Empty,
                        });
                    }
                }

                fs.rader = rader.ToArray();
                #endregion

                // Booking rows are listed before the new rows in the note.
                var res = await PurchaseHelper2.CreateDispatchNote(fs);

                // The document number is converted with Convert.ToInt32; a non-numeric value
                // throws and is reported through the catch.
                if (res.State == 0)
                    return Convert.ToInt32(res.DocumentNo);

            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("ReportPurchaseEx", ex.Message);
                throw new Exception(string.Format("Misslyckades skapa inkommande följesedel: {0}", ex.Message), ex);
            }
            // Reached for any State other than 0, so 0 means that no note was created.
            return 0;
        }

        /// <summary>
        /// Reads the server version from the given base URL and stores the service's Revision as
        /// Release; exceptions are not caught here.
        /// </summary>
        public async Task<Models.OrderEntry.Version> GetServerVersion(string baseUrl)
        {
            var ServerVersion = await UpdateHelper.GetServerVersion(baseUrl);

            return new Models.OrderEntry.Version()
            {
                Build = ServerVersion.Build,
                Major = ServerVersion.Major,
                Minor = ServerVersion.Minor,
                Release = ServerVersion.Revision
            };
        }

        /// <summary>
        /// Fetches one customer, converts it to the order-entry view model and stores that object
        /// as the current customer in both the order data and the loaded order data of
        /// OOApplicationData. Failures are logged and rethrown.
        /// </summary>
        public static async Task<Models.OrderEntry.View.Customer> GetCustomer(string custNr)
        {
            try
            {
                Models.OrderEntry.View.Customer customer = Models.OrderEntry.View.Customer.CreateFromGetCustomerRequest(await OO4Helper.GetCustomer(custNr));

                // The same instance goes into both places, so a change made through either one is
                // seen by the other.
                OOApplicationData.Instance.OrderData.CurrentOOCustomer = customer;
                OOApplicationData.Instance.LoadedGalbemexOrderData.CurrentOOCustomer = customer;

                return customer;
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("ApplicationController.SearchCustomersByNr", e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Builds the create request with OrderHelper.CreateCustomerRequestFromObject and returns
        /// the raw response; failures are logged and rethrown.
        /// </summary>
        public static async Task<OO4Service.CreateCustomerResponse> CreateCustomer(Models.OrderEntry.View.Customer customer)
        {
            try
            {
                return (await OO4Helper.CreateCustomer(OrderHelper.CreateCustomerRequestFromObject(customer)));
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("ApplicationController.CreateCustomer", e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Copies contact, invoice address and delivery address fields from an order head into an
        /// update request keyed by the customer number, and returns the raw response. Failures are
        /// logged and rethrown.
        /// </summary>
        public static async Task<OO4Service.UpdateCustomerResponse> UpdateCustomer(Models.OrderEntry.View.OrderHead orderHead)
        {
            try
            {
                OO4Service.UpdateCustomerRequest request = new OO4Service.UpdateCustomerRequest
                {
                    Nr = orderHead.kundnr,
                    EmailAddress = orderHead.epost,
                    Telephone = orderHead.telefon1,
                    Telephone2 = orderHead.telefon2,
                    MobileTelephone = orderHead.mobil,
                    Fax = orderHead.fax,
                    Address = orderHead.adress,
                    Address2 = orderHead.adress2,
                    ZipCode = orderHead.postnr,
                    City = orderHead.ort,
                    CountryCode = orderHead.landkod,
                    Country = orderHead.land,
                    DeliveryAddress = orderHead.levadress,
                    DeliveryAddress2 = orderHead.levadress2,
                    DeliveryZipCode = orderHead.levpostnr,
                    DeliveryCity = orderHead.levort,
                    DeliveryCountry = orderHead.levland,
                    DeliveryCountryCode = orderHead.levlandkod,
                    DeliveryName = orderHead.levnamn,
                    OrganisationNo = orderHead.orgNr
                };
                return (await OO4Helper.UpdateCustomer(request));
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("ApplicationController.SearchCustomersByName", e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Searches customers with the access key kept in OOApplicationData and with the field enum
        /// sent as its integer, converting every item with
        /// Customer.CreateFromSearchCustomerRequest. The request's Limit is set to 1. Failures are
        /// logged and rethrown.
        /// </summary>
        public async Task<Models.OrderEntry.View.Customer[]> SearchCustomersInAsync(string val, OO4Service.SearchCustomerField OO4SearchType)
        {
            try
            {
                var customers = new List<Models.OrderEntry.View.Customer>();

                OO4Service.SearchCustomerRequest request = new OO4Service.SearchCustomerRequest();
                request.AccessKey = OOApplicationData.Instance.OO4Server.AccessKey;
                request.Limit = 1;
                request.SearchField = (int)OO4SearchType;
                request.SearchValue = val;

                // Items are read straight from the awaited response; a null item list throws and
                // is rethrown by the catch.
                foreach (var item in (await OO4Helper.SearchCustomer(request)).Items)
                {
                    Models.OrderEntry.View.Customer c = Models.OrderEntry.View.Customer.CreateFromSearchCustomerRequest(item);
                    customers.Add(c);
                }

                return customers.ToArray();
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("ApplicationController.SearchCustomersByName", e.Message);
                throw e;
            }
        }
        /// <summary>
        /// Three named search modes, numbered 0, 1 and 2 in declaration order.
        /// </summary>
        public enum SearchCustomerFieldType
        {
            NameStartsWith,
            NrExact,
            NrStartsWith
        }

        /// <summary>
        /// Article search on the OO4 service. The access key comes from the active OO4 server
        /// record, which is read again on each call. Each item is converted with
        /// Article.CreateFrom, and failures are logged and rethrown.
        /// </summary>
        public async Task<Models.OrderEntry.View.Article[]> SearchArticlesAsync(string val, OO4Service.SearchArticleFields searchFields)
        {
            try
            {
                SettingsServerModel CurrentServerSettings = ServiceHelper.GetActiveOO4Server();

                OO4Service.SearchArticleRequestOO request = new OO4Service.SearchArticleRequestOO();
                request.AccessKey = CurrentServerSettings.AccessKey;
                request.SearchField = (int)searchFields;
                request.SearchValue = val;
                var response = await OO4Helper.SearchArticles(request);

                var articles = new List<Models.OrderEntry.View.Article>();
                foreach (var item in response.Items)
                {
                    var newArt = Models.OrderEntry.View.Article.CreateFrom(item);
                    articles.Add(newArt);
                }

                return articles.ToArray();
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("ApplicationController.SearcharticlesAsync", e.Message);
                throw e;
            }
        }


        /// <summary>
        /// Fetches one article with IncludePrice set to 1. A null response gives an empty Article
        /// rather than null; failures are logged and rethrown.
        /// </summary>
        public static async Task<Models.OrderEntry.View.Article> GetArticle(string artnr)
        {
            Models.OrderEntry.View.Article article = new Models.OrderEntry.View.Article();
            try
            {
                OO4Service.GetArticleResponse response = await OO4Helper.GetArticle(new OO4Service.GetArticleRequest() { Nr = artnr, IncludePrice = 1 });

                if (response != null)
                {
                    article = Models.OrderEntry.View.Article.CreateFromGetArticleResponse(response);
                }
                return article;
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("ApplicationController.GetarticleSync", e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Runs the OO4 article search and maps the hits into ProductInfoModel, the model the
        /// Logistik article search above also fills. Available and in-stock quantities are
        /// formatted by SVCultureInvaraint. Failures are logged and rethrown.
        /// </summary>
        public static async Task<List<ProductInfoModel>> GetarticlesInfo(string val, OO4Service.SearchArticleFields searchFields)
        {
            try
            {
                OO4Service.SearchArticleRequestOO request = new OO4Service.SearchArticleRequestOO();
                request.SearchField = (int)searchFields;
                request.SearchValue = val;
                OO4Service.SearchArticleResponseOO response = await OO4Helper.SearchArticles(request);


                List<ProductInfoModel> product = new List<ProductInfoModel>();

                foreach (OO4Service.SearchArticleResponseItem item in response.Items)
                {
                    product.Add(new ProductInfoModel()
                    {
                        ProdName = item.Name,
                        ProdNo = item.Nr,
                        Unit = item.Unit,
                        Barcode = item.Barcode,
                        ExtraDescription = item.ExtraName,
                        Note1 = item.Remark1,
                        Note2 = item.Remark2,
                        StockPlace = item.StockPlace,
                        AvailableInStock = SVCultureInvaraint.ToStringCultureInfo(item.Available),
                        QuantityInStock = SVCultureInvaraint.ToStringCultureInfo(Convert.ToDecimal(item.QuantityInStock))
                    });
                }

                return product;
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("ApplicationController.SearcharticlesAsync", e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Flattens article groups into one array. Each article carries its group's description and
        /// code and the current order template as an int, so two groups with three and two articles
        /// give five entries in group order. Failures are logged and give null.
        /// </summary>
        public static async Task<Models.OrderEntry.View.Article[]> GetArticlesAndGroupsFromServer(int mode)
        {
            try
            {
                OO4Service.GetArticlesAndArticleGroupsResponse response =
                    await OO4Helper.GetArticlesAndGroups(new OO4Service.GetArticlesAndArticleGroupsRequest() { ArticleModes = mode });
                var orderEntryArticles = new List<Models.OrderEntry.View.Article>();
                foreach (var groupItem in response.ArticleGroups)
                {
                    foreach (var subItem in groupItem.Articles)
                    {
                        var orderEntryArticle = new Models.OrderEntry.View.Article
                        {
                            GroupName = groupItem.Description,
                            GroupNr = groupItem.Code,
                            Description = subItem.Description,
                            ArtNr = subItem.ArticleNo,
                            Template = (int)Globals.Instance.CurrentOrderTemplate
                        };
                        orderEntryArticles.Add(orderEntryArticle);
                    }
                }

                return orderEntryArticles.ToArray();
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("ApplicationController.SearcharticlesandGroupes", e.Message);
            }
            return null;
        }

        /// <summary>
        /// Searches orders on the OO4 service and keeps only those whose Delivered flag equals
        /// searchOrderData.levererad. A null item list or State -1 shows the server's error message
        /// in a toast and returns null; exceptions also show a toast and return null. The context
        /// is cast to OrderEntrySearchOrders for RunOnUiThread, so it must be that activity.
        /// </summary>
        public async Task<List<Models.OrderEntry.View.SearchOrderModelResponse>> SearchOrder(Android.Content.Context context, string value, Models.OrderEntry.View.SearchOrderFields searchField, OO4Service.SearchOrderData searchOrderData)
        {

            OO4Service.SearchOrderResponse searchOrder;

            try
            {
                searchOrder = await OO4Helper.SearchOrder(new OO4Service.SearchOrderRequest
                {
                    UserId = string.Empty,
                    SearchField = (int)searchField,
                    SearchValue = value,
                    SearchData = searchOrderData
                });

                // Any State other than -1 counts as success here, as long as Items is present.
                if (searchOrder.Items != null && searchOrder.State != -1)
                {
                    var orderEntryOrders = new List<Models.OrderEntry.View.SearchOrderModelResponse>();

                    var searchSettings = searchOrder.Items.ToList();

                    // Conversion to the view model happens in OrderHelper.ConvertOrdersResponse,
                    // and the Delivered filter is applied to the converted orders.
                    return Helpers.OrderHelper.ConvertOrdersResponse(searchSettings).Where(x => x.Delivered == searchOrderData.levererad).ToList();
                }
                else
                {
                    ((OrderEntrySearchOrders)context).RunOnUiThread(() =>
                    {
                        Android.Widget.Toast.MakeText(context, "Fel: " + $"{searchOrder.ErrorMessage}", Android.Widget.ToastLength.Short).Show();
                    });
                }

            }
            catch (Exception e)
            {
                ((OrderEntrySearchOrders)context).RunOnUiThread(() =>
                {
                    Android.Widget.Toast.MakeText(context, "Fel: " + $"{e.Message}", Android.Widget.ToastLength.Short).Show();
                });
                Android.Util.Log.Error("ApplicationController.SearchOrder", e.Message);
            }
            return null;
        }

        /// <summary>
        /// Returns one order line per package row across all packages of the order, each tagged
        /// with its package number converted to int. Failures are logged and rethrown.
        /// </summary>
        public static async Task<List<Models.OrderEntry.View.Order.OrderLine>> GetKolliForOrder(string ordernr)
        {
            var result = new List<Models.OrderEntry.View.Order.OrderLine>();
            try
            {
                OO4Service.GetPackageForOrderRequest request = new OO4Service.GetPackageForOrderRequest();
                request.Ordernr = ordernr;
                var response = await OO4Helper.GetPackagesForOrder(request);

                foreach (OO4Service.GetPackageResponseItem item in response.Packages)
                {
                    foreach (OO4Service.GetPackageRowResponse pakageRow in item.PackageRows)
                    {
                        // Rows keep the order of packages first and then rows within each package.
                        var ord = Models.OrderEntry.View.Order.OrderLine.CreateOrderLinesForKolli(pakageRow, Convert.ToInt32(item.KolliNr));
                        result.Add(ord);
                    }
                }

            }
            catch (Exception e)
            {
                Android.Util.Log.Error("ApplicationController.GetkolliForOrder", e.Message);
                throw e;
            }

            return result;
        }

        /// <summary>
        /// Reads the order's packages back from the server as KolliModel objects, the same model
        /// ToKolliItem converts when reporting. Numbers are turned into text with
        /// SVCultureInvaraint and best-before into yyyy-MM-dd, and package rows are built by a
        /// KolliRowModel factory with the package number. Failures are logged and rethrown.
        /// </summary>
        public static async Task<List<KolliModel>> GetKolliForOrderGalbemex(string orderno)
        {
            var kolli = new List<KolliModel>();

            try
            {
                OO4Service.GetPackageForOrderRequest request = new OO4Service.GetPackageForOrderRequest();
                request.Ordernr = orderno;

                var response = await OO4Helper.GetPackagesForOrder(request);

                foreach (var item in response.Packages)
                {
                    kolli.Add(new KolliModel()
                    {
                        Id = Convert.ToInt32(item.KolliNr),
                        NrOfPackages = SVCultureInvaraint.ToStringCultureInfo(item.NrOfPackages),
                        BruttoWeight = SVCultureInvaraint.ToStringCultureInfo(item.BruttoWeight),
                        BruttoVolume = SVCultureInvaraint.ToStringCultureInfo(item.BruttoVolume),
                        NettoWeight = SVCultureInvaraint.ToStringCultureInfo(item.NettoWeight),
                        NettoVolume = SVCultureInvaraint.ToStringCultureInfo(item.NettoVolume),
                        BatchNumber = item.BatchNumber,
                        PackageIdentity = item.PackageIdentity_SSCC,
                        BestBefore = item.BestBefore.ToString("yyyy-MM-dd"),
                        flakmeter = item.flakmeter,
                        Height = item.Height,
                        Width = item.Width,
                        Length = item.Length,
                        OrderNo = item.OrderNo,
                        PackageType = item.PackageType,
                        KolliRows = KolliRowModel.CreateKolliRowsFromGalbemexResponse(item.PackageRows.ToList(), Convert.ToInt32(item.KolliNr))

                    });
                }
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("ApplicationController.GetkolliForOrder", e.Message);
                throw e;
            }


            return kolli;

        }

        /// <summary>
        /// true maps to TypeOfRow.Text and false to TypeOfRow.art, the two values the order-saving
        /// method below checks to choose which request fields to fill.
        /// </summary>
        public static Defs.TypeOfRow getRowType(bool textrow)
        {
            if (textrow)
                return Defs.TypeOfRow.Text;
            else
                return Defs.TypeOfRow.art;
        }

        /// <summary>
        /// Loads a local order through OrderEntryController and throws when there is none. It
        /// copies the order's lines into Globals.Instance.CurrentOrderLines_OOrderEntry and then
        /// sends the order with the static save method, which reads it from SQLite again. Failures
        /// are logged and rethrown.
        /// </summary>
        public async Task<OO4Service.CreateOrderResponse> CreateNewOrderGalbemex(int orderId)
        {
            try
            {
                var controller = new OrderEntryController();
                var order = controller.Get_Loaded_Order_FromDatabase(orderId);

                if (order == null)
                    throw new Exception("No order was loaded for id" + orderId);

                var origOrderlines = order.OrderLines;

                // The global line list is replaced only when the order has lines, otherwise it
                // keeps its earlier value.
                if (origOrderlines != null)
                {
                    Globals.Instance.CurrentOrderLines_OOrderEntry = origOrderlines.ToList();
                }

                return await SaveOrderToGalbemex(orderId);
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("ApplicationController.CreateNewOrderToGalbemex", e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Builds an OO4 create-order request from an order stored in SQLite and sends it. Empty
        /// order numbers, references and delivery way are sent as empty strings, while the address
        /// fields are copied as they are.
        /// </summary>
        public static async Task<OO4Service.CreateOrderResponse> SaveOrderToGalbemex(int orderId)
        {

            var createOrderReq = new OO4Service.CreateOrderRequest();
            var config = ServiceHelper.GetActiveOO4Server();

            try
            {
                var order = SQLiteController.Get_Loaded_Order(orderId);

                createOrderReq.AccessKey = config.AccessKey;
                createOrderReq.CustomerNr = order.orderHead.kundnr;
                createOrderReq.DeliveryDate = order.DeliveryDate;
                createOrderReq.YourOrderNr = string.IsNullOrEmpty(order.orderHead.ertordernr) ? string.Empty : order.orderHead.ertordernr;
                createOrderReq.YourReferens = string.IsNullOrEmpty(order.orderHead.erref) ? string.Empty : order.orderHead.erref;
                createOrderReq.OurReferens = string.IsNullOrEmpty(order.orderHead.varref) ? string.Empty : order.orderHead.varref;

                createOrderReq.DeliveryWay = string.IsNullOrEmpty(order.orderHead.levsatt) ? string.Empty : order.orderHead.levsatt;
                // The delivered, cancelled and not-done flags and the document choices are copied
                // from the order head without change.
                createOrderReq.Delivered = order.orderHead.levererad;
                createOrderReq.Cancelled = order.orderHead.makulerad;
                createOrderReq.Not_Done = order.orderHead.ej_klar;

                createOrderReq.DeliveryNote = order.orderHead.foljesedel;
                createOrderReq.Picklist = order.orderHead.plocklista;
                createOrderReq.OrderAck = order.orderHead.ordererkannande;
                createOrderReq.ExtraDocument = order.orderHead.extradokument;
                createOrderReq.Address = order.orderHead.adress;
                createOrderReq.Address2 = order.orderHead.adress2;
                createOrderReq.City = order.orderHead.ort;
                createOrderReq.ZipCode = order.orderHead.postnr;
                createOrderReq.CountryCode = order.orderHead.landkod;
                createOrderReq.Country = order.orderHead.land;
                createOrderReq.DeliveryName = order.orderHead.levnamn;
                createOrderReq.DeliveryAddress = order.orderHead.levadress;
                createOrderReq.DeliveryAddress2 = order.orderHead.levadress2;
                createOrderReq.DeliveryZipCode = order.orderHead.levpostnr;
                createOrderReq.DeliveryCity = order.orderHead.levort;
                createOrderReq.DeliveryCountryCode = order.orderHead.levlandkod;
                createOrderReq.DeliveryCountry = order.orderHead.levland;

                var rows = new List<OO4Service.CreateOrderRequestRows>();

                foreach (var item in order.OrderLines)
                {
                    // Only lines in the Unsaved or DecideForMe state are sent; lines in any other
                    // save state are left out of the request.
                    if (item.LineSaveState == Defs.LineSaveStates.Unsaved || item.LineSaveState == Defs.LineSaveStates.DecideForMe)
                    {
                        var prices = new OO4Service.CreateOrderRequestRowPriceData();

                        // One price field is set per discount type: Currency and Percent send the
                        // discount with Price null, NewPrice sends the line's price, and None
                        // sends Price null; any other value leaves the price data at its defaults.
                        switch (item.DiscountType)
                        {
                            case OrderHelper.DiscountModel.DiscountType.Currency:
                                prices.DiscountCurrency = item.Discount;
                                prices.Price = null;
                                break;
                            case OrderHelper.DiscountModel.DiscountType.Percent:
                                prices.DiscountPercent = item.Discount;
                                prices.Price = null;
                                break;
                            case OrderHelper.DiscountModel.DiscountType.NewPrice:
                                prices.Price = item.Price;
                                break;
                            case OrderHelper.DiscountModel.DiscountType.None:
                                prices.Price = null;
                                break;
                            default:
                                break;
                        }

                        decimal? qtyDelivered = null;

                        if (OOApplicationData.Instance.SettingsOO4 != null)
                        {
                            // The delivered quantity is set equal to the ordered quantity only
                            // when the OO4 setting FORCE_DELIVERED_QTY is exactly 1; otherwise it
                            // stays null.
                            if (OOApplicationData.Instance.SettingsOO4.FORCE_DELIVERED_QTY != null && OOApplicationData.Instance.SettingsOO4.FORCE_DELIVERED_QTY == 1)
                            {
                                qtyDelivered = item.QuantityOrdered;
                            }
                        }

                        // Article rows carry number, quantities, price data and extra texts; text
                        // rows carry only the description; lines of any other row type are
                        // skipped.
                        if (item.RowType == Defs.TypeOfRow.art)
                        {
                            var row = new OO4Service.CreateOrderRequestRows()
                            {
                                ArticleNr = item.ArtNr,
                                QtyOrdered = item.QuantityOrdered,
                                QtyDelivered = qtyDelivered,
                                Price = prices,
                                ExtraTexts = item.TextRow
                            };
                            rows.Add(row);
                        }
                        else if (item.RowType == Defs.TypeOfRow.Text)
                        {
                            var row = new OO4Service.CreateOrderRequestRows()
                            {
                                Text = item.Description
                            };
                            rows.Add(row);
                        }
                    }
                }


                // Rows are attached last, so an exception while building any line leaves the
                // request without rows and goes to the catch.
                createOrderReq.Rows = rows;
            }
            catch (Exception exc)
            {
                // When building the request fails, the error is logged and null is returned, as
                // OO4Helper.CreateOrder does on failure, so no partly filled request is sent below.
                Android.Util.Log.Error("GetOrderById", exc.Message);
                return null;
            }

            // The order is created on the server only when loading the local order succeeded above.
            return await OO4Helper.CreateOrder(createOrderReq);
        }

        /// <summary>
        /// Links package lines from order entry to the matching picklist rows and reports them as
        /// packages. Each line gets the row number of the first picklist row with the same article
        /// number, and a line whose article is not on the picklist keeps its old row number. A
        /// non-zero State from the picklist fetch throws; the final report returns true for State 0
        /// and false otherwise.
        /// </summary>
        public static async Task<bool> SaveKolliToNewOrder_OrderEntry_Via_Logistik_RO(List<Models.OrderEntry.View.Order.OrderLine> listOfKolli, Android.Content.Context context, string ordernr)
        {
            SettingsServerModel CurrentServerSettings = Helpers.ServiceHelper.GetActiveLogistikServer();

            var res = await OrderHelper2.GetSinglePicklist(Convert.ToInt64(ordernr));

            if (res.State != 0)
                throw new Exception(res.ErrorMessage);

            var order = ToROOrder(res);
            TLogOrderrad[] orderArray = order.Orderrader;
            List<TLogOrderrad> listOrderRows = orderArray.ToList();

            foreach (var item in listOfKolli)
            {
                // When one article is on several rows every line is linked to the first of them:
                // if rows 1 and 3 both hold article "X", all "X" lines are sent to row 1.
                var article = listOrderRows.Where(x => x.artnr == item.ArtNr).FirstOrDefault();

                if (article != null)
                {
                    item.GalbemexRowNumber = article.befintligtradnr;
                }
            }

            // The package objects are built by OrderHelper.CreateKolliFromOrderLines only after
            // every line has its row number.
            TKolli[] kolli = Helpers.OrderHelper.CreateKolliFromOrderLines(listOfKolli);
            // Reported with the current time as send date and an empty string as the third
            // argument.
            var resp = await OrderHelper2.ReportPicklist(ordernr, kolli, string.Empty, DateTime.Now);

            if (resp.State == 0)
                return true;

            return false;
        }

        /// <summary>
        /// Does the same linking and reporting for package rows, converting them with
        /// OrderHelper.ConvertKolliToKolliRequest. It returns true for State 0 of the final report
        /// and false otherwise.
        /// </summary>
        public async static Task<bool> SaveKolliToNewOrder_KolliRows_via_logistik_RO(List<KolliRowModel> listofKolli, Android.Content.Context context, string ordernr)
        {
            var res = await OrderHelper2.GetSinglePicklist(Convert.ToInt64(ordernr));

            var order = ToROOrder(res);

            TLogOrderrad[] orderArray = order.Orderrader;
            List<TLogOrderrad> listOrderRows = orderArray.ToList();

            foreach (var item in listofKolli)
            {
                TLogOrderrad article = listOrderRows.Where(x => x.artnr == item.Articlenr).FirstOrDefault();

                if (article != null)
                {
                    item.GalbemexRowNumber = article.befintligtradnr;
                }
            }


            // Row numbers are set on the caller's row objects before conversion, so the caller's
            // list keeps the linked numbers afterwards.
            TKolli[] kolli = Helpers.OrderHelper.ConvertKolliToKolliRequest(listofKolli);
            var resp = await OrderHelper2.ReportPicklist(ordernr, kolli, string.Empty, DateTime.Now);

            if (resp.State == 0)
                return true;

            return false;
        }

        /// <summary>
        /// Converts a picklist response into TLogOrder. Missing nullable numbers such as price,
        /// discount, weight, volume and quantities become 0, and missing dates a fixed fallback
        /// date. RowType is cast to TArtikelRadTyp, which the package-mode filters compare against
        /// PackageHead and PackageRow. The order number is narrowed with Convert.ToInt32.
        /// </summary>
        private static TLogOrder ToROOrder(LogistikService.GetSinglePicklistResponse res)
        {
            return new TLogOrder
            {
                Orderhuvud = new TLogOrderhuvud
                {
                    adress = res.InvoiceAddress.Address1,
                    adress2 = res.InvoiceAddress.Address2,
                    ort = res.InvoiceAddress.City,
                    postnr = res.InvoiceAddress.ZipCode,
                    rating = res.Rating,
                    speditor = res.Dispatcher,
                    epost = res.Email,
                    erref = res.YourReference,
                    ertordernr = res.YourOrderNo,
                    fax = res.FaxNo,
                    kundnr = res.CustomerNo,
                    land = res.InvoiceAddress.Country,
                    levadress = res.DeliveryAddress.Address1,
                    levadress2 = res.DeliveryAddress.Address2,
                    levdatum = res.DeliveryDate.GetValueOrDefault(new DateTime(1899, 1, 1)),
                    levland = res.DeliveryAddress.Country,
                    levnamn = res.DeliveryAddress.Name,
                    levort = res.DeliveryAddress.City,
                    levpostnr = res.DeliveryAddress.ZipCode,
                    levsatt = res.WayOfDeliveryCode,
                    namn = res.CustomerName,
                    ordernr = Convert.ToInt32(res.OrderNo),
                    ordertotal = res.Total

                },
                Header = res.Header.ToArray(),
                Footer = res.Footer.ToArray(),
                Orderrader = res.Items.Select(w => new TLogOrderrad
                {
                    anm1 = w.Remark1,
                    anm2 = w.Remark2,
                    antal = w.Quantity,
                    artnr = w.ArticleNo,
                    befintligtradnr = w.RowNo,
                    egetpris = w.OwnPrice,
                    enhet = w.UnitCode,
                    kopplad_rad = w.ConnectedRowNo,
                    lagerplats = w.StockPlace,
                    levdag = w.DeliveryDate.GetValueOrDefault(new DateTime(1899, 1, 1)),
                    paketartikel = (TArtikelRadTyp)w.RowType,
                    pris = w.PriceEach.GetValueOrDefault(0),
                    qtydelivered = w.QuantityDelivered.GetValueOrDefault(0),
                    qtyordered = w.QuantityOrdered.GetValueOrDefault(0),
                    rabatt = w.Discount.GetValueOrDefault(0),
                    streckkod = w.Barcode,
                    text = w.Text,
                    textlines = w.ConnectedTextLines,
                    textrad = w.IsTextRow,
                    vikt = w.ArticleWeight.GetValueOrDefault(0),
                    volym = w.ArticleVolume.GetValueOrDefault(0)
                }).ToArray()
            };
        }


        /// <summary>
        /// Used to save favorites to server
        /// </summary>
        /// <returns></returns>
        public static async Task<bool> SaveFavoritesToServer()
        {
            try
            {
                // The favorites are the template articles stored in SQLite for the current order
                // template, and the same template number is sent in the request.
                var origin = SQLiteController.GetTemplatearticles((int)Globals.Instance.CurrentOrderTemplate).ToList();

                SettingsServerModel config = Helpers.ServiceHelper.GetActiveOO4Server();
                OO4Service.SaveFavoritesRequest ReqObj = new OO4Service.SaveFavoritesRequest
                {
                    AccessKey = config.AccessKey,
                    favoritesTemplate = (int)Globals.Instance.CurrentOrderTemplate

                };

                var FavoritesReqObjModels = new List<OO4Service.FavoritesItem>();

                // Nothing is sent when there are no local favorites, and the method then returns
                // false, the same as on failure.
                if (origin != null && origin.Count > 0)
                {
                    foreach (Models.OrderEntry.Article m in origin)
                    {
                        // Each favorite keeps its SortId, so the order on the server follows the
                        // local order.
                        FavoritesReqObjModels.Add(new OO4Service.FavoritesItem()
                        {
                            ArtNr = m.artNr,
                            ArtName = m.Description,
                            SortId = m.SortId
                        });
                    }

                    ReqObj.FavoritesItems = FavoritesReqObjModels.ToList();

                    var result = await OO4Helper.SaveFavorites(ReqObj);

                    // The result is the service's FileSavedSuccesfully flag.
                    return result.FileSavedSuccesfully;
                }
            }
            catch (Exception exc)
            {
                Android.Util.Log.Error("SaveFavoritesToServer", exc.Message);
            }
            return false;

        }

        /// <summary>
        /// Fetches the favorites for a template; failures are logged and give null.
        /// </summary>
        public static async Task<OO4Service.GetFavoritesResponse> GetFavoritesFromServer(int favoriteTemplate)
        {
            try
            {
                return await OO4Helper.GetFavorites(new OO4Service.GetFavoritesRequest { favoritesTemplate = favoriteTemplate });
            }
            catch (Exception exc)
            {
                Android.Util.Log.Error("GetFavoritesFromServer", exc.Message);
            }
            return null;
        }

        /// <summary>
        /// Replaces the local favorites of the response's template with the server's list. Server
        /// items are appended to the caller's myarticles list, all favorites of that template are
        /// deleted from SQLite, and then every article in myarticles is written back, including any
        /// the caller had put in the list before. When the server returns no favorites nothing is
        /// deleted and the local ones stay. A null response throws a NullReferenceException.
        /// </summary>
        public static void SaveNewFavoritesFromServerDeleteOldOnes(List<Models.OrderEntry.View.Article> myarticles, OO4Service.GetFavoritesResponse resp)
        {
            if (resp.FavoriteItems != null)
            {
                if (resp.FavoriteItems.Count() > 0)
                {
                    foreach (var item in resp.FavoriteItems)
                    {
                        myarticles.Add(new Models.OrderEntry.View.Article
                        {
                            ArtNr = item.ArtNr,
                            Description = item.ArtName,
                            SortId = item.SortId
                        });
                    }

                    // The delete runs after the list is complete and before the writes, so a
                    // failure while writing leaves the template holding only the favorites written
                    // so far.
                    SQLiteController.DeleteAllFavoritesByTemplateId(resp.templateNr);

                    // One OrderEntryController is used for all writes; AddorUpdateFavoriteToSqlite
                    // is called once per article.
                    var client = new OrderEntryController();
                    foreach (Models.OrderEntry.View.Article item in myarticles)
                    {
                        client.AddorUpdateFavoriteToSqlite(item);
                    }
                }

            }
        }

        /// <summary>
        /// Builds the update request for a local order from its head and rows through OrderHelper.
        /// Failures are logged and give null.
        /// </summary>
        public static OO4Service.CreateOrderRequest GetOrderToUpdate(int orderId)
        {
            var upateOrderReq = new OO4Service.CreateOrderRequest();

            try
            {
                var order = SQLiteController.Get_Loaded_Order(orderId);

                OO4Service.CreateOrderRequest head = Helpers.OrderHelper.CreateOrderHeadForRequest(order.orderHead);

                // Rows are built by OrderHelper.CreateOrderRowsForSendingRequest from all of the
                // order's lines; any selection of lines happens inside that helper.
                head.Rows = Helpers.OrderHelper.CreateOrderRowsForSendingRequest(order.OrderLines).ToList();

                return head;
            }
            catch (Exception exc)
            {
                Android.Util.Log.Error("GetOrderToUpdate", exc.Message);
            }
            return null;
        }

        /// <summary>
        /// Sends the update built by GetOrderToUpdate and returns the service response, or null
        /// when the service returns none. Failures are logged and rethrown.
        /// </summary>
        public static async Task<OO4Service.CreateOrderResponse> UpdateOrder(int orderId)
        {
            try
            {
                OO4Service.CreateOrderResponse resp = await OO4Helper.UpdateOrder(GetOrderToUpdate(orderId));

                if (resp != null)
                {
                    return resp;
                }

                return null;
            }
            catch (Exception exc)
            {
                Android.Util.Log.Error("UpdateOrder", exc.Message);
                throw exc;
            }

        }

        /// <summary>
        /// Prints an order acknowledgement with the document and printer taken from the model and
        /// with email off. Returns the response's PrintSuccess, or false on any exception.
        /// </summary>
        public static async Task<bool> PrintOrderAck(Models.OrderEntry.View.PrintingModel model)
        {
            try
            {
                OO4Service.PrintOrderAckRequest response = new OO4Service.PrintOrderAckRequest();
                response.AccessKey = model.AccessKey;
                response.DocumentNo = model.DocumentNo;
                response.UserId = model.UserId;
                response.PrintDocument = model.OrderAckPrintDocument;
                response.PrinterName = model.OrderAckPrinterName;
                response.SendEmail = false;
                response.MailTo = string.Empty;
                response.Bcc = string.Empty;

                return (await OO4Helper.PrintOrderAck(response)).PrintSuccess;
            }
            catch (Exception exc)
            {
                Android.Util.Log.Error("PrintOrderAck", exc.Message);
            }
            return false;
        }

        /// <summary>
        /// Uses the same request type as PrintOrderAck, but with email on, the model's recipient
        /// and Bcc, and printing off; the result is EmailSuccess.
        /// </summary>
        public static async Task<bool> EmailOrderAck(Models.OrderEntry.View.PrintingModel model)
        {
            try
            {
                OO4Service.PrintOrderAckRequest response = new OO4Service.PrintOrderAckRequest();
                response.AccessKey = model.AccessKey;
                response.UserId = model.UserId;
                response.SendEmail = true;
                response.MailTo = model.OrderAckMailTo;
                response.Bcc = model.OrderAckBcc;
                response.DocumentNo = model.DocumentNo;
                response.PrintDocument = false;
                response.PrinterName = string.Empty;

                return (await OO4Helper.PrintOrderAck(response)).EmailSuccess;
            }
            catch (Exception exc)
            {
                Android.Util.Log.Error("EmailOrderAck", exc.Message);
            }
            return false;
        }

        /// <summary>
        /// Prints a delivery note with the model's print flag and printer and with email off.
        /// Returns PrintSuccess, or false on any exception.
        /// </summary>
        public static async Task<bool> PrintDeliveryNote(Models.OrderEntry.View.PrintingModel model)
        {
            try
            {
                OO4Service.PrintDeliveryNoteRequest response = new OO4Service.PrintDeliveryNoteRequest();
                response.AccessKey = model.AccessKey;
                response.DocumentNo = model.DocumentNo;
                response.UserId = model.UserId;
                response.PrintDocument = model.DeliveryNotePrintDocument;
                response.PrinterName = model.DeliveryNotePrinterName;
                response.SendEmail = false;
                response.MailTo = string.Empty;
                response.Bcc = string.Empty;

                return (await OO4Helper.PrintDeliveryNote(response)).PrintSuccess;
            }
            catch (Exception exc)
            {
                Android.Util.Log.Error("PrintDeliveryNote", exc.Message);
            }
            return false;
        }

        /// <summary>
        /// Uses the same request type as PrintDeliveryNote, but emails the delivery note to the
        /// model's recipient and Bcc with printing off; the result is EmailSuccess.
        /// </summary>
        public static async Task<bool> EmailDeliveryNote(Models.OrderEntry.View.PrintingModel model)
        {
            try
            {
                OO4Service.PrintDeliveryNoteRequest response = new OO4Service.PrintDeliveryNoteRequest();
                response.AccessKey = model.AccessKey;
                response.UserId = model.UserId;
                response.SendEmail = true;
                response.MailTo = model.DeliveryNoteMailTo;
                response.Bcc = model.DeliveryNoteBcc;
                response.DocumentNo = model.DocumentNo;
                response.PrintDocument = false;
                response.PrinterName = string.Empty;


                return (await OO4Helper.PrintDeliveryNote(response)).EmailSuccess;
            }
            catch (Exception exc)
            {
                Android.Util.Log.Error("EmailDeliveryNote", exc.Message);
            }
            return false;
        }

        /// <summary>
        /// Prints a pick list with the model's print flag and printer and with email off. Returns
        /// PrintSuccess, or false on any exception.
        /// </summary>
        public static async Task<bool> PrintPickList(Models.OrderEntry.View.PrintingModel model)
        {
            try
            {
                OO4Service.PrintPicklistRequest response = new OO4Service.PrintPicklistRequest();
                response.AccessKey = model.AccessKey;
                response.DocumentNo = model.DocumentNo;
                response.UserId = model.UserId;
                response.PrintDocument = model.PickListPrintDocument;
                response.PrinterName = model.PickListPrinterName;
                response.SendEmail = false;
                response.MailTo = string.Empty;
                response.Bcc = string.Empty;

                return (await OO4Helper.PrintPickList(response)).PrintSuccess;
            }
            catch (Exception exc)
            {
                Android.Util.Log.Error("PrintPickList", exc.Message);
            }
            return false;
        }

        /// <summary>
        /// Uses the same request type as PrintPickList, but emails the pick list to the model's
        /// recipient and Bcc with printing off; the result is EmailSuccess.
        /// </summary>
        public static async Task<bool> EmailPickList(Models.OrderEntry.View.PrintingModel model)
        {
            try
            {
                OO4Service.PrintPicklistRequest response = new OO4Service.PrintPicklistRequest();
                response.AccessKey = model.AccessKey;
                response.UserId = model.UserId;
                response.SendEmail = true;
                response.MailTo = model.PickListMailTo;
                response.Bcc = model.PickListBcc;
                response.DocumentNo = model.DocumentNo;
                response.PrintDocument = false;
                response.PrinterName = string.Empty;

                return (await OO4Helper.PrintPickList(response)).EmailSuccess;
            }
            catch (Exception exc)
            {
                Android.Util.Log.Error("ShareFavoritesToServer", exc.Message);
            }
            return false;
        }

        /// <summary>
        /// Loads the OO4 settings for the access key and stores them in
        /// OOApplicationData.Instance.SettingsOO4. A null response is replaced by an empty
        /// SettingsModel, so readers such as the delivered-quantity check in the order-saving
        /// method find an object.
        /// </summary>
        public static async Task<Models.OrderEntry.SettingsModel> UpdateSettingsOO4(string accessKey)
        {
            try
            {
                Models.OrderEntry.SettingsModel resp = await OO4Helper.GetSettingsOO4(accessKey);

                if (resp == null)
                    resp = new Models.OrderEntry.SettingsModel();

                OOApplicationData.Instance.SettingsOO4 = resp;

                return resp;
            }
            catch (Exception)
            {
                // The stored settings are reset to an empty model before the exception leaves, so
                // stale settings from an earlier load are not kept.
                OOApplicationData.Instance.SettingsOO4 = new Models.OrderEntry.SettingsModel();
                throw; // to be caught in older code
            }

        }

        /// <summary>
        /// Runs the same load, but a failure is shown as a short toast through the application
        /// context instead of being thrown; the inner method has already reset the settings to an
        /// empty model.
        /// </summary>
        public static async Task UpdateSettingsOO4_Visual(string accessKey)
        {
            try
            {
                var req = await UpdateSettingsOO4(accessKey);
            }
            catch (Exception e)
            {
                Android.Widget.Toast.MakeText(Android.App.Application.Context, "Inställningar misslyckades: \r\n" + e.Message, Android.Widget.ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Synchronous settings read through OO4Helper.GetSettingsOO4Sync; failures are logged and
        /// give null. Unlike UpdateSettingsOO4 it does not store the result.
        /// </summary>
        public static Models.OrderEntry.SettingsModel GetSettings004Sync(string accessKey, string url)
        {

            try
            {
                return OO4Helper.GetSettingsOO4Sync();
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("GetSettingsOO4Sync", e.Message);
            }


            return null;
        }
        /// <summary>
        /// Reads register 11 synchronously and returns way-of-delivery entries. The list starts
        /// with one entry whose Name, Code and DisplayText are all empty, followed by one entry per
        /// item. DisplayText joins code and name, so code "P" and name "Post" give "P | Post".
        /// State -1, a null item list or an exception give null.
        /// </summary>
        public static List<OOApplicationData.RegisterWayOfDelivery> PopulateOORegisters()
        {
            try
            {
                OO4Service.GetRegisterResponse response = OO4Helper.GetRegisterSync(new OO4Service.GetRegisterRequest { Register = 11 });

                if (response.State != -1)
                {
                    if (response.Items != null)
                    {
                        List<OOApplicationData.RegisterWayOfDelivery> ways = new List<OOApplicationData.RegisterWayOfDelivery>
                         {

                             new OOApplicationData.RegisterWayOfDelivery
                             {
                             Name = string.Empty,
                             Code = string.Empty,
                             DisplayText = string.Empty

                             }
                         };

                        foreach (OO4Service.GetRegisterResponseItem item in response.Items)
                        {
                            ways.Add(new OOApplicationData.RegisterWayOfDelivery()
                            {
                                Name = item.Name,
                                Code = item.Code,
                                DisplayText = item.Code + " | " + item.Name
                            });
                        }
                        return ways;
                    }
                }
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("PopulateOORegisters", e.Message);
            }

            return null;
        }

        /// <summary>
        /// Builds the same list as PopulateOORegisters but stores it in
        /// OOApplicationData.Instance.OOWayOfDelivery and returns 0 in every case; on failure or
        /// State -1 the stored list is left as it was.
        /// </summary>
        public static int PopulateRegisters()
        {
            try
            {
                OO4Service.GetRegisterResponse res = OO4Helper.GetRegisterSync(new OO4Service.GetRegisterRequest { Register = 11 });

                if (res.State != -1)
                {
                    if (res.Items != null)
                    {
                        List<OOApplicationData.RegisterWayOfDelivery> ways = new List<OOApplicationData.RegisterWayOfDelivery>
                         {
                             new OOApplicationData.RegisterWayOfDelivery
                             {
                             Name = string.Empty,
                             Code = string.Empty,
                             DisplayText = string.Empty

                             }
                         };

                        foreach (OO4Service.GetRegisterResponseItem item in res.Items)
                        {
                            ways.Add(new OOApplicationData.RegisterWayOfDelivery()
                            {
                                Name = item.Name,
                                Code = item.Code,
                                DisplayText = item.Code + " | " + item.Name
                            });
                        }
                        OOApplicationData.Instance.OOWayOfDelivery = ways;

                    }
                }
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("OO4.Settings", e.Message);
            }
            return 0;
        }

        /// <summary>
        /// Sends a user name and password for authorization and returns a UserData. A negative
        /// State returns an empty UserData with no Username set, so callers must check the fields
        /// rather than test for null. Any exception is logged and replaced by a new Exception that
        /// carries only its message.
        /// </summary>
        public static async Task<UserData> LogIn(string accesskey, string username, string password)
        {
            try
            {
                var request = new AuthService.AuthorizeRequest
                {
                    Username = username,
                    Password = password
                };

                var config = SQLiteController.GetActiveServer(ServerStaticPrefix.AuthService);
                AuthService.AuthorizeResponse response = null;

                var model = new UserData();


                response = await AuthHelper.Login(request);

                // Only a negative State counts as a refused login; 0 and positive values fill the
                // model.
                if (response.State < 0)
                {
                    return model;
                }

                model.Username = username;
                model.Email = response.Email;
                model.Salesman = response.Salesman;
                model.Ourref = response.Ourref;
                return model;
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("Login to server", e.Message);
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Maps the local article search field to the OO4 enum; any value outside the four named
        /// members falls back to NAME.
        /// </summary>
        private static OO4Service.SearchArticleFields GetSearcharticleFieldType(SearcharticleFieldType field)
        {
            switch (field)
            {
                case SearcharticleFieldType.NameStartsWith: return OO4Service.SearchArticleFields.NAME;
                case SearcharticleFieldType.NrExact: return OO4Service.SearchArticleFields.NUMBER;
                case SearcharticleFieldType.NrStartsWith: return OO4Service.SearchArticleFields.NUMBER_STARTSWITH;
                case SearcharticleFieldType.Barcode: return OO4Service.SearchArticleFields.BARCODE;

            }
            return OO4Service.SearchArticleFields.NAME;

        }

        /// <summary>
        /// Four values numbered 0 to 3 in declaration order, each mapped by
        /// GetSearcharticleFieldType to an OO4 search field.
        /// </summary>
        public enum SearcharticleFieldType
        {
            NameStartsWith,
            NrExact,
            NrStartsWith,
            Barcode

        }

        /// <summary>
        /// Forwards to the virtual Dispose(bool) with true; the class holds nothing to release
        /// itself, so only a subclass override does any work.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }


        /// <summary>
        /// Virtual dispose method
        /// </summary>
        /// <param name="nested"></param>
        protected virtual void Dispose(bool nested)
        {

        }

        /// <summary>
        /// Builds a whole picklist report in one request through
        /// OrderHelper.ReportPicklistCreateFrom and sets IsMaster, which is true unless the caller
        /// passes false. It returns the raw response, whose State the caller must check. On an
        /// exception a short toast is queued on the activity's UI thread and null is returned.
        /// </summary>
        public async Task<LogistikService.ReportPicklistResponse> ReportPicklist(List<OrderLineModel> orderItems, OrderModel order, List<KolliModel> listKolli, Android.Content.Context context, bool isMaster = true)
        {
            try
            {
                LogistikService.ReportPicklistRequest request = OrderHelper.ReportPicklistCreateFrom(orderItems, order, listKolli);

                // IsMaster is set after the helper builds the request, so it overrides whatever
                // value the helper put there.
                request.IsMaster = isMaster;

                var response = await OrderHelper2.ReportPicklist(request);

                return response;
            }
            catch (Exception ex)
            {
                ((Android.App.Activity)context).RunOnUiThread(() =>
                {
                    Android.Widget.Toast.MakeText(context, "Misslyckades att återrapportera plocklista\r\n" + ex.Message, Android.Widget.ToastLength.Short).Show();
                });
            }

            return null;
        }

        /// <summary>
        /// Fetches label templates from the print service; failures are logged and rethrown.
        /// </summary>
        public static async Task<List<Template>> GetTemplates()
        {
            try
            {
                return (await PrintHelper.GetTemplates());
            }
            catch (Exception e)
            {

                Android.Util.Log.Error("ApplicationController.GetTemplates", e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Describes one article-label print job. Its setters are internal, so only code in the
        /// same assembly can fill it.
        /// </summary>
        public class PrintArticleJob
        {
            public string ArticleNo { get; internal set; }
            public string Template { get; internal set; }
            public int Copies { get; internal set; }
        }

        /// <summary>
        /// Sends a label print request for the job's article, template and number of copies, with
        /// Design off and an empty user name and printer. Failures are logged and rethrown.
        /// </summary>
        public async Task<PrintService.PrintResponse> PrintArticleLabel(PrintArticleJob job, Android.Content.Context context)
        {
            try
            {
                PrintService.PrintArticleRequest request = new PrintService.PrintArticleRequest { ArticleNo = job.ArticleNo };
                request.Copies = job.Copies;
                request.Design = false;
                request.Username = "";
                request.Printer = "";
                request.Template = job.Template;
                return (await PrintHelper.PrintArticleLabel(request));
            }
            catch (Exception e)
            {

                Android.Util.Log.Error("ApplicationController.PrintArticleLabel", e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Signature of the OnProdsReceive event: a sender and plain EventArgs.
        /// </summary>
        public delegate void OnProductsReceive(object sender, EventArgs e);
    }
}
