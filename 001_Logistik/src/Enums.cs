/*
 * Shared enums for barcode types, data kinds, list return behaviour, modes and search fields. Each
 * starts at zero, so a field left at its default holds the first member, for example
 * BCType.ARTICLENO or TPrintMode.Ask.
 */
namespace Logistik
{
    public enum BCType
    {
        ARTICLENO = 0,
        GS1 = 1,
        EAN13 = 2,
        EAN8 = 3,
        EAN_WEIGHT = 4,
        EAN_PRICE = 5,
        CODE39 = 6,
        /// <summary>
        /// NONE is the last member, with value 7, and not zero. A default BCType is therefore
        /// ARTICLENO, not NONE.
        /// </summary>
        NONE = 7,
    }

    public enum DataType
    {
        BATCHNR = 0,
        SERIALNR = 1,
        BESTBEFORE = 2,
        QUANTITY = 3,
        SSCC = 4,
    }

    public enum OrderListReturnMode
    {
        ToTopOfList = 0,
        ToLastPickedLine = 1,
        None = 2,
    }

    /// <summary>
    /// Six members numbered 0 to 5, with none as zero. Casting an integer outside that range still
    /// compiles and gives an unnamed value.
    /// </summary>
    public enum TAiCodeField
    {
        none = 0,
        one = 1,
        quantity = 2,
        weight = 3,
        volume = 4,
        length = 5,
    }

    public enum TAiMappableFields
    {
        none = 0,
        unit = 1,
        anm1 = 2,
        anm2 = 3,
    }

    /// <summary>
    /// Undefined is zero, so an unset row type reads as Undefined rather than PackageHead.
    /// </summary>
    public enum TArtikelRadTyp
    {
        Undefined = 0,
        PackageHead = 1,
        PackageRow = 2,
    }

    public enum TAterrapportMode
    {
        Add = 0,
        Edit = 1,
        Delete = 2,
    }

    public enum TCreateBestMode
    {
        ByMainSupplier = 0,
        BySupplier = 1,
        /// <summary>
        /// PerArticle is an alias with value 0, so it equals ByMainSupplier. A comparison or switch
        /// cannot tell the two apart.
        /// </summary>
        PerArticle = ByMainSupplier,
    }

    public enum TDeliveryBackOrderModes
    {
        AlwaysBackOrder = 0,
        NoBackOrder = 1,
        Ask = 2,
    }

    /// <summary>
    /// Never is zero, so a default value here reads as Never.
    /// </summary>
    public enum TDisplayOrderedAmountModes
    {
        Never = 0,
        Always = 1,
    }

    public enum TGenericFeatureMode
    {
        Disabled = 0,
        Enabled = 1,
    }

    public enum TGetBookingsSearchFields
    {
        BookingNo = 0,
        SupplierNo = 1,
        SupplierName = 2,
        SupplierOrderNo = 3,
    }

    public enum TLevSokFalt
    {
        levnr = 0,
        levnamn = 1,
    }

    public enum TLogArtikelsokFalt
    {
        artnr_fuzzy = 0,
        ben = 1,
        streckkod = 2,
        artnr_exakt = 3,
        artnr_galbemex = 4,
        streckkod_galbemex = 5,
    }

    public enum TManualDeliveryInPriceMode
    {
        UseTotal = 0,
        UseInPriceOnly = 1,
    }

    public enum TOrderBackOrderMode
    {
        AlwaysValue = 0,
        AlwaysZero = 1,
    }

    public enum TOrderDetailOnGenericBarcode
    {
        Fail = 0,
        Batchnr = 1,
        Serial = 2,
        DueDate = 3,
        Increment = 4,
    }

    /// <summary>
    /// Values run 0 to 4 in declaration order. Adding new members at the end keeps the existing
    /// numbers unchanged.
    /// </summary>
    public enum TOrderDetailQtyModes
    {
        DelQtyFromOrder = 0,
        DelQtyFromBarcode = 1,
        LeaveEmpty = 2,
        DelQtyFixedValue = 3,
        DelQtyFromOrdered = 4,
    }

    public enum TOrderDetailQuantityMode
    {
        Quantity = 0,
        Adding = 1,
    }

    public enum TOrderDisplayKolliDialogModes
    {
        Never = 0,
        SingleAfterRows = 1,
        ManyDuringPick = 2,
        ManyAfterAllRows = 3,
    }

    public enum TOrderDisplayShipDateModes
    {
        Never = 0,
        Always = 1,
    }

    /// <summary>
    /// Undefined is zero, so an unset field reads as Undefined rather than NoPackages.
    /// </summary>
    public enum TOrderPackagesPickMethod
    {
        Undefined = 0,
        NoPackages = 1,
        ShowHeadOnly = 2,
        ShowRowsOnly = 3,
        DetailedRowPickMode = 4,
    }

    public enum TOrderTextRowsMethod
    {
        None = 0,
        All = 1,
        Grouped = 2,
    }

    public enum TPicklistOrderModes
    {
        Single = 0,
        Multiple = 1,
    }

    /// <summary>
    /// Ask is zero, so a default value means Ask, not Never.
    /// </summary>
    public enum TPrintMode
    {
        Ask = 0,
        Never = 1,
        Always = 2,
    }

    public enum TScannerBarcodeType
    {
        AiCode = 0,
        EanCode = 1,
        Delimited = 2,
    }

    public enum TSearchOrderForPick
    {
        All = 0,
        Dispatcher = 1,
        Orderno = 2,
        CustomerNo = 3,
        CustomerName = 4,
        OrderNoPartial = 5,
    }

    public enum TShowChangeDispatcherModes
    {
        Never = 0,
        Always = 1,
    }

    public enum TShowChangeWayOfDeliveryModes
    {
        Never = 0,
        Always = 1,
    }
}
