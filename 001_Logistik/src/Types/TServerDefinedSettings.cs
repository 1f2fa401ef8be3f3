/*
 * Root of the server-defined settings. It combines grouped sub-objects for AI codes, article info,
 * delimited barcodes, booking, delivery, inventory, kolli defaults, manual deliveries in and out,
 * orders and tests with single mode values. The sub-objects are reference types, so any may be
 * null if never set, and readers need to check before reaching into them.
 */
namespace Logistik
{
    public class TServerDefinedSettings
    {
        public TAiCodeSettings aicode_properties { get; set; }
        /// <summary>
        /// A plain string kept beside aicode_properties, not inside it.
        /// </summary>
        public string aicode_gtinprefix { get; set; }
        /// <summary>
        /// artinfo, booking, delivery, inventory, manual in, manual out and test settings each
        /// carry their own allowed barcode types, and order_settings carries two, so barcode rules
        /// can differ per area.
        /// </summary>
        public TArtInfoSettings artinfo_settings { get; set; }
        public TDelimitedBarcodeSettings barcode_delimited_settings { get; set; }
        public TBookingSettings booking_settings { get; set; }
        public TCreateBestMode default_createbest_mode { get; set; }
        public TLogArtikelsokFalt default_search_article { get; set; }
        public TLevSokFalt default_search_supplier { get; set; }
        public TDeliverySettings delivery_settings { get; set; }
        public TInventorySettings inventory_settings { get; set; }
        public TKolliSettings kollidefaultvalues { get; set; }
        public TManualDeliveryInPriceMode manualdeliveryin_pricemode { get; set; }
        public TManualDeliveryInSettings manual_delivery_in_settings { get; set; }
        public TManualDeliveryOutSettings manual_delivery_out_settings { get; set; }
        /// <summary>
        /// Seven properties share TGenericFeatureMode: this one, the bastfore, batchnr and serienr
        /// flags, orderdelivery_requiresignature, order_show_change_dispatcher and
        /// order_show_commandbar.
        /// </summary>
        public TGenericFeatureMode orderallownewrows { get; set; }
        public TOrderBackOrderMode orderbackordermode { get; set; }
        public TGenericFeatureMode orderbastforeenabled { get; set; }
        public TGenericFeatureMode orderbatchnrenabled { get; set; }
        public TGenericFeatureMode orderserienrenabled { get; set; }
        public TLogPrinterSettings orderdelivery_printersettings { get; set; }
        public TGenericFeatureMode orderdelivery_requiresignature { get; set; }
        public TOrderDetailOnGenericBarcode orderdetailongenericbarcode { get; set; }
        public TOrderDetailQuantityMode orderdetailquantitymode { get; set; }
        public TSearchOrderForPick orderforpick_default_searchfield { get; set; }
        public TOrderPackagesPickMethod orderpackagespickmode { get; set; }
        public TOrderTextRowsMethod ordertextrowsmode { get; set; }
        public TOrderSettings order_settings { get; set; }
        /// <summary>
        /// Separate from TKolliSettings.ShowChangeDispatcher, which uses its own
        /// TShowChangeDispatcherModes type.
        /// </summary>
        public TGenericFeatureMode order_show_change_dispatcher { get; set; }
        public TGenericFeatureMode order_show_commandbar { get; set; }
        public TScannerBarcodeType scanner_barcodetype { get; set; }
        public TTestSettings test_settings { get; set; }
    }
}
