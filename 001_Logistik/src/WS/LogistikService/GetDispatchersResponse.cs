/*
 * Returns an integer State and an array of dispatcher code and name pairs.
 */
namespace LogistikService
{
    public class GetDispatchersResponse
    {
        public int State { get; set; }
        public GetDispatchersResponseItem[] Items { get; set; }
    }
}
