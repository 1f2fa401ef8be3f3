/*
 * Searches suppliers through the Logistik web service. The search text and a numeric field
 * selector go on a request with the active server's access key and the current user. The request
 * is serialized with Microsoft-style dates and posted to the SearchSupplier URL, and the reply is
 * deserialized.
 */
using LogistikService;
using Logistik.Helpers;
using Logistik.Controllers;
using Logistik.Models;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace Logistik.WS
{
    public class SupplierHelper
    {
        internal static async System.Threading.Tasks.Task<SearchSupplierResponse> SearchSupplier(string search, int field)
        {
            var activeServer = SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik);

            var obj = new SearchSupplierRequest();
            obj.AccessKey = activeServer.AccessKey;
            obj.SearchValue = search;
            // field is passed through as given, with no range check here.
            obj.SearchField = field;
            obj.UserId = ApplicationController.GetCurrentUser();

            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.DateFormatHandling = DateFormatHandling.MicrosoftDateFormat;

            string requestString = JsonConvert.SerializeObject(obj, settings);
            var response = await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(LogistikMethods.SearchSupplier, activeServer.ServersFullAddress), requestString);

            return JsonConvert.DeserializeObject<SearchSupplierResponse>(response.ToString());
        }
    }
}
