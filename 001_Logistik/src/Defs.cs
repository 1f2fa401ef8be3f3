/*
 * Holds the app-wide constants the other screens share: server connection parts, barcode symbology
 * name lists, search field lists, key strings, sync settings, the enums that encode modes and
 * states, and the key strings for stored preferences. The class has no methods. Its members are
 * constants, statically initialized fields, enums and the nested SharedPrefs key class. A reader
 * and a writer of a stored value, such as the server settings screen with serverTimeout, must use
 * the same key member for the value to round-trip.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.ComponentModel;


using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Locations;
using Android.Support.V4.App;
using Android.Graphics;

using Java.IO;
using Java.Util;
using Java.Interop;

using SE.DPAB.ScannerLib;
using SQLite;

using Logistik.Models;
using Logistik.Controllers;
using Logistik.Helpers;

using Newtonsoft.Json.Converters;

using Newtonsoft.Json;

using Android.Content.PM;
using System.Globalization;
using Android.Support.V4.Content.Res;

using ZXing.Mobile;

namespace Logistik
{
    public static class Defs
    {
        public const string Old_ServiceSuffix = "OO4";
        /// <summary>
        /// The server settings screen checks whether a saved address ends in this value followed by
        /// a slash before it appends the OO4 service prefix. That screen uses its own literal, so
        /// changing this constant alone does not change that check.
        /// </summary>
        public const string ServiceSuffix = "DPServices";
        public const string ServerAddress = "gate.example";

        public const string ServerName = "BELNOLIO demo";
        /// <summary>
        /// The ports are strings, not ints, so a caller that needs a number must parse them.
        /// </summary>
        public const string ServicePort = "8733";
        public const string ServerSuffixJson = "json";
        public const string ServerROPort = "8104";


        // Server type for the address
        public enum ServerProtocol
        {
            /// <summary>
            /// The numeric values are explicit, so http is 0 and https is 1 whatever order the
            /// members are listed in.
            /// </summary>
            http = 0,
            https = 1
        }
        internal const String UpdateSoftwareName = "androidclient";
        internal const String UpdateSoftwareName1 = "legacy1";
        internal const String AndroidApplicationName = "Logistik.Logistik-Signed.apk";
        internal const String FolderDownload = "/mnt/sdcard/Download";

        //Protocol for the server
        public const Defs.ServerProtocol serverProtocol = Defs.ServerProtocol.http;

        /// <summary>
        /// These lists are static but not readonly, so each is one shared instance per process;
        /// adding to or reassigning one from any caller changes it for all callers. This list
        /// leaves out EAN_Weight, which EANSymbology and EAN_WeightSymbology do contain, so a test
        /// against this list and one against EANSymbology can disagree for weight barcodes.
        /// </summary>
        public static List<String> Simple_BarcodeSymbology = new List<String>() { "Code_39", "EAN13", "EAN_Price", "EAN8", "Datamatrix", "Interleaved_2/5" };
        public static String EAN_WeightSymbology = "EAN_Weight";
        public static List<string> EANSymbology = new List<string>() { "EAN13", "EAN_Price", "EAN_Weight", "EAN8" };
        public static List<String> GS1_Symbology = new List<String>() { "GS1_128", "128", "GS1" };
        public static string deliveryImageName = "signatureLogistikLeverans.bmp";

        public static List<string> searchPurchasesFields = new List<string> { "Bestnr", "Levnr", "Levnamn", "Levordernr" };
        public static List<string> searchOrderField = new List<string> { "Alla", "Speditör", "Ordernr", "Kundnr", "Kundnamn" };

        /// <summary>
        /// The first three key strings are readonly; INPUT_ORDERENTRYORDER_ORDERLINEDETAILS is a
        /// plain static field and can be reassigned.
        /// </summary>
        public static readonly string OrderRowListReturnMode = "OrderRowListReturnMode";
        public static readonly string INPUT_ORDERENTRYORDER_CUSTOMER = "INPUT_ORDERENTRYORDER_CUSTOMER";
        public static readonly string INPUT_ORDERENTRY_ORDER = "INPUT_ORDERENTRY_ORDER";
        public static string INPUT_ORDERENTRYORDER_ORDERLINEDETAILS = "INPUT_ORDERENTRYORDER_ORDERLINEDETAILS";

        /// <summary>
        /// This key string differs from SharedPrefs.GalbemexServiceHost, so the two name separate
        /// preference entries.
        /// </summary>
        public static string PREF_GALBEMEX_SERVICE_HOST_004 = "GalbemexServiceHostOO4";



        /// <summary>
        /// The TimeSpan arguments are hours, minutes and seconds, so this is two hours.
        /// </summary>
        public static TimeSpan offlineInventoryTimeSync = new TimeSpan(2, 0, 00);
        public static int NrOfProductToSync = 500;

        /// <summary>
        /// Numbering starts at 1, so a default-initialized value of 0 matches no named member.
        /// </summary>
        public enum SplitArticlesBy
        {
            Quantity = 1,
            Weight = 2
        }
        public enum RS30BarcodeReader
        {
            None = 0,
            OldRS30 = 1,
            NewRS30 = 2
        }

        public enum KolliAutomaticMode
        {
            OneKolliForAllArticles = 0,
            OneKolliForeachArticle = 1
        }

        public enum OrderCreationStrategies
        {
            CreateFromTemplate = 0,
            DoNotUseTemplate = 1
        }
        public enum OrderOnlineUseKolliMode
        {
            None = 0,
            UseManually = 1,
            UseManuallyCreateOne = 2,
            CreateAutomatically = 3
        }

        public enum OrderEntryActivities
        {
            NewOrder = 0,
            LoadOrder = 1
        }

        public enum OrderOnlineLoadOrderStatus
        {
            NewOrder = 0,
            LoadedOrderLocally = 1,
            LoadedOrderGalbemex = 2
        }

        public enum OrderOnlineOrderMode
        {
            SimpleMode = 0,
            GroupedMode = 1
        }

        public enum ApplicationName
        {
            Logistik = 0,
            OrderOnline = 1
        }

        public enum Sort
        {
            Ascending = 0,
            Descending = 1
        }

        public enum TypeOfRow
        {
            Text = 0,
            art = 1
        }

        /// <summary>
        /// Every member has an explicit value from 0 to 6, so stored numbers keep their meaning if
        /// the members are reordered.
        /// </summary>
        public enum AiCodesQuantityMode
        {
            NONE = 0,
            DEFAULT = 1,
            WEIGHT = 2,
            QUANTITY = 3,
            FROM_ARTICLE = 4,
            LENGTH = 5,
            VOLYM = 6
        }

        /// <summary>
        /// Added, Unsaved and Row_IsLocalDataLoaded all equal SaveToGalbemex (0). Comparisons
        /// cannot tell the four apart, and Enum.ToString on 0 may return any of their names.
        /// </summary>
        public enum LineSaveStates
        {
            SaveToGalbemex = 0,
            DoNotSaveToGalbemex = 1,
            DecideForMe = 2,
            // Callers' names for the lines that are to be saved.
            Added = SaveToGalbemex,
            Unsaved = SaveToGalbemex,
            Row_IsLocalDataLoaded = SaveToGalbemex
        }

        /// <summary>
        /// Numbering starts at 1, so 0 (a default field or an unset stored int cast to this enum)
        /// is not a named state.
        /// </summary>
        public enum InventoryModeStates
        {
            NormalState = 1,
            OfflineState = 2
        }

        public enum OrderKolliRowUseMode
        {
            None = 0,
            ManualUse = 1,
            AutomaticUse = 2
        }

        /* ****** PICK LIST SETTINGS *********** START */


        public enum PickListSortMode
        {
            /// <summary>
            /// The members have no explicit values, so DeliveryDate is 0 through Dispather at 4,
            /// and inserting a member shifts the values after it. The Description attributes carry
            /// display text that can be read through reflection.
            /// </summary>
            [Description("Sortera efter levdatum")]
            DeliveryDate,
            [Description("Sortera efter ordernr")]
            Ordernr,
            [Description("Sortera efter kundnr")]
            Customernr,
            [Description("Sortera efter kundnamn")]
            Customername,
            [Description("Sortera efter speditör")]
            Dispather
        }

        /// <summary>
        /// The values are explicit from 0 to 2, so a stored number maps to the same mode regardless
        /// of member order.
        /// </summary>
        public enum PickListSettingsWritMode
        {
            WriteToOrderRows = 0,
            WriteToKolliRows = 1,
            RaportWithoutRow = 2
        }
        /* ***** PICK LIST SETTINGS************** END*/



        /* *********** PURCHASE SETTINGS START ***************/

        public enum PurchaseTypes
        {
            /// <summary>
            /// None is 0, so a default-initialized PurchaseTypes value reads as None.
            /// </summary>
            None = 0,
            DispatchNote=1,
            NewPurchase=2,
            NewPurchase_MainSupplier =3,
            RegistreraLDahroUt = 4

        }

        /* *********** PURCHASE SETTINGS END ***************/

        public enum ActivityCall
        {
            /// <summary>
            /// No member has the value 0, so default(ActivityCall) is not a named call type.
            /// </summary>
            Picklist = 1,
            Delivery = 2,
        }

        /// <summary>
        /// Unlike ActivityCall, this enum has None at 0, so a default value reads as None.
        /// </summary>
        public enum ActivitiesIntentRequest
        {
            None = 0,
            Picklist = 1,
            Purchase = 2,
            DeliveryNewItem = 3,
            DeliveryExistingItem = 4,

        }

        /// <summary>
        /// A fixed en-US culture, so numbers formatted or parsed with it use a period as decimal
        /// separator whatever the device culture. For example, 2.5 formats as "2.5" where a
        /// comma-decimal culture would give "2,5".
        /// </summary>
        public static IFormatProvider LOCALE = new CultureInfo("en-US");

        /// <summary>
        /// Most keys are const. InventoryModes, OrderItemsSort, serverTimeout and OO4ServerVersion
        /// are internal static fields instead, so they can be reassigned at run time.
        /// </summary>
        public static class SharedPrefs
        {
            internal static string InventoryModes = "InventoryModes";
            internal static string OrderItemsSort = "Order Items Sort";

            //**Inventory related****//
            public const string ManInLastProjectCode = "ManualDeliveryIn_LastProject";
            /// <summary>
            /// The ManIn and ManOut groups mirror each other with distinct prefixes and the same
            /// suffixes, so the in and out screens keep separate values.
            /// </summary>
            public const string ManInLastProfitCentreCode = "ManualDeliveryIn_LastProfitCentre";
            public const string ManInLastComment = "ManualDeliveryIn_LastComment";
            public const string ManInRememberProjects = "ManualDeliveryIn_RememberProject";
            public const string ManInRememberProfitCentres = "ManualDeliveryIn_RememberProfitCentre";
            public const string ManInRememberComments = "ManualDeliveryIn_RememberComments";
            //**Inventory related****//
            public const string ManOutLastProjectCode = "ManualDeliveryOut_LastProject";
            public const string ManOutLastProfitCentreCode = "ManualDeliveryOut_LastProfitCentre";
            public const string ManOutLastComment = "ManualDeliveryOut_LastComment";
            public const string ManOutRememberProjects = "ManualDeliveryOut_RememberProject";
            public const string ManOutRememberProfitCentres = "ManualDeliveryOut_RememberProfitCentre";
            public const string ManOutRememberComments = "ManualDeliveryOut_RememberComments";
            //**Offline Inventory***//
            public const string speditor = "speditor";
            public const string searchArticleInfo = "searchArticleInfo";
            //**OrderEntry****//
            public const string OrderEntryLastSearchValueField = "orderentrySearchOrder";
            public const string OrderOnlineOrderMode = "OrderOnlineOrderMode";
            //**Delivery****//
            public const string SortModeDelivery = "SortModeDelivery";
            //**OrderItem****//
            public const string OrderOnlineUseKolliMode = "OrderOnlineUseKolliMode";
            //**Main**//
            public const string OpenDeliveryModule = "OpenDeliveryModule";//DONT USE THIS
            public const string purchaseSearch = "purchaseSearch";
            public const string AccessKey = "AccessKey";
            public const string GalbemexServiceHost = "Galbemex Service Host";
            /// <summary>
            /// The server settings screen reads this key as an int with default 0 and writes 0
            /// whenever the timeout checkbox is checked or the field text does not parse.
            /// </summary>
            internal static String serverTimeout = "serverTimeout";
            //**Picklist****//
            public const string searchArticleLogistik = "searchArticleLogistik";
            public const string picklistSortMode = "picklistSortMode";
            public const string searchOrderField = "searchOrderField";
            public const string orderEntrySortArticles = "orderEntrySortArticles";
            public const string PicklistSettingsWriteMode = "PicklistSettingsWriteMode";
            
            //**OrderEntry**//
            public const string orderentrySearchCustomer = "orderentrySearchCustomer";
            //**Purchase***
            public const string searchSuppliers = "searchSuppliers";

            public const string searcharticleStockPlace = "searcharticleStockPlace";


            public const string PrintWithServersPrinter = "PrintWithServersPrinter";

            /*****OO4ServerVersion *****/
            internal static String OO4ServerVersion = "OO4ServerVersion";

        }
    }

}
