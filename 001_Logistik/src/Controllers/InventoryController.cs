/*
 * Posts one article's counted quantity as JSON to the InventoryArticle method of the active
 * Logistik server and returns the deserialized response. The request carries that server's access
 * key and the current user.
 */
using System.Threading.Tasks;
using Logistik.Helpers;
using LogistikService;
using Newtonsoft.Json;

namespace Logistik.Controllers
{
    /// <summary>
    /// Reports an article's counted quantity to the Logistik service.
    /// </summary>
    public class InventoryController
    {
        public static async Task<InventoryArticleResponse> InventoryArticle(string articleNo, double quantity)
        {
            // ServersFullAddress comes back from GetActiveServer as the saved base address with
            // the Logistik prefix segment and a slash appended.
            var activeServer = SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik);
            var request = new InventoryArticleRequest { AccessKey = activeServer.AccessKey, UserId = ApplicationController.GetCurrentUser(), ArticleNo = articleNo, Quantity = quantity };
            // Any DateTime in the request would be written in Microsoft's /Date(ticks)/ form
            // rather than ISO 8601.
            var settings = new JsonSerializerSettings { DateFormatHandling = DateFormatHandling.MicrosoftDateFormat };
            var res = await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(LogistikMethods.InventoryArticle, activeServer.ServersFullAddress), JsonConvert.SerializeObject(request, settings));
            // The response is read back as text before deserializing.
            return JsonConvert.DeserializeObject<InventoryArticleResponse>(res.ToString());
        }
    }
}
