/*
 * Sets up the Android application. On creation it reads shared preferences and copies the order
 * mode, kolli mode, picklist write mode and two delivery-module flags onto Globals.Instance. It
 * also holds OOApplicationData, a lazily created singleton for in-memory order-entry, order-pick,
 * delivery-way, server and company data. ResetApplicationData drops that singleton and reads the
 * preferences again. Stored strings become enums through Enum.TryParse, so an unreadable value
 * leaves the matching global unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Content.Res;
using Android.Runtime;
using Logistik.Models.OrderEntry;

namespace Logistik
{
    /// <summary>
    /// The Application attribute makes Xamarin.Android register this class in the generated
    /// manifest, so Android creates it once per process.
    /// </summary>
    [Application]
    public class OOApplication : Application
    {
        /// <summary>
        /// Xamarin.Android needs this (IntPtr, JniHandleOwnership) constructor to build the managed
        /// peer when the Java side creates the application object.
        /// </summary>
        public OOApplication(IntPtr javaRef, JniHandleOwnership jni) : base(javaRef, jni)
        { }

        /// <summary>
        /// base.OnCreate runs first so the Android application is fully set up before preferences
        /// are read through this context.
        /// </summary>
        public override void OnCreate()
        {
            base.OnCreate();
            InitApplicationData();
        }

        /// <summary>
        /// Drops the cached OOApplicationData so the next Instance access builds an empty one, then
        /// reloads the preference-driven globals. Objects already fetched from the old instance are
        /// not cleared.
        /// </summary>
        public void ResetApplicationData()
        {
            OOApplicationData.Dispose();
            InitApplicationData();
        }

        /// <summary>
        /// Each string default is the enum name produced by ToString, so a missing key always
        /// parses back to a handled member. This method only writes Globals and never touches
        /// OOApplicationData.
        /// </summary>
        protected void InitApplicationData()
        {
            var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this);

            SetGlobalsFromPrefsOrderMode(prefs.GetString("OrderOnlineOrderMode", Defs.OrderOnlineOrderMode.SimpleMode.ToString()));
            SetGlobalFromPrefsKolliMode(prefs.GetString("OrderOnlineUseKolliMode", Defs.OrderOnlineUseKolliMode.None.ToString()));
            SetPicklistSettingsFromPrefs(prefs.GetString("PicklistSettingsWriteMode", Defs.PickListSettingsWritMode.WriteToOrderRows.ToString()));

            Globals.Instance.OpenDeliveryModule = prefs.GetBoolean("OpenDeliveryModule", false);
            Globals.Instance.PrintWithServersPrinter_DeliveryModule = prefs.GetBoolean("PrintWithServersPrinter", false);
        }



        /// <summary>
        /// Batches two key removals in one editor and saves them with Commit, which writes
        /// synchronously before returning.
        /// </summary>
        private static void DeleteSettingsFromPreferences(Android.Content.ISharedPreferences prefs)
        {
            Android.Content.ISharedPreferencesEditor edit = prefs.Edit();

            edit.Remove(Defs.PREF_GALBEMEX_SERVICE_HOST_004);
            edit.Remove("OO4ServerVersion");
            edit.Commit();
        }

        /// <summary>
        /// Enum.TryParse is case-sensitive here and also accepts numeric strings. A failed parse
        /// skips the switch, and a parsed value outside the four cases hits default, so in both
        /// cases CreateKolliMode keeps its previous value.
        /// </summary>
        private static void SetGlobalFromPrefsKolliMode(string v)
        {
            Defs.OrderOnlineUseKolliMode mode;
            if (Enum.TryParse(v, out mode))
            {
                switch (mode)
                {
                    case Defs.OrderOnlineUseKolliMode.None:
                        Globals.Instance.CreateKolliMode = Defs.OrderOnlineUseKolliMode.None;
                        break;
                    case Defs.OrderOnlineUseKolliMode.UseManually:
                        Globals.Instance.CreateKolliMode = Defs.OrderOnlineUseKolliMode.UseManually;
                        break;
                    case Defs.OrderOnlineUseKolliMode.UseManuallyCreateOne:
                        Globals.Instance.CreateKolliMode = Defs.OrderOnlineUseKolliMode.UseManuallyCreateOne;
                        break;
                    case Defs.OrderOnlineUseKolliMode.CreateAutomatically:
                        Globals.Instance.CreateKolliMode = Defs.OrderOnlineUseKolliMode.CreateAutomatically;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Same scheme as the kolli setter. "GroupedMode" is stored as is, while "grouped" fails to
        /// parse and leaves OrderOnline_OrderMode unchanged.
        /// </summary>
        private static void SetGlobalsFromPrefsOrderMode(string v)
        {
            Defs.OrderOnlineOrderMode mode;
            if (Enum.TryParse(v, out mode))
            {
                switch (mode)
                {
                    case Defs.OrderOnlineOrderMode.GroupedMode:
                        Globals.Instance.OrderOnline_OrderMode = Defs.OrderOnlineOrderMode.GroupedMode;
                        break;
                    case Defs.OrderOnlineOrderMode.SimpleMode:
                        Globals.Instance.OrderOnline_OrderMode = Defs.OrderOnlineOrderMode.SimpleMode;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// The value stored here is what ScannerBuffer.ValidateBufferData later reads to decide
        /// which fields must be filled.
        /// </summary>
        private static void SetPicklistSettingsFromPrefs(string v)
        {
            Defs.PickListSettingsWritMode mode;
            if (Enum.TryParse(v, out mode))
            {
                switch (mode)
                {
                    case Defs.PickListSettingsWritMode.WriteToOrderRows:
                        Globals.Instance.PicklistSettingsWriteOrderRowMode = Defs.PickListSettingsWritMode.WriteToOrderRows;
                        break;
                    case Defs.PickListSettingsWritMode.WriteToKolliRows:
                        Globals.Instance.PicklistSettingsWriteOrderRowMode = Defs.PickListSettingsWritMode.WriteToKolliRows;
                        break;
                    default:
                        break;
                }
            }
        }


        /// <summary>
        /// Instance counterpart of DeleteSettingsFromPreferences that removes a single host key and
        /// commits it synchronously.
        /// </summary>
        internal void DeleteSettingsFromPreferencesLogistik(Android.Content.ISharedPreferences prefs)
        {
            Android.Content.ISharedPreferencesEditor edit = prefs.Edit();
            edit.Remove("Galbemex Service Host");
            edit.Commit();
        }

        /// <summary>
        /// Process-wide in-memory store reached through Instance. Nothing here persists it, so its
        /// contents last only until Dispose or the process ends.
        /// </summary>
        public class OOApplicationData
        {
            private static OOApplicationData instance;

            private SettingsModel settingsoo4;

            /// <summary>
            /// Creates every member object except LogistikServer, so a fresh instance can be read
            /// without null checks on the others.
            /// </summary>
            public OOApplicationData()
            {
                OrderData = new OrderEntryData();
                OrderPickData = new OrderPickData();
                OOWayOfDelivery = new List<RegisterWayOfDelivery>();
                LoadedGalbemexOrderData = new OrderEntryData();
                SettingsOO4 = new SettingsModel();
                OO4Server = new Models.SettingsServerModel();
                CompanyInfo = new OO4Service.GetCompanyInfoResponse();
            }

            /// <summary>
            /// Creates the instance on first access, and again on the first access after each
            /// Dispose.
            /// </summary>
            public static OOApplicationData Instance
            {
                get
                {
                    if (instance == null)
                    {
                        instance = new OOApplicationData();
                    }

                    return instance;
                }
            }



            public OO4Service.GetCompanyInfoResponse CompanyInfo { get; set; }

            public OrderEntryData LoadedGalbemexOrderData { get; set; }




            /// <summary>
            /// The constructor does not create this one, so it stays null until assigned.
            /// </summary>
            public Models.SettingsServerModel LogistikServer { get; set; }

            public Models.SettingsServerModel OO4Server { get; set; }

            public SettingsModel SettingsOO4
            {
                get { return settingsoo4; }
                set { settingsoo4 = value; }
            }

            public List<RegisterWayOfDelivery> OOWayOfDelivery { get; set; }

            public OrderEntryData OrderData { get; set; }

            //INFO: OrderPick
            public OrderPickData OrderPickData { get; set; }


            /// <summary>
            /// Only clears the static reference and releases nothing. Code still holding the old
            /// object keeps its data.
            /// </summary>
            public static void Dispose()
            {
                instance = null;
            }

            /// <summary>
            /// The constructor creates articleSearchResult so it is non-null on a new instance.
            /// ActiveOrderId stays null until set.
            /// </summary>
            public class OrderEntryData
            {
                public OrderEntryData()
                {
                    articleSearchResult = new SearcharticleResult();
                }

                public int? ActiveOrderId { get; set; }

                // SearchArticle
                public SearcharticleResult articleSearchResult { get; set; }

                public Models.OrderEntry.View.Customer CurrentOOCustomer { get; set; }

                public bool UpdateCustomerWithOrderSave { get; set; }
            }

            public class OrderMatchContainer
            {
                public Activities.OrderEntry.ModalView.DataMatches dataMatches { get; set; }
            }

            public class RegisterWayOfDelivery
            {
                public string Code { get; set; }

                public string DisplayText { get; set; }

                public string Name { get; set; }
            }

            public class SearcharticleResult
            {
                public Order.OrderLine OrderLine { get; set; }

                public int? OrderLineId { get; set; }
            }
        }

        public class OrderPickData
        {
            public OrderPickData()
            {
                AutoUpdateOrderList = true;
            }

            public bool AutoUpdateOrderList { get; set; }
        }
    }
}
