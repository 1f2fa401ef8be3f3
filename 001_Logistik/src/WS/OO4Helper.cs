/*
 * Wraps the OO4Service endpoints for settings, orders, customers, articles, favorites and
 * printing. Each service call goes through the same two extensions. GetURIAndSetAccessKey puts the
 * active OO4Svc server's AccessKey on the request and returns the URL for the method, then ToJSON
 * serializes the request; the reply text is then deserialized into the matching response type.
 * Most methods are async, but GetSettingsOO4Sync, GetCompanyInfo and GetRegisterSync post
 * synchronously. LoadOrder combines an order fetch with a customer fetch and also stores the raw
 * order head and rows in Globals.Instance.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Logistik.Helpers;
using Logistik.Controllers;
using Logistik.Models;
using Newtonsoft.Json;
using Logistik.Models.OrderEntry.View;

namespace Logistik.WS
{
    public class OO4Helper
    {
        /// <summary>
        /// Gets the settings from OO_
        /// </summary>
        /// <returns></returns>
        public static async Task<Logistik.Models.OrderEntry.SettingsModel> GetSettingsOO4(string accessKey)
        {
            // A null reply or a State of -1 becomes an exception, which is logged and rethrown.
            // Callers therefore get either a filled model or an exception, never null.
            try
            {
                Logistik.Models.OrderEntry.SettingsModel settingsModel = new Models.OrderEntry.SettingsModel();
                // Inside GetSettings this accessKey is replaced by the key of the active OO4Svc
                // server, so the parameter does not decide which key is sent.
                var req = new OO4Service.GetSettingsRequest() { AccessKey = accessKey };

                var res = await GetSettings(req);
                if (res == null)
                {
                    throw new Exception("Failed to get data from service");
                }
                if (res.State == -1)
                {
                    throw new Exception("GetSettings failed " + res.ErrorMessage);
                }

                settingsModel = OrderHelper.CreateSettingsModelFromResponse(res);
                // hasData is set only on this success path, marking the model as filled from the
                // service.
                settingsModel.hasData = true;

                return settingsModel;
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("GetSettingsOO4", ex.Message);
                throw;
            }
        }

        /// <summary>
        /// GetURIAndSetAccessKey must run before ToJSON so that the serialized request carries the
        /// server's AccessKey.
        /// </summary>
        private static async Task<OO4Service.GetSettingsResponse> GetSettings(OO4Service.GetSettingsRequest req)
        {
            var serviceURL = req.GetURIAndSetAccessKey(ERPMethods.GetSettings);
            var _json = req.ToJSON();
            var res = await ServiceHelper.PostRequestAsync(serviceURL, _json);
            // Returns null if the reply text is the JSON literal null, which both settings callers
            // check for.
            return JsonConvert.DeserializeObject<OO4Service.GetSettingsResponse>(res.ToString());
        }

        /// <summary>
        /// Sends the same request as GetSettings but with PostRequestSync, so the calling thread
        /// waits for the reply.
        /// </summary>
        private static OO4Service.GetSettingsResponse GetSettingsSync(OO4Service.GetSettingsRequest req)
        {
            var serviceURL = req.GetURIAndSetAccessKey(ERPMethods.GetSettings);
            var _json = req.ToJSON();
            var res = ServiceHelper.PostRequestSync(serviceURL, _json);
            return JsonConvert.DeserializeObject<OO4Service.GetSettingsResponse>(res.ToString());
        }

        /// <summary>
        /// Synchronous counterpart of GetSettingsOO4 that reads the AccessKey itself from the
        /// active OO4Svc server. GetURIAndSetAccessKey writes the same server's key again, and the
        /// same null and State -1 checks apply.
        /// </summary>
        public static Logistik.Models.OrderEntry.SettingsModel GetSettingsOO4Sync()
        {
            try
            {
                var settingsModelOO4 = SQLiteController.GetActiveServer(ServerStaticPrefix.OO4Svc);

                Logistik.Models.OrderEntry.SettingsModel settingsModel = new Models.OrderEntry.SettingsModel();
                var req = new OO4Service.GetSettingsRequest() { AccessKey = settingsModelOO4.AccessKey };

                var res = GetSettingsSync(req);
                if (res == null)
                {
                    throw new Exception("Failed to get data from service");
                }
                if (res.State == -1)
                {
                    throw new Exception("GetSettings failed " + res.ErrorMessage);
                }

                settingsModel = OrderHelper.CreateSettingsModelFromResponse(res);
                settingsModel.hasData = true;

                return settingsModel;
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("GetSettingsOO4", ex.Message);
                throw;
            }
        }

        #region Create Order

        /// <summary>
        /// Unlike the other calls here, any exception from the network or from parsing is logged
        /// and swallowed. Callers must treat a null result as a failure of the request or of
        /// reading the reply.
        /// </summary>
        internal static async Task<OO4Service.CreateOrderResponse> CreateOrder(OO4Service.CreateOrderRequest req)
        {
            try
            {
                var serviceURL = req.GetURIAndSetAccessKey(ERPMethods.CreateOrder);
                var _json = req.ToJSON();
                // The reply is awaited, turned into a string and parsed in one expression, so a
                // JsonException from parsing is also caught below.
                return JsonConvert.DeserializeObject<OO4Service.CreateOrderResponse>(((await ServiceHelper.PostRequestAsync(serviceURL, _json))).ToString());
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("Parse request for orderToGalbemex, getOrderNr", ex.Message);
                return null;
            }
        }
        #endregion

        #region LoadOrder
        /// <summary>
        /// Returns null when the order reply is missing or has State -1. Any other failure,
        /// including one from the customer lookup or the model builders, is logged and rethrown.
        /// </summary>
        public static async Task<Order> LoadOrder(string accesskey, int orderNr,string customernr)
        {
            Order response = new Order();
            try
            {
                OO4Service.GetOrderRequest getOrderRequest = new OO4Service.GetOrderRequest() { AccessKey = accesskey, OrderNr = orderNr };

                var respObj = await GetOrder(getOrderRequest);

                if (respObj == null || respObj.State == -1)
                {
                    return null;
                }

                // Fetched only after the order check passes, using the customer number the caller
                // passed in rather than one read from the order.
                OO4Service.GetCustomerResponse getCustomerReturn = await GetCustomer(customernr);

                // The raw head and rows are stored globally before the view model is built. A null
                // OrderRows makes ToList throw ArgumentNullException, which goes to the catch
                // below.
                Globals.Instance.orderHeadInstance = respObj.OrderHead;
                Globals.Instance.orderRowsInstance = respObj.OrderRows.ToList();
                response = Order.CreateOrderFromRequest(respObj);

                Customer loadedCustomer = Customer.CreateFromGetCustomerRequest(getCustomerReturn);

                // Set after CreateOrderFromRequest, so the result always carries the requested
                // number as a string.
                response.OrderNr = orderNr.ToString();

                response.OrderHead = Logistik.Models.OrderEntry.View.OrderHead.CreateOrderHeadFromResponse(respObj, loadedCustomer);

                // Runs after CreateOrderFromRequest so that response.Id, which is passed to the
                // line builder, comes from the built order.
                response.OrderLines = Order.OrderLine.CreateOrderLinesFromResponse(respObj,response.Id);

                return response;
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("ApplicationController.SearcharticlesAsync", ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the service reply unchanged; LoadOrder uses it and applies the null and State
        /// checks itself.
        /// </summary>
        public static async Task<OO4Service.GetOrderResponse> GetOrder(OO4Service.GetOrderRequest req)
        {
            var serviceURL = req.GetURIAndSetAccessKey(ERPMethods.GetOrder);
            var _json = req.ToJSON();
            return JsonConvert.DeserializeObject<OO4Service.GetOrderResponse>((await ServiceHelper.PostRequestAsync(serviceURL, _json)).ToString());
        }

        internal static OO4Service.GetCompanyInfoResponse GetCompanyInfo()
        {
            // No fields are set on the request here; GetURIAndSetAccessKey adds the AccessKey
            // before serialization.
            OO4Service.GetCompanyInfoRequest req = new OO4Service.GetCompanyInfoRequest();
            // Blocks the calling thread.
            var serviceURL = req.GetURIAndSetAccessKey(ERPMethods.GetCompanyInfo);
            var _json = req.ToJSON();
            return JsonConvert.DeserializeObject<OO4Service.GetCompanyInfoResponse>((ServiceHelper.PostRequestSync(serviceURL, _json)).ToString());
        }

        #endregion

        #region Customer operations

        /// <summary>
        /// Reads the OO4Svc AccessKey itself, and GetURIAndSetAccessKey then writes the same
        /// server's key again. The customer number goes in Nr.
        /// </summary>
        internal static async Task<OO4Service.GetCustomerResponse> GetCustomer(string custNr)
        {
            var settingsModel = SQLiteController.GetActiveServer(ServerStaticPrefix.OO4Svc);

            OO4Service.GetCustomerRequest req = new OO4Service.GetCustomerRequest();
            req.AccessKey = settingsModel.AccessKey;
            req.Nr = custNr;

            var serviceURL = req.GetURIAndSetAccessKey(ERPMethods.GetCustomer);
            var _json = req.ToJSON();
            return JsonConvert.DeserializeObject<OO4Service.GetCustomerResponse>((await ServiceHelper.PostRequestAsync(serviceURL, _json)).ToString());
        }

        /// <summary>
        /// This call and the customer, article, order and favorites calls after it add only the
        /// AccessKey to the caller's request. They return the reply with no State check, so callers
        /// have to inspect State themselves.
        /// </summary>
        internal static async Task<OO4Service.CreateCustomerResponse> CreateCustomer(OO4Service.CreateCustomerRequest req)
        {
            var serviceURL = req.GetURIAndSetAccessKey(ERPMethods.CreateCustomer);
            var _json = req.ToJSON();
            return JsonConvert.DeserializeObject<OO4Service.CreateCustomerResponse>((await ServiceHelper.PostRequestAsync(serviceURL, _json)).ToString());
        }

        internal static async Task<OO4Service.UpdateCustomerResponse> UpdateCustomer(OO4Service.UpdateCustomerRequest req)
        {
            var serviceURL = req.GetURIAndSetAccessKey(ERPMethods.UpdateCustomer);
            var _json = req.ToJSON();
            return JsonConvert.DeserializeObject<OO4Service.UpdateCustomerResponse>((await ServiceHelper.PostRequestAsync(serviceURL, _json)).ToString());
        }

        internal static async Task<OO4Service.SearchCustomerResponse> SearchCustomer(OO4Service.SearchCustomerRequest req)
        {
            var serviceURL = req.GetURIAndSetAccessKey(ERPMethods.SearchCustomer);
            var _json = req.ToJSON();
            return JsonConvert.DeserializeObject<OO4Service.SearchCustomerResponse>((await ServiceHelper.PostRequestAsync(serviceURL, _json)).ToString());
        }




        #endregion Customer operations

        #region Article operations

        internal static async Task<OO4Service.SearchArticleResponseOO> SearchArticles(OO4Service.SearchArticleRequestOO req)
        {
            var serviceURL = req.GetURIAndSetAccessKey(ERPMethods.Searcharticle);
            var _json = req.ToJSON();
            return JsonConvert.DeserializeObject<OO4Service.SearchArticleResponseOO>((await ServiceHelper.PostRequestAsync(serviceURL, _json)).ToString());
        }

        internal static async Task<OO4Service.GetArticlesResponse> GetArticles(OO4Service.GetArticlesRequest req)
        {
            var serviceURL = req.GetURIAndSetAccessKey(ERPMethods.Getarticles);
            var _json = req.ToJSON();
            return JsonConvert.DeserializeObject<OO4Service.GetArticlesResponse>((await ServiceHelper.PostRequestAsync(serviceURL, _json)).ToString());
        }

        internal static async Task<OO4Service.GetArticleResponse> GetArticle(OO4Service.GetArticleRequest req)
        {
            var serviceURL = req.GetURIAndSetAccessKey(ERPMethods.Getarticle);
            var _json = req.ToJSON();
            return JsonConvert.DeserializeObject<OO4Service.GetArticleResponse>((await ServiceHelper.PostRequestAsync(serviceURL, _json)).ToString());
        }

        internal static async Task<OO4Service.GetArticlesAndArticleGroupsResponse> GetArticlesAndGroups(OO4Service.GetArticlesAndArticleGroupsRequest req)
        {
            var serviceURL = req.GetURIAndSetAccessKey(ERPMethods.GetArticlesAndGroups);
            var _json = req.ToJSON();
            return JsonConvert.DeserializeObject<OO4Service.GetArticlesAndArticleGroupsResponse>((await ServiceHelper.PostRequestAsync(serviceURL, _json)).ToString());
        }

        #endregion Article operations

        #region Order operations

        internal static async Task<OO4Service.SearchOrderResponse> SearchOrder(OO4Service.SearchOrderRequest req)
        {
            var serviceURL = req.GetURIAndSetAccessKey(ERPMethods.SearchOrder);
            var _json = req.ToJSON();
            return JsonConvert.DeserializeObject<OO4Service.SearchOrderResponse>((await ServiceHelper.PostRequestAsync(serviceURL, _json)).ToString());
        }

        internal static async Task<OO4Service.GetPackagesForOrderResponse> GetPackagesForOrder(OO4Service.GetPackageForOrderRequest req)
        {
            var serviceURL = req.GetURIAndSetAccessKey(ERPMethods.GetPackagesForOrder);
            var _json = req.ToJSON();
            return JsonConvert.DeserializeObject<OO4Service.GetPackagesForOrderResponse>((await ServiceHelper.PostRequestAsync(serviceURL, _json)).ToString());
        }

        #endregion Order operations

        #region Favorites operations

        internal static async Task<OO4Service.SaveFavoritesResponse> SaveFavorites(OO4Service.SaveFavoritesRequest req)
        {
            var serviceURL = req.GetURIAndSetAccessKey(ERPMethods.SaveFavorites);
            var _json = req.ToJSON();
            return JsonConvert.DeserializeObject<OO4Service.SaveFavoritesResponse>((await ServiceHelper.PostRequestAsync(serviceURL, _json)).ToString());
        }

        internal static async Task<OO4Service.GetFavoritesResponse> GetFavorites(OO4Service.GetFavoritesRequest req)
        {
            var serviceURL = req.GetURIAndSetAccessKey(ERPMethods.GetFavorites);
            var _json = req.ToJSON();
            return JsonConvert.DeserializeObject<OO4Service.GetFavoritesResponse>((await ServiceHelper.PostRequestAsync(serviceURL, _json)).ToString());
        }

        #endregion Favorites operations

        #region UpdateOrder
        /// <summary>
        /// Sends the same CreateOrderRequest type as CreateOrder but to the UpdateOrder method, and
        /// unlike CreateOrder it lets exceptions reach the caller.
        /// </summary>
        internal static async Task<OO4Service.CreateOrderResponse> UpdateOrder(OO4Service.CreateOrderRequest req)
        {
            var serviceURL = req.GetURIAndSetAccessKey(ERPMethods.UpdateOrder);
            var _json = req.ToJSON();
            return JsonConvert.DeserializeObject<OO4Service.CreateOrderResponse>((await ServiceHelper.PostRequestAsync(serviceURL, _json)).ToString());
        }
        #endregion UpdateOrder

        /// <summary>
        /// The print calls here stamp the current user on the request before GetURIAndSetAccessKey
        /// fills in the key, so both are serialized.
        /// </summary>
        internal static async Task<OO4Service.PrintOrderAckResponse> PrintOrderAck(OO4Service.PrintOrderAckRequest req)
        {
            req.UserId = ApplicationController.GetCurrentUser();
            var serviceURL = req.GetURIAndSetAccessKey(ERPMethods.PrintOrderAck);
            var _json = req.ToJSON();
            return JsonConvert.DeserializeObject<OO4Service.PrintOrderAckResponse>((await ServiceHelper.PostRequestAsync(serviceURL, _json)).ToString());
        }

        internal static async Task<OO4Service.PrintDeliveryNoteResponse> PrintDeliveryNote(OO4Service.PrintDeliveryNoteRequest req)
        {
            req.UserId = ApplicationController.GetCurrentUser();
            var serviceURL = req.GetURIAndSetAccessKey(ERPMethods.PrintDeliveryNote);
            var _json = req.ToJSON();
            return JsonConvert.DeserializeObject<OO4Service.PrintDeliveryNoteResponse>((await ServiceHelper.PostRequestAsync(serviceURL, _json)).ToString());
        }

        internal static async Task<OO4Service.PrintPickListResponse> PrintPickList(OO4Service.PrintPicklistRequest req)
        {
            req.UserId = ApplicationController.GetCurrentUser();
            var serviceURL = req.GetURIAndSetAccessKey(ERPMethods.PrintPickList);
            var _json = req.ToJSON();
            return JsonConvert.DeserializeObject<OO4Service.PrintPickListResponse>((await ServiceHelper.PostRequestAsync(serviceURL, _json)).ToString());
        }

        /// <summary>
        /// Posts synchronously, holding the calling thread until the register reply is parsed.
        /// </summary>
        internal static OO4Service.GetRegisterResponse GetRegisterSync(OO4Service.GetRegisterRequest req)
        {
            var serviceURL = req.GetURIAndSetAccessKey(ERPMethods.GetRegister);
            var _json = req.ToJSON();
            return JsonConvert.DeserializeObject<OO4Service.GetRegisterResponse>((ServiceHelper.PostRequestSync(serviceURL, _json)).ToString());
        }

        /// <summary>
        /// Unlike the other print calls, this sets no UserId, so whatever the caller put on the
        /// request is sent.
        /// </summary>
        internal static async Task<OO4Service.PrintDeliveryClaimResponse> PrintDeliveryClaim(OO4Service.PrintDeliveryClaimRequest req)
        {
            var serviceURL = req.GetURIAndSetAccessKey(ERPMethods.PrintDeliveryClaim);
            var _json = req.ToJSON();
            return JsonConvert.DeserializeObject<OO4Service.PrintDeliveryClaimResponse>((await ServiceHelper.PostRequestAsync(serviceURL, _json)).ToString());
        }
    }
}
