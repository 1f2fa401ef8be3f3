/*
 * Asks to change one order's dispatcher, giving its long OrderNo and the dispatcher code, sent
 * with AccessKey and UserId.
 */
namespace LogistikService
{
    public class SetDispatcherForOrderRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
        public long OrderNo { get; set; }
        public string Dispatcher { get; set; }
    }
}
