/*
 * Returns the projects as an array of GetProjectsResponseItem.
 */
namespace LogistikService
{
    public class GetProjectsResponse
    {
        public GetProjectsResponseItem[] Items { get; set; }
    }
}
