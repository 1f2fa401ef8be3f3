/*
 * Sends a login request to the AuthService server that SQLite records as active and returns the
 * deserialized AuthorizeResponse.
 */
using Logistik.Controllers;
using Logistik.Helpers;
using Newtonsoft.Json;
using System.Threading.Tasks;
using AuthService;

namespace Logistik.WS
{
    class AuthHelper
    {
        internal static async Task<AuthorizeResponse> Login(AuthorizeRequest req)
        {
            // Unlike the other service helpers, this adds no AccessKey or UserId; the request goes
            // out exactly as the caller built it.
            var settingsModel = SQLiteController.GetActiveServer(ServerStaticPrefix.AuthService);
            JsonSerializerSettings microsoftDateFormatSettings = new JsonSerializerSettings
            {
                DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
            };
            var _json = JsonConvert.SerializeObject(req, microsoftDateFormatSettings);
            var res = await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(AuthMethods.Authorize, settingsModel.ServersFullAddress), _json);
            return JsonConvert.DeserializeObject<AuthorizeResponse>(res.ToString());
        }
    }
}
