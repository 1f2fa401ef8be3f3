/*
 * Returns the application's name, its server version and the list of its update files.
 */
namespace MainService
{
    public class GetUpdateInformationResponse
    {
        public string Application { get; set; }
        public ServerVersion Version { get; set; }
        public GetUpdateInformationResponseFile[] Files { get; set; }
    }
}
