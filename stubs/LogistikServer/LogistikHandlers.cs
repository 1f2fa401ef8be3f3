// Part of the services stand-in (stubs/LogistikServer): the Logistik service's methods, working on ServerData.
using System;
using System.Collections.Generic;
using System.Linq;
using LogistikService;
using Newtonsoft.Json.Linq;

namespace LogistikServer
{
    public sealed partial class Server
    {
        void RegisterLogistik()
        {
            const string L = "Logistik";
            On<GetLicenseFeaturesRequest, GetLicenseFeaturesResponse>(L, "GetLicenseFeatures", r => new GetLicenseFeaturesResponse()); // licence check: every feature 0, always
            On<GetSettingsRequest, GetSettingsResponse>(L, "GetSettings", r => Data.Settings);
            On<GetDispatchersRequest, GetDispatchersResponse>(L, "GetDispatchers", r => new GetDispatchersResponse { Items = Data.Dispatchers.ToArray() });
            On<GetWaysOfDeliveryRequest, GetWaysOfDeliveryResponse>(L, "GetWaysOfDelivery", r => new GetWaysOfDeliveryResponse { Items = Data.WaysOfDelivery.ToArray() });
            On<GetPackageTypesRequest, GetPackageTypesResponse>(L, "GetPackageTypes", r => new GetPackageTypesResponse { Items = Data.PackageTypes.ToArray() });
            On<GetProjectsRequest, GetProjectsResponse>(L, "GetProjects", r => new GetProjectsResponse { Items = Data.Projects.ToArray() });
            On<GetProfitCentresRequest, GetProfitCentresResponse>(L, "GetProfitCentres", r => new GetProfitCentresResponse { Items = Data.ProfitCentres.ToArray() });
            On<SearchArticleRequest, SearchArticleResponse>(L, "SearchArticle", SearchArticle);
            On<GetOfflineArticlesRequest, GetOfflineArticlesResponse>(L, "GetOfflineArticles", r => new GetOfflineArticlesResponse
            {
                Items = Data.Articles.Where(a => a.IsStockGoods && string.CompareOrdinal(a.ArticleNo, r.StartFromArticle ?? "") > 0).OrderBy(a => a.ArticleNo, StringComparer.Ordinal)
                    .Take(r.Quantity > 0 ? r.Quantity : int.MaxValue).Select(a => new GetOfflineArticlesResponseItem { ArticleNo = a.ArticleNo, Name1 = a.Name, Barcode = a.Barcode, UnitCode = a.Unit }).ToArray()
            });
            On<SetArticleBarcodeRequest, SetArticleBarcodeResponse>(L, "SetArticleBarcode", r => { SetBarcode(Art(r.ArticleNo), r.Barcode); return new SetArticleBarcodeResponse(); });
            On<SetArticleStockplaceRequest, SetArticleStockplaceResponse>(L, "SetArticleStockplace", r =>
            {
                var a = Art(r.ArticleNo);
                if (!string.IsNullOrWhiteSpace(r.Barcode)) SetBarcode(a, r.Barcode);
                a.StockPlace = (r.Stockplace ?? "").Trim();
                return new SetArticleStockplaceResponse();
            });
            On<InventoryArticleRequest, InventoryArticleResponse>(L, "InventoryArticle", r =>
            {
                var a = Art(r.ArticleNo);
                if (!a.IsStockGoods) throw new Fault("Artikel " + a.ArticleNo + " är inte en lagervara");
                Move("Inventering", a, r.Quantity - a.Stock, "Inventering");
                a.QuantityInventoried = r.Quantity;
                a.InventoryDate = DateTime.Now;
                return new InventoryArticleResponse { Success = true };
            });
            On<CreateManualDeliveryInRequest, CreateManualDeliveryInResponse>(L, "CreateManualDeliveryIn", r => { ManualDelivery("Inleverans", 1, r); return new CreateManualDeliveryInResponse(); });
            On<CreateManualDeliveryOutRequest, CreateManualDeliveryOutResponse>(L, "CreateManualDeliveryOut", r => { ManualDelivery("Utleverans", -1, r); return new CreateManualDeliveryOutResponse(); });
            On<SearchSupplierRequest, SearchSupplierResponse>(L, "SearchSupplier", r => new SearchSupplierResponse
            {
                Items = Data.Suppliers.Where(s => r.SearchField == 1 ? Has(s.SupplierName, r.SearchValue) : Starts(s.SupplierNo, r.SearchValue)).ToArray()
            });
            On<GetBookingsRequest, GetBookingsResponse>(L, "GetBookings", r => new GetBookingsResponse
            {
                Items = Data.Bookings.Where(b => b.Rows.Any(x => !x.IsTextRow && x.QuantityExpected > 0) && r.SearchField switch
                {
                    1 => Starts(b.SupplierNo, r.SearchValue),
                    2 => Has(Supplier(b.SupplierNo)?.SupplierName, r.SearchValue),
                    3 => Has(b.SupplierOrderNo, r.SearchValue),
                    _ => Has(b.BookingNo.ToString(), r.SearchValue),
                }).Select(b => new GetBookingsResponseItem { BookingNo = b.BookingNo, SupplierNo = b.SupplierNo, SupplierName = Supplier(b.SupplierNo)?.SupplierName, BookingDate = b.BookingDate }).ToArray()
            });
            On<GetSingleBookingRequest, GetSingleBookingResponse>(L, "GetSingleBooking", GetSingleBooking);
            On<CreateBookingRequest, CreateBookingResponse>(L, "CreateBooking", CreateBooking);
            On<DeliveryNote, CreateDeliveryNoteResponse>(L, "CreateDeliveryNote", CreateDeliveryNote);
            On<GetOrdersForPickRequest, GetOrdersForPickResponse>(L, "GetOrdersForPick", r => new GetOrdersForPickResponse
            {
                Items = Data.Orders.Where(o => o.Status <= OrderStatus.Picking && OrderMatch(o, r.SearchField, r.SearchValue)).Select(o => new GetOrdersForPickResponseItem
                {
                    OrderNo = (int)o.OrderNo, CustomerNo = o.CustomerNo, CustomerName = o.CustomerName, Dispatcher = o.Dispatcher, WayOfDeliveryCode = o.WayOfDelivery,
                    ContractNo = o.Info, TotalAmount = o.Total, DeliveryDate = o.DeliveryDate
                }).ToArray()
            });
            On<GetSinglePicklistRequest, GetSinglePicklistResponse>(L, "GetSinglePicklist", GetSinglePicklist);
            On<CancelPicklistOrderRequest, CancelPicklistOrderResponse>(L, "CancelPicklistOrder", r =>
            {
                var o = OrderOf(r.OrderNo);
                if (o.Status == OrderStatus.Picking) { o.Status = OrderStatus.Open; o.PickedBy = null; }
                return new CancelPicklistOrderResponse();
            });
            On<SetDispatcherForOrderRequest, SetDispatcherForOrderResponse>(L, "SetDispatcherForOrder", r =>
            {
                var o = OrderOf(r.OrderNo);
                if (!string.IsNullOrEmpty(r.Dispatcher) && !Data.Dispatchers.Any(d => d.Code == r.Dispatcher)) throw new Fault("Okänd speditör " + r.Dispatcher);
                o.Dispatcher = r.Dispatcher;
                return new SetDispatcherForOrderResponse();
            });
            On<SetOrderWayOfDeliveryRequest, SetOrderWayOfDeliveryResponse>(L, "SetOrderWayOfDelivery", r =>
            {
                var o = OrderOf(r.OrderNo);
                if (!string.IsNullOrEmpty(r.WayOfDelivery) && !Data.WaysOfDelivery.Any(d => d.Code == r.WayOfDelivery)) throw new Fault("Okänt leveranssätt " + r.WayOfDelivery);
                o.WayOfDelivery = r.WayOfDelivery;
                return new SetOrderWayOfDeliveryResponse();
            });
            On<ReportPicklistRequest, ReportPicklistResponse>(L, "ReportPicklist", ReportPicklist);
            On<GetOrdersForDeliveryRequest, GetOrdersForDeliveryResponse>(L, "GetOrdersForDelivery", r => new GetOrdersForDeliveryResponse
            {
                Items = Data.Orders.Where(o => o.Status == OrderStatus.Picked && OrderMatch(o, r.SearchField, r.SearchValue)).Select(o => new GetOrdersForDeliveryResponseItem
                {
                    OrderNo = o.OrderNo, CustomerNo = o.CustomerNo, CustomerName = o.CustomerName, Dispatcher = o.Dispatcher, WayOfDeliveryCode = o.WayOfDelivery, Info1 = o.Info, DeliveryDate = o.DeliveryDate
                }).ToArray()
            });
            On<GetDeliveryOrderRequest, GetDeliveryOrderResponse>(L, "GetDeliveryOrder", r =>
            {
                var o = OrderOf(r.OrderNo);
                return new GetDeliveryOrderResponse
                {
                    OrderNo = o.OrderNo, CustomerNo = o.CustomerNo, Name = o.CustomerName, YourRef = o.YourReference, Dispatcher = o.Dispatcher, WayOfDelivery = o.WayOfDelivery,
                    SuggestedEmail = o.Email ?? Cust(o.CustomerNo, false)?.EmailAddress, TotalAmount = o.Total, DeliveryDate = o.DeliveryDate, Header = o.Header, Footer = o.Footer,
                    Items = o.Rows.Select(x => { var a = Art(x.ArticleNo, false) ?? new Article(); return new GetDeliveryOrderResponseItem
                    {
                        RowNo = x.RowNo, RowType = x.IsTextRow ? 1 : 0, StructureArticleMode = x.PackageMode, ArticleNo = x.ArticleNo, Text = x.Text, ConnectedTextLines = x.TextLines,
                        Barcode = a.Barcode, StockPlace = a.StockPlace, Unit = x.Unit, Remark1 = a.Remark1, Remark2 = a.Remark2,
                        QuantityOrdered = x.QuantityOrdered, QuantityDelivered = x.QuantityDelivered, Weight = a.Weight, Volume = a.Volume
                    }; }).ToArray()
                };
            });
            On<ReportBackDeliveryRequest, ReportBackDeliveryResponse>(L, "ReportBackDelivery", r =>
            {
                var o = OrderOf(r.OrderNo);
                if (o.Status == OrderStatus.Delivered) throw new Fault("Order " + o.OrderNo + " är redan levererad");
                var items = (r.Items ?? new ReportBackDeliveryRequestItem[0]).Where(i => !string.IsNullOrEmpty(i.ArticleNo)).ToList();
                items.ForEach(i => Art(i.ArticleNo));
                foreach (var i in items)
                    SetDelivered(o, o.Rows.FirstOrDefault(x => i.RowNo > 0 && x.RowNo == i.RowNo && x.ArticleNo == i.ArticleNo) ?? NewRow(o, i.ArticleNo, i.QuantityOrdered, 0), i.QuantityDelivered, "Leverans");
                o.Status = OrderStatus.Delivered;
                return new ReportBackDeliveryResponse { Success = true };
            });
            On<StoreSignatureRequest, StoreSignatureResponse>(L, "StoreSignature", r =>
            {
                var o = OrderOf(r.DocumentNo);
                try { o.Signature = Convert.FromBase64String(r.B64Data ?? ""); } catch (FormatException) { throw new Fault("Signaturen är inte giltig Base64"); }
                if (o.Signature.Length == 0) throw new Fault("Signaturen är tom");
                return new StoreSignatureResponse();
            });
        }

        Article Art(string no, bool required = true) =>
            Data.Articles.FirstOrDefault(a => Eq(a.ArticleNo, no)) ?? (required ? throw new Fault("Hittade inte artikeln " + no) : null);

        Order OrderOf(long no) => Data.Orders.FirstOrDefault(o => o.OrderNo == no) ?? throw new Fault("Order " + no + " finns inte");

        SearchSupplierResponseItem Supplier(string no) => Data.Suppliers.FirstOrDefault(s => Eq(s.SupplierNo, no));

        /// <summary>Stock that is not promised to open orders (ordered but not yet picked).</summary>
        double Disposable(Article a) => a.Stock - Data.Orders.Where(o => o.Status <= OrderStatus.Picking).SelectMany(o => o.Rows)
            .Where(x => x.ArticleNo == a.ArticleNo).Sum(x => Math.Max(0, x.QuantityOrdered - x.QuantityDelivered));

        /// <summary>Quantity still expected on purchase orders.</summary>
        double Incoming(Article a) => Data.Bookings.SelectMany(b => b.Rows).Where(x => x.ArticleNo == a.ArticleNo).Sum(x => x.QuantityExpected);

        void Move(string kind, Article a, double qty, string reference, StockMove m = null)
        {
            a.Stock += qty;
            m ??= new StockMove();
            m.Kind = kind; m.ArticleNo = a.ArticleNo; m.Quantity = qty; m.Reference = reference;
            if (m.Date == default) m.Date = DateTime.Now;
            Data.Moves.Add(m);
        }

        void SetBarcode(Article a, string barcode)
        {
            barcode = (barcode ?? "").Trim();
            var other = Data.Articles.FirstOrDefault(x => x != a && barcode != "" && SameBarcode(x.Barcode, barcode));
            if (other != null) throw new Fault("Streckkoden " + barcode + " används redan av artikel " + other.ArticleNo);
            a.Barcode = barcode;
        }

        /// <summary>Manual delivery in (sign 1) or out (-1): the request's quantity, comment, account, project, profit centre and date go into the stock move.</summary>
        void ManualDelivery(string kind, int sign, object request)
        {
            var m = JObject.FromObject(request).ToObject<StockMove>();
            var a = Art(m.ArticleNo);
            if (m.Quantity <= 0) throw new Fault("Inget antal angivet");
            if (!a.IsStockGoods) throw new Fault("Artikel " + a.ArticleNo + " är inte en lagervara");
            if (!string.IsNullOrEmpty(m.Project) && !Data.Projects.Any(p => p.Code == m.Project)) throw new Fault("Okänt projekt " + m.Project);
            if (!string.IsNullOrEmpty(m.ProfitCentre) && !Data.ProfitCentres.Any(p => p.Code == m.ProfitCentre)) throw new Fault("Okänd resultatenhet " + m.ProfitCentre);
            Move(kind, a, sign * m.Quantity, kind, m);
        }

        /// <summary>Field numbers of TSearchOrderForPick (also used for orders to deliver): 0 all, 1 dispatcher, 2 order no, 3 customer no, 4 customer name, 5 part of order no.</summary>
        bool OrderMatch(Order o, int field, string v) => string.IsNullOrWhiteSpace(v) || field switch
        {
            1 => Has(o.Dispatcher, v) || Has(Data.Dispatchers.FirstOrDefault(d => d.Code == o.Dispatcher)?.Name, v),
            2 => o.OrderNo.ToString() == v.Trim(),
            3 => Starts(o.CustomerNo, v),
            4 => Has(o.CustomerName, v),
            5 => Has(o.OrderNo.ToString(), v),
            _ => Has(o.OrderNo.ToString(), v) || Has(o.CustomerNo, v) || Has(o.CustomerName, v) || Has(o.Dispatcher, v),
        };

        SearchArticleResponse SearchArticle(SearchArticleRequest r) => new SearchArticleResponse
        {
            // TLogArtikelsokFalt: 0 number (part), 1 name, 2 and 5 barcode, 3 and 4 exact number
            Items = Data.Articles.Where(a => r.SearchField switch
            {
                1 => Has(a.Name, r.SearchValue) || Has(a.Name2, r.SearchValue),
                2 or 5 => SameBarcode(a.Barcode, r.SearchValue),
                3 or 4 => Eq(a.ArticleNo, r.SearchValue),
                _ => Has(a.ArticleNo, r.SearchValue),
            }).Select(a => new SearchArticleItem
            {
                ArticleNo = a.ArticleNo, ArticleName = a.Name, ArticleName2 = a.Name2, Barcode = a.Barcode, UnitCode = a.Unit, StockPlace = a.StockPlace, Remark1 = a.Remark1, Remark2 = a.Remark2,
                MainSupplierNo = a.MainSupplierNo, IsStockGoods = a.IsStockGoods, QuantityInStock = a.Stock, Disposable = Disposable(a), QuantityInventoried = a.QuantityInventoried,
                InvFlg = a.InventoryDate != null, InvDat = a.InventoryDate ?? default, CalculatedPurchasePrice = a.PurchasePrice, CalculatedCargo = a.Cargo
            }).ToArray()
        };

        GetSinglePicklistResponse GetSinglePicklist(GetSinglePicklistRequest r)
        {
            var o = OrderOf(r.OrderNo);
            if (o.Status == OrderStatus.Picking && o.PickedBy != r.UserId)
                throw new Fault("Order " + o.OrderNo + " picked by " + (Data.Users.FirstOrDefault(u => u.Id == o.PickedBy)?.Username ?? "user " + o.PickedBy));
            if (o.Status > OrderStatus.Picking) throw new Fault("Order " + o.OrderNo + " är redan plockad");
            o.Status = OrderStatus.Picking;
            o.PickedBy = r.UserId;
            var c = Cust(o.CustomerNo, false);
            return new GetSinglePicklistResponse
            {
                OrderNo = o.OrderNo, CustomerNo = o.CustomerNo, CustomerName = o.CustomerName, Email = o.Email ?? c?.EmailAddress, FaxNo = c?.Fax, YourReference = o.YourReference,
                YourOrderNo = o.YourOrderNo, Dispatcher = o.Dispatcher, WayOfDeliveryCode = o.WayOfDelivery, Rating = o.Rating, Total = o.Total, DeliveryDate = o.DeliveryDate,
                InvoiceAddress = o.InvoiceAddress, DeliveryAddress = o.DeliveryAddress, Header = o.Header, Footer = o.Footer,
                Items = o.Rows.Select(x => { var a = Art(x.ArticleNo, false) ?? new Article(); return new GetSinglePicklistResponseItem
                {
                    RowNo = x.RowNo, RowType = x.PackageMode, IsTextRow = x.IsTextRow, ArticleNo = x.ArticleNo, Text = x.Text, ConnectedTextLines = x.TextLines, ConnectedRowNo = x.ConnectedRowNo,
                    Barcode = a.Barcode, StockPlace = a.StockPlace, UnitCode = x.Unit, Remark1 = a.Remark1, Remark2 = a.Remark2,
                    Quantity = x.QuantityOrdered, QuantityOrdered = (decimal)x.QuantityOrdered, QuantityDelivered = (decimal)x.QuantityDelivered, PriceEach = (decimal)x.Price,
                    Discount = (decimal)x.Discount, ArticleWeight = (decimal?)a.Weight, ArticleVolume = (decimal?)a.Volume, DeliveryDate = o.DeliveryDate
                }; }).ToArray()
            };
        }

        /// <summary>Books the picked quantities (Mode 1 edits the row, Mode 0 adds a row, e.g. another batch), lowers stock, keeps the parcels and marks the order picked.</summary>
        ReportPicklistResponse ReportPicklist(ReportPicklistRequest r)
        {
            var o = OrderOf(r.DocumentNo);
            if (o.Status > OrderStatus.Picked) throw new Fault("Order " + o.OrderNo + " är redan levererad");
            if (o.Status == OrderStatus.Picking && o.PickedBy != r.UserId) throw new Fault("Order " + o.OrderNo + " picked by user " + o.PickedBy);
            var items = r.Items ?? new ReportPicklistItem[0];
            foreach (var i in items) Art(i.ArticleNo);
            foreach (var i in items)
            {
                var row = (i.Mode == (int)ReportPicklistRowRequestModes.Edit ? o.Rows.FirstOrDefault(x => x.RowNo == i.RowNo && !x.IsTextRow) : null) ?? NewRow(o, i.ArticleNo, 0, i.RowNo);
                SetDelivered(o, row, i.Quantity, "Plock");
                row.BatchNo = i.BatchNo;
                row.SerialNo = i.SerialNo;
                row.BestBefore = i.BestBefore;
            }
            o.Packages.AddRange(r.KolliData ?? new ReportPicklistRequestKolliItem[0]);
            o.Status = OrderStatus.Picked;
            o.PickedBy = null;
            return new ReportPicklistResponse();
        }

        OrderRow NewRow(Order o, string articleNo, double ordered, int connectedRow)
        {
            var a = Art(articleNo);
            var row = new OrderRow { RowNo = o.Rows.Select(x => x.RowNo).DefaultIfEmpty(0).Max() + 1, ArticleNo = a.ArticleNo, Text = a.Name, Unit = a.Unit, Price = a.Price, QuantityOrdered = ordered, ConnectedRowNo = connectedRow };
            o.Rows.Add(row);
            return row;
        }

        /// <summary>Sets a row's delivered (picked) quantity; stock follows the change.</summary>
        void SetDelivered(Order o, OrderRow row, double qty, string kind)
        {
            var a = Art(row.ArticleNo, false);
            if (a != null && a.IsStockGoods && qty != row.QuantityDelivered) Move(kind, a, row.QuantityDelivered - qty, "Order " + o.OrderNo);
            row.QuantityDelivered = qty;
        }

        GetSingleBookingResponse GetSingleBooking(GetSingleBookingRequest r)
        {
            var b = Data.Bookings.FirstOrDefault(x => x.BookingNo == r.BookingNo) ?? throw new Fault("Beställning " + r.BookingNo + " finns inte");
            var s = Supplier(b.SupplierNo);
            return new GetSingleBookingResponse
            {
                BookingNo = b.BookingNo, BookingDate = b.BookingDate, DeliveryDate = b.DeliveryDate, SupplierNo = b.SupplierNo, SupplierName = s?.SupplierName, SupplierOrderNo = b.SupplierOrderNo,
                OurReference = b.OurReference, YourReference = b.YourReference, InvoiceAddress = s?.Address ?? new GenericAddress(), DeliveryAddress = b.DeliveryAddress,
                Items = b.Rows.Where(x => x.IsTextRow || x.QuantityExpected > 0).Select(x => { var a = Art(x.ArticleNo, false) ?? new Article(); return new GetSingleBookingResponseItem
                {
                    RowNo = x.RowNo, IsTextRow = x.IsTextRow, ArticleNo = x.ArticleNo, Text = x.Text, ArticleName2 = a.Name2, BarCode = a.Barcode,
                    SupplierNo = b.SupplierNo, SupplierArticleNo = a.SupplierArticleNo, UnitCode = x.Unit, QuantityOrdered = x.QuantityOrdered, QuantityExpected = x.QuantityExpected, DeliveryDate = x.DeliveryDate
                }; }).ToArray()
            };
        }

        /// <summary>CreateMode 1 (TCreateBestMode.BySupplier): one purchase order for the supplier; 0: one per article's main supplier.</summary>
        CreateBookingResponse CreateBooking(CreateBookingRequest r)
        {
            var items = (r.Items ?? new CreateBookingRequestItem[0]).Where(i => i.RowType == 1 || !string.IsNullOrEmpty(i.ArticleNo)).ToList();
            if (!items.Any(i => i.RowType != 1)) throw new Fault("Beställningen saknar artiklar");
            foreach (var i in items.Where(i => i.RowType != 1)) if (i.QuantityOrdered <= 0) throw new Fault("Inget antal för artikel " + Art(i.ArticleNo).ArticleNo);
            var groups = items.GroupBy(i => r.CreateMode == 1 || i.RowType == 1 ? r.SupplierNo : Art(i.ArticleNo).MainSupplierNo ?? r.SupplierNo).ToList();
            foreach (var g in groups) if (Supplier(g.Key) == null) throw new Fault("Leverantör " + g.Key + " finns inte");
            var created = new List<CreateBookingResponseItem>();
            foreach (var g in groups)
            {
                var b = new Booking
                {
                    BookingNo = Data.Bookings.Select(x => x.BookingNo).DefaultIfEmpty(7000).Max() + 1, SupplierNo = Supplier(g.Key).SupplierNo, SupplierOrderNo = r.SupplierOrderNo,
                    BookingDate = r.BookingDate == default ? DateTime.Now : r.BookingDate, DeliveryDate = DateTime.Today.AddDays(7), OurReference = r.OurReference, YourReference = r.YourReference,
                    DeliveryAddress = r.DeliveryAddress ?? new GenericAddress(),
                };
                b.Rows = g.Select((i, n) => i.RowType == 1 ? new BookingRow { RowNo = n + 1, IsTextRow = true, Text = i.Text } : new BookingRow
                {
                    RowNo = n + 1, ArticleNo = Art(i.ArticleNo).ArticleNo, Text = string.IsNullOrEmpty(i.Text) ? Art(i.ArticleNo).Name : i.Text, Unit = string.IsNullOrEmpty(i.UnitCode) ? Art(i.ArticleNo).Unit : i.UnitCode,
                    QuantityOrdered = i.QuantityOrdered, QuantityExpected = i.QuantityOrdered, DeliveryDate = b.DeliveryDate
                }).ToList();
                Data.Bookings.Add(b);
                created.Add(new CreateBookingResponseItem { BookingNo = b.BookingNo, SupplierNo = b.SupplierNo });
            }
            return new CreateBookingResponse { Items = created.ToArray() };
        }

        /// <summary>Raises stock; rows naming a purchase order lower what it still expects to QuantityBackOrder (0: no back order).</summary>
        CreateDeliveryNoteResponse CreateDeliveryNote(DeliveryNote r)
        {
            if (!string.IsNullOrEmpty(r.SupplierNo) && Supplier(r.SupplierNo) == null) throw new Fault("Leverantör " + r.SupplierNo + " finns inte");
            var items = (r.Items ?? new CreateDeliveryNoteRequestItem[0]).Where(i => !i.IsTextRow).ToList();
            if (items.Count == 0) throw new Fault("Följesedeln saknar rader");
            foreach (var i in items)
            {
                Art(i.ArticleNo);
                if (i.BookingNo != null && !Data.Bookings.Any(b => b.BookingNo == i.BookingNo)) throw new Fault("Beställning " + i.BookingNo + " finns inte");
            }
            r.DocumentNo = Data.DeliveryNotes.Select(x => x.DocumentNo).DefaultIfEmpty(9000).Max() + 1;
            r.AccessKey = null;
            foreach (var i in items)
            {
                var a = Art(i.ArticleNo);
                if (a.IsStockGoods && i.QuantityDelivered != 0) Move("Följesedel", a, i.QuantityDelivered, "Följesedel " + r.DocumentNo + " (" + r.DeliveryNumber + ")");
                var b = Data.Bookings.FirstOrDefault(x => x.BookingNo == i.BookingNo);
                var row = b?.Rows.FirstOrDefault(x => x.RowNo == i.OriginalRowNo && x.ArticleNo == a.ArticleNo) ?? b?.Rows.FirstOrDefault(x => x.ArticleNo == a.ArticleNo && x.QuantityExpected > 0);
                if (row == null) continue;
                row.QuantityExpected = Math.Max(0, i.QuantityBackOrder);
            }
            Data.DeliveryNotes.Add(r);
            return new CreateDeliveryNoteResponse { DocumentNo = r.DocumentNo };
        }
    }
}
