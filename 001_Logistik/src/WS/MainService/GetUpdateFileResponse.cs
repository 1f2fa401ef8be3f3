/*
 * Returns the contents of the requested chunk as the string BS64Data.
 */
namespace MainService
{
    public class GetUpdateFileResponse
    {
        public string BS64Data { get; set; }
    }
}
