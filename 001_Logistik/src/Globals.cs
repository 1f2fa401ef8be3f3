/*
 * Holds one shared instance of state that the Logistik screens and controllers read and write: the
 * settings controller, the order-entry lines, the delivery order, the picklist line, the scanner
 * buffer, the kolli lists and several module mode flags. Code reaches it through Globals.Instance,
 * which creates the object on first use. Most reference-typed properties create an empty default
 * on their first read, so callers get an object rather than null. Assigning null to one of these
 * makes the next read build a fresh default. The other properties have no such default and stay
 * null until something assigns them.
 */
using System.Collections.Generic;
using Android.Support.V4.App;
using Logistik.Models;
using Logistik.Controllers;
using static Logistik.Models.OrderEntry.View.Order;
using SE.DPAB.ScannerLib;


namespace Logistik
{


    public class Globals
    {
        /// <summary>
        /// Only the Instance getter assigns this private static field, on its first read, so every
        /// later read returns that same object.
        /// </summary>
        static Globals instance;

        public static Globals Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Globals();
                }
                return instance;
            }
        }

        private SettingsController settings;
        /// <summary>
        /// Reading this creates a new SettingsController if none is stored. The setter lets callers
        /// swap in another controller, and that one is then shared by all later readers.
        /// </summary>
        public SettingsController ServerGeneralSettings
        {
            get
            {
                if (settings == null)
                {
                    settings = new SettingsController();
                }
                return settings;
            }
            set
            {
                settings = value;
            }
        }
        
        /// <summary>
        /// A plain flag that starts false. Nothing in this class sets or clears it.
        /// </summary>
        public bool IsDataChanged { get; set; }

        Models.OrderEntry.View.Order.OrderLine currentOrder_OOrderEntry;
        public Models.OrderEntry.View.Order.OrderLine CurrentOrder_OOrderEntry
        {
            get
            {
                if (currentOrder_OOrderEntry == null)
                {
                    currentOrder_OOrderEntry = new Models.OrderEntry.View.Order.OrderLine();
                }
                return currentOrder_OOrderEntry;
            }
            set
            {
                currentOrder_OOrderEntry = value;
            }
        }

        private List<Models.OrderEntry.View.Order.OrderLine> currentOrderLines_OOrderEntry;
        /// <summary>
        /// The getter returns the stored list itself, not a copy, so items added through one caller
        /// are seen by every other caller until the setter replaces the list.
        /// </summary>
        public List<Models.OrderEntry.View.Order.OrderLine> CurrentOrderLines_OOrderEntry
        {
            get
            {
                if (currentOrderLines_OOrderEntry == null)
                {
                    currentOrderLines_OOrderEntry = new List<Models.OrderEntry.View.Order.OrderLine>();
                }
                return currentOrderLines_OOrderEntry;
            }
            set
            {
                currentOrderLines_OOrderEntry = value;
            }
        }

        /// <summary>
        /// This private auto-property is only the backing store for TotalArticle_Grouped_Preorder,
        /// which fills it with an empty list on first read.
        /// </summary>
        private List<Models.OrderEntry.View.Order.OrderLine> total { get; set; }
        public List<Models.OrderEntry.View.Order.OrderLine> TotalArticle_Grouped_Preorder
        {
            get
            {
                if (total == null)
                {
                    total = new List<Models.OrderEntry.View.Order.OrderLine>();
                }
                return total;
            }
            set
            {
                total = value;
            }
        }

        OrderEntryController.OrderFavoritesTemplate currentOrderTemplate;
        /// <summary>
        /// NONE counts as unset: a read that finds NONE stores DefaultTemplate and returns it.
        /// Assigning NONE therefore makes the next read return DefaultTemplate.
        /// </summary>
        public OrderEntryController.OrderFavoritesTemplate CurrentOrderTemplate
        {
            get
            {
                if (currentOrderTemplate == OrderEntryController.OrderFavoritesTemplate.NONE)
                {
                    currentOrderTemplate = OrderEntryController.OrderFavoritesTemplate.DefaultTemplate;
                }
                return currentOrderTemplate;
            }
            set
            {
                currentOrderTemplate = value;
            }
        }

        OrderEntryController.ScreenOrientation screenOrientation;
        /// <summary>
        /// Unlike CurrentOrderTemplate, no default is swapped in. Until it is assigned, it returns
        /// the enum's default value.
        /// </summary>
        public OrderEntryController.ScreenOrientation ScreenOrientation
        {
            get
            {
                return screenOrientation;
            }
            set
            {
                screenOrientation = value;
            }
        }

        OrderModel orderDeliver;
        /// <summary>
        /// Lazily created like the other models. Replacing it through the setter drops the earlier
        /// OrderModel for every caller.
        /// </summary>
        public OrderModel OrderToDeliverSaved
        {
            get
            {
                if (orderDeliver == null)
                {
                    orderDeliver = new OrderModel();
                }
                return orderDeliver;
            }
            set
            {
                orderDeliver = value;
            }
        }

        TLogOrder orderToDeliveryOriginal;
        public TLogOrder OrderToDeliveryOriginal
        {
            get
            {
                if (orderToDeliveryOriginal == null)
                {
                    orderToDeliveryOriginal = new TLogOrder();
                }
                return orderToDeliveryOriginal;
            }
            set
            {
                orderToDeliveryOriginal = value;
            }
        }

        OrderLineModel currentOrderLine;
        /// <summary>
        /// First read stores and returns a new, empty OrderLineModel.
        /// </summary>
        public OrderLineModel Current_Picklist_OrderLine_Logistik
        {
            get
            {
                if (currentOrderLine == null)
                {
                    currentOrderLine = new OrderLineModel();
                }
                return currentOrderLine;
            }
            set
            {
                currentOrderLine = value;
            }
        }

        /// <summary>
        /// No lazy default here: both the order head and the row list are null until something
        /// assigns them.
        /// </summary>
        public OO4Service.OrderHead orderHeadInstance { get; set; }

        public List<OO4Service.OrderRow> orderRowsInstance { get; set; }

        ScannerBuffer scannerBuffer;
        /// <summary>
        /// On first read the buffer is built through ScannerBuffer.newInstance with BCType.NONE and
        /// the Logistik application name.
        /// </summary>
        public ScannerBuffer Current_ScannerBuffer
        {
            get
            {
                if (scannerBuffer == null)
                {
                    scannerBuffer = ScannerBuffer.newInstance(BCType.NONE, Defs.ApplicationName.Logistik);
                }
                return scannerBuffer;
            }
            set
            {
                scannerBuffer = value;
            }
        }

        public string CurrentOriginalBarcode { get; set; }

        /// <summary>
        /// The internal setter means only code in this assembly can assign the dictionary. It is
        /// null until then.
        /// </summary>
        public Dictionary<int, Fragment> CurrentFragmetsDictionary { get; internal set; }

        /// <summary>
        /// Through the using static directive, OrderLine here resolves to
        /// Models.OrderEntry.View.Order.OrderLine, the same type the fully qualified properties
        /// above use.
        /// </summary>
        public List<OrderLine> PreviewArticlesForKolli { get; internal set; }


        public List<OrderLine> ListOfArticlesPerKOlli { get; set; }

        /// <summary>
        /// Kolli and KolliRowsPreview have no lazy default, so they are null until assigned.
        /// </summary>
        public List<KolliModel> Kolli { get; set; }
        public List<KolliRowModel> KolliRowsPreview { get; set; }

        /// <summary>
        /// Keep the order status while loading the order
        /// </summary>
        public Defs.OrderOnlineLoadOrderStatus OrderOnline_LoadOrderStatus { get; set; }


        /// <summary>
        /// Keep the order module mode whetere its online or offline
        /// </summary>
        public Defs.OrderOnlineOrderMode OrderOnline_OrderMode { get; set; }

        /// <summary>
        /// Kolli setting for Create Kolli Mode
        /// </summary>
        public Defs.OrderOnlineUseKolliMode CreateKolliMode { get; set; }

        /// <summary>
        /// Setting for the write mode in the logistik picklist module
        /// </summary>
        public Defs.PickListSettingsWritMode PicklistSettingsWriteOrderRowMode { get; internal set; }

        /// <summary>
        /// Which version is used to scan barcode from RS30 device ( V1 or V2)
        /// </summary>
        public Defs.RS30BarcodeReader RS30BarcodeReaderVersion { get; set; }

        /// <summary>
        /// Both delivery-module flags start false, and nothing in this class sets them.
        /// </summary>
        public bool OpenDeliveryModule { get; set; }

        public bool PrintWithServersPrinter_DeliveryModule { get; set; }

    }
}
