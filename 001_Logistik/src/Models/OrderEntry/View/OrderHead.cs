/*
 * Holds an order's head fields, the customer's address and contact fields, and five choices for
 * each of three documents (ordererkannande, foljesedel, plocklista): a print flag, a printer, a
 * send-email flag, an e-mail address and a bcc. CreateOrderHeadFromResponse copies head fields
 * from the GetOrderResponse and contact fields from the Customer. Only when the shared SettingsOO4
 * object exists and has data does it fill the fifteen document fields through OrderHelper.
 * Otherwise those fields stay null, including the three bool? flags.
 */
using System;
using Logistik.Helpers;
using OO4Service;

namespace Logistik.Models.OrderEntry.View
{
    /// <summary>
    /// Head of an order loaded from the server, with the customer's contact fields and the
    /// print and e-mail choices for its documents.
    /// </summary>
    public class OrderHead
    {
        /// <summary>
        /// Set from the response's order head, as are kundnamn, levdatum, every lev field, erref,
        /// varref and ertordernr.
        /// </summary>
        public int ordernr { get; set; }
        public string kundnr { get; set; }
        public string kundnamn { get; set; }
        public DateTime levdatum { get; set; }
        /// <summary>
        /// adress through land, and epost through orgNr, are taken from the Customer argument
        /// rather than from the order response.
        /// </summary>
        public string adress { get; set; }
        public string adress2 { get; set; }
        public string postnr { get; set; }
        public string ort { get; set; }
        public string landkod { get; set; }
        public string land { get; set; }
        public string levnamn { get; set; }
        public string levadress { get; set; }
        public string levadress2 { get; set; }
        public string levpostnr { get; set; }
        public string levort { get; set; }
        public string levlandkod { get; set; }
        public string levland { get; set; }
        public string erref { get; set; }
        public string varref { get; set; }
        public string ertordernr { get; set; }
        public string levsatt { get; set; }
        public string epost { get; set; }
        public string telefon1 { get; set; }
        public string telefon2 { get; set; }
        public string mobil { get; set; }
        public string fax { get; set; }
        public string orgNr { get; set; }
        /// <summary>
        /// Each document has the same five fields in this order; the bool? flags stay null when no
        /// settings data was applied.
        /// </summary>
        public bool? ordererkannande_skriv_ut { get; set; }
        public string ordererkannande_skrivare { get; set; }
        public bool? ordererkannande_skicka_epost { get; set; }
        public string ordererkannande_epost_adress { get; set; }
        public string ordererkannande_bcc { get; set; }
        public bool? foljesedel_skriv_ut { get; set; }
        public string foljesedel_skrivare { get; set; }
        public bool? foljesedel_skicka_epost { get; set; }
        public string foljesedel_epost_adress { get; set; }
        public string foljesedel_bcc { get; set; }
        public bool? plocklista_skriv_ut { get; set; }
        public string plocklista_skrivare { get; set; }
        public bool? plocklista_skicka_epost { get; set; }
        public string plocklista_epost_adress { get; set; }
        public string plocklista_bcc { get; set; }

        /// <summary>
        /// Head fields come from the order, contact fields from the customer, and the document
        /// choices from the server's settings for existing orders (left unset without settings).
        /// </summary>
        public static OrderHead CreateOrderHeadFromResponse(GetOrderResponse response, Customer customer)
        {
            // Both response.OrderHead and customer are read without null checks, so each must be
            // non-null or the first member access throws.
            var h = response.OrderHead;
            var head = new OrderHead
            {
                ordernr = h.ordernr,
                kundnr = h.kundnr,
                kundnamn = h.kundnamn,
                levdatum = h.levdatum,
                levnamn = h.levnamn,
                levadress = h.levadress,
                levadress2 = h.levadress2,
                levpostnr = h.levpostnr,
                levort = h.levort,
                levland = h.levland,
                levlandkod = h.levlandkod,
                erref = h.erref,
                varref = h.varref,
                ertordernr = h.ertordernr,
                levsatt = h.levsatt,
                adress = customer.Address,
                adress2 = customer.Address2,
                postnr = customer.ZipCode,
                ort = customer.City,
                landkod = customer.CountryCode,
                land = customer.Country,
                epost = customer.EmailAddress,
                telefon1 = customer.Telephone,
                telefon2 = customer.Telephone2,
                mobil = customer.MobileTelephone,
                fax = customer.Fax,
                orgNr = customer.OrgNr
            };
            // Read from the application-wide OOApplicationData singleton at call time, so the
            // result reflects whatever SettingsOO4 holds at that moment; only the Existing
            // variants of each setting are used here.
            var s = OOApplication.OOApplicationData.Instance.SettingsOO4;
            // If s is null or hasData is false, all fifteen document fields keep their defaults:
            // null flags and null strings.
            if (s != null && s.hasData)
            {
                // OrderHelper turns the stored default value into the nullable print flag.
                head.ordererkannande_skriv_ut = OrderHelper.GetPrintMode(s.OrderAckExistingPrintDefaultValue);
                head.ordererkannande_skrivare = s.OrderAckExistingDefaultPrinterName;
                // The send-email default is computed from both the setting's flag and
                // customer.EmailAddress, so the customer's e-mail can affect the flag.
                head.ordererkannande_skicka_epost = OrderHelper.GetDefaultSendEmailMode(s.EmailOrderAckExistingSendEmailFlag, customer.EmailAddress);
                // The recipient is chosen from the setting's default recipient together with the
                // whole Customer.
                head.ordererkannande_epost_adress = OrderHelper.GetDefaultEmailAddress(s.EmailOrderAckExistingDefaultRecipient, customer);
                // Bcc values and printer names are copied unchanged from the settings.
                head.ordererkannande_bcc = s.EmailOrderAckExistingBCC;
                head.foljesedel_skriv_ut = OrderHelper.GetPrintMode(s.DispatchNoteExistingPrintDefaultValue);
                head.foljesedel_skrivare = s.DispatchNoteExistingDefaultPrinterName;
                head.foljesedel_skicka_epost = OrderHelper.GetDefaultSendEmailMode(s.EmailDispatchNotekExistingSendEmailFlag, customer.EmailAddress);
                head.foljesedel_epost_adress = OrderHelper.GetDefaultEmailAddress(s.EmailDispatchNoteExistingDefaultRecipient, customer);
                head.foljesedel_bcc = s.EmailDispatchNoteExistingBCC;
                head.plocklista_skriv_ut = OrderHelper.GetPrintMode(s.PicklistExistingPrinterDefaultValue);
                head.plocklista_skrivare = s.PicklistExistingDefaultPrinterName;
                head.plocklista_skicka_epost = OrderHelper.GetDefaultSendEmailMode(s.EmailPicklistExistingSendEmailFlag, customer.EmailAddress);
                head.plocklista_epost_adress = OrderHelper.GetDefaultEmailAddress(s.EmailPicklistExistingDefaultRecipient, customer);
                head.plocklista_bcc = s.EmailPicklistkExistingBCC;
            }
            // Returned whether or not settings were applied.
            return head;
        }
    }
}
