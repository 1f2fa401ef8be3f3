/*
 * Asks for the update information of the named application.
 */
namespace MainService
{
    public class GetUpdateInformationRequest
    {
        public string Application { get; set; }
    }
}
