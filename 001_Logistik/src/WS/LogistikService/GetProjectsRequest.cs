/*
 * Asks for the projects, sent only with AccessKey and UserId.
 */
namespace LogistikService
{
    public class GetProjectsRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
    }
}
