/*
 * Fetches the dispatcher list from the active Logistik server. It builds a request that carries
 * the server's AccessKey and the current user from ApplicationController.
 */
using System;
using System.Threading.Tasks;
using Logistik.Helpers;
using Logistik.Controllers;
using Logistik.Models;
using LogistikService;
using Newtonsoft.Json;

namespace Logistik.WS
{
    public class DispatcherHelper
    {
        internal static async Task<GetDispatchersResponse> GetDispatchers()
        {
            var settingsModel = SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik);
            GetDispatchersRequest req = new GetDispatchersRequest();
            req.AccessKey = settingsModel.AccessKey;
            req.UserId = ApplicationController.GetCurrentUser();
            JsonSerializerSettings microsoftDateFormatSettings = new JsonSerializerSettings
            {
                DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
            };
            var _json = JsonConvert.SerializeObject(req, microsoftDateFormatSettings);
            // Nothing here catches errors, so a failure in PostRequestAsync or in parsing the
            // reply reaches the caller.
            var res = await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(LogistikMethods.GetDispatchers, settingsModel.ServersFullAddress), _json);
            return JsonConvert.DeserializeObject<GetDispatchersResponse>(res.ToString());
        }
    }
}
