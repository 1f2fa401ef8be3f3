// Part of the services stand-in (stubs/LogistikServer): the OrderOnline service's (OO4Svc) methods, working on ServerData.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OO4Service;

namespace LogistikServer
{
    public sealed partial class Server
    {
        void RegisterOrderOnline()
        {
            const string O = "OO4Svc";
            On<GetSettingsRequest, GetSettingsResponse>(O, "GetSettings", r => { Data.OO4Settings.KnownPrinters = Data.Printers.ToList(); return Data.OO4Settings; });
            // Register 11: ways of delivery (the only register the app asks for).
            On<GetRegisterRequest, GetRegisterResponse>(O, "GetRegister", r => new GetRegisterResponse
            {
                Items = r.Register == 11 ? Data.WaysOfDelivery.Select(w => new GetRegisterResponseItem { Code = w.Code, Name = w.Name }).ToArray() : new GetRegisterResponseItem[0]
            });
            On<GetCompanyInfoRequest, GetCompanyInfoResponse>(O, "GetCompanyInfo", r => new GetCompanyInfoResponse()); // the app's response type has no members
            // SearchCustomerField: 0 name starts with, 1 number exact, 2 number starts with; a Limit above 1 caps the count.
            On<SearchCustomerRequest, SearchCustomerResponse>(O, "SearchCustomer", r => new SearchCustomerResponse
            {
                Items = Data.Customers.Where(c => r.SearchField == 1 ? Eq(c.Nr, r.SearchValue) : r.SearchField == 2 ? Starts(c.Nr, r.SearchValue) : Starts(c.Name, r.SearchValue))
                    .OrderBy(c => c.Nr).Take(r.Limit > 1 ? r.Limit : int.MaxValue).ToArray()
            });
            On<GetCustomerRequest, GetCustomerResponse>(O, "GetCustomer", r => Cust(r.Nr));
            On<CreateCustomerRequest, CreateCustomerResponse>(O, "CreateCustomer", r =>
            {
                if (string.IsNullOrWhiteSpace(r.Name)) throw new Fault("Kunden saknar namn");
                if (!string.IsNullOrWhiteSpace(r.Nr) && Cust(r.Nr, false) != null) throw new Fault("Kundnummer " + r.Nr + " finns redan");
                var c = JObject.FromObject(r).ToObject<GetCustomerResponse>();
                if (string.IsNullOrWhiteSpace(c.Nr)) c.Nr = (Data.Customers.Select(x => long.TryParse(x.Nr, out var n) ? n : 0).DefaultIfEmpty(10000).Max() + 1).ToString();
                Data.Customers.Add(c);
                return new CreateCustomerResponse { Nr = c.Nr };
            });
            On<UpdateCustomerRequest, UpdateCustomerResponse>(O, "UpdateCustomer", r =>
            {
                var c = Cust(r.Nr);
                JsonConvert.PopulateObject(JsonConvert.SerializeObject(r), c, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                c.OrgNr = r.OrganisationNo ?? c.OrgNr;
                return new UpdateCustomerResponse { Message = "Kund " + c.Nr + " uppdaterad" };
            });
            // SearchArticleFields flags: 1 name, 2 number, 4 number starts with, 8 barcode.
            On<SearchArticleRequestOO, SearchArticleResponseOO>(O, "Searcharticle", r => new SearchArticleResponseOO
            {
                Items = Data.Articles.Where(a => ((r.SearchField & 1) != 0 || r.SearchField == 0) && (Has(a.Name, r.SearchValue) || Has(a.Name2, r.SearchValue))
                    || (r.SearchField & 2) != 0 && Eq(a.ArticleNo, r.SearchValue) || (r.SearchField & 4) != 0 && Starts(a.ArticleNo, r.SearchValue)
                    || (r.SearchField & 8) != 0 && SameBarcode(a.Barcode, r.SearchValue)).Select(a => ArticleOO<SearchArticleResponseItem>(a)).ToArray()
            });
            On<GetArticleRequest, GetArticleResponse>(O, "Getarticle", r =>
            {
                var a = Art(r.Nr);
                var res = ArticleOO<GetArticleResponse>(a);
                res.Price = r.IncludePrice == 1 ? (decimal)a.Price : null;
                res.PriceList = Data.PriceList;
                res.Currency = Data.Currency;
                res.QuantityOrderedInStock = (decimal)Incoming(a);
                res.Weight = (decimal)a.Weight;
                return res;
            });
            On<GetArticlesAndArticleGroupsRequest, GetArticlesAndArticleGroupsResponse>(O, "GetArticlesAndGroups", r => new GetArticlesAndArticleGroupsResponse
            {
                ArticleGroups = Data.ArticleGroups.Select(g => new GetArticlesAndArticleGroupsResponseItem
                {
                    Code = g.Code, Description = g.Name,
                    Articles = Data.Articles.Where(a => a.Group == g.Code).Select(a => new GetArticlesAndArticleGroupsResponseArticle { ArticleNo = a.ArticleNo, Description = a.Name }).ToArray()
                }).ToArray()
            });
            On<CreateOrderRequest, CreateOrderResponse>(O, "CreateOrder", r =>
            {
                var c = Cust(r.CustomerNr);
                if (r.Rows == null || r.Rows.Count == 0) throw new Fault("Ordern saknar rader");
                CheckRows(r.Rows);
                var o = new Order
                {
                    OrderNo = Data.Orders.Select(x => x.OrderNo).DefaultIfEmpty(5000).Max() + 1, CustomerNo = c.Nr, CustomerName = c.Name, OrderDate = DateTime.Now,
                    Email = c.EmailAddress, WayOfDelivery = c.DeliveryOption, OurReference = c.Referens,
                    InvoiceAddress = new LogistikService.GenericAddress { Name = c.Name, Address1 = c.Address, Address2 = c.Address2, ZipCode = c.ZipCode, City = c.City, CountryCode = c.CountryCode, Country = c.Country },
                    DeliveryAddress = new LogistikService.GenericAddress { Name = c.DeliveryName ?? c.Name, Address1 = c.DeliveryAddress, Address2 = c.DeliveryAddress2, ZipCode = c.DeliveryZipCode, City = c.DeliveryCity, CountryCode = c.DeliveryCountryCode, Country = c.DeliveryCountry },
                };
                ApplyOrder(o, r);
                Data.Orders.Add(o);
                return new CreateOrderResponse { Nr = (int)o.OrderNo };
            });
            On<CreateOrderRequest, CreateOrderResponse>(O, "UpdateOrder", r =>
            {
                var o = OrderOf(r.DocumentNumber);
                if (o.Status == OrderStatus.Delivered) throw new Fault("Order " + o.OrderNo + " är levererad och kan inte ändras");
                CheckRows(r.Rows);
                ApplyOrder(o, r);
                return new CreateOrderResponse { Nr = (int)o.OrderNo };
            });
            // SearchOrderFields: 0 order no, 1 customer no, 2 customer name, 3 org no, 4 order date, 5 delivery date, 6 invoice no, 7 any, 8 our reference, 9 delivery name.
            On<SearchOrderRequest, SearchOrderResponse>(O, "SearchOrder", r => new SearchOrderResponse
            {
                Items = Data.Orders.Where(o => !o.Cancelled && (r.SearchData == null || (o.Status == OrderStatus.Delivered) == r.SearchData.levererad) && (string.IsNullOrWhiteSpace(r.SearchValue) || r.SearchField switch
                {
                    0 => Starts(o.OrderNo.ToString(), r.SearchValue),
                    1 => Starts(o.CustomerNo, r.SearchValue),
                    2 => Has(o.CustomerName, r.SearchValue),
                    3 => Starts(Cust(o.CustomerNo, false)?.OrgNr, r.SearchValue),
                    4 => Starts(o.OrderDate.ToString("yyyy-MM-dd"), r.SearchValue),
                    5 => Starts(o.DeliveryDate?.ToString("yyyy-MM-dd"), r.SearchValue),
                    6 => false,
                    8 => Has(o.OurReference, r.SearchValue),
                    9 => Has(o.DeliveryAddress.Name, r.SearchValue),
                    _ => Has(o.OrderNo.ToString(), r.SearchValue) || Has(o.CustomerNo, r.SearchValue) || Has(o.CustomerName, r.SearchValue) || Has(o.OurReference, r.SearchValue) || Has(o.YourReference, r.SearchValue),
                })).Select(o => new SearchOrderResponseItems
                {
                    Ordernr = (int)o.OrderNo, Kundnr = o.CustomerNo, Kundnamn = o.CustomerName, Orgnr = Cust(o.CustomerNo, false)?.OrgNr, Varref = o.OurReference, Levadr = o.DeliveryAddress.Address1,
                    Levererad = o.Status == OrderStatus.Delivered, Ej_klar = o.NotDone, Orderdatum = o.OrderDate, LevDatum = o.DeliveryDate
                }).ToList()
            });
            On<GetOrderRequest, GetOrderResponse>(O, "GetOrder", r =>
            {
                var o = OrderOf(r.OrderNr);
                var d = o.DeliveryAddress;
                return new GetOrderResponse
                {
                    OrderHead = new OrderHead { ordernr = (int)o.OrderNo, kundnr = o.CustomerNo, kundnamn = o.CustomerName, levdatum = o.DeliveryDate ?? o.OrderDate, levnamn = d.Name, levadress = d.Address1, levadress2 = d.Address2, levpostnr = d.ZipCode, levort = d.City, levland = d.Country, levlandkod = d.CountryCode,
                        erref = o.YourReference, varref = o.OurReference, ertordernr = o.YourOrderNo, levsatt = o.WayOfDelivery },
                    OrderRows = o.Rows.Select(x => new OO4Service.OrderRow { radnr = x.RowNo, textrad = x.IsTextRow, artnr = x.ArticleNo, text = x.Text, enhet = x.Unit, antal = x.QuantityOrdered, pris = x.Price, rabatt = x.Discount, rabatttyp = x.DiscountType }).ToArray()
                };
            });
            On<GetPackageForOrderRequest, GetPackagesForOrderResponse>(O, "GetPackagesForOrder", r => new GetPackagesForOrderResponse
            {
                Packages = (Data.Orders.FirstOrDefault(o => o.OrderNo.ToString() == (r.Ordernr ?? "").Trim())?.Packages ?? new List<LogistikService.ReportPicklistRequestKolliItem>()).Select((k, n) => new GetPackageResponseItem
                {
                    KolliNr = n + 1, OrderNo = r.Ordernr, PackageType = k.Packagetext ?? k.PackageCode, PackageIdentity_SSCC = k.Identity, NrOfPackages = k.Quantity, BruttoWeight = Dec(k.GrossWeight), BruttoVolume = Dec(k.GrossVolume),
                    NettoWeight = Dec(k.NetWeight), NettoVolume = Dec(k.NetVolume), flakmeter = k.SquareMeter, Length = k.Length.ToString(), Width = k.Width.ToString(), Height = k.Height.ToString(), BatchNumber = k.BatchNo,
                    BestBefore = DateTime.TryParse(k.BestBefore, out var bb) ? bb : default,
                    PackageRows = (k.Lines ?? new LogistikService.ReportPicklistRequestKolliItemLine[0]).Select(l => new GetPackageRowResponse { OrderNr = r.Ordernr, Order_Row_Nr = l.RowNo, ArticleNr = l.ArticleNo, ArticleName = Art(l.ArticleNo, false)?.Name, Quantity = (decimal)l.Quantity }).ToList()
                }).ToArray()
            });
            On<PrintOrderAckRequest, PrintOrderAckResponse>(O, "PrintOrderAck", r => { var p = Print("Ordererkännande", r.DocumentNo, r.PrintDocument, r.PrinterName, r.SendEmail, r.MailTo, r.Bcc); return new PrintOrderAckResponse { PrintSuccess = p.Printed, EmailSuccess = p.Emailed }; });
            On<PrintDeliveryNoteRequest, PrintDeliveryNoteResponse>(O, "PrintDeliveryNote", r => { var p = Print("Följesedel", r.DocumentNo, r.PrintDocument, r.PrinterName, r.SendEmail, r.MailTo, r.Bcc); return new PrintDeliveryNoteResponse { PrintSuccess = p.Printed, EmailSuccess = p.Emailed }; });
            On<PrintPicklistRequest, PrintPickListResponse>(O, "PrintPickList", r => { var p = Print("Plocklista", r.DocumentNo, r.PrintDocument, r.PrinterName, r.SendEmail, r.MailTo, r.Bcc); return new PrintPickListResponse { PrintSuccess = p.Printed, EmailSuccess = p.Emailed }; });
            On<PrintDeliveryClaimRequest, PrintDeliveryClaimResponse>(O, "PrintDeliveryClaim", r =>
            {
                var p = Print("Leveranskvittens", r.DocumentNo, r.PrintDocument, null, r.SendEmail, r.MailTo, r.Bcc);
                return new PrintDeliveryClaimResponse
                {
                    PrintSuccess = p.Printed, EmailSuccess = p.Emailed,
                    PrintError = r.PrintDocument && !p.Printed ? "Ingen skrivare" : null, EmailError = r.SendEmail && !p.Emailed ? "Ingen e-postmottagare angiven" : null
                };
            });
            On<SaveFavoritesRequest, SaveFavoritesResponse>(O, "SaveFavorites", r =>
            {
                Data.Favorites[r.favoritesTemplate] = (r.FavoritesItems ?? new List<FavoritesItem>()).ToList();
                return new SaveFavoritesResponse { FileSavedSuccesfully = true };
            });
            On<GetFavoritesRequest, GetFavoritesResponse>(O, "GetFavorites", r => new GetFavoritesResponse
            {
                templateNr = r.favoritesTemplate, FavoriteItems = Data.Favorites.TryGetValue(r.favoritesTemplate, out var f) ? f.OrderBy(x => x.SortId).ToArray() : new FavoritesItem[0]
            });
        }

        GetCustomerResponse Cust(string no, bool required = true) =>
            Data.Customers.FirstOrDefault(c => Eq(c.Nr, no)) ?? (required ? throw new Fault("Kund " + no + " finns inte") : null);

        T ArticleOO<T>(Article a) where T : SearchArticleResponseItem, new() => new T
        {
            Nr = a.ArticleNo, Name = a.Name, ExtraName = a.Name2, Unit = a.Unit, Barcode = a.Barcode, StockPlace = a.StockPlace, Remark1 = a.Remark1, Remark2 = a.Remark2,
            QuantityInStock = (decimal)a.Stock, Available = (decimal)Disposable(a)
        };

        static decimal Dec(string s) => decimal.TryParse((s ?? "").Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var d) ? d : 0;

        void CheckRows(List<CreateOrderRequestRows> rows)
        {
            foreach (var x in rows ?? new List<CreateOrderRequestRows>()) if (!string.IsNullOrEmpty(x.ArticleNr)) Art(x.ArticleNr);
        }

        /// <summary>Head fields the request carries, then its rows: a row with a known RowNo changes that row, others are added.</summary>
        void ApplyOrder(Order o, CreateOrderRequest r)
        {
            string Keep(string v, string old) => v ?? old;
            o.YourOrderNo = Keep(r.YourOrderNr, o.YourOrderNo); o.YourReference = Keep(r.YourReferens, o.YourReference); o.OurReference = Keep(r.OurReferens, o.OurReference);
            o.WayOfDelivery = Keep(r.DeliveryWay ?? r.WayOfDelivery, o.WayOfDelivery); o.Email = Keep(r.EmailAddress, o.Email);
            o.Rating = r.Rating; o.NotDone = r.Not_Done; o.Cancelled = r.Cancelled;
            if (r.DeliveryDate != default) o.DeliveryDate = r.DeliveryDate;
            var i = o.InvoiceAddress;
            i.Address1 = Keep(r.Address, i.Address1); i.Address2 = Keep(r.Address2, i.Address2); i.ZipCode = Keep(r.ZipCode, i.ZipCode); i.City = Keep(r.City, i.City); i.CountryCode = Keep(r.CountryCode, i.CountryCode); i.Country = Keep(r.Country, i.Country);
            var d = o.DeliveryAddress;
            d.Name = Keep(r.DeliveryName, d.Name); d.Address1 = Keep(r.DeliveryAddress, d.Address1); d.Address2 = Keep(r.DeliveryAddress2, d.Address2); d.ZipCode = Keep(r.DeliveryZipCode, d.ZipCode);
            d.City = Keep(r.DeliveryCity, d.City); d.CountryCode = Keep(r.DeliveryCountryCode, d.CountryCode); d.Country = Keep(r.DeliveryCountry, d.Country);
            foreach (var x in r.Rows ?? new List<CreateOrderRequestRows>())
            {
                var row = o.Rows.FirstOrDefault(y => x.RowNo > 0 && y.RowNo == x.RowNo);
                if (string.IsNullOrEmpty(x.ArticleNr))
                {
                    if (row == null) o.Rows.Add(row = new OrderRow { RowNo = o.Rows.Select(y => y.RowNo).DefaultIfEmpty(0).Max() + 1, IsTextRow = true });
                    row.Text = x.Text;
                    continue;
                }
                row ??= NewRow(o, x.ArticleNr, 0, 0);
                row.QuantityOrdered = (double)(x.QtyOrdered ?? (decimal)row.QuantityOrdered);
                row.TextLines = x.ExtraTexts ?? row.TextLines;
                if (x.Price?.Price != null) row.Price = (double)x.Price.Price;
                if (x.Price?.DiscountPercent != null) { row.Discount = (double)x.Price.DiscountPercent; row.DiscountType = 0; }
                if (x.Price?.DiscountCurrency != null) { row.Discount = (double)x.Price.DiscountCurrency; row.DiscountType = 1; }
                if (x.QtyDelivered != null) SetDelivered(o, row, (double)x.QtyDelivered, "Order");
            }
            if (r.Delivered) o.Status = OrderStatus.Delivered;
        }

        /// <summary>Records a print or e-mail of a customer order's document: printed when asked (to a known printer or the default), e-mailed when there is a recipient.</summary>
        PrintJob Print(string kind, long documentNo, bool print, string printer, bool email, string mailTo, string bcc)
        {
            OrderOf(documentNo);
            var p = new PrintJob
            {
                Kind = kind, Reference = documentNo.ToString(), Copies = 1, MailTo = email ? mailTo : null, Bcc = email ? bcc : null,
                Printer = !print ? null : string.IsNullOrEmpty(printer) ? Data.Printers.FirstOrDefault() : Data.Printers.FirstOrDefault(x => Eq(x, printer)),
            };
            p.Printed = print && p.Printer != null;
            p.Emailed = email && !string.IsNullOrWhiteSpace(mailTo + bcc);
            if (p.Printed || p.Emailed) Data.Printed.Add(p);
            return p;
        }
    }
}
