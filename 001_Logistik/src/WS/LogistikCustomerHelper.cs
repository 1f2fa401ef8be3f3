/*
 * Looks up one customer by number on the active Logistik server. The request carries the
 * AccessKey, the current user and the customer number; it is posted as JSON and the reply is
 * deserialized into GetCustomerResponse.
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
    class LogistikCustomerHelper
    {
        internal static async Task<GetCustomerResponse> GetCustomerAsync(string custNr)
        {
            var settingsModel = SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik);
            GetCustomerRequest req = new GetCustomerRequest();
            req.AccessKey = settingsModel.AccessKey;
            req.UserId = ApplicationController.GetCurrentUser();
            // The number is passed through as given, with no trimming or checks, so an empty or
            // null value reaches the service unchanged.
            req.CustomerNo = custNr;
            JsonSerializerSettings microsoftDateFormatSettings = new JsonSerializerSettings
            {
                DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
            };
            var _json = JsonConvert.SerializeObject(req, microsoftDateFormatSettings);
            var res = await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(LogistikMethods.GetCustomer, settingsModel.ServersFullAddress), _json);
            return JsonConvert.DeserializeObject<GetCustomerResponse>(res.ToString());
        }
    }
}
