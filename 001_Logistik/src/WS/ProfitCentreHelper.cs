/*
 * Fetches profit centres with the same steps OrderHelper2 uses. It reads the active Logistik
 * server, builds a request with its AccessKey and the current user, posts it as JSON with
 * Microsoft-style dates, and parses the reply into GetProfitCentresResponse.
 */
using System.Threading.Tasks;
using Logistik.Controllers;
using Logistik.Helpers;
using LogistikService;
using Newtonsoft.Json;

namespace Logistik.WS
{
    /// <summary>
    /// Profit centres from the Logistik service.
    /// </summary>
    public class ProfitCentreHelper
    {
        public static async Task<GetProfitCentresResponse> GetProfitCentres()
        {
            var activeServer = SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik);
            var request = new GetProfitCentresRequest { AccessKey = activeServer.AccessKey, UserId = ApplicationController.GetCurrentUser() };
            // A new settings object is built on each call; it affects only how dates in the
            // request are written, since the reply is parsed with default settings.
            var settings = new JsonSerializerSettings { DateFormatHandling = DateFormatHandling.MicrosoftDateFormat };
            var res = await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(LogistikMethods.GetProfitCentres, activeServer.ServersFullAddress), JsonConvert.SerializeObject(request, settings));
            return JsonConvert.DeserializeObject<GetProfitCentresResponse>(res.ToString());
        }
    }
}
