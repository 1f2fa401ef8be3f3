/*
 * Uploads a signature image for a document to the Logistik web service. The image bytes travel as
 * Base64 text inside a JSON request that carries the active server's access key and the current
 * user.
 */
using System;
using LogistikService;
using Logistik.Helpers;
using Logistik.Controllers;
using Newtonsoft.Json;
using Android.Util;
using System.Threading.Tasks;

namespace Logistik.WS
{
    class SignatureHelper
    {
        internal static async Task<StoreSignatureResponse> StoreOrderSignature(long orderno, byte[] image)
        {
            var activeServer = SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik);

            var req = new StoreSignatureRequest();

            req.AccessKey = activeServer.AccessKey;
            req.UserId = ApplicationController.GetCurrentUser();
            // Android's Default flags wrap the Base64 output into lines, so the string contains
            // newline characters.
            req.B64Data = Base64.EncodeToString(image, Base64Flags.Default);
            req.DocumentNo = orderno;

            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.DateFormatHandling = DateFormatHandling.MicrosoftDateFormat;

            string requestString = JsonConvert.SerializeObject(req, settings);
            return JsonConvert.DeserializeObject<StoreSignatureResponse>((await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(LogistikMethods.StoreSignature, activeServer.ServersFullAddress), requestString)).ToString());
        }
    }
}
