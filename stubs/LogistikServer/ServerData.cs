// Part of the services stand-in (stubs/LogistikServer): the data the services work on, seeded from seed.json and public for tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using LogistikService;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LogistikServer
{
    public sealed class ServerData
    {
        public string AccessKey = "demo", ServerVersion = "1.0.0.0";
        /// <summary>The price list and currency of the articles' prices.</summary>
        public string PriceList, Currency;
        public List<User> Users = new();
        public List<Article> Articles = new();
        public List<OO4Service.GetRegisterResponseItem> ArticleGroups = new();
        public List<OO4Service.GetCustomerResponse> Customers = new();
        public List<SearchSupplierResponseItem> Suppliers = new();
        public List<Order> Orders = new();
        public List<Booking> Bookings = new();
        public List<DeliveryNote> DeliveryNotes = new();
        public List<GetDispatchersResponseItem> Dispatchers = new();
        public List<GetWaysOfDeliveryResponseItem> WaysOfDelivery = new();
        public List<GetPackageTypesResponseItem> PackageTypes = new();
        public List<GetProjectsResponseItem> Projects = new();
        public List<GetProfitCentresResponseItem> ProfitCentres = new();
        public List<string> Printers = new();
        public List<PrintService.Template> Templates = new();
        public GetSettingsResponse Settings = new();
        public OO4Service.GetSettingsResponse OO4Settings = new();
        public UpdateInfo Update = new();
        public Dictionary<int, List<OO4Service.FavoritesItem>> Favorites = new();
        /// <summary>Every stock change (picking, delivery, delivery in/out, inventory, delivery note), newest last.</summary>
        public List<StockMove> Moves = new();
        /// <summary>Every print or e-mail the services were asked for, newest last.</summary>
        public List<PrintJob> Printed = new();

        public static ServerData Load(string seedFile)
        {
            var d = JsonConvert.DeserializeObject<ServerData>(File.ReadAllText(seedFile));
            foreach (var f in d.Update.Files.Where(f => f.Bytes == null))
                f.Bytes = File.ReadAllBytes(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(seedFile)), f.Path));
            return d;
        }
    }

    public sealed class User { public int Id; public string Username, Password, Email, Salesman, Ourref; }

    public sealed class Article
    {
        public string ArticleNo, Name, Name2, Barcode, Unit, StockPlace, Remark1, Remark2, MainSupplierNo, SupplierArticleNo, Group;
        public bool IsStockGoods = true;
        public double Stock, Price, PurchasePrice, Cargo, Weight, Volume, QuantityInventoried;
        public DateTime? InventoryDate;
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum OrderStatus { Open, Picking, Picked, Delivered }

    public sealed class Order
    {
        public long OrderNo;
        public string CustomerNo, CustomerName, YourReference, OurReference, YourOrderNo, Dispatcher, WayOfDelivery, Email, Info;
        public DateTime OrderDate;
        public DateTime? DeliveryDate;
        public OrderStatus Status;
        /// <summary>UserId of the device that holds the order while it is being picked.</summary>
        public int? PickedBy;
        public bool NotDone, Cancelled;
        public int Rating;
        public GenericAddress InvoiceAddress = new(), DeliveryAddress = new();
        public string[] Header = new string[0], Footer = new string[0];
        public List<OrderRow> Rows = new();
        public List<ReportPicklistRequestKolliItem> Packages = new();
        public byte[] Signature;
        public double Total => Rows.Sum(r => r.Total);
    }

    public sealed class OrderRow
    {
        public int RowNo, ConnectedRowNo, PackageMode, DiscountType = 3;   // DiscountType: 0 percent, 1 amount, 3 none
        public bool IsTextRow;
        public string ArticleNo, Text, TextLines, Unit, BatchNo, SerialNo;
        public double QuantityOrdered, QuantityDelivered, Price, Discount;
        public DateTime? BestBefore;
        public double Total => DiscountType == 0 ? QuantityOrdered * Price * (1 - Discount / 100) : QuantityOrdered * Price - (DiscountType == 1 ? Discount : 0);
    }

    public sealed class Booking
    {
        public long BookingNo;
        public string SupplierNo, SupplierOrderNo, OurReference, YourReference;
        public DateTime BookingDate, DeliveryDate;
        public GenericAddress DeliveryAddress = new();
        public List<BookingRow> Rows = new();
    }

    public sealed class BookingRow
    {
        public int RowNo;
        public bool IsTextRow;
        public string ArticleNo, Text, Unit;
        public double QuantityOrdered, QuantityExpected;
        public DateTime DeliveryDate;
    }

    public sealed class DeliveryNote : CreateDeliveryNoteRequest { public long DocumentNo { get; set; } }

    public sealed class StockMove { public string Kind, ArticleNo, Reference, Comment, Account, Project, ProfitCentre; public double Quantity; public DateTime Date; }

    public sealed class PrintJob { public string Kind, Reference, Template, Printer, MailTo, Bcc; public int Copies; public bool Printed, Emailed; }

    public sealed class UpdateInfo { public string Application = "androidclient", Version = "1.0.0.0"; public List<UpdateFile> Files = new(); }

    public sealed class UpdateFile
    {
        public string Filename, Description, Path;
        public byte[] Bytes;
        public string Md5 => BitConverter.ToString(MD5.HashData(Bytes)).Replace("-", "").ToLowerInvariant();
    }
}
