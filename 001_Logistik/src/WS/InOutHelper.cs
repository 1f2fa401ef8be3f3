/*
 * Reports manual goods movements into and out of stock through the Logistik web service.
 * ReportDeliveryIn builds its request from a ProductDeliveryModel, while ManuellUtleverans takes a
 * ready request and only fills in credentials. Both then read the active server, serialize with
 * Microsoft date format, post to the method URL for that server and deserialize the reply.
 */
using LogistikService;
using Logistik.Helpers;
using Logistik.Models;
using Logistik.Controllers;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace Logistik.WS
{
    class InOutHelper
    {
        public static async Task<CreateManualDeliveryInResponse> ReportDeliveryIn(ProductDeliveryModel productToReport)
        {
            var activeServer = SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik);

            // The request copies the model's fields one by one, with two adjustments. A null
            // comment is sent as an empty string rather than JSON null. Price and shipping price
            // are cast to nullable double for the Price and Cargo fields.
            var request = new CreateManualDeliveryInRequest
            {
                UserId = ApplicationController.GetCurrentUser(),
                AccessKey = activeServer.AccessKey,

                ArticleNo = productToReport.ProdNo,
                Quantity = productToReport.Quantity,
                Comment = productToReport.Comment ?? string.Empty,
                Price = (double?)productToReport.Price,
                Cargo = (double?)productToReport.ShippingPrice,
                Account = productToReport.Account,
                Project = productToReport.Project,
                ProfitCentre = productToReport.Resenh
            };

            // Date stays unset when DateDelivery is null, empty or whitespace. Otherwise it is
            // parsed with the current culture's rules, and a string that is not a date throws
            // FormatException before any request is sent.
            if (!string.IsNullOrWhiteSpace(productToReport.DateDelivery))
            {
                request.Date = Convert.ToDateTime(productToReport.DateDelivery);
            }

            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.DateFormatHandling = DateFormatHandling.MicrosoftDateFormat;

            string requestString = JsonConvert.SerializeObject(request, settings);


            return JsonConvert.DeserializeObject<CreateManualDeliveryInResponse>((await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(LogistikMethods.CreateManualDeliveryIn, activeServer.ServersFullAddress), requestString)).ToString());
        }

        internal static async Task<CreateManualDeliveryOutResponse> ManuellUtleverans(CreateManualDeliveryOutRequest req)
        {
            var activeServer = SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik);

            req.AccessKey = activeServer.AccessKey;
            req.UserId = ApplicationController.GetCurrentUser();

            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.DateFormatHandling = DateFormatHandling.MicrosoftDateFormat;

            string requestString = JsonConvert.SerializeObject(req, settings);
            return JsonConvert.DeserializeObject<CreateManualDeliveryOutResponse>((await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(LogistikMethods.CreateManualDeliveryOut, activeServer.ServersFullAddress), requestString)).ToString());
        }
    }
}
