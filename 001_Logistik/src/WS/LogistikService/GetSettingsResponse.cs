/*
 * Bundles the settings in one reply: an integer State and an ErrorMessage, plus one nested object
 * for each area. Several sections are GetSettingsResponseBarcodeSettings or one of its subclasses,
 * so each of them exposes a Barcode block of enabled formats.
 */
namespace LogistikService
{
    public class GetSettingsResponse
    {
        public int State { get; set; }
        public string ErrorMessage { get; set; }
        public GetSettingsResponseAiCodes AiCodes { get; set; }
        /// <summary>
        /// ArticleInfo, ManualDeliveryOut and TestSettings use the base barcode-only type, while
        /// Bookings, DeliveryNote, Inventory and ManualDeliveryIn use subclasses that add their own
        /// fields.
        /// </summary>
        public GetSettingsResponseBarcodeSettings ArticleInfo { get; set; }
        public GetSettingsResponseBarcodes Barcodes { get; set; }
        public GetSettingsResponseBookings Bookings { get; set; }
        /// <summary>
        /// SearchArticle and SearchSupplier share one type, so each carries only a
        /// DefaultSearchField.
        /// </summary>
        public GetSettingsResponseSearch SearchArticle { get; set; }
        public GetSettingsResponseSearch SearchSupplier { get; set; }
        public GetSettingsResponseDeliveryNote DeliveryNote { get; set; }
        public GetSettingsResponseInventory Inventory { get; set; }
        public GetSettingsResponseKolli Kolli { get; set; }
        public GetSettingsResponseManualDeliveryIn ManualDeliveryIn { get; set; }
        public GetSettingsResponseBarcodeSettings ManualDeliveryOut { get; set; }
        public GetSettingsResponsePicklist Picklist { get; set; }
        public GetSettingsResponseDelivery Delivery { get; set; }
        public GetSettingsResponseSearchOrder SearchOrder { get; set; }
        public GetSettingsResponseBarcodeSettings TestSettings { get; set; }
    }
}
