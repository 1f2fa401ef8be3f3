/*
 * Wraps each picking and delivery call to the Logistik service in a short method. Every method
 * looks up the active Logistik server, stamps its AccessKey and the current user onto a request,
 * and sends it through Post. Post serializes the request with Microsoft-style dates, posts it to
 * the method's URL on that server, and deserializes the reply into the typed response. The server
 * is read again on every call, so a change of active server applies to the next request.
 * GetOrdersForDeliverySync is the one blocking path and repeats Post's steps itself.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Logistik.Controllers;
using Logistik.Helpers;
using Logistik.Models;
using LogistikService;
using Newtonsoft.Json;

namespace Logistik.WS
{
    /// <summary>
    /// Picking and delivery calls to the Logistik service; each stamps the active server's access
    /// key and the current user onto its request.
    /// </summary>
    public class OrderHelper2
    {
        /// <summary>
        /// Used only when writing requests, so dates go out as \/Date(milliseconds)\/ instead of
        /// ISO 8601; replies are read with default settings.
        /// </summary>
        static readonly JsonSerializerSettings microsoftDateFormatSettings = new JsonSerializerSettings { DateFormatHandling = DateFormatHandling.MicrosoftDateFormat };

        /// <summary>
        /// Reads the active Logistik server anew on each call; nothing is cached here.
        /// </summary>
        static SettingsServerModel Server() => SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik);

        /// <summary>
        /// Builds the URL from the method and the server's full address, posts the serialized body,
        /// and parses the reply text as T. If the reply is not valid JSON for T, DeserializeObject
        /// throws, which faults the returned task.
        /// </summary>
        static async Task<T> Post<T>(LogistikMethods method, SettingsServerModel server, object request)
        {
            var res = await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(method, server.ServersFullAddress), JsonConvert.SerializeObject(request, microsoftDateFormatSettings));
            // A reply of JSON null deserializes to null, so callers can receive a null response.
            return JsonConvert.DeserializeObject<T>(res.ToString());
        }

        public static Task<GetOrdersForPickResponse> GetOrdersForPick(string searchValue, int searchField)
        {
            // The server is read once so that the key and the address come from the same record.
            var s = Server();
            return Post<GetOrdersForPickResponse>(LogistikMethods.GetOrdersForPick, s, new GetOrdersForPickRequest { AccessKey = s.AccessKey, UserId = ApplicationController.GetCurrentUser(), SearchValue = searchValue, SearchField = searchField });
        }

        public static Task<GetSinglePicklistResponse> GetSinglePicklist(long orderNo)
        {
            var s = Server();
            return Post<GetSinglePicklistResponse>(LogistikMethods.GetSinglePicklist, s, new GetSinglePicklistRequest { AccessKey = s.AccessKey, UserId = ApplicationController.GetCurrentUser(), OrderNo = orderNo });
        }

        /// <summary>Reports one picked row; mode is a ReportPicklistRowRequestModes value (1 edits the row, 0 adds one).</summary>
        public static Task<ReportPicklistRowResponse> ReportPicklistRow(int mode, string articleNo, double quantity, int orderNo, int rowNo, string batchNo, string serialNo, string bestBefore)
        {
            var s = Server();
            // Every argument is copied into the request unchanged; null or empty batch, serial and
            // date strings are sent as given.
            return Post<ReportPicklistRowResponse>(LogistikMethods.ReportPicklistRow, s, new ReportPicklistRowRequest
            {
                AccessKey = s.AccessKey, UserId = ApplicationController.GetCurrentUser(), Mode = mode, OrderNo = orderNo, RowNo = rowNo,
                ArticleNo = articleNo, Quantity = quantity, BatchNo = batchNo, SerialNo = serialNo, BestBefore = bestBefore
            });
        }

        /// <summary>
        /// Overwrites AccessKey and UserId on the caller's own request object, so values the caller
        /// set there are lost.
        /// </summary>
        public static Task<ReportPicklistResponse> ReportPicklist(ReportPicklistRequest request)
        {
            var s = Server();
            request.AccessKey = s.AccessKey;
            request.UserId = ApplicationController.GetCurrentUser();
            return Post<ReportPicklistResponse>(LogistikMethods.ReportPicklist, s, request);
        }

        /// <summary>
        /// Closes the picklist with its kolli once its rows are reported. The service has no printer
        /// field, so printer is not sent.
        /// </summary>
        public static Task<ReportPicklistResponse> ReportPicklist(string orderNo, TKolli[] kolli, string printer, DateTime sendDate)
        {
            // Builds a master report with an empty Items array, so all picked content travels in
            // KolliData. A null kolli or null rader becomes an empty array rather than throwing.
            // For orderNo, "1042" becomes 1042, null becomes 0, and non-digit text makes
            // Convert.ToInt64 throw before anything is posted.
            return ReportPicklist(new ReportPicklistRequest
            {
                IsMaster = true,
                DocumentNo = Convert.ToInt64(orderNo),
                SendDate = sendDate,
                Items = new ReportPicklistItem[0],
                KolliData = (kolli ?? new TKolli[0]).Select(k => new ReportPicklistRequestKolliItem
                {
                    Quantity = k.antal, PackageCode = k.forpkod, Packagetext = k.forpfulltext, Identity = k.kolliidentitet,
                    GrossWeight = k.bruttovikt, GrossVolume = k.bruttovolym, NetWeight = k.nettovikt, NetVolume = k.nettovolym, SquareMeter = k.flakmeter,
                    Length = k.length, Width = k.width, Height = k.height, BatchNo = k.batchnr, BestBefore = k.bastfore,
                    Lines = (k.rader ?? new TKolliRad[0]).Select(r => new ReportPicklistRequestKolliItemLine
                    {
                        RowNo = r.GalbemexRowNumber, ArticleNo = r.Artnr, Quantity = r.Quantity, BatchNo = r.Batchnr, Serial = r.Serial, DueDate = r.DueDate
                    }).ToArray()
                }).ToArray()
            });
        }

        public static Task<CancelPicklistOrderResponse> CancelPicklistOrder(long orderNo)
        {
            var s = Server();
            return Post<CancelPicklistOrderResponse>(LogistikMethods.CancelPicklistOrder, s, new CancelPicklistOrderRequest { AccessKey = s.AccessKey, UserId = ApplicationController.GetCurrentUser(), OrderNo = orderNo });
        }

        /// <summary>
        /// The method name differs from the service method: this call goes to GetDeliveryOrder.
        /// </summary>
        public static Task<GetDeliveryOrderResponse> GetOrderForDelivery(long orderNo)
        {
            var s = Server();
            return Post<GetDeliveryOrderResponse>(LogistikMethods.GetDeliveryOrder, s, new GetDeliveryOrderRequest { AccessKey = s.AccessKey, UserId = ApplicationController.GetCurrentUser(), OrderNo = orderNo });
        }

        /// <summary>
        /// Blocking version of Post for the delivery search. It repeats the serialize, post and
        /// parse steps through PostRequestSync, so any change to Post's settings must be copied
        /// here.
        /// </summary>
        public static GetOrdersForDeliveryResponse GetOrdersForDeliverySync(string searchValue, int searchField)
        {
            var s = Server();
            var request = new GetOrdersForDeliveryRequest { AccessKey = s.AccessKey, UserId = ApplicationController.GetCurrentUser(), SearchValue = searchValue, SearchField = searchField };
            var res = ServiceHelper.PostRequestSync(ServiceHelper.GetMethodUrl(LogistikMethods.GetOrdersForDelivery, s.ServersFullAddress), JsonConvert.SerializeObject(request, microsoftDateFormatSettings));
            return JsonConvert.DeserializeObject<GetOrdersForDeliveryResponse>(res.ToString());
        }

        /// <summary>
        /// Convert.ToInt64 throws before the post if OrderNo cannot be read as a number; the rows
        /// are turned into request items by OrderHelper.ConvertOrderModelToRequest.
        /// </summary>
        public static Task<ReportBackDeliveryResponse> ReportOrderDelivery(OrderModel order)
        {
            var s = Server();
            return Post<ReportBackDeliveryResponse>(LogistikMethods.ReportBackDelivery, s, new ReportBackDeliveryRequest
            {
                AccessKey = s.AccessKey, UserId = ApplicationController.GetCurrentUser(), OrderNo = Convert.ToInt64(order.OrderNo),
                Items = OrderHelper.ConvertOrderModelToRequest(order.OrderRows)
            });
        }

        /// <summary>
        /// Sends the dispatcher string as given to the SetDispatcherForOrder service method.
        /// </summary>
        public static Task<SetDispatcherForOrderResponse> SetOrderDispatcher(long orderNo, string dispatcher)
        {
            var s = Server();
            return Post<SetDispatcherForOrderResponse>(LogistikMethods.SetDispatcherForOrder, s, new SetDispatcherForOrderRequest { AccessKey = s.AccessKey, UserId = ApplicationController.GetCurrentUser(), OrderNo = orderNo, Dispatcher = dispatcher });
        }

        public static Task<SetOrderWayOfDeliveryResponse> SetOrderWayOfDelivery(long orderNo, string wayOfDelivery)
        {
            var s = Server();
            return Post<SetOrderWayOfDeliveryResponse>(LogistikMethods.SetOrderWayOfDelivery, s, new SetOrderWayOfDeliveryRequest { AccessKey = s.AccessKey, UserId = ApplicationController.GetCurrentUser(), OrderNo = orderNo, WayOfDelivery = wayOfDelivery });
        }
    }
}
