/*
 * Calls the main service and turns its JSON answers into typed responses. The service address is
 * read from the active server stored through SQLiteController on each call. The version is read
 * with GET, either synchronously or asynchronously against a given base address. Update
 * information and file chunks are fetched by POSTing a JSON request, and each GetUpdateFile call
 * returns one chunk, so a whole file takes one call per chunk number.
 */
using System.Threading.Tasks;
using Logistik.Controllers;
using MainService;
using Newtonsoft.Json;

namespace Logistik.Helpers
{
    /// <summary>
    /// Server version and app updates from the main service. An update file comes in numbered
    /// chunks of 64 KiB, each as base 64.
    /// </summary>
    public class UpdateHelper
    {
        /// <summary>
        /// Looked up anew on each call, so a change of active server applies to the next request.
        /// </summary>
        static string MainServiceUrl() => SQLiteController.GetActiveServer(ServerStaticPrefix.MainService).ServersFullAddress;

        /// <summary>
        /// Uses the stored main service address; the overload below takes the address as an
        /// argument instead.
        /// </summary>
        public static ServerVersion GetServerVersion() =>
            JsonConvert.DeserializeObject<ServerVersion>(ServiceHelper.GetRequestSync(ServiceHelper.GetMethodUrl(MainSvc.GetServerVersion, MainServiceUrl())).ToString());

        /// <summary>The version of the service at baseUrl (a service's base address).</summary>
        public static async Task<ServerVersion> GetServerVersion(string baseUrl) =>
            JsonConvert.DeserializeObject<ServerVersion>((await ServiceHelper.GetRequestAsync(ServiceHelper.GetMethodUrl(MainSvc.GetServerVersion, baseUrl))).ToString());

        public static async Task<GetUpdateInformationResponse> GetUpdateInfo(string application)
        {
            var res = await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(MainSvc.GetUpdateInformation, MainServiceUrl()), JsonConvert.SerializeObject(new GetUpdateInformationRequest { Application = application }));
            return JsonConvert.DeserializeObject<GetUpdateInformationResponse>(res.ToString());
        }

        /// <summary>
        /// chunkNo selects the chunk, and it goes with the application and file name into the JSON
        /// body.
        /// </summary>
        public static async Task<GetUpdateFileResponse> GetUpdateFile(string application, string filename, int chunkNo)
        {
            var request = new GetUpdateFileRequest { Application = application, Filename = filename, ChunkNo = chunkNo };
            var res = await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(MainSvc.GetUpdateFile, MainServiceUrl()), JsonConvert.SerializeObject(request));
            return JsonConvert.DeserializeObject<GetUpdateFileResponse>(res.ToString());
        }
    }
}
