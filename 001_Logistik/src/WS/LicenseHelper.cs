/*
 * Fetches license features from the active Logistik server. It builds a GetLicenseFeaturesRequest
 * from the server's AccessKey and the current user id, serializes it to JSON, and posts it to the
 * GetLicenseFeatures method URL. The reply is then deserialized into a GetLicenseFeaturesResponse.
 */
using System.Threading.Tasks;
using Logistik.Controllers;
using Logistik.Helpers;
using LogistikService;
using Newtonsoft.Json;

namespace Logistik.WS
{
    /// <summary>
    /// The licence check: asks the Logistik service which features this installation may use.
    /// </summary>
    public class LicenseHelper
    {
        public static async Task<GetLicenseFeaturesResponse> GetLicenseFeatures()
        {
            // The active server must exist, because its AccessKey and ServersFullAddress are read
            // directly.
            var activeServer = SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik);
            var request = new GetLicenseFeaturesRequest { AccessKey = activeServer.AccessKey, UserId = ApplicationController.GetCurrentUser() };
            // MicrosoftDateFormat makes any DateTime in the request serialize as
            // \/Date(milliseconds)\/ instead of ISO 8601.
            var settings = new JsonSerializerSettings { DateFormatHandling = DateFormatHandling.MicrosoftDateFormat };
            var res = await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(LogistikMethods.GetLicenseFeatures, activeServer.ServersFullAddress), JsonConvert.SerializeObject(request, settings));
            // The reply is turned to text with ToString and read with default settings, not the
            // settings used for the request.
            return JsonConvert.DeserializeObject<GetLicenseFeaturesResponse>(res.ToString());
        }
    }
}
