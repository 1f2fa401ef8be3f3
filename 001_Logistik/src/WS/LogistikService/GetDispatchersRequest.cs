/*
 * Asks for the list of dispatchers, sent only with AccessKey and UserId.
 */
namespace LogistikService
{
    public class GetDispatchersRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
    }
}
