/*
 * Talks to the print service that SQLite records as active. One method downloads the template list
 * with a GET and parses it as a JSON array of Template; the other posts an article label request
 * and returns its PrintResponse. Neither method adds an AccessKey or user to what it sends.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Logistik.Helpers;
using Logistik.Controllers;
using Logistik.Models;
using Newtonsoft.Json;
using PrintService;

namespace Logistik.WS
{
    public class PrintHelper
    {
        public static async Task<List<Template>> GetTemplates()
        {
            var settingsModel = SQLiteController.GetActiveServer(ServerStaticPrefix.PrintService);

            var requestUrl = ServiceHelper.GetMethodUrl(PrintServiceMethods.GetTemplates, settingsModel.ServersFullAddress);

            // The GET has no body, and the reply must be a JSON array; a single JSON object fails
            // deserialization into the list.
            var _json = await ServiceHelper.GetRequestAsync(requestUrl);

            return JsonConvert.DeserializeObject<List<Template>>(_json.ToString());
        }

        public static async Task<PrintResponse> PrintArticleLabel(PrintArticleRequest req)
        {
            var settingsModel = SQLiteController.GetActiveServer(ServerStaticPrefix.PrintService);
            JsonSerializerSettings microsoftDateFormatSettings = new JsonSerializerSettings
            {
                DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
            };
            var _json = JsonConvert.SerializeObject(req, microsoftDateFormatSettings);
            var res = await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(PrintServiceMethods.PrintArticle, settingsModel.ServersFullAddress), _json);
            return JsonConvert.DeserializeObject<PrintResponse>(res.ToString());
        }
    }
}
