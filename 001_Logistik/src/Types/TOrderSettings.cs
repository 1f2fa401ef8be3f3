/*
 * Order settings: separate allowed barcode sets for ArtInfo and for OrderRows, and a
 * DialogStartValue string. It also holds five mode values covering delivered quantity, kolli
 * dialog, ordered amount, ship date and picklist order. Exposed as order_settings.
 */
namespace Logistik
{
    public class TOrderSettings
    {
        public TBarcodeTypesAllowed BarcodeTypesAllowed_ArtInfo { get; set; }
        public TBarcodeTypesAllowed BarcodeTypesAllowed_OrderRows { get; set; }
        public TOrderDetailQtyModes DeliveredQuantityMode { get; set; }
        public string DialogStartValue { get; set; }
        public TOrderDisplayKolliDialogModes DisplayKolliDialogMode { get; set; }
        public TDisplayOrderedAmountModes DisplayOrderedAmount { get; set; }
        public TOrderDisplayShipDateModes DisplayShipDateMode { get; set; }
        public TPicklistOrderModes PicklistOrderMode { get; set; }
    }
}
