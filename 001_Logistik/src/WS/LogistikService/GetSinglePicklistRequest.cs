/*
 * Asks for one picklist by its long OrderNo, sent with AccessKey and UserId.
 */
namespace LogistikService
{
    public class GetSinglePicklistRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
        public long OrderNo { get; set; }
    }
}
