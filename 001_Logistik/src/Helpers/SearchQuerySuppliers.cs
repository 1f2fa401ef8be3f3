/*
 * Pairs a supplier search text with the field it targets.
 */
namespace Logistik.Helpers
{
    public class SearchQuerySuppliers
    {
        public string SearchName { get; set; }
        public TLevSokFalt SearchField { get; set; }
    }
}
