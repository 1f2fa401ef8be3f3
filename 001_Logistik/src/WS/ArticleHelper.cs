/*
 * Calls the Logistik article service to download offline articles, search articles, and set an
 * article's barcode or stockplace. Each method follows one sequence. It reads the active Logistik
 * server record from SQLite and stamps the request with that server's AccessKey and the current
 * user from ApplicationController. It then serializes the request with Microsoft-style dates,
 * POSTs it to that server's URL for the method, and deserializes the reply into the matching
 * response type. Requests passed in by the caller are changed in place, so any AccessKey or UserId
 * they already held is overwritten.
 */
using System;
using System.Threading.Tasks;
using Logistik.Helpers;
using Logistik.Controllers;
using Logistik.Models;
using Newtonsoft.Json;
using LogistikService;


namespace Logistik.WS
{
    class ArticleHelper
    {
        internal static async Task<GetOfflineArticlesResponse> GetOfflineArticles(GetOfflineArticlesRequest req)
        {
            // The server record is read on each call rather than kept in this class.
            var settingsModel = SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik);
            req.AccessKey = settingsModel.AccessKey;
            req.UserId = ApplicationController.GetCurrentUser();
            // Dates go out as /Date(milliseconds)/ rather than ISO 8601 strings.
            JsonSerializerSettings microsoftDateFormatSettings = new JsonSerializerSettings
            {
                DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
            };
            var _json = JsonConvert.SerializeObject(req, microsoftDateFormatSettings);
            var res = await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(LogistikMethods.GetOfflineArticles, settingsModel.ServersFullAddress), _json);
            // Throws a JsonException if the reply text is not valid JSON for this type; a reply
            // that is the JSON literal null yields a null response.
            return JsonConvert.DeserializeObject<GetOfflineArticlesResponse>(res.ToString());
        }

        /// <summary>
        /// Searches for an articles using the provided fieldname.
        /// Used to find articles with the provided value.
        /// Ex: fieldname = 1362, searchField = nummer, => will return the article having the number 1362
        /// </summary>
        /// <param name="fieldname"></param>
        /// <returns></returns>
        internal static async Task<SearchArticleResponse> SearchArticle(string fieldname, TLogArtikelsokFalt searchField)
        {
            // Unlike the other methods here, this one builds its own request from the search value
            // and field.
            var settingsModel = SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik);

            SearchArticleRequest _request = new SearchArticleRequest();
            _request.AccessKey = settingsModel.AccessKey;
            _request.SearchValue = fieldname;
            // The enum is sent as its integer value, so the numbering of TLogArtikelsokFalt has to
            // match the numbering the service expects.
            _request.SearchField = (int)searchField;
            _request.UserId = ApplicationController.GetCurrentUser();

            JsonSerializerSettings microsoftDateFormatSettings = new JsonSerializerSettings
            {
                DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
            };
            var _json = JsonConvert.SerializeObject(_request, microsoftDateFormatSettings);
            var res = await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(LogistikMethods.SearchArticle, settingsModel.ServersFullAddress), _json);
            return JsonConvert.DeserializeObject<SearchArticleResponse>(res.ToString());
        }

        /// <summary>
        /// Overwrites AccessKey and UserId on the caller's request before sending it.
        /// </summary>
        internal static async Task<SetArticleBarcodeResponse> SetArticleBarcode(SetArticleBarcodeRequest req)
        {
            var settingsModel = SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik);
            req.AccessKey = settingsModel.AccessKey;
            req.UserId = ApplicationController.GetCurrentUser();
            JsonSerializerSettings microsoftDateFormatSettings = new JsonSerializerSettings
            {
                DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
            };
            var _json = JsonConvert.SerializeObject(req, microsoftDateFormatSettings);
            var res = await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(LogistikMethods.SetArticleBarcode, settingsModel.ServersFullAddress), _json);
            return JsonConvert.DeserializeObject<SetArticleBarcodeResponse>(res.ToString());
        }

        /// <summary>
        /// Overwrites AccessKey and UserId on the caller's request before sending it.
        /// </summary>
        internal static async Task<SetArticleStockplaceResponse> SetArticleStockplace(SetArticleStockplaceRequest req)
        {
            var settingsModel = SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik);
            req.AccessKey = settingsModel.AccessKey;
            req.UserId = ApplicationController.GetCurrentUser();
            JsonSerializerSettings microsoftDateFormatSettings = new JsonSerializerSettings
            {
                DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
            };
            var _json = JsonConvert.SerializeObject(req, microsoftDateFormatSettings);
            var res = await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(LogistikMethods.SetArticleStockplace, settingsModel.ServersFullAddress), _json);
            return JsonConvert.DeserializeObject<SetArticleStockplaceResponse>(res.ToString());
        }
    }
}
