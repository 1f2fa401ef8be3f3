/*
 * Describes one supplier by its number and name, with its address held in a GenericAddress.
 */
namespace LogistikService
{
    public class SearchSupplierResponseItem
    {
        public string SupplierNo { get; set; }
        public string SupplierName { get; set; }
        public GenericAddress Address { get; set; }
    }
}
