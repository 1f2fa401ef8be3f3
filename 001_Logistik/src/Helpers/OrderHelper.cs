/*
 * Static helpers that build new orders and turn the app's order, customer, settings and package
 * (kolli) models into service requests, and back again. Most methods also read shared global
 * state: the server's general settings, the picklist write mode, the loaded settings model and the
 * selected customer. Their results therefore follow whatever settings were loaded last, and
 * several of them expect those settings to be present. GeneraterOrderUsingStrategy creates a new
 * order and fills its document defaults through GetPrintMode, GetDefaultSendEmailMode and
 * GetDefaultEmailAddress. Scanned GS1 data goes through the quantity methods, which choose an AI
 * field from the product's unit, while picked submodules and packages go through the kolli and
 * picklist converters into report requests. The print and email methods each try one document
 * action and record the outcome in a shared StringBuilder and list.
 */
namespace Logistik.Helpers
{
    using Android.Util;
    using Logistik.Controllers;
    using Logistik.Models;
    using Logistik.Models.OrderEntry;
    using Logistik.Models.OrderEntry.View;
    using LogistikService;
    using OO4Service;
    using static Logistik.OOApplication;
    using SE.DPAB.ScannerLib;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;

    /// <summary>
    /// Every method here is static and works only on its arguments and the shared singletons, so
    /// there is no instance state to set up. Calls can come in any order once the settings they
    /// read have been loaded.
    /// </summary>
    public class OrderHelper
    {
        /// <summary>
        /// This class is used in order to encapsulate data for discount
        /// </summary>
        public class DiscountModel
        {
            /// <summary>
            /// Used for discount type
            /// </summary>
            public enum DiscountType
            {
                /// <summary>
                /// None of the members has an explicit value, so they are numbered from zero:
                /// Percent 0, Currency 1, NewPrice 2 and None 3. Percentage is an alias that shares
                /// Percent's 0. CalcRowTotal relies on this numbering when it casts a stored
                /// discount code straight to this enum.
                /// </summary>
                Percent, Currency, NewPrice, None, Percentage = Percent
            }
            /// <summary>
            /// Gets the string values for discount type
            /// </summary>
            /// <param name="val"></param>
            /// <returns></returns>
            public static DiscountType getDiscountTypeByString(string val)
            {
                // The display labels are matched exactly and case-sensitively. An empty string,
                // null and any other text all give None, so an unknown label never throws and
                // simply means no discount.
                switch (val)
                {
                    case "Rabatt(%)":
                        return DiscountType.Percent;
                    case "Rabatt(valuta)":
                        return DiscountType.Currency;
                    case "Nytt pris":
                        return DiscountType.NewPrice;
                    case "":
                        return DiscountType.None;
                    default:
                        return DiscountType.None;
                }
            }
        }

        /// <summary>
        /// This fucntion is meant to create an empty order that will be populated
        /// </summary>
        /// <returns></returns>
        public static Models.OrderEntry.Order GeneraterOrderUsingStrategy(Customer customer)
        {
            // The order is built in three steps, and their order matters: lines from the current
            // template, then the head copied from the selected customer when there is one, then
            // document defaults from the settings model. Any exception is logged and rethrown. A
            // converter that rejects a mode, such as an unknown print or email mode, therefore
            // reaches the caller instead of leaving a half-filled order.
            try
            {
                bool isgrouped = false;
                // The grouped flag is fixed from the global order mode at the moment the order is
                // created.
                if (Globals.Instance.OrderOnline_OrderMode == Defs.OrderOnlineOrderMode.GroupedMode)
                {
                    isgrouped = true;
                }
                // The delivery date and both timestamps start at the device's current local time.
                Models.OrderEntry.Order order = new Models.OrderEntry.Order {
                    CustomerName = customer.Name,
                    CustomerNumber = customer.Nr,
                    DeliveryDate = DateTime.Now,
                    CreatedTimestamp = DateTime.Now,
                    ModifiedTimestamp = DateTime.Now,
                    IsGrouped = isgrouped, // this is important when sending back to backend
                    OrderLines = new List<Models.OrderEntry.Order.OrderLine>()
                };

                OrderEntryController myController = new OrderEntryController();
                // The template comes from the global CurrentOrderTemplate cast to int, so
                // whichever template is current at call time fills the order.
                var articles = myController.GetTemplatearticles((int)Globals.Instance.CurrentOrderTemplate);

                // Each template article becomes one article line with ordered quantity 0. The
                // order starts with the full template and every quantity at zero, and an empty
                // template gives an order with no lines.
                foreach (var article in articles)
                {
                    // The line currency comes from the selected customer when there is one,
                    // otherwise from the customer argument. This is the same customer whose
                    // details end up in the head.
                    order.OrderLines.Add(new Models.OrderEntry.Order.OrderLine
                    {
                        ArtNr = article.artNr,
                        Description = article.Description,
                        Order = order,
                        QuantityOrdered = 0,
                        RowType = Defs.TypeOfRow.art,
                        Unit = article.Unit,
                        Price = article.Price,
                        GroupNr = article.GroupNr,
                        GroupName = article.GroupName,
                        Currency = (OOApplicationData.Instance.OrderData.CurrentOOCustomer ?? customer).Currency
                    });
                }

                // A customer selected in the shared order data replaces the argument, and this
                // reassignment matters. The settings block below reads the default recipient and
                // the email-availability check from this same variable, so both follow the
                // selected customer. Without a selection the head fields here keep whatever the
                // order model gives them, and only CustomerName and CustomerNumber come from the
                // argument.
                if (OOApplicationData.Instance.OrderData.CurrentOOCustomer != null)
                {
                    customer = OOApplicationData.Instance.OrderData.CurrentOOCustomer;
                    order.orderHead.kundnr = customer.Nr;
                    order.orderHead.kundnamn = customer.Name;
                    order.orderHead.adress = customer.Address;
                    order.orderHead.adress2 = customer.Address2;
                    order.orderHead.ort = customer.City;
                    order.orderHead.postnr = customer.ZipCode;
                    order.orderHead.landkod = customer.CountryCode;
                    order.orderHead.land = customer.Country;
                    order.orderHead.levnamn = customer.DeliveryName;
                    order.orderHead.levadress = customer.DeliveryAddress;
                    order.orderHead.levadress2 = customer.DeliveryAddress2;
                    order.orderHead.levort = customer.DeliveryCity;
                    order.orderHead.levpostnr = customer.DeliveryZipCode;
                    order.orderHead.levlandkod = customer.DeliveryCountryCode;
                    order.orderHead.levland = customer.DeliveryCountry;
                    order.orderHead.epost = customer.EmailAddress;
                    order.orderHead.telefon1 = customer.Telephone;
                    order.orderHead.telefon2 = customer.Telephone2;
                    order.orderHead.mobil = customer.MobileTelephone;
                    order.orderHead.fax = customer.Fax;
                    order.orderHead.orgNr = customer.OrgNr;
                }

                // A missing settings model is only logged. The order is still returned, but none
                // of the document defaults below are applied.
                if (OOApplicationData.Instance.SettingsOO4 == null)
                {
                    Log.Debug("OO4", "OO4 settings is not loaded for some reason");
                }

                // The settings must also report hasData. A loaded but empty model is treated the
                // same as a missing one, and the head keeps no document defaults.
                if (OOApplicationData.Instance.SettingsOO4 != null && OOApplicationData.Instance.SettingsOO4.hasData)
                {
                    SettingsModel settings = OOApplicationData.Instance.SettingsOO4;
                    // The same pattern repeats for each of the three documents (order
                    // acknowledgement, dispatch note and picklist). The BCC is copied as is, the
                    // recipient is resolved from the default-recipient mode, and the send flag is
                    // resolved from the send mode and the customer's address. Then the printer
                    // name is copied and the print flag is resolved from the print mode. Each
                    // converter throws NotImplementedException for a mode it does not know, and
                    // the catch below rethrows it.
                    order.orderHead.ordererkannande_bcc = settings.EmailOrderAckNewBCC;
                    order.orderHead.ordererkannande_epost_adress = GetDefaultEmailAddress(settings.EmailOrderAckNewDefaultRecipient, customer);
                    order.orderHead.ordererkannande_skicka_epost = GetDefaultSendEmailMode(settings.EmailOrderAckNewSendEmailFlag, customer.EmailAddress);
                    order.orderHead.ordererkannande_skrivare = settings.OrderAckNewDefaultPrinterName;
                    order.orderHead.ordererkannande_skriv_ut = GetPrintMode(settings.OrderAckNewPrintDefaultValue);
                    order.orderHead.foljesedel_bcc = settings.EmailDispatchNoteNewBCC;
                    order.orderHead.foljesedel_epost_adress = GetDefaultEmailAddress(settings.EmailDispatchNoteNewDefaultRecipient, customer);
                    order.orderHead.foljesedel_skicka_epost = GetDefaultSendEmailMode(settings.EmailDispatchNotekNewSendEmailFlag, customer.EmailAddress);
                    order.orderHead.foljesedel_skrivare = settings.DispatchNoteNewDefaultPrinterName;
                    order.orderHead.foljesedel_skriv_ut = GetPrintMode(settings.DispatchNoteNewPrintDefaultValue);
                    order.orderHead.plocklista_bcc = settings.EmailPicklistkNewBCC;
                    order.orderHead.plocklista_epost_adress = GetDefaultEmailAddress(settings.EmailPicklistNewDefaultRecipient, customer);
                    order.orderHead.plocklista_skicka_epost = GetDefaultSendEmailMode(settings.EmailPicklistNewSendEmailFlag, customer.EmailAddress);
                    order.orderHead.plocklista_skrivare = settings.PicklistNewDefualtPrinterName;
                    order.orderHead.plocklista_skriv_ut = GetPrintMode(settings.PicklistNewPrintDefaultValue);
                    // Each status flag is switched on only when its setting is 3 or 5. Null is
                    // read as 0, and any other value such as 1, 2 or 4 leaves the flag false. For
                    // example, FLAG_PICKLIST_NEW set to 5 makes plocklista true, while 4 makes it
                    // false.
                    order.orderHead.plocklista = new int[] { 3, 5 }.Contains(settings.FLAG_PICKLIST_NEW.GetValueOrDefault(0));
                    order.orderHead.foljesedel = new int[] { 3, 5 }.Contains(settings.FLAG_TRANSIT_NOTE_NEW.GetValueOrDefault(0));
                    order.orderHead.ordererkannande = new int[] { 3, 5 }.Contains(settings.FLAG_ORDER_ACK_NEW.GetValueOrDefault(0));
                    order.orderHead.extradokument = new int[] { 3, 5 }.Contains(settings.FLAG_ORDER_EXTRA_DOC_NEW.GetValueOrDefault(0));
                    order.orderHead.makulerad = new int[] { 3, 5 }.Contains(settings.FLAG_CANCELLED_NEW.GetValueOrDefault(0));
                    order.orderHead.levererad = new int[] { 3, 5 }.Contains(settings.FLAG_DELIVERED_NEW.GetValueOrDefault(0));
                    order.orderHead.ej_klar = new int[] { 3, 5 }.Contains(settings.FLAG_NOT_DONE_NEW.GetValueOrDefault(0));
                }

                return order;
            }
            catch (Exception ex)
            {
                Log.Error("OrderHelper.CreateOrderAccordingToStrategy", ex.Message);
                throw;
            }

        }

        internal static bool getServerSettingsBatch()
        {
            // Returns true only when the server settings are loaded and batch numbers are set to
            // Enabled. Null settings or any other feature mode give false.
            if (Globals.Instance.ServerGeneralSettings.ServerSettings != null)
            {
                if (Globals.Instance.ServerGeneralSettings.ServerSettings.orderbatchnrenabled == TGenericFeatureMode.Enabled)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        internal static bool getServerSettingsSerial()
        {
            // Same rule for serial numbers: true only with loaded settings and the serial feature
            // set to Enabled.
            if (Globals.Instance.ServerGeneralSettings.ServerSettings != null)
            {
                if (Globals.Instance.ServerGeneralSettings.ServerSettings.orderserienrenabled == TGenericFeatureMode.Enabled)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        internal static bool getServerSettingsBestBefore()
        {
            // Same rule for best-before dates: true only with loaded settings and the best-before
            // feature set to Enabled.
            if (Globals.Instance.ServerGeneralSettings.ServerSettings != null)
            {
                if (Globals.Instance.ServerGeneralSettings.ServerSettings.orderbastforeenabled == TGenericFeatureMode.Enabled)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        internal static bool getServerSettingsSSCC()
        {
            // Unlike its neighbours, this method does not read the server settings at all. It
            // returns true only when the picklist write mode is WriteToKolliRows, the same mode
            // that GetUniqueCombinationsForOrderLine and GetOrderLinesFromSubModules branch on.
            if (Globals.Instance.PicklistSettingsWriteOrderRowMode == Defs.PickListSettingsWritMode.WriteToKolliRows)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        internal static decimal? GetQuantity_Settings_IncreaseMode()
        {
            var val = 1;
            decimal? val2 = null;

            // Turns the scanning increase method into the amount to add per scan. WithOne gives 1
            // and WithQuantity gives the server-defined quantity. WithZero, WitharticleQuantity
            // and any unlisted value give null, which leaves the meaning of null to the caller.
            // The settings model is read without a null check, so it must be loaded first.
            switch (OOApplicationData.Instance.SettingsOO4.increaseScanningMethod)
            {
                case IncreaseScanningMethod.WithZero:
                    val2 = null;
                    break;
                case IncreaseScanningMethod.WithOne:
                    val2 = val;
                    break;
                case IncreaseScanningMethod.WithQuantity:
                    val2 = OOApplicationData.Instance.SettingsOO4.quantityToIncreaseFromServer;
                    break;
                case IncreaseScanningMethod.WitharticleQuantity:
                    val2 = null;
                    break;
                default:
                    break;
            }

            return val2;
        }

        internal static decimal? SetQuantity_By_Settings_OrderOnline(AiCode aicodes, object scannedarticle)
        {
            // A missing AI code gives 0, not null. With AI codes present the result can still be
            // null, when the unit matches no known group or the chosen field is empty, so callers
            // can see two different "nothing" values.
            decimal? quantity = (long)0;

            if(aicodes != null)
            {
                quantity = Get_GS1_Quantity_OrderOnline(aicodes, scannedarticle);
            }

            return quantity;
        }

        private static decimal? Get_GS1_Quantity_OrderOnline(AiCode aicodes, object currentProduct)
        {
            // Picks which GS1 field supplies the quantity from the product's unit. It returns null
            // when the unit is unknown or the chosen field has no usable value.
            decimal? quantity = null;

            var unit = string.Empty;

            // The five unit lists share no entry, and each list is matched against the whole
            // lower-cased unit, so the order of the checks below never changes the outcome. For
            // example, kg matches only the mass list and m only the measure list.
            string[] mass = { "mg", "g", "hg", "kg" }; //possible values for mass
            string[] measure = { "mm", "cm", "m", "km", "mil" }; //possible values for measurement
            string[] time = { "sekunder", "sek", "minuter", "min", "timme", "h", "dag" }; //possible values for time
            string[] volume = { "dl", "cl", "ml", "l" }; //possible values for volume
            string[] ppk_pa_st = { "st", "styck", "pkt", "paket", "kt", "pa" }; //possible values for pieces and packages

            // The product is read by reflection, so any object with a public Unit property works.
            // The property must exist and hold a non-null value, otherwise GetProperty's null
            // result or ToString throws a NullReferenceException.
            unit = currentProduct.GetType().GetProperty("Unit").GetValue(currentProduct, null).ToString();

            // Example: unit KG is lowered to kg and found in the mass list. The quantity becomes
            // the net weight from the AI codes, or stays null when the code carries no weight.
            if (mass.Contains(unit.ToLower()))
            {
                //weight mass (MG, G, HG, KG)
                if (aicodes.GetNetWeight() != null)
                {
                    //if weight is not null, try assign it to quantity
                    quantity = (decimal?)aicodes.GetNetWeight();
                }
            }
            else if (ppk_pa_st.Contains(unit.ToLower()))
            {
                //PPK, PA, ST
                if (aicodes.ItemCount > 0)
                {
                    // Piece and package units use the item count. A count of 0 or less leaves the
                    // quantity null rather than 0.
                    quantity = Convert.ToDecimal(aicodes.ItemCount);
                }
            }
            else if (measure.Contains(unit.ToLower()))
            {
                //langd
                if (!string.IsNullOrEmpty(aicodes.LengthMeters))
                {
                    quantity = aicodes.GetLengthMeters();
                }
            }
            else if (time.Contains(unit.ToLower()))
            {
                //PERIOD
                if (aicodes.ItemCount > 0)
                {
                    // Time units read the same item count as piece units, with the same rule that
                    // a count of 0 or less leaves null.
                    quantity = Convert.ToDecimal(aicodes.ItemCount);
                }
            }
            else if (volume.Contains(unit.ToLower()))
            {
                //VOLUM
                if (!string.IsNullOrEmpty(aicodes.NetVolumeM3))
                {
                    // Volume is held as text in the AI codes and is converted only when it is
                    // non-empty, using ConvertToDecimalCultureInfo's culture handling.
                    quantity = aicodes.NetVolumeM3.ConvertToDecimalCultureInfo();
                }
            }

            return quantity;
        }

        internal static decimal? Set_GS1_Quantity_By_Settings(AiCode aicodes, object currentProduct)
        {
            // Server-configured version of the same decision. The server names which row field is
            // mapped (only the unit is looked up here), gives a table mapping unit text to an AI
            // field, and names a default field used as the fallback.
            var val = 1;

            decimal? quantity = null;

            var unit = string.Empty;

            // The unit is read by reflection before the settings check. The product must therefore
            // have a non-null Unit property even when the server settings are missing and the
            // result will be null.
            unit = currentProduct.GetType().GetProperty("Unit").GetValue(currentProduct, null).ToString();

            // Without server settings the method returns null and never looks at the AI codes.
            if(Globals.Instance.ServerGeneralSettings.ServerSettings != null)
            {
                // When the mapped field is the unit, the first mapping whose value equals the unit
                // ignoring case decides the source, and any later duplicates are never consulted.
                // Example: a mapping from kg to weight matches unit KG, so the net weight is used.
                // If the code carries no weight, the default field is tried instead.
                if(Globals.Instance.ServerGeneralSettings.ServerSettings.aicode_properties.mappedrowfield == TAiMappableFields.unit) { 

                    var mapping = Globals
                        .Instance
                        .ServerGeneralSettings
                        .ServerSettings
                        .aicode_properties
                        .mappings
                        .Where(x => x.value.ToUpper() == unit.ToUpper())
                        .FirstOrDefault();

                    // A none mapping returns null without falling back. The data fields (quantity,
                    // volume, weight and length) fall back to the default field when their own
                    // value is missing, and an unlisted field leaves null.
                    if (mapping != null)
                    {
                        switch (mapping.field)
                        {
                            case TAiCodeField.none:
                                quantity = null;
                                break;
                            case TAiCodeField.one:
                                quantity = val;
                                break;
                            case TAiCodeField.quantity:
                                //GS1 code has item count >0
                                if(aicodes.ItemCount > 0)
                                {
                                    quantity = Convert.ToDecimal(aicodes.ItemCount);
                                }
                                //GS1 database not found or code is missing or does not have data, use default fallback
                                else
                                {
                                    quantity = Get_GS1_Default_Quantity_By_Settings(
                                        Globals.Instance.ServerGeneralSettings.ServerSettings.aicode_properties.defaultvaluefield,
                                        aicodes);
                                }
                                break;
                            case TAiCodeField.volume:
                                //GS1 code has netvolumeM3
                                if (!string.IsNullOrEmpty(aicodes.NetVolumeM3))
                                {
                                    quantity = aicodes.NetVolumeM3.ConvertToDecimalCultureInfo();
                                }
                                else
                                {
                                    quantity = Get_GS1_Default_Quantity_By_Settings(
                                        Globals
                                        .Instance
                                        .ServerGeneralSettings
                                        .ServerSettings
                                        .aicode_properties
                                        .defaultvaluefield,
                                        aicodes);
                                }
                                break;
                            case TAiCodeField.weight:
                                //GS1 code has weight
                                if (aicodes.GetNetWeight() != null)
                                {
                                    quantity = (decimal?)aicodes.GetNetWeight();
                                }
                                else
                                {
                                    quantity = Get_GS1_Default_Quantity_By_Settings(
                                        Globals.Instance.ServerGeneralSettings.ServerSettings.aicode_properties.defaultvaluefield,
                                        aicodes);
                                }
                                break;
                            case TAiCodeField.length:
                                //GS1 code has length
                                if (!string.IsNullOrEmpty(aicodes.LengthMeters))
                                {
                                    quantity = aicodes.GetLengthMeters();
                                }
                                else
                                {
                                    quantity = Get_GS1_Default_Quantity_By_Settings(
                                        Globals.Instance.ServerGeneralSettings.ServerSettings.aicode_properties.defaultvaluefield,
                                        aicodes);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // A unit that has no mapping goes straight to the default field.
                        quantity = Get_GS1_Default_Quantity_By_Settings(
                            Globals.Instance.ServerGeneralSettings.ServerSettings.aicode_properties.defaultvaluefield,
                            aicodes);
                    }
                }
                else if (Globals.Instance.ServerGeneralSettings.ServerSettings.aicode_properties.mappedrowfield 
                    != TAiMappableFields.none)
                {
                    // Any other mapped row field except none skips the mapping table and uses the
                    // default field alone. With none, the result stays null.
                    quantity = Get_GS1_Default_Quantity_By_Settings(
                           Globals.Instance.ServerGeneralSettings.ServerSettings.aicode_properties.defaultvaluefield,
                           aicodes);
                }
            }

            return quantity;
        }

        internal static List<KolliRowModel> ConverToKolliRows(List<Models.OrderEntry.View.Order.OrderLine> myOrderLines)
        {
            // Produces one kolli row per order line, in the same order, copying identity, weight
            // and selection. A null ordered quantity becomes 0, and the input list must not be
            // null.
            var collection = new List<KolliRowModel>();

            KolliRowModel model = new KolliRowModel();

            foreach (var item in myOrderLines)
            {
                model = new KolliRowModel();
                model.Articlename = item.Description;
                model.Articlenr = item.ArtNr;
                model.KolliNr = item.KolliNr;
                model.OrderId = item.OrderId;
                model.Quantity = item.QuantityOrdered.GetValueOrDefault();
                model.Weight = item.Weight;
                model.GalbemexRowNumber = item.GalbemexRowNumber;
                model.isSelected = item.isSelected;
                collection.Add(model);
            }

            return collection;
        }

        private static decimal? Get_GS1_Default_Quantity_By_Settings(TAiCodeField defaultvaluefield, AiCode aicodes)
        {
            // Reads only the single AI field named by the default setting and has no further
            // fallback. none gives null and one gives 1, while a data field that is missing, empty
            // or zero leaves null. For example, a default of quantity with ItemCount 0 gives null,
            // and with ItemCount 12 gives 12.
            var val = 1;

            decimal? quantity = null;

            switch (defaultvaluefield)
            {
                case TAiCodeField.none:
                    quantity = null;
                    break;
                case TAiCodeField.one:
                    quantity = val;
                    break;
                case TAiCodeField.quantity:
                    if (aicodes.ItemCount > 0)
                    {
                        quantity = Convert.ToDecimal(aicodes.ItemCount);
                    }
                    break;
                case TAiCodeField.volume:
                     quantity = aicodes.NetVolumeM3.ConvertToDecimalCultureInfo();
                    break;
                case TAiCodeField.weight:
                    if (aicodes.GetNetWeight() != null)
                    {
                        quantity = (decimal?)aicodes.GetNetWeight();
                    }
                    break;
                case TAiCodeField.length:
                    if (!string.IsNullOrEmpty(aicodes.LengthMeters))
                    {
                        quantity = aicodes.GetLengthMeters();
                    }
                    break;
                default:
                    break;
            }

            return quantity;
        }

        public static string Get_SimpleCodes_Quantity_By_Settings_OrderPicking(Models.OrderLineModel model)
        {
            // Returns the delivered-quantity text to prefill for a picked line, chosen by the
            // server's DeliveredQuantityMode. It can be empty, the original ordered quantity, the
            // original delivered quantity or a fixed start value. Null server settings give an
            // empty string. An exception is logged and also gives an empty string, because val is
            // replaced only when a case finishes.
            var val = string.Empty;

            try
            {
                if(Globals.Instance.ServerGeneralSettings.ServerSettings != null)
                {
                    switch (Globals.Instance.ServerGeneralSettings.ServerSettings.order_settings.DeliveredQuantityMode)
                    {
                        case TOrderDetailQtyModes.LeaveEmpty:
                            val = string.Empty;
                            break;
                        case TOrderDetailQtyModes.DelQtyFromOrdered:
                            // The original quantities are formatted through ToStringCultureInfo,
                            // so the text follows that helper's culture rules.
                            val = model.QtyOrderedOriginal.ToStringCultureInfo();
                            break;
                        case TOrderDetailQtyModes.DelQtyFromOrder:
                            val = model.QtyDeliveredOriginal.ToStringCultureInfo();
                            break;
                        case TOrderDetailQtyModes.DelQtyFixedValue:
                            // The fixed mode passes the server's DialogStartValue text on as it
                            // is, without parsing it.
                            val = Globals.Instance.ServerGeneralSettings.ServerSettings.order_settings.DialogStartValue;
                            break;
                        default:
                            val = string.Empty;
                            break;
                    }
                }
            }
            catch(Exception ex)
            {
                Log.Error("GetQtySimpleCodePicklist", ex.Message);
            }

            return val;
        }

        public static CreateOrderRequest CreateOrderHeadForRequest(Models.OrderEntry.Order.OrderHead orderHead)
        { 
            // A null head gives an empty request rather than null, so callers always get an object
            // back. The mapping is field for field, and an order number that is not set yet
            // becomes 0.
            CreateOrderRequest request = new CreateOrderRequest();

            if (orderHead != null)
            {
                request.Address = orderHead.adress; // Kundadr Galbemex
                request.Address2 = orderHead.adress2; // Kundadr Galbemex 2
                request.LocalRemark = orderHead.anteckning; // Not
                request.PaymentTerms = orderHead.betalvillkor; // Betalvillkor
                request.Not_Done = orderHead.ej_klar; // Ej Klar
                request.EmailAddress = orderHead.epost; // Epost
                request.YourElectronicReference = orderHead.erelektronisk_referenskod; // Er elektr. Referenskod
                request.YourReferens = orderHead.erref; // Er Ref Galbemex
                request.YourOrderNr = orderHead.ertordernr; // Er Ordernr
                request.ExtraDocument = orderHead.extradokument; // Extra Dok (1/0)
                request.Invoiced = orderHead.fakturerad; // Fakturerad (1/0)
                request.Fax = orderHead.fax; // Fax Galbemex Phone2
                request.DeliveryNote = orderHead.foljesedel; // Foljesedel (1/0)
                request.Country = orderHead.land; // Land Galbemex
                request.CountryCode = orderHead.landkod; // Country code Galbemex
                request.DeliveryAddress = orderHead.levadress; // Lev Adress Galbemex
                request.DeliveryAddress2 = orderHead.levadress2; // Lev Adress Galbemex 2
                request.DeliveryDate = orderHead.levdatum; // Lev Datum
                request.DeliveryWay = orderHead.leveransvillkor; // Leveransvillkor
                request.WayOfDelivery = orderHead.leveranssatt; // Leverans Satt
                request.Delivered = orderHead.levererad; // Delivered
                request.DeliveryCountry = orderHead.levland; // Delivery Land Galbemex
                request.DeliveryCountryCode = orderHead.levlandkod; // Delvery Land koden
                request.DeliveryName = orderHead.levnamn; // Lev namn
                request.DeliveryCity = orderHead.levort; // Lev ort
                request.DeliveryZipCode = orderHead.levpostnr; // levpostnr
                request.DeliveryWay = orderHead.levsatt; // Levsätt
                request.CustomerNr = orderHead.kundnr; // Kundnr
                request.Cancelled = orderHead.makulerad; // Makulerad
                request.OrderAck = orderHead.ordererkannande; // Order ack
                request.DocumentNumber = orderHead.ordernr.GetValueOrDefault(); // Order number
                request.City = orderHead.ort; // Kund Ort
                request.Picklist = orderHead.plocklista; // Plocklista
                request.ZipCode = orderHead.postnr; // Kund postnr
                request.Project = orderHead.projekt; // Projekt
                request.Rating = orderHead.rating; // Rating/Omdöme
                request.ProfitCentre = orderHead.resultatenhet; // Resultatenhet
                request.Seller = orderHead.saljare_kod; // Säljare kod
                request.OurReferens = orderHead.varref; // Vr Ref Galbemex
            }

            return request;
        }

        internal static double GetCorrectQuantityFromSettings(TLogOrderrad item)
        {
            // Reads the order settings without a null check, so the server settings must be
            // loaded. Only the Always display mode picks the ordered quantity; every other mode
            // uses the delivered one.
            if (Globals.Instance.ServerGeneralSettings.ServerSettings.order_settings.DisplayOrderedAmount == TDisplayOrderedAmountModes.Always)
            {
                //beställd mängd i ordern används vid inläsning av Orderstock
                return Convert.ToDouble(item.qtyordered);
            }
            else
            {
                //mängd som redan är packad används vid inläsning av Orderstock
                return Convert.ToDouble(item.qtydelivered);
            }
        }

        /// <summary>
        /// This function will create a model that contains all important information regarding the settings
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        internal static SettingsModel CreateSettingsModelFromResponse(OO4Service.GetSettingsResponse response)
        {
            // Flattens the response's OrderAck, Picklist, DispatchNote and Order sections into one
            // settings model, so all four sections must be present. The existing-order and
            // new-order variants are copied side by side, and GeneraterOrderUsingStrategy reads
            // the new-order ones. REQUIRE_LOGON treats null as 0. The three order-entry values are
            // read through .Value, so they must be set, and they then go through
            // GetOrderEntry_Increase_Method and GetOrderEntry_Dialog_Scanner_Mode.
            return new SettingsModel
            {
                // Ordererkännande SKRIV UT
                OrderAckExistingAllowChangePrinter = response.OrderAck.OrderAckExistingAllowChangePrinter,
                OrderAckExistingAllowPrint = response.OrderAck.OrderAckExistingAllowPrint,
                OrderAckExistingDefaultPrinterName = response.OrderAck.OrderAckExistingDefaultPrinterName,
                OrderAckExistingPrintDefaultValue = response.OrderAck.OrderAckExistingPrintDefaultValue,
                PicklistExistingAllowChangePrinter = response.Picklist.PicklistExistingAllowChangePrinter,
                PicklistExistingAllowPrint = response.Picklist.PicklistExistingAllowPrint,
                PicklistExistingDefaultPrinterName = response.Picklist.PicklistExistingDefaultPrinterName,
                PicklistExistingPrinterDefaultValue = response.Picklist.PicklistExistingPrinterDefaultValue,
                DispatchNoteExistingAllowChangePrinter = response.DispatchNote.DispatchNoteExistingAllowChangePrinter,
                DispatchNoteExistingAllowPrint = response.DispatchNote.DispatchNoteExistingAllowPrint,
                DispatchNoteExistingDefaultPrinterName = response.DispatchNote.DispatchNoteExistingDefaultPrinterName,
                DispatchNoteExistingPrintDefaultValue = response.DispatchNote.DispatchNoteExistingPrintDefaultValue,

                OrderAckNewAllowChangePrinter = response.OrderAck.OrderAckNewAllowChangePrinter,
                OrderAckNewAllowPrint = response.OrderAck.OrderAckNewAllowPrint,
                OrderAckNewDefaultPrinterName = response.OrderAck.OrderAckNewDefaultPrinterName,
                OrderAckNewPrintDefaultValue = response.OrderAck.OrderAckNewPrintDefaultValue,
                PicklistNewAllowChangePrinter = response.Picklist.PicklistNewAllowChangePrinter,
                PicklistNewAllowPrint = response.Picklist.PicklistNewAllowPrint,
                PicklistNewDefualtPrinterName = response.Picklist.PicklistNewDefualtPrinterName,
                PicklistNewPrintDefaultValue = response.Picklist.PicklistNewPrintDefaultValue,
                DispatchNoteNewAllowChangePrinter = response.DispatchNote.DispatchNoteNewAllowChangePrinter,
                DispatchNoteNewAllowPrint = response.DispatchNote.DispatchNoteNewAllowPrint,
                DispatchNoteNewDefaultPrinterName = response.DispatchNote.DispatchNoteNewDefaultPrinterName,
                DispatchNoteNewPrintDefaultValue = response.DispatchNote.DispatchNoteNewPrintDefaultValue,

                // Ordererkännande SKICKA E-POST
                EmailOrderAckExistingBCC = response.OrderAck.EmailOrderAckExistingBCC,
                EmailOrderAckExistingDefaultRecipient = response.OrderAck.EmailOrderAckExistingDefaultRecipient,
                EmailOrderAckExistingIncludeUserEmailBCC = response.OrderAck.EmailOrderAckExistingIncludeUserEmailBCC,
                EmailOrderAckExistingOnDontSendMailEmailEmpty = response.OrderAck.EmailOrderAckExistingOnDontSendMailEmailEmpty,
                EmailOrderAckExistingOnDontSendMailEmailNotEmpty = response.OrderAck.EmailOrderAckExistingOnDontSendMailEmailNotEmpty,
                EmailOrderAckExistingOnSendMailEmailEmpty = response.OrderAck.EmailOrderAckExistingOnSendMailEmailEmpty,
                EmailOrderAckExistingOnSendMailEmailEmptyHasBccSendAnyway = response.OrderAck.EmailOrderAckExistingOnSendMailEmailEmptyHasBccSendAnyway,
                EmailOrderAckExistingSendEmailFlag = response.OrderAck.EmailOrderAckExistingSendEmailFlag,
                EmailPicklistkExistingBCC = response.Picklist.EmailPicklistkExistingBCC,
                EmailPicklistExistingDefaultRecipient = response.Picklist.EmailPicklistExistingDefaultRecipient,
                EmailPicklistExistingIncludeUserEmailBCC = response.Picklist.EmailPicklistExistingIncludeUserEmailBCC,
                EmailPicklistExistingOnDontSendMailEmailEmpty = response.Picklist.EmailPicklistExistingOnDontSendMailEmailEmpty,
                EmailPicklistExistingOnDontSendMailEmailNotEmpty = response.Picklist.EmailPicklistExistingOnDontSendMailEmailNotEmpty,
                EmailPicklistExistingOnSendMailEmailEmpty = response.Picklist.EmailPicklistExistingOnSendMailEmailEmpty,
                EmailPicklistExistingOnSendMailEmailEmptyHasBccSendAnyway = response.Picklist.EmailPicklistExistingOnSendMailEmailEmptyHasBccSendAnyway,
                EmailPicklistExistingSendEmailFlag = response.Picklist.EmailPicklistExistingSendEmailFlag,
                EmailDispatchNoteExistingBCC = response.DispatchNote.EmailDispatchNoteExistingBCC,
                EmailDispatchNoteExistingDefaultRecipient = response.DispatchNote.EmailDispatchNoteExistingDefaultRecipient,
                EmailDispatchNotekExistingIncludeUserEmailBCC = response.DispatchNote.EmailDispatchNotekExistingIncludeUserEmailBCC,
                EmailDispatchNoteExistingOnDontSendMailEmailEmpty = response.DispatchNote.EmailDispatchNoteExistingOnDontSendMailEmailEmpty,
                EmailDispatchNoteExistingOnDontSendMailEmailNotEmpty = response.DispatchNote.EmailDispatchNoteExistingOnDontSendMailEmailNotEmpty,
                EmailDispatchNoteExistingOnSendMailEmailEmpty = response.DispatchNote.EmailDispatchNoteExistingOnSendMailEmailEmpty,
                EmailDispatchNoteExistingOnSendMailEmailEmptyHasBccSendAnyway = response.DispatchNote.EmailDispatchNoteExistingOnSendMailEmailEmptyHasBccSendAnyway,
                EmailDispatchNotekExistingSendEmailFlag = response.DispatchNote.EmailDispatchNotekExistingSendEmailFlag,
                EmailOrderAckNewBCC = response.OrderAck.EmailOrderAckNewBCC,
                EmailOrderAckNewDefaultRecipient = response.OrderAck.EmailOrderAckNewDefaultRecipient,
                EmailOrderAckNewIncludeUserEmailBCC = response.OrderAck.EmailOrderAckNewIncludeUserEmailBCC,
                EmailOrderAckNewOnDontSendMailEmailEmpty = response.OrderAck.EmailOrderAckNewOnDontSendMailEmailEmpty,
                EmailOrderAckNewOnDontSendMailEmailNotEmpty = response.OrderAck.EmailOrderAckNewOnDontSendMailEmailNotEmpty,
                EmailOrderAckNewOnSendMailEmailEmpty = response.OrderAck.EmailOrderAckNewOnSendMailEmailEmpty,
                EmailOrderAckNewOnSendMailEmailEmptyHasBccSendAnyway = response.OrderAck.EmailOrderAckNewOnSendMailEmailEmptyHasBccSendAnyway,
                EmailOrderAckNewSendEmailFlag = response.OrderAck.EmailOrderAckNewSendEmailFlag,
                EmailPicklistkNewBCC = response.Picklist.EmailPicklistkNewBCC,
                EmailPicklistNewDefaultRecipient = response.Picklist.EmailPicklistNewDefaultRecipient,
                EmailPicklistNewIncludeUserEmailBCC = response.Picklist.EmailPicklistNewIncludeUserEmailBCC,
                EmailPicklistNewOnDontSendMailEmailEmpty = response.Picklist.EmailPicklistNewOnDontSendMailEmailEmpty,
                EmailPicklistNewOnDontSendMailEmailNotEmpty = response.Picklist.EmailPicklistNewOnDontSendMailEmailNotEmpty,
                EmailPicklistNewOnSendMailEmailEmpty = response.Picklist.EmailPicklistNewOnSendMailEmailEmpty,
                EmailPicklistNewOnSendMailEmailEmptyHasBccSendAnyway = response.Picklist.EmailPicklistNewOnSendMailEmailEmptyHasBccSendAnyway,
                EmailPicklistNewSendEmailFlag = response.Picklist.EmailPicklistNewSendEmailFlag,
                EmailDispatchNoteNewBCC = response.DispatchNote.EmailDispatchNoteNewBCC,
                EmailDispatchNoteNewDefaultRecipient = response.DispatchNote.EmailDispatchNoteNewDefaultRecipient,
                EmailDispatchNotekNewIncludeUserEmailBCC = response.DispatchNote.EmailDispatchNotekNewIncludeUserEmailBCC,
                EmailDispatchNoteNewOnDontSendMailEmailEmpty = response.DispatchNote.EmailDispatchNoteNewOnDontSendMailEmailEmpty,
                EmailDispatchNoteNewOnDontSendMailEmailNotEmpty = response.DispatchNote.EmailDispatchNoteNewOnDontSendMailEmailNotEmpty,
                EmailDispatchNoteNewOnSendMailEmailEmpty = response.DispatchNote.EmailDispatchNoteNewOnSendMailEmailEmpty,
                EmailDispatchNoteNewOnSendMailEmailEmptyHasBccSendAnyway = response.DispatchNote.EmailDispatchNoteNewOnSendMailEmailEmptyHasBccSendAnyway,
                EmailDispatchNotekNewSendEmailFlag = response.DispatchNote.EmailDispatchNotekNewSendEmailFlag,

                // Ordererkännande FLAGGA SOM
                FLAG_NOT_DONE_NEW = response.Picklist.FLAG_NOT_DONE_NEW, // Ny status på alternativet "Ej klar", fs. Smässigt fältvärde på plocklistan (värdena 1-5)
                FLAG_NOT_DONE = response.Picklist.FLAG_NOT_DONE, // Gammal status på alternativet "Ej klar", fs. Smässigt fältvärde på plocklistan (värdena 1-5)
                FLAG_DELIVERED_NEW = response.Picklist.FLAG_DELIVERED_NEW, // Ny status på alternativet "Levererad", fs. Smässigt fältvärde på plocklistan (värdena 1-5)
                FLAG_DELIVERED = response.Picklist.FLAG_DELIVERED, // Gammal status på alternativet "Levererad", fs. Smässigt fältvärde på plocklistan (värdena 1-5))
                FLAG_CANCELLED_NEW = response.Picklist.FLAG_CANCELLED_NEW, // Ny status på alternativet "Makulerad", fs. Smässigt fältvärde på plocklistan (värdena 1-5)
                FLAG_CANCELLED = response.Picklist.FLAG_CANCELLED, // Gammal status på alternativet "Makulerad", fs. Smässigt fältvärde på plocklistan (värdena 1-5)
                FLAG_ORDER_ACK_NEW = response.Picklist.FLAG_ORDER_ACK_NEW, // Ny status på alternativet "Ordererkännande", fs. Smässigt fältvärde på plocklistan (värdena 1-5)
                FLAG_ORDER_ACK = response.Picklist.FLAG_ORDER_ACK, // Gammal status på alternativet "Ordererkännande", fs. Smässigt fältvärde på plocklistan (värdena 1-5
                FLAG_ORDER_EXTRA_DOC_NEW = response.Picklist.FLAG_ORDER_EXTRA_DOC_NEW, // Ny status på alternativet "Extra Dok", fs. Smässigt fältvärde på plocklistan (värdena 1-5)
                FLAG_ORDER_EXTRA_DOC = response.Picklist.FLAG_ORDER_EXTRA_DOC, // Gammal status på alternativet "Extra Dok", fs. Smässigt fältvärde på plocklistan (värdena 1-5)
                FLAG_PICKLIST_NEW = response.Picklist.FLAG_PICKLIST_NEW, // Ny status på alternativet "Plocklista", fs. Smässigt fältvärde på plocklistan (värdena 1-5)
                FLAG_PICKLIST = response.Picklist.FLAG_PICKLIST, // Gammal status på alternativet "Plocklista", fs. Smässigt fältvärde på plocklistan (värdena 1-5)
                FLAG_TRANSIT_NOTE_NEW = response.Picklist.FLAG_TRANSIT_NOTE_NEW, // Ny status på alternativet "Följesedel", fs. Smässigt fältvärde på plocklistan (värdena 1-5)
                FLAG_TRANSIT_NOTE = response.Picklist.FLAG_TRANSIT_NOTE, // Gammal status på alternativet "Följesedel", fs. Smässigt fältvärde på plocklistan (värdena 1-5

                REQUIRE_LOGON = Convert.ToInt32(response.Picklist.REQUIRE_LOGON.GetValueOrDefault()), // Inloggning
                FORCE_DELIVERED_QTY = response.Order.ForceUseDeliveredQuantity, // Om levererad kvantitet vid inläsning av Orderstock ska tvingas

                // ORDERENTRY / ORDERONLINE INCREMENT SETTINGS
                quantityToIncreaseFromServer = Convert.ToDecimal(response.Picklist.ORDER_ENTRY_QTY_TO_INCREASE.Value),
                increaseScanningMethod = GetOrderEntry_Increase_Method(response.Picklist.ORDER_ENTRY_INCREASE_MODE.Value),
                showScanningDialog = GetOrderEntry_Dialog_Scanner_Mode(response.Picklist.ORDER_ENTRY_DIALOG_ON_SCANNER.Value),

                // Print functionality
                Printers = response.KnownPrinters
            };
        }

        /// <summary>
        /// This will convert our ViewModel to a server request that will send for delivery convertsion service
        /// </summary>
        /// <param name="orderRows"></param>
        /// <returns></returns>
        internal static ReportBackDeliveryRequestItem[] ConvertOrderModelToRequest(List<OrderLineModel> orderRows)
        {
            List<ReportBackDeliveryRequestItem> items = new List<ReportBackDeliveryRequestItem>();

            try
            {
                foreach (var row in orderRows)
                {
                    items.Add(new ReportBackDeliveryRequestItem
                    {
                        ArticleNo = row.ProductNo,
                        RowNo = row.OrderLineNo,
                        QuantityDelivered = Convert.ToDouble(row.QtyDeliveredOriginal),
                        QuantityOrdered = Convert.ToDouble(row.QtyOrderedOriginal)
                    });
                }
            }
            catch (Exception)
            {
            }

            return items.ToArray();
        }

        public static List<CreateOrderRequestRows> CreateOrderRowsForSendingRequest(List<Models.OrderEntry.Order.OrderLine> orderLines)
        {
            // Builds the request rows in input order. Article lines go through a price and
            // discount step and a save-state filter. Every other row type becomes a text row
            // carrying its description and row number, without any save-state check.
            List<CreateOrderRequestRows> orderRows = new List<CreateOrderRequestRows>();
            
            foreach (var row in orderLines)
            {
                // type is art
                if (row.RowType == Defs.TypeOfRow.art)
                {
                    // This first switch acts only on NewPrice. It marks that an explicit price
                    // must be sent and sets the discount to zero on the caller's own line object.
                    // A new-price line therefore never also sends a discount, and the caller's
                    // line shows discount 0 afterwards.
                    var priceSet = false;
                    switch (row.DiscountType)
                    {
                        case OrderHelper.DiscountModel.DiscountType.NewPrice:
                            priceSet = true;
                            row.Discount = 0; // new price is set, no need for discount, set to 0
                            break;
                        case OrderHelper.DiscountModel.DiscountType.Percent:
                            break;
                        case OrderHelper.DiscountModel.DiscountType.Currency:
                            break;
                        default:
                            break;
                    }
                    // send only if save to galbemex mode
                    if (row.LineSaveState == Defs.LineSaveStates.SaveToGalbemex || row.LineSaveState == Defs.LineSaveStates.DecideForMe)
                    {
                        // Only lines in the explicit save state or in DecideForMe are sent. A
                        // DoNotSave line, such as one GetLineSaveStateBasedOnQty marks for
                        // quantity 0, is left out of the request entirely.
                        CreateOrderRequestRows tmp = new CreateOrderRequestRows();

                        // omit price if it's null
                        if (row.Price != null)
                        {
                            tmp.ArticleNr = row.ArtNr;
                            tmp.QtyOrdered = row.QuantityOrdered;
                            tmp.RowNo = row.GalbemexRowNumber;

                            // Price data is attached only when needed. Example: a Percent line
                            // with discount 10 sends DiscountPercent 10 and no Price.Price, while
                            // a NewPrice line priced 80 sends Price.Price 80 and no discount.
                            if (priceSet)
                            {
                                if (tmp.Price == null)
                                {
                                    tmp.Price = new CreateOrderRequestRowPriceData();
                                }
                                tmp.Price.Price = row.Price.Value;
                            }

                            // A discount of 0 or less is not sent. A positive discount whose type
                            // is neither Percent nor Currency creates the price object but fills
                            // neither discount field.
                            if (row.Discount != null && row.Discount > 0)
                            {
                                if (tmp.Price == null)
                                {
                                    tmp.Price = new CreateOrderRequestRowPriceData();
                                }
                                
                                // can be either discount percent or discount currency
                                switch (row.DiscountType)
                                {
                                    case OrderHelper.DiscountModel.DiscountType.Percent:
                                        tmp.Price.DiscountPercent = row.Discount.Value;
                                        break;
                                    case OrderHelper.DiscountModel.DiscountType.Currency:
                                        tmp.Price.DiscountCurrency = row.Discount.Value;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // null price, just submit article
                            tmp.ArticleNr = row.ArtNr;
                            // Without a price the line is sent with article, quantity and row
                            // number only, and any discount on it is dropped.
                            tmp.QtyOrdered = row.QuantityOrdered;
                            tmp.RowNo = row.GalbemexRowNumber;
                        }

                        // add to collection
                        orderRows.Add(tmp);
                    }
                }
                else
                {
                    // create text object
                    orderRows.Add(new CreateOrderRequestRows { Text = row.Description, RowNo = row.GalbemexRowNumber });
                }
            }

            return orderRows;
        }

        /// <summary>
        /// This method will convert data from viewModel to delivery request service
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public static TLogOrder CreateOrderForDeliveryRequest(Models.OrderModel order)
        {
            TLogOrder request = new TLogOrder();

            // Maps an order view model to the delivery request: a head with order number, customer
            // number and name, then one row per line with ordered and delivered quantities, null
            // read as 0. antal repeats the delivered quantity. A failure is logged and the partly
            // filled request is returned. A non-numeric order number leaves a head without ordernr
            // and no rows, and a failing line leaves Orderrader unset.
            try
            {
                request.Orderhuvud = new TLogOrderhuvud();
                request.Orderhuvud.ordernr = Convert.ToInt32(order.OrderNo);
                request.Orderhuvud.kundnr = order.CustomerNo;
                request.Orderhuvud.namn = order.CustomerName;

                List<TLogOrderrad> rows = new List<TLogOrderrad>();
                foreach (var row in order.OrderRows)
                {
                    rows.Add(new TLogOrderrad
                    {
                        artnr = row.ProductNo,
                        befintligtradnr = row.OrderLineNo,
                        qtyordered = row.QtyOrderedOriginal.GetValueOrDefault(0),
                        qtydelivered = row.QtyDeliveredOriginal.GetValueOrDefault(0),
                        antal = Convert.ToDouble(row.QtyDeliveredOriginal)
                    });
                }

                request.Orderrader = rows.ToArray();
            }
            catch(Exception ex)
            {
                Log.Error("CreateOrderForDeliveryRequest", ex.Message);
            }
            return request;
        }

        public static List<SearchOrderModelResponse> ConvertOrdersResponse(List<SearchOrderResponseItems> items)
        {
            // Creates one view item per search result, in the same order. A missing delivery or
            // order date becomes DateTime.MinValue, so callers see MinValue rather than null for
            // "no date".
            var converterdItems = new List<SearchOrderModelResponse>();
            
            foreach (var item in items)
            {
                converterdItems.Add(new SearchOrderModelResponse
                {
                    Ordernr = item.Ordernr,
                    OurReference = item.Varref,
                    CustName = item.Kundnamn,
                    Custnr = item.Kundnr,
                    DelveryAdress = item.Levadr,
                    Delivered = item.Levererad,
                    Orgnr = item.Orgnr,
                    Deliverydate = item.LevDatum.GetValueOrDefault(DateTime.MinValue),
                    Orderdate = item.Orderdatum.GetValueOrDefault(DateTime.MinValue),
                    Not_Finished = item.Ej_klar
                });
            }
            
            return converterdItems;
        }

        public static CreateCustomerRequest CreateCustomerRequestFromObject(Customer customer)
        {
            // Takes the access key from the active server at call time and copies the customer's
            // contact, postal and delivery fields one to one. The customer number is copied
            // exactly as given, and nothing is generated here.
            var settings = ServiceHelper.GetActiveOO4Server();

            CreateCustomerRequest request = new CreateCustomerRequest();
            request.AccessKey = settings.AccessKey;
            request.Name = customer.Name;
            request.Nr = customer.Nr;
            request.OrgNr = customer.OrgNr;
            request.EmailAddress = customer.EmailAddress;
            request.Telephone = customer.Telephone;
            request.Telephone2 = customer.Telephone2;
            request.MobileTelephone = customer.MobileTelephone;
            request.Fax = customer.Fax;

            request.Address = customer.Address;
            request.Address2 = customer.Address2;
            request.ZipCode = customer.ZipCode;
            request.City = customer.City;
            request.CountryCode = customer.CountryCode;
            request.Country = customer.Country;

            request.DeliveryName = customer.DeliveryName;
            request.DeliveryAddress = customer.DeliveryAddress;
            request.DeliveryAddress2 = customer.DeliveryAddress2;
            request.DeliveryZipCode = customer.DeliveryZipCode;
            request.DeliveryCity = customer.DeliveryCity;
            request.DeliveryCountryCode = customer.DeliveryCountryCode;
            request.DeliveryCountry = customer.DeliveryCountry;

            return request;
        }

        /// <summary>
        /// The active server is read for its access key before the flag check, so it must be
        /// available even when nothing ends up printed.
        /// </summary>
        public static async Task<bool> PrintOrderAck(Logistik.Models.OrderEntry.View.Order o, StringBuilder str, List<PrintingModel> listprint)
        {
            //start ordererkannande
            var settings = ServiceHelper.GetActiveOO4Server();

            // Runs only when the head's print flag is true; null counts as false. On both success
            // and failure the model is added to listprint and a status line is appended, so every
            // attempted print is recorded. The method returns true only on success.
            if (o.OrderHead.ordererkannande_skriv_ut.GetValueOrDefault(false))
            {
                var model = new PrintingModel();
                model.DocumentNo = o.OrderHead.ordernr;
                model.AccessKey = settings.AccessKey;
                model.OrderAckPrinterName = o.OrderHead.ordererkannande_skrivare;
                model.OrderAckPrintDocument = true;
                if (await ApplicationController.PrintOrderAck(model))
                {
                    // The status texts are user-facing Swedish lines, appended to the shared
                    // builder once per attempted action.
                    str.AppendLine("Ordererkännande - utskrift  är OK");
                    model.OrderAck_Printed_Result = true;
                    listprint.Add(model);
                    return true;
                }
                else
                {
                    str.AppendLine("Ordererkännande - utskrift  fel");
                    model.OrderAck_Printed_Result = false;
                    listprint.Add(model);
                }
            }

            return false;
        }

        public static async Task<bool> EmailOrderAck(Logistik.Models.OrderEntry.View.Order o, StringBuilder sb, List<PrintingModel> listprint)
        {
            var settings = ServiceHelper.GetActiveOO4Server();

            // Mirrors PrintOrderAck but turns printing off and sends to the head's recipient and
            // BCC. An empty recipient, as produced by the Empty default-recipient mode, is passed
            // to the controller unchanged.
            if (o.OrderHead.ordererkannande_skicka_epost.GetValueOrDefault(false))
            {
                var model = new PrintingModel();
                model.DocumentNo = o.OrderHead.ordernr;
                model.AccessKey = settings.AccessKey;
                model.OrderAckPrinterName = string.Empty;
                model.OrderAckPrintDocument = false;
                model.OrderAckSendEmail = true;
                model.OrderAckMailTo = o.OrderHead.ordererkannande_epost_adress;
                model.OrderAckBcc = o.OrderHead.ordererkannande_bcc;

                if (await ApplicationController.EmailOrderAck(model))
                {
                    sb.AppendLine("Ordererkännande - e-post skickat OK");
                    model.OrderAckEmail_Sent_Result = true;
                    listprint.Add(model);
                    return true;
                }
                else
                {
                    sb.AppendLine("Ordererkännande - det gick inte att skicka e-post");
                    model.OrderAckEmail_Sent_Result = false;
                    listprint.Add(model);
                    return false;
                }
            }

            return false;
        }

        internal static void PopulateFromSettings(List<OrderSubModule> subModules)
        {
            // Clears best-before, batch or serial on every submodule whose feature the server
            // marks Disabled. If the list is later grouped by GetUniqueCombinationsForOrderLine,
            // those fields then no longer split groups. Only Disabled clears a field, unlike the
            // kolli overloads further down, where anything but Enabled does. Missing server
            // settings leave everything untouched.
            if(Globals.Instance.ServerGeneralSettings.ServerSettings != null)
            {
                if (Globals.Instance.ServerGeneralSettings.ServerSettings.orderbastforeenabled
                    == TGenericFeatureMode.Disabled)
                {
                    subModules.ForEach(x => x.BestBefore = string.Empty);
                }

                if (Globals.Instance.ServerGeneralSettings.ServerSettings.orderbatchnrenabled
                    == TGenericFeatureMode.Disabled)
                {
                    subModules.ForEach(x => x.BatchNumber = string.Empty);
                }

                if (Globals.Instance.ServerGeneralSettings.ServerSettings.orderserienrenabled
                   == TGenericFeatureMode.Disabled)
                {
                    subModules.ForEach(x => x.SerialNumber = string.Empty);
                }
            }
        }

        public static async Task<bool> DeliveryNotePrint(Logistik.Models.OrderEntry.View.Order o, StringBuilder sb, List<PrintingModel> listprint)
        {
            //start foljesedel
            if (o.OrderHead.foljesedel_skriv_ut.GetValueOrDefault(false))
            {
                // Unlike PrintOrderAck, this reads the active server only inside the flag check.
                // Each attempt is recorded the same way, with one model added whatever the
                // outcome.
                var settings = ServiceHelper.GetActiveOO4Server();
                var model = new PrintingModel();
                model.DocumentNo = o.OrderHead.ordernr;
                model.AccessKey = settings.AccessKey;
                model.DeliveryNotePrinterName = o.OrderHead.foljesedel_skrivare;
                model.DeliveryNotePrintDocument = true;
                model.DeliveryNoteSendEmail = false;
                model.DeliveryNoteMailTo = string.Empty;
                if (await ApplicationController.PrintDeliveryNote(model))
                {
                    sb.AppendLine("Följesedelns - utskrift - OK");
                    model.DeliveryNote_Printed_Result = true;
                    //write to list
                    listprint.Add(model);
                    return true;
                }
                else
                {
                    sb.AppendLine("Följesedel - utskrift  fel");
                    model.DeliveryNote_Printed_Result = false;
                    //write to list
                    listprint.Add(model);
                    return false;
                }
            }

            return false;
        }

        public static async Task<bool> DeliveryNoteEmail(Logistik.Models.OrderEntry.View.Order o, StringBuilder sb, List<PrintingModel> listprintModel)
        {
            if (o.OrderHead.foljesedel_skicka_epost.GetValueOrDefault(false))
            {
                // Sends the dispatch note to the head's recipient and BCC with printing turned
                // off. On failure it records the model and falls through to the final return
                // false.
                var settings = ServiceHelper.GetActiveOO4Server();
                PrintingModel model = new PrintingModel();
                model.DocumentNo = o.OrderHead.ordernr;
                model.AccessKey = settings.AccessKey;
                model.DeliveryNotePrinterName = string.Empty;
                model.DeliveryNotePrintDocument = false;
                model.DeliveryNoteSendEmail = true;
                model.DeliveryNoteMailTo = o.OrderHead.foljesedel_epost_adress;
                model.DeliveryNoteBcc = o.OrderHead.foljesedel_bcc;
                if (await ApplicationController.EmailDeliveryNote(model))
                {
                    sb.AppendLine("Följesedelns - e-post skickat OK");
                    model.DeliveryNote_Email_Sent_Result = true;
                    listprintModel.Add(model);
                    return true;
                }
                else
                {
                    sb.AppendLine("Följesedel - det gick inte att skicka e-post");
                    model.DeliveryNote_Email_Sent_Result = false;
                    listprintModel.Add(model);
                }
            }

            return false;
        }

        public static async Task<bool> PicklistPrint(Logistik.Models.OrderEntry.View.Order o, StringBuilder sb, List<PrintingModel> listprint)
        {
            /* plocklista */
            if (o.OrderHead.plocklista_skriv_ut.GetValueOrDefault(false))
            {
                // Prints the picklist on the head's picklist printer with email turned off. It
                // returns true only when the controller reports success, and adds the model to the
                // list in either case.
                var settings = ServiceHelper.GetActiveOO4Server();
                PrintingModel model = new PrintingModel();
                model.DocumentNo = o.OrderHead.ordernr;
                model.AccessKey = settings.AccessKey;
                model.PickListPrinterName = o.OrderHead.plocklista_skrivare;
                model.PickListPrintDocument = true;
                model.PickListSendEmail = false;
                model.PickListMailTo = string.Empty;

                if (await ApplicationController.PrintPickList(model))
                {
                    sb.AppendLine("Plocklista - utskrift - OK");
                    model.PickList_Printed_Result = true;
                    listprint.Add(model);
                    return true;
                }
                else
                {
                    sb.AppendLine("Plocklista - utskrift  fel");
                    model.PickList_Printed_Result = false;
                    listprint.Add(model);
                    return false;
                }
            }

            return false;
        }

        public static async Task<bool> PicklistEmail(Logistik.Models.OrderEntry.View.Order o, StringBuilder sb, List<PrintingModel> listprint)
        {
            if (o.OrderHead.plocklista_skicka_epost.GetValueOrDefault(false))
            {
                // Emails the picklist to the head's recipient and BCC with printing turned off.
                // The outcome is stored on the model, which is always added to the list.
                var settings = ServiceHelper.GetActiveOO4Server();
                PrintingModel model = new PrintingModel();
                model.DocumentNo = o.OrderHead.ordernr;
                model.AccessKey = settings.AccessKey;
                model.PickListPrinterName = string.Empty;
                model.PickListPrintDocument = false;
                model.PickListSendEmail = true;
                model.PickListMailTo = o.OrderHead.plocklista_epost_adress;
                model.PickListBcc = o.OrderHead.plocklista_bcc;

                if (await ApplicationController.EmailPickList(model))
                {
                    sb.AppendLine("Plocklista - e-post skickat OK");
                    model.PickList_Email_Sent_Result = true;
                    listprint.Add(model);
                    return true;
                }
                else
                {
                    sb.AppendLine("Plocklista - det gick inte att skicka e-post");
                    model.PickList_Email_Sent_Result = false;
                    listprint.Add(model);
                    return false;
                }
            }

            return false;
        }

        public static SearchCustomerField GetSearchCustomerFieldType(ApplicationController.SearchCustomerFieldType field)
        {
            // Maps the controller's search field to the service enum. Any unlisted value searches
            // by name prefix.
            switch (field)
            {
                case ApplicationController.SearchCustomerFieldType.NameStartsWith:
                    return SearchCustomerField.NameStartsWith;
                case ApplicationController.SearchCustomerFieldType.NrExact:
                    return SearchCustomerField.NrExact;
                case ApplicationController.SearchCustomerFieldType.NrStartsWith:
                    return SearchCustomerField.NrStartsWith;
                default:
                    return SearchCustomerField.NameStartsWith;
            }
        }

        public static List<OrderSubModule> GetUniqueCombinationsForOrderLine(List<OrderSubModule> subModules)
        {
            //default mode
            if (Globals.Instance.PicklistSettingsWriteOrderRowMode != Defs.PickListSettingsWritMode.WriteToKolliRows)
            {
                // Default mode: entries are grouped by batch, best-before and serial together, and
                // PickedItems is summed. The other fields come from the first entry of each group,
                // and groups keep the order in which their key first appears. Example: batches A
                // with 2, A with 3 and B with 1, with equal dates and serials, give A with 5 and B
                // with 1.
                List<OrderSubModule> collection = subModules.GroupBy(t => new { t.BatchNumber, t.BestBefore, t.SerialNumber }).Select
                    (grp => new OrderSubModule
                    {
                        BatchNumber = grp.Key.BatchNumber,
                        SerialNumber = grp.Key.SerialNumber,
                        PickedItems = grp.Sum(t => t.PickedItems),
                        ArtNr = grp.Select(t => t.ArtNr).FirstOrDefault(),
                        ArtName = grp.Select(t => t.ArtName).FirstOrDefault(),
                        OrderLineNr = grp.Select(t => t.OrderLineNr).FirstOrDefault(),
                        BestBefore = grp.Key.BestBefore,
                        Ordernr = grp.Select(t => t.Ordernr).FirstOrDefault(),
                        SSCC = grp.Select(t => t.SSCC).FirstOrDefault()
                    })
                    .ToList();

                return collection;
            }
            else
            {
                // Kolli-row mode groups by SSCC alone. Entries with different batches in one
                // package merge and keep the batch, serial and best-before of the first entry.
                List<OrderSubModule> collection = subModules.GroupBy(t => new { t.SSCC }).Select
                    (grp => new OrderSubModule
                    {
                        BatchNumber = grp.Select(t => t.BatchNumber).FirstOrDefault(),
                        SerialNumber = grp.Select(t => t.SerialNumber).FirstOrDefault(),
                        PickedItems = grp.Sum(t => t.PickedItems),
                        ArtNr = grp.Select(t => t.ArtNr).FirstOrDefault(),
                        ArtName = grp.Select(t => t.ArtName).FirstOrDefault(),
                        OrderLineNr = grp.Select(t => t.OrderLineNr).FirstOrDefault(),
                        BestBefore = grp.Select(t => t.BestBefore).FirstOrDefault(),
                        Ordernr = grp.Select(t => t.Ordernr).FirstOrDefault(),
                        SSCC = grp.Key.SSCC
                    })
                    .ToList();

                return collection;
            }
        }

        public static void DismissOrder(int orderid)
        {
            // First clears the active order ids in both order data holders and the three kolli
            // globals, so none of them still points at the removed order. Then it deletes the
            // order and its stored kolli rows by id.
            var myControl = new OrderEntryController();
            OOApplicationData.Instance.LoadedGalbemexOrderData.ActiveOrderId = null;
            OOApplicationData.Instance.OrderData.ActiveOrderId = null;

            Globals.Instance.PreviewArticlesForKolli = null;
            Globals.Instance.ListOfArticlesPerKOlli = null;
            Globals.Instance.KolliRowsPreview = null;

            myControl.RemoveOrderFromDatabase(orderid);
            SQLiteController.DeleteAllKolliRowsSqlite(orderid);
        }

        internal static int GetNextRowNumber(int val)
        {
            // Row numbers advance in steps of 10; for example, 30 gives 40. Callers must use the
            // returned value, because the change to the parameter stays inside this method.
            return val = val + 10;
        }

        internal static Defs.LineSaveStates GetLineSaveStateBasedOnQty(Models.OrderEntry.Order.OrderLine line)
        {
            // The null check must come first. With a null quantity the lifted comparison below is
            // false, so a null-quantity article would otherwise fall through to saving. Articles
            // with a null quantity get DecideForMe, and those with 0 or less get DoNotSave. All
            // other articles, and every non-article row whatever its quantity, are saved.
            if (line.RowType == Defs.TypeOfRow.art && line.QuantityOrdered == null)
            {
                return Defs.LineSaveStates.DecideForMe;
            }
            /* Qty is 0 or negative */
            if (line.RowType == Defs.TypeOfRow.art && line.QuantityOrdered <= 0)
            {
                return Defs.LineSaveStates.DoNotSaveToGalbemex;
            }
            else
            {
                return Defs.LineSaveStates.SaveToGalbemex;
            }
        }

        internal static decimal DefaultOrderLineQty()
        {
            // New lines start at quantity 0, the same value GeneraterOrderUsingStrategy writes
            // into template lines.
            return 0; //current proposition
        }

        public static Defs.OrderEntryActivities GetStateFromIntent(string state)
        {
            // Matches the two state names case-sensitively. Null, empty or any other text starts a
            // new order.
            Defs.OrderEntryActivities val = Defs.OrderEntryActivities.NewOrder;

            switch (state)
            {
                case "NewOrder":
                    val = Defs.OrderEntryActivities.NewOrder;
                    break;
                case "LoadOrder":
                    val = Defs.OrderEntryActivities.LoadOrder;
                    break;
                default:
                    break;
            }

            return val;
        }

        public static double CalcRowTotal(OrderRow row)
        {
            double discount = 0.0, totalSum = 0.0;

            // Casts the stored discount code straight to DiscountType, so 0 means Percent, 1
            // Currency, 2 NewPrice and 3 None. Percent example: quantity 4 at price 25.0 with
            // discount 10 gives 100 minus 10 percent, which is 90. With Currency and discount 15
            // the same row gives 100 minus 15, which is 85. NewPrice and None use quantity times
            // price, and any other code returns 0.
            switch ((OrderHelper.DiscountModel.DiscountType)row.rabatttyp) //0 = Discount Percent / 1 Disount Currency
            {
                case OrderHelper.DiscountModel.DiscountType.Currency:
                    discount = row.rabatt;
                    totalSum = (row.antal * row.pris) - discount;
                    break;
                case OrderHelper.DiscountModel.DiscountType.Percent:
                    discount = row.rabatt;
                    totalSum = row.antal * row.pris;
                    totalSum = totalSum - ((totalSum * row.rabatt) / 100);
                    break;
                case OrderHelper.DiscountModel.DiscountType.None:
                    totalSum = row.antal * row.pris;
                    break;
                case OrderHelper.DiscountModel.DiscountType.NewPrice:
                    totalSum = row.antal * row.pris;
                    break;
                default:
                    break;
            }

            return totalSum;
        }

        public static decimal CalcRowTotalAfterChanged(Models.OrderEntry.View.Order.OrderLine row, decimal quantity)
        {
            decimal discount = 0, totalSum = 0;

            // Uses the same rules as CalcRowTotal, but on the decimal view line and with the
            // quantity argument in place of the line's own. A null price or discount counts as 0.
            // Example: a Currency line with price 12.50, discount 5 and quantity 2 gives 25 minus
            // 5, which is 20.
            switch (row.DiscountType) //0 = Discount Percent / 1 Disount Currency
            {
                case OrderHelper.DiscountModel.DiscountType.Currency:
                    discount = row.Discount.GetValueOrDefault(0.00M);
                    totalSum = (quantity * row.Price.GetValueOrDefault(0.00M)) - discount;
                    break;
                case OrderHelper.DiscountModel.DiscountType.Percent:
                    discount = row.Discount.GetValueOrDefault(0.00M);
                    totalSum = quantity * row.Price.GetValueOrDefault(0.00M);
                    totalSum = totalSum - ((totalSum * row.Discount.GetValueOrDefault(0.00M)) / 100);
                    break;
                case OrderHelper.DiscountModel.DiscountType.None:
                    totalSum = quantity * row.Price.GetValueOrDefault(0.00M);
                    break;
                case OrderHelper.DiscountModel.DiscountType.NewPrice:
                    totalSum = quantity * row.Price.GetValueOrDefault(0.00M);
                    break;
                default:
                    break;
            }

            return totalSum;
        }

        public static OrderHelper.DiscountModel.DiscountType GetRabatType(OrderRow row)
        {
            var val = OrderHelper.DiscountModel.DiscountType.None;

            // Only codes 0 and 1 are recognised, and everything else, including 2, becomes None. A
            // code that CalcRowTotal reads as NewPrice therefore maps to None here.
            switch (row.rabatttyp)
            {
                case 0:
                    val = OrderHelper.DiscountModel.DiscountType.Percent;
                    break;
                case 1:
                    val = OrderHelper.DiscountModel.DiscountType.Currency;
                    break;
                default:
                    val = OrderHelper.DiscountModel.DiscountType.None;
                    break;
            }

            return val;
        }

        /// <summary>
        /// this method is used for conversion for print logic
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool GetPrintMode(int? value)
        {
            bool result = false;

            // Null becomes 0 and is cast unchecked to PrintModes. Only Never and Always are
            // accepted. Any other value throws NotImplementedException, which also aborts
            // GeneraterOrderUsingStrategy.
            PrintModes mode = (PrintModes)(value.GetValueOrDefault());
            switch (mode)
            {
                case PrintModes.Never:
                    result = false;
                    break;
                case PrintModes.Always:
                    result = true;
                    break;
                default:
                    throw new NotImplementedException("GetPrintMode is not implemented for: " + mode.ToString());
            }

            return result;
        }

        /// <summary>
        /// This method is used for conversion from flag to data used in UI updates etc
        /// </summary>
        /// <param name="flag"></param>
        /// <param name="emailaddress"></param>
        /// <returns></returns>
        public static bool GetDefaultSendEmailMode(int? flag, string emailaddress)
        {
            bool result = false;

            // A null flag defaults to 2 before the cast, so which mode applies depends on how
            // SendEmailFlagModes is numbered. WhenEmailAvailable sends only for a non-null,
            // non-empty address. Unlisted values throw NotImplementedException.
            SendEmailFlagModes mode = (SendEmailFlagModes)(flag.GetValueOrDefault(2));
            switch (mode)
            {
                case SendEmailFlagModes.Always:
                    result = true;
                    break;
                case SendEmailFlagModes.Never:
                    result = false;
                    break;
                case SendEmailFlagModes.WhenEmailAvailable:
                    if (string.IsNullOrEmpty(emailaddress))
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                    break;
                default:
                    throw new NotImplementedException("GetDefaultSEndEmailMode is not implemented for: " + mode.ToString());
            }

            return result;
        }

        /// <summary>
        /// This method comes from OrderOnline UI and they have this logic to convert int to string
        /// </summary>
        /// <param name="value"></param>
        /// <param name="customer"></param>
        /// <returns></returns>
        public static string GetDefaultEmailAddress(int? value, Customer customer)
        {
            string result = string.Empty;

            // Empty gives an empty string, and CustomerMail gives the customer's address, which
            // may itself be null. The customer is dereferenced only in the CustomerMail case, and
            // other modes throw NotImplementedException.
            DefaultRecipientModes mode = GetDefaultRecipient(value);
            switch (mode)
            {
                case DefaultRecipientModes.Empty:
                    result = string.Empty;
                    break;
                case DefaultRecipientModes.CustomerMail:
                    result = customer.EmailAddress;
                    break;
                default:
                    throw new NotImplementedException("GetDefaultEmailAddress is not implemented for " + mode.ToString());
            }

            return result;
        }

        /// <summary>
        /// This method comes from OrderOnline UI and they have this logic to convert int to string
        /// </summary>
        /// <param name="value"></param>
        /// <param name="defaultEmail"></param>
        /// <returns></returns>
        public static string GetDefaultEmailAddress(int? value, string defaultEmail)
        {
            string result = string.Empty;

            // Makes the same decision for callers that already hold an address rather than a
            // customer. CustomerMail returns the given string unchanged.
            DefaultRecipientModes mode = GetDefaultRecipient(value);
            switch (mode)
            {
                case DefaultRecipientModes.Empty:
                    result = string.Empty;
                    break;
                case DefaultRecipientModes.CustomerMail:
                    result = defaultEmail;
                    break;
                default:
                    throw new NotImplementedException("GetDefaultEmailAddress is not implemented for " + mode.ToString());
            }

            return result;
        }

        /// <summary>
        /// This is a convertion method from OrderOnline
        /// </summary>
        /// <param name="recipMode"></param>
        /// <returns></returns>
        public static DefaultRecipientModes GetDefaultRecipient(int? recipMode)
        {
            try
            {
                // Null defaults to 1. The enum cast does not check that the value is a defined
                // member, so an unknown number passes through here and makes the two callers above
                // throw NotImplementedException.
                return (DefaultRecipientModes)(recipMode.GetValueOrDefault(1));
            }
            catch
            {
                return DefaultRecipientModes.Empty;
            }

        }

        public static IncreaseScanningMethod GetOrderEntry_Increase_Method(int serverValue)
        {
            /*
            1)  ORDER_ENTRY_INCREASE_MODE (integer för Order Online och Order Entry)

                0) öka nol antalet med en scanning
                1) öka antalet med en scanning
                2) öka antalet med definierat antal (på Server)
                3) öka antalet med antalet i sorterna på artikellistan

                (Antal som ska ökas = värdet i sorteringsfältet på artikellistan)
            */

            switch (serverValue)
            {
                // Values outside 0 to 3 fall back to WithOne, so an unrecognised server setting
                // adds 1 per scan instead of failing.
                case 0:
                    return IncreaseScanningMethod.WithZero;
                case 1:
                    return IncreaseScanningMethod.WithOne;
                case 2:
                    return IncreaseScanningMethod.WithQuantity;
                case 3:
                    return IncreaseScanningMethod.WitharticleQuantity;
                default:
                    return IncreaseScanningMethod.WithOne;
            }
        }

        public static ShowScanningDialogActivity GetOrderEntry_Dialog_Scanner_Mode(int value)
        {
            /*
            2) DIALOG_ON_SCANNING (Order Entry)

                0 = dialogrutan is NOT VISIBLE vid skanning på PDA
                1= dialogrutan IS VISIBLE vid skanning på PDA
            */

            ShowScanningDialogActivity result = ShowScanningDialogActivity.Always;

            // Only 0 hides the dialog. 1 and every other value show it, as does the starting
            // value.
            switch (value)
            {
                case 0:
                    result = ShowScanningDialogActivity.Never;
                    break;
                case 1:
                    result = ShowScanningDialogActivity.Always;
                    break;
                default:
                    result = ShowScanningDialogActivity.Always;
                    break;
            }

            return result;
        }

        public static string CreateAuthorizeUrlFromBaseService(string address)
        {
            // Replaces the last path segment and its trailing slash with AuthService/. For
            // example, an address ending in /Service/ becomes one ending in /AuthService/. The
            // pattern is anchored to a closing slash, so an address without one is returned
            // unchanged, and only the final segment is ever touched.
            var pattern = "[^\\/]+\\/$";
            var replacement = "AuthService/";
            var regex = new Regex(pattern);
            return regex.Replace(address, replacement);
        }

        public static SettingsServerModel SetLogistikServerModelFromURL(string url)
        {
            // Marks the model as the active entry under a fixed server label, and keeps the URL
            // unchanged both for display and as the full address.
            var t = new SettingsServerModel();
            t.OurServer = "Logistik";
            t.ActiveOne = true;
            t.AddressToShow = url;
            t.ServersFullAddress = url;

            // Splitting on colons and slashes puts the scheme at index 0, two empty parts from the
            // double slash at 1 and 2, the host at 3 and the port at 4. For example, a URL with a
            // host, port 8080 and path a/b/ splits into scheme, empty, empty, host, 8080, a, b and
            // a last empty part, giving suffix a/b/. The URL must name a port; with fewer than
            // five parts, indexing throws IndexOutOfRangeException.
            var address = url.Split(':', '/');

            t.Protocol = address[0];
            t.ServerAddress = address[3]; // ip
            t.Port = address[4];

            string second = string.Empty;

            // Joins the path parts again, each followed by "/". A trailing slash in the URL leaves
            // an empty last part, which is skipped.
            for (int i = 5; i < address.Count(); i++)
            {
                if (i == address.Count() - 1 && address[i] == string.Empty) break;
                second = second + address[i] + "/";
            }

            t.Suffix = second;

            // The loop already ends every part with a slash, so this only acts when there is no
            // path at all. The suffix is then a single slash.
            if (!t.Suffix.EndsWith("/"))
            {
                // adauga / la sfarsit
                t.Suffix += "/";
            }

            return t;
        }

        public static SettingsServerModel SetOO4ServerModelFromURL(string OO4ServicePath)
        {
            var t = new SettingsServerModel();
            t.OurServer = "OrderOnline";
            t.ActiveOne = true;
            t.AddressToShow = OO4ServicePath;
            t.ServersFullAddress = OO4ServicePath;

            // Parses the URL exactly like SetLogistikServerModelFromURL, only under a different
            // server label. The same port requirement holds, and the path is rejoined the same way
            // below.
            var address = OO4ServicePath.Split(':', '/');

            t.Protocol = address[0];
            t.ServerAddress = address[3]; // ip
            t.Port = address[4];

            string second = string.Empty;

            for (int i = 5; i < address.Count(); i++)
            {
                if (i == address.Count() - 1 && address[i] == string.Empty) break;
                second = second + address[i] + "/";
            }

            t.Suffix = second;

            if (!t.Suffix.EndsWith("/"))
            {
                // adauga / la sfarsit
                t.Suffix += "/";
            }

            return t;
        }

        public static TKolli[] CreateKolliFromOrderLines(List<Models.OrderEntry.View.Order.OrderLine> orderrows)
        {
            try
            {
                var kollicollection = new List<TKolli>();

                TKolli kolli = new TKolli();
                TKolliRad kolliRow = new TKolliRad();

                // Creates one package per distinct KolliNr, in first-appearance order, each with
                // count 1 and empty descriptive fields. Each package gets one row per order line,
                // carrying the ordered quantity with null read as 0. Any exception is logged and
                // null is returned instead of a partial array, so callers must handle null.
                foreach (var item in orderrows.GroupBy(x => x.KolliNr).Select(g => new { key = g.Key, Articles = g }).ToList())
                {
                    List<TKolliRad> rows = new List<TKolliRad>();
                    kolli = new TKolli();
                    kolli.antal = 1;
                    kolli.bastfore = string.Empty;
                    kolli.batchnr = string.Empty;
                    kolli.bruttovikt = string.Empty;
                    kolli.bruttovolym = string.Empty;
                    kolli.flakmeter = string.Empty;
                    kolli.forpfulltext = string.Empty;
                    kolli.forpkod = string.Empty;
                    kolli.kolliidentitet = string.Empty;
                    kolli.nettovikt = string.Empty;
                    kolli.nettovolym = string.Empty;

                    foreach (var item1 in item.Articles)
                    {
                        kolliRow = new TKolliRad();
                        kolliRow.GalbemexRowNumber = item1.GalbemexRowNumber;
                        kolliRow.Quantity = Convert.ToDouble(item1.QuantityOrdered);
                        kolliRow.Serial = string.Empty;
                        kolliRow.Batchnr = string.Empty;
                        kolliRow.DueDate = string.Empty;
                        kolliRow.Artnr = item1.ArtNr;
                        kolliRow.Name = item1.Description;
                        rows.Add(kolliRow);
                    }

                    kolli.rader = rows.ToArray();
                    kollicollection.Add(kolli);
                }

                return kollicollection.ToArray();
            }
            catch (Exception ex)
            {
                Log.Error("CreateKolliFromOrderRows_OrderEntry", ex.Message);
            }
            return null;
        }

        internal static TKolli[] ConvertKolliToLogistikKolli(List<KolliModel> listofKolli)
        {
            try
            {
                var kollicollection = new List<TKolli>();

                TKolli kolli = new TKolli();
                TKolliRad kolliRow = new TKolliRad();

                // Unlike the order-line version, each KolliModel becomes one package carrying its
                // own count, weights, volumes and identity. Best-before and batch go through
                // PopulateFromSettings, and the package code is looked up from the package text.
                // Any failure, including a NrOfPackages value Convert.ToInt32 cannot handle, logs
                // and returns null.
                foreach (var item in listofKolli)
                {
                    List<TKolliRad> rows = new List<TKolliRad>();
                    kolli = new TKolli();
                    kolli.antal = Convert.ToInt32(item.NrOfPackages);
                    PopulateFromSettings(kolli, item);
                    kolli.bruttovikt = item.BruttoWeight;
                    kolli.bruttovolym = item.BruttoVolume;
                    kolli.flakmeter = item.flakmeter;
                    kolli.forpfulltext = item.PackageType;
                    kolli.forpkod = GetPackageCode(Globals.Instance.ServerGeneralSettings.PackagesGalbemex, item.PackageType);
                    kolli.kolliidentitet = item.PackageIdentity;
                    kolli.nettovikt = item.NettoWeight;
                    kolli.nettovolym = item.NettoVolume;

                    foreach (var item1 in item.KolliRows)
                    {
                        kolliRow = new TKolliRad();
                        kolliRow.GalbemexRowNumber = item1.GalbemexRowNumber;
                        kolliRow.Quantity = Convert.ToDouble(item1.Quantity);
                        // Row serial, batch and due date are always sent empty here, whatever the
                        // kolli rows hold.
                        kolliRow.Serial = string.Empty;
                        kolliRow.Batchnr = string.Empty;
                        kolliRow.DueDate = string.Empty;
                        kolliRow.Artnr = item1.Articlenr;
                        kolliRow.Name = item1.Articlename;
                        rows.Add(kolliRow);
                    }

                    kolli.rader = rows.ToArray();
                    kollicollection.Add(kolli);
                }

                return kollicollection.ToArray();
            }
            catch (Exception ex)
            {
                Log.Error("CreateKolliFromOrderRows_OrderEntry", ex.Message);
            }
            return null;
        }

        private static void PopulateFromSettings(ReportPicklistRequestKolliItem kolliToReport, KolliModel kolli)
        {
            // Copies best-before and batch only for features marked Enabled, and sends empty
            // strings for any other mode. Without server settings, both fields are left as they
            // were.
            if (Globals.Instance.ServerGeneralSettings.ServerSettings != null)
            {
                if (Globals.Instance.ServerGeneralSettings.ServerSettings.orderbastforeenabled 
                    == TGenericFeatureMode.Enabled) { 
                    kolliToReport.BestBefore = kolli.BestBefore;
                }
                else
                {
                    kolliToReport.BestBefore = string.Empty;
                }

                if (Globals.Instance.ServerGeneralSettings.ServerSettings.orderbatchnrenabled
                    == TGenericFeatureMode.Enabled) {
                    kolliToReport.BatchNo = kolli.BatchNumber;
                } 
                else {
                    kolliToReport.BatchNo = string.Empty;
                }
            }
        }

        private static void PopulateFromSettings(TKolli kolli, KolliModel item)
        {
            // Applies the same Enabled-only rule to a TKolli. With no server settings, bastfore
            // and batchnr are not assigned here.
            if (Globals.Instance.ServerGeneralSettings.ServerSettings != null)
            {
                if (Globals.Instance.ServerGeneralSettings.ServerSettings.orderbastforeenabled == TGenericFeatureMode.Enabled)
                {
                    kolli.bastfore = item.BestBefore;
                }
                else
                {
                    kolli.bastfore = string.Empty;
                }

                if (Globals.Instance.ServerGeneralSettings.ServerSettings.orderbatchnrenabled == TGenericFeatureMode.Enabled)
                {
                    kolli.batchnr = item.BatchNumber;
                }
                else
                {
                    kolli.batchnr = string.Empty;
                }
            }
        }

        private static string GetPackageCode(List<TPackageType> packagesGalbemex, string packageType)
        {
            // Returns the code of the first package type whose text equals the given text exactly,
            // including case. A null or empty list, no match, or a null code all give an empty
            // string.
            if (packagesGalbemex != null && packagesGalbemex.Any())
            {
                var val = packagesGalbemex.Where(x => x.text == packageType).Select(x => x.code).FirstOrDefault();
                if (val != null)
                {
                    return val;
                }
            }

            return string.Empty;
        }

        internal static TKolli[] ConvertKolliToKolliRequest(List<KolliRowModel> listofKolli)
        {
            try
            {
                var kollicollection = new List<TKolli>();

                TKolli kolli = new TKolli();
                TKolliRad kolliRow = new TKolliRad();

                // Has the same shape as CreateKolliFromOrderLines, but works from kolli rows. Rows
                // are grouped by KolliNr, each group becomes one package with count 1 and empty
                // fields, and a failure returns null.
                foreach (var item in listofKolli.GroupBy(x => x.KolliNr).Select(g => new { key = g.Key, Articles = g }).ToList())
                {
                    List<TKolliRad> rows = new List<TKolliRad>();
                    kolli = new TKolli();
                    kolli.antal = 1;
                    kolli.bastfore = string.Empty;
                    kolli.batchnr = string.Empty;
                    kolli.bruttovikt = string.Empty;
                    kolli.bruttovolym = string.Empty;
                    kolli.flakmeter = string.Empty;
                    kolli.forpfulltext = string.Empty;
                    kolli.forpkod = string.Empty;
                    kolli.kolliidentitet = string.Empty;
                    kolli.nettovikt = string.Empty;
                    kolli.nettovolym = string.Empty;


                    foreach (var item1 in item.Articles)
                    {
                        kolliRow = new TKolliRad();
                        kolliRow.GalbemexRowNumber = item1.GalbemexRowNumber;
                        kolliRow.Quantity = Convert.ToDouble(item1.Quantity);
                        kolliRow.Serial = string.Empty;
                        kolliRow.Batchnr = string.Empty;
                        kolliRow.DueDate = string.Empty;
                        kolliRow.Artnr = item1.Articlenr;
                        kolliRow.Name = item1.Articlename;
                        rows.Add(kolliRow);
                    }

                    kolli.rader = rows.ToArray();
                    kollicollection.Add(kolli);
                }

                return kollicollection.ToArray();
            }
            catch (Exception ex)
            {
                Log.Error("CreateKolliFromOrderRows_OrderEntry", ex.Message);
            }
            return null;
        }

        public static ReportPicklistRequest ReportPicklistCreateFrom(List<OrderLineModel> orderRows, OrderModel order,
            List<KolliModel> kolli)
        {
            ReportPicklistRequest request = new ReportPicklistRequest();

            try
            {
                DateTime? val = null;

                // The send date is the latest SendingDate among the packages, or the current time
                // when there are none. A result equal to DateTime.MinValue is sent as null. The
                // package list must not be null.
                if (kolli.Count > 0)
                {
                    val = kolli.Max(x => x.SendingDate);
                }
                else
                {
                    val = DateTime.Now;
                }

                // The order number goes through Convert.ToInt64, so it must be numeric. Any
                // exception in this method is rethrown as a plain Exception with the original
                // message appended to its own.
                request.DocumentNo = Convert.ToInt64(order.OrderNo);
                request.SendDate = val.GetValueOrDefault() == DateTime.MinValue ? val = null : val;
                List<ReportPicklistItem> itemslist = new List<ReportPicklistItem>();
                List<ReportPicklistRequestKolliItem> ki = new List<ReportPicklistRequestKolliItem>();

                // Lines and packages are converted independently. A null from
                // ConvertKolliItemsToRequest leaves KolliData unset while Items is still filled.
                itemslist = GetOrderLinesFromSubModules(orderRows);

                if (itemslist != null)
                {
                    request.Items = itemslist.ToArray();
                }

                ki = ConvertKolliItemsToRequest(kolli);

                if (ki != null)
                {
                    request.KolliData = ki.ToArray();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Could not convert data to request" + ex.Message);
            }

            return request;
        }

        public static List<ReportPicklistItem> GetOrderLinesFromSubModules(List<OrderLineModel> orderRows)
        {
            List<ReportPicklistItem> items = new List<ReportPicklistItem>();

            // Each order line is converted inside its own try, so a line that fails is skipped
            // silently and the others are still reported. The picklist line global is reset after
            // every line, whether it failed or not.
            foreach (var item in orderRows)
            {
                try
                {
                    List<OrderSubModule> subModule = new List<OrderSubModule>();

                    // In the default write mode, the submodules stored for the line are the
                    // source. They are merged by GetUniqueCombinationsForOrderLine; the first
                    // merged entry is sent with Edit mode and the rest with Add. Example: a line
                    // picked as batch A with 5 and batch B with 1 sends A as Edit and B as Add.
                    if (Globals.Instance.PicklistSettingsWriteOrderRowMode != Defs.PickListSettingsWritMode.WriteToKolliRows)
                    {
                        subModule = SQLiteController.GetOrderSubModule(item.OrderNo, item.OrderLineNo.ToString());

                        //handle GroupBy through sub modules
                        if (subModule != null && subModule.Count() > 0)
                        {
                            //group same by rules as rows were in edit mode
                            var subModulesList = GetUniqueCombinationsForOrderLine(subModule);

                            //first submodule always in edit mode
                            var subN = subModulesList.FirstOrDefault();
                            // Only the first entry has its best-before reformatted here. The Add
                            // entries reach CreateFromSubModule with their date as stored, where
                            // DateTime.TryParse decides whether a date is sent.
                            subN.BestBefore = OrderSubModule.GetCorrectDateFormat(subN.BestBefore);

                            var itemtoAdd = CreateFromSubModule(subN, LogistikService.ReportPicklistRowRequestModes.Edit);
                            items.Add(itemtoAdd);

                            //remove from collection so dont add it twice
                            subModulesList.Remove(subN);

                            foreach (var i in subModulesList)
                            {
                                itemtoAdd = new ReportPicklistItem();
                                itemtoAdd = CreateFromSubModule(i, LogistikService.ReportPicklistRowRequestModes.Add);
                                if (itemtoAdd != null)
                                {
                                    items.Add(itemtoAdd);
                                }
                            }
                        }
                        else
                        {
                            // A line with no stored submodules, like every line in kolli-row mode,
                            // is reported from the order line itself in Edit mode, with empty
                            // batch and serial.
                            var itemtoAdd = CreateFromSubModule(item, LogistikService.ReportPicklistRowRequestModes.Edit);
                            if (itemtoAdd != null)
                            {
                                items.Add(itemtoAdd);
                            }
                        }
                    }
                    else
                    {
                        var itemtoAdd = CreateFromSubModule(item, LogistikService.ReportPicklistRowRequestModes.Edit);
                        if (itemtoAdd != null)
                        {
                            items.Add(itemtoAdd);
                        }
                    }
                }
                catch (Exception)
                {
                }
                Globals.Instance.Current_Picklist_OrderLine_Logistik = new OrderLineModel();
            }

            return items;
        }

        private static ReportPicklistItem CreateFromSubModule(OrderLineModel item1, LogistikService.ReportPicklistRowRequestModes edit)
        {
            // Sends the picked count as the quantity, with no batch, serial or best-before. A
            // failing conversion, such as a non-numeric order number, gives null, which callers
            // skip.
            try
            {
                return new ReportPicklistItem
                {
                    ArticleNo = item1.ProductNo,
                    Mode = (int)edit,
                    OrderNo = Convert.ToInt64(item1.OrderNo),
                    BatchNo = string.Empty,
                    BestBefore = null,
                    Quantity = Convert.ToDouble(item1.PickedItems),
                    RowNo = item1.OrderLineNo,
                    SerialNo = string.Empty
                };
            }
            catch (Exception)
            {
            }

            return null;
        }

        private static ReportPicklistItem CreateFromSubModule(OrderSubModule first, LogistikService.ReportPicklistRowRequestModes mode)
        {
            try
            {
                // Best-before is assigned only when DateTime.TryParse accepts the stored text
                // under the current culture; otherwise the field is left unset. Order and row
                // numbers are converted from their stored form, and any failure returns null.
                DateTime date;
                ReportPicklistItem item = new ReportPicklistItem();
                item.ArticleNo = first.ArtNr;
                item.Mode = (int)mode;
                item.OrderNo = Convert.ToInt64(first.Ordernr);
                item.BatchNo = first.BatchNumber;
                if (DateTime.TryParse(first.BestBefore, out date))
                {
                    item.BestBefore = date;
                }
                item.Quantity = Convert.ToDouble(first.PickedItems);
                item.RowNo = Convert.ToInt32(first.OrderLineNr);
                item.SerialNo = first.SerialNumber;

                return item;
            }
            catch (Exception)
            {
            }

            return null;
        }

        internal static List<ReportPicklistRequestKolliItem> ConvertKolliItemsToRequest(List<KolliModel> listofKolli)
        {
            List<ReportPicklistRequestKolliItem> items = new List<ReportPicklistRequestKolliItem>();

            try
            {
                // Creates one request item per package with count, weights, volumes, floor metres,
                // dimensions, identity, package text and code. Each kolli row becomes a line with
                // its own batch, due date and serial, unlike the TKolli converters, which blank
                // them. Any exception discards all the work and returns null.
                foreach (var item in listofKolli)
                {
                    ReportPicklistRequestKolliItem req = new ReportPicklistRequestKolliItem();
                    List<ReportPicklistRequestKolliItemLine> kolliRows = new List<ReportPicklistRequestKolliItemLine>();

                    req.Quantity = Convert.ToInt32(item.NrOfPackages);
                    req.GrossWeight = item.BruttoWeight;
                    req.GrossVolume = item.BruttoVolume;
                    req.NetWeight = item.NettoWeight;
                    req.NetVolume = item.NettoVolume;
                    PopulateFromSettings(req, item);
                    req.SquareMeter = item.flakmeter;
                    // Width, length and height go through ConvertToDouble, so their text must be
                    // in a form that helper accepts.
                    req.Width = item.Width.ConvertToDouble();
                    req.Length = item.Length.ConvertToDouble();
                    req.Height = item.Height.ConvertToDouble();
                    req.Identity = item.PackageIdentity;
                    req.Packagetext = item.PackageType;
                    req.PackageCode = GetPackageCode(Globals.Instance.ServerGeneralSettings.PackagesGalbemex, item.PackageType);
                    req.BestBefore = item.BestBefore;

                    foreach (var item1 in item.KolliRows)
                    {
                        
                        ReportPicklistRequestKolliItemLine row = new ReportPicklistRequestKolliItemLine();
                        row.ArticleNo = item1.Articlenr;
                        row.BatchNo = item1.Batchnr;
                        row.DueDate = item1.DueDate;
                        row.Serial = item1.Serial;
                        row.Quantity = Convert.ToDouble(item1.Quantity);
                        row.RowNo = item1.GalbemexRowNumber;
                        kolliRows.Add(row);
                    }

                    req.Lines = kolliRows.ToArray();
                    items.Add(req);
                }

                return items;
            }
            catch(Exception)
            {
            }

            return null;
        }
    }
}
