/*
 * Fetches the projects from the active Logistik server: GetProjects puts that server's access key
 * and the current user into a request, posts it as JSON to the server's GetProjects method URL and
 * deserializes the reply text into a GetProjectsResponse.
 */
using System.Threading.Tasks;
using Logistik.Controllers;
using Logistik.Helpers;
using LogistikService;
using Newtonsoft.Json;

namespace Logistik.WS
{
    /// <summary>
    /// Projects (code, name, active period) from the Logistik service.
    /// </summary>
    public class ProjectHelper
    {
        public static async Task<GetProjectsResponse> GetProjects()
        {
            var activeServer = SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik);
            var request = new GetProjectsRequest { AccessKey = activeServer.AccessKey, UserId = ApplicationController.GetCurrentUser() };
            // Any DateTime in the request is written in the Microsoft "\/Date(ms)\/" form instead
            // of ISO 8601.
            var settings = new JsonSerializerSettings { DateFormatHandling = DateFormatHandling.MicrosoftDateFormat };
            var res = await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(LogistikMethods.GetProjects, activeServer.ServersFullAddress), JsonConvert.SerializeObject(request, settings));
            return JsonConvert.DeserializeObject<GetProjectsResponse>(res.ToString());
        }
    }
}
