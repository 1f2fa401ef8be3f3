/*
 * Fetches the ways of delivery from the active Logistik server: the server's access key and the
 * current user go into a request, which is posted as JSON to the GetWaysOfDelivery method URL, and
 * the reply text is deserialized into a GetWaysOfDeliveryResponse.
 */
using System.Threading.Tasks;
using Logistik.Controllers;
using Logistik.Helpers;
using LogistikService;
using Newtonsoft.Json;

namespace Logistik.WS
{
    /// <summary>
    /// Ways of delivery from the Logistik service.
    /// </summary>
    public class WayOfDeliveryHelper
    {
        public static async Task<GetWaysOfDeliveryResponse> GetWaysOfDeliveries()
        {
            var activeServer = SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik);
            var request = new GetWaysOfDeliveryRequest { AccessKey = activeServer.AccessKey, UserId = ApplicationController.GetCurrentUser() };
            var settings = new JsonSerializerSettings { DateFormatHandling = DateFormatHandling.MicrosoftDateFormat };
            var res = await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(LogistikMethods.GetWaysOfDelivery, activeServer.ServersFullAddress), JsonConvert.SerializeObject(request, settings));
            // The reply is read with default Json.NET settings, which still parse dates given in
            // the Microsoft "\/Date(ms)\/" form.
            return JsonConvert.DeserializeObject<GetWaysOfDeliveryResponse>(res.ToString());
        }
    }
}
