/*
 * Holds one product-list row's values in settable properties with no logic of its own; OrderLineNo
 * and ChangesMade are the only members that are not strings.
 */
namespace Logistik.Adapters
{
    /// <summary>
    /// One row of the product lists; quantities are kept as display text.
    /// </summary>
    public class ProductsListAdapterModel
    {
        public string ArtNo { get; set; }
        public string Name { get; set; }
        public string StockPlace { get; set; }
        public string Ordered { get; set; }
        public string Picked { get; set; }
        public string QtyOrderedOrigininal { get; set; }
        public string QtyDeliveredOriginal { get; set; }
        public string TextRows { get; set; }
        public string OrderNo { get; set; }
        public int OrderLineNo { get; set; }
        public string Barcode { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// An unset row has ChangesMade false, OrderLineNo 0 and every string null, since nothing
        /// here assigns defaults.
        /// </summary>
        public bool ChangesMade { get; set; }
    }
}
