/*
 * Plain data holder with three settable properties: two strings and one int.
 */
namespace LogistikService
{
    public class GetCustomerRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
        public string CustomerNo { get; set; }
    }
}
