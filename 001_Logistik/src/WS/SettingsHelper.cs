/*
 * Fetches Logistik service settings and package types for the current user. GetLogistikSettings
 * and GetLogistikSettingsSync send the same GetSettings request, one awaiting the post and one
 * blocking on it. GetDeliverySettings builds on the blocking version and returns only its Delivery
 * section. Every request follows the same steps: read the active Logistik server, attach its
 * access key and the current user, serialize with Microsoft date format, post to the method URL
 * and deserialize the reply.
 */
using LogistikService;
using Logistik.Helpers;
using Logistik.Models;
using Logistik.Controllers;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using Android.Util;

namespace Logistik.WS
{
    public class SettingsHelper
    {
        public static async Task<GetSettingsResponse> GetLogistikSettings()
        {
            var activeServer = SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik);

            var obj = new GetSettingsRequest();
            obj.AccessKey = activeServer.AccessKey;
            obj.UserId = ApplicationController.GetCurrentUser();

            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.DateFormatHandling = DateFormatHandling.MicrosoftDateFormat;

            string requestString = JsonConvert.SerializeObject(obj, settings);
            var response = await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(LogistikMethods.GetSettings, activeServer.ServersFullAddress), requestString);
            return JsonConvert.DeserializeObject<GetSettingsResponse>(response.ToString());
        }

        /// <summary>
        /// Returns only after PostRequestSync returns, so the calling thread waits for the whole
        /// round trip to the service.
        /// </summary>
        public static GetSettingsResponse GetLogistikSettingsSync()
        {
            var activeServer = SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik);

            var obj = new GetSettingsRequest();
            obj.AccessKey = activeServer.AccessKey;
            obj.UserId = ApplicationController.GetCurrentUser();

            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.DateFormatHandling = DateFormatHandling.MicrosoftDateFormat;

            string requestString = JsonConvert.SerializeObject(obj, settings);
            var response = ServiceHelper.PostRequestSync(ServiceHelper.GetMethodUrl(LogistikMethods.GetSettings, activeServer.ServersFullAddress), requestString);
            return JsonConvert.DeserializeObject<GetSettingsResponse>(response.ToString());
        }
        
        [Obsolete("Move exceptionhandling back to applicationcontroller.")]
        internal static GetSettingsResponseDelivery GetDeliverySettings()
        {
            try
            {

                var activeServer = SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik);

                var obj = new GetSettingsRequest();
                obj.AccessKey = activeServer.AccessKey;
                obj.UserId = ApplicationController.GetCurrentUser();

                // Settings are fetched through the blocking variant, so this method also holds its
                // caller's thread for the round trip.
                GetSettingsResponse gid = GetLogistikSettingsSync();

                // A null response and a State of -1 are both turned into exceptions, so the single
                // catch below handles every failure the same way.
                if (gid == null)
                {
                    throw new Exception("Failed to get data from service");
                }
                else
                {
                    if (gid.State == -1)
                    {
                        throw new Exception("GetSettings failed " + gid.ErrorMessage);
                    }
                }
                return gid.Delivery;
            }
            catch (Exception ex)
            {
                // Any exception, including one from the server lookup or from the post itself, is
                // only logged under the GetLogistikNewSettings tag. The caller then receives null
                // and cannot tell a failure apart from a response whose Delivery is null.
                Log.Error("GetLogistikNewSettings", ex.Message);
            }
            return null;
        }

        internal static async Task<GetPackageTypesResponse> GetPackageTypes()
        {
            var ActiveServer = SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik);
            
            var obj = new GetPackageTypesRequest();
            obj.AccessKey = ActiveServer.AccessKey;
            obj.UserId = ApplicationController.GetCurrentUser();

            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.DateFormatHandling = DateFormatHandling.MicrosoftDateFormat;

            string requestString = JsonConvert.SerializeObject(obj, settings);
            var response = await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(LogistikMethods.GetPackageTypes, ActiveServer.ServersFullAddress), requestString);
            return JsonConvert.DeserializeObject<GetPackageTypesResponse>(response.ToString());
        }
    }
}
