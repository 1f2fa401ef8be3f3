/*
 * Bundles a product search's text, field, inventory mode and scanner buffer.
 */
namespace Logistik.Helpers
{
    public class SearchQueryProducts
    {
        public string SearchName { get; set; }
        public TLogArtikelsokFalt SearchField { get; set; }
        public Defs.InventoryModeStates InventoryMode { get; set; }
        public ScannerBuffer buffer { get; set; }
    }
}
