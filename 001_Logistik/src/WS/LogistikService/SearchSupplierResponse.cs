/*
 * Returns a State, an ErrorMessage and the matching suppliers, each with its number, name and
 * address.
 */
namespace LogistikService
{
    public class SearchSupplierResponse
    {
        public int State { get; set; }
        public string ErrorMessage { get; set; }
        public SearchSupplierResponseItem[] Items { get; set; }
    }
}
