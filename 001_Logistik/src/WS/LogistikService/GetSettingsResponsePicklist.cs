/*
 * Holds the picklist settings: two barcode blocks, one for article info and one for item rows,
 * followed by a set of integer modes and switches. Apart from the two barcode blocks every field
 * is an int or a string, so a switch value can carry more than on and off.
 */
namespace LogistikService
{
    public class GetSettingsResponsePicklist
    {
        public GetSettingsResponseBarcode BarcodeArtInfo { get; set; }
        public GetSettingsResponseBarcode BarcodeItems { get; set; }
        public int AllowNewRows { get; set; }
        public int BackOrderMode { get; set; }
        /// <summary>
        /// The IsEnabled fields are ints here, unlike the bool flags in GetSettingsResponseBarcode.
        /// </summary>
        public int IsEnabledBestBefore { get; set; }
        public int IsEnabledBatchNo { get; set; }
        public int IsEnabledSerialNo { get; set; }
        public int DetailOnGeneriBarcode { get; set; }
        public int DetailQuantityMode { get; set; }
        public int PackagesPickMethod { get; set; }
        public int TextrowsMode { get; set; }
        public int DetailsQtyMode { get; set; }
        /// <summary>
        /// DetailsQuantityStartValue is a string, unlike the integer modes around it.
        /// </summary>
        public string DetailsQuantityStartValue { get; set; }
        public int DisplayKolliDialogMode { get; set; }
        public int DisplayOrderedAmount { get; set; }
        public int DisplayShipDateMode { get; set; }
        public int PicklistMode { get; set; }
        public int ShowChangeDispatcher { get; set; }
        public int ShowCommandBar { get; set; }
        /// <summary>
        /// BarcodeType is an int here, while SetArticleBarcodeRequest.BarcodeType is a string.
        /// </summary>
        public int BarcodeType { get; set; }
    }
}
