/*
 * Extension methods shared by the OO4Service request calls. One fills a request's AccessKey from
 * the active OO4Svc server record and returns that server's URL for the method; the other
 * serializes the request to JSON.
 */
using System;
using Logistik.Controllers;
using Logistik.Helpers;
using Logistik.Models;
using Newtonsoft.Json;

namespace Logistik.WS
{
    public static class AccessHelper
    {
        public static Uri GetURIAndSetAccessKey(this OO4Service.GenericRequest r, ERPMethods meth)
        {
            var settingsModel = SQLiteController.GetActiveServer(ServerStaticPrefix.OO4Svc);
            r.AccessKey = settingsModel.AccessKey;
            return ServiceHelper.GetMethodUrl(meth, settingsModel.ServersFullAddress);
        }

        public static string ToJSON(this OO4Service.GenericRequest req)
        {
            // Dates are written in the /Date(milliseconds)/ form rather than as ISO 8601 strings.
            JsonSerializerSettings microsoftDateFormatSettings = new JsonSerializerSettings
            {
                DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
            };
           
            return JsonConvert.SerializeObject(req, microsoftDateFormatSettings);
        }
    }
}
