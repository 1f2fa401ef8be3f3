/*
 * Enums naming remote service operations, grouped by service. Each member carries a Description
 * attribute whose text matches its name, for example ERPMethods.GetCustomer yields "GetCustomer".
 * Reading that text requires reflection on the enum field. ServerStaticPrefix lists its own names
 * the same way.
 */
namespace Logistik.Helpers
{
    using System.ComponentModel;

    /// <summary>
    /// A single member, Authorize, with value 0.
    /// </summary>
    public enum AuthMethods
    {
        [Description("Authorize")]
        Authorize = 0,
    }

    /// <summary>
    /// Numbered 0 to 31 in declaration order. Several names also appear in LogistikMethods with
    /// other numbers: GetCustomer is 4 here and 37 there, and GetSettings is 11 here and 18 there.
    /// A value from one enum therefore cannot be cast to the other.
    /// </summary>
    public enum ERPMethods
    {
        [Description("Heartbeat")]
        Heartbeat = 0,
        [Description("Heartbleed")]
        Heartbleed = 1,
        [Description("ServerVersion")]
        ServerVersion = 2,
        [Description("CreateCustomer")]
        CreateCustomer = 3,
        [Description("GetCustomer")]
        GetCustomer = 4,
        [Description("GetCustomers")]
        GetCustomers = 5,
        [Description("SearchCustomer")]
        SearchCustomer = 6,
        /// <summary>
        /// The lowercase a is kept in both the member name and its description. The text differs in
        /// case from SearchArticle in LogistikMethods.
        /// </summary>
        [Description("Getarticle")]
        Getarticle = 7,
        [Description("Getarticles")]
        Getarticles = 8,
        [Description("Searcharticle")]
        Searcharticle = 9,
        [Description("CreateOrder")]
        CreateOrder = 10,
        [Description("GetSettings")]
        GetSettings = 11,
        [Description("SaveFavorites")]
        SaveFavorites = 12,
        [Description("GetFavorites")]
        GetFavorites = 13,
        [Description("GetRegister")]
        GetRegister = 14,
        [Description("SearchOrder")]
        SearchOrder = 15,
        [Description("GetOrder")]
        GetOrder = 16,
        [Description("UpdateOrder")]
        UpdateOrder = 17,
        [Description("PrintOrderAck")]
        PrintOrderAck = 18,
        [Description("PrintDeliveryNote")]
        PrintDeliveryNote = 19,
        [Description("PrintPickList")]
        PrintPickList = 20,
        [Description("UpdateCustomer")]
        UpdateCustomer = 21,
        [Description("LogIn")]
        LogIn = 22,
        [Description("GetArticlesAndGroups")]
        GetArticlesAndGroups = 23,
        [Description("GetPackagesForOrder")]
        GetPackagesForOrder = 24,
        [Description("PrintDeliveryClaim")]
        PrintDeliveryClaim = 25,
        [Description("GetCompanyInfo")]
        GetCompanyInfo = 26,
        [Description("ReportBackDelivery")]
        ReportBackDelivery = 27,
        /// <summary>
        /// The same name and text appear in LogistikMethods with value 3.
        /// </summary>
        [Description("CreateManualDeliveryIn")]
        CreateManualDeliveryIn = 28,
        [Description("InventoryArticle")]
        InventoryArticle = 29,
        [Description("GetProfitCentres")]
        GetProfitCentres = 30,
        [Description("GetProjects")]
        GetProjects = 31,
    }

    /// <summary>
    /// Numbered 0 to 37. Members follow alphabetical order up to StoreSignature (35), and
    /// GetLicenseFeatures and GetCustomer come after it. New members can go at the end so that no
    /// existing value is renumbered.
    /// </summary>
    public enum LogistikMethods
    {
        [Description("CancelPicklistOrder")]
        CancelPicklistOrder = 0,
        [Description("CreateBooking")]
        CreateBooking = 1,
        [Description("CreateDeliveryNote")]
        CreateDeliveryNote = 2,
        [Description("CreateManualDeliveryIn")]
        CreateManualDeliveryIn = 3,
        [Description("CreateManualDeliveryOut")]
        CreateManualDeliveryOut = 4,
        [Description("GetBookingRowFor")]
        GetBookingRowFor = 5,
        [Description("GetBookings")]
        GetBookings = 6,
        [Description("GetCountryCodes")]
        GetCountryCodes = 7,
        [Description("GetDeliveryOrder")]
        GetDeliveryOrder = 8,
        [Description("GetDispatchers")]
        GetDispatchers = 9,
        [Description("GetDispatchNotePrintData")]
        GetDispatchNotePrintData = 10,
        [Description("GetOfflineArticles")]
        GetOfflineArticles = 11,
        [Description("GetOrdersForDelivery")]
        GetOrdersForDelivery = 12,
        [Description("GetOrdersForPick")]
        GetOrdersForPick = 13,
        [Description("GetPackageTypes")]
        GetPackageTypes = 14,
        [Description("GetPrinters")]
        GetPrinters = 15,
        [Description("GetProfitCentres")]
        GetProfitCentres = 16,
        [Description("GetProjects")]
        GetProjects = 17,
        [Description("GetSettings")]
        GetSettings = 18,
        [Description("GetSignature")]
        GetSignature = 19,
        [Description("GetSingleBooking")]
        GetSingleBooking = 20,
        [Description("GetSinglePicklist")]
        GetSinglePicklist = 21,
        [Description("GetSupplierReference")]
        GetSupplierReference = 22,
        [Description("GetWaysOfDelivery")]
        GetWaysOfDelivery = 23,
        [Description("InventoryArticle")]
        InventoryArticle = 24,
        [Description("ReportBackDelivery")]
        ReportBackDelivery = 25,
        [Description("ReportPicklist")]
        ReportPicklist = 26,
        [Description("ReportPicklistRow")]
        ReportPicklistRow = 27,
        [Description("SearchArticle")]
        SearchArticle = 28,
        [Description("SearchBooking")]
        SearchBooking = 29,
        [Description("SearchSupplier")]
        SearchSupplier = 30,
        [Description("SetArticleBarcode")]
        SetArticleBarcode = 31,
        [Description("SetArticleStockplace")]
        SetArticleStockplace = 32,
        [Description("SetDispatcherForOrder")]
        SetDispatcherForOrder = 33,
        [Description("SetOrderWayOfDelivery")]
        SetOrderWayOfDelivery = 34,
        [Description("StoreSignature")]
        StoreSignature = 35,
        [Description("GetLicenseFeatures")]
        GetLicenseFeatures = 36,
        [Description("GetCustomer")]
        GetCustomer = 37,
    }

    /// <summary>
    /// Three members, numbered 0 to 2, each described by its own name.
    /// </summary>
    public enum MainSvc
    {
        [Description("GetUpdateInformation")]
        GetUpdateInformation = 0,
        [Description("GetUpdateFile")]
        GetUpdateFile = 1,
        [Description("GetServerVersion")]
        GetServerVersion = 2,
    }

    /// <summary>
    /// Two members, 0 and 1, each described by its own name.
    /// </summary>
    public enum PrintServiceMethods
    {
        [Description("PrintArticle")]
        PrintArticle = 0,
        [Description("GetTemplates")]
        GetTemplates = 1,
    }

    /// <summary>
    /// Seven entries, numbered 0 to 6. Logistik and LogistikRO are separate members with separate
    /// description strings.
    /// </summary>
    public enum ServerStaticPrefix
    {
        [Description("OO4Svc")]
        OO4Svc = 0,
        [Description("Logistik")]
        Logistik = 1,
        [Description("LogistikRO")]
        LogistikRO = 2,
        [Description("AuthService")]
        AuthService = 3,
        [Description("PrintService")]
        PrintService = 4,
        [Description("FraktExport")]
        FraktExport = 5,
        [Description("MainService")]
        MainService = 6,
    }
}
