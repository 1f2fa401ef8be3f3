/*
 * Asks for the suppliers that match SearchValue in the integer-coded SearchField, sent with
 * AccessKey and UserId.
 */
namespace LogistikService
{
    public class SearchSupplierRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
        public int SearchField { get; set; }
        public string SearchValue { get; set; }
    }
}
