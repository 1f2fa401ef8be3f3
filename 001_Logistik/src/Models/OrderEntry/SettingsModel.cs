/*
 * Holds settings as plain properties with no logic. It covers two flags for session state,
 * scanning behaviour, a printer list, and setting groups for dispatch notes, order
 * acknowledgements and pick lists that cover printing, email and document flags. Every setting
 * from the dispatch note ones on is a nullable int or a string, so an unset value reads as null
 * rather than 0. Most of them come as an Existing and a New variant with the same suffix.
 */
using System.Collections.Generic;

namespace Logistik.Models.OrderEntry
{
    /// <summary>
    /// The OrderOnline server's settings (GetSettings), with the login state of this session.
    /// </summary>
    public class SettingsModel
    {
        /// <summary>
        /// Plain bools default to false, so a fresh model reads as having no data and no finished
        /// login.
        /// </summary>
        public bool hasData { get; set; }
        public bool LogIn_Done { get; set; }
        /// <summary>
        /// A non-nullable int, so an unset value reads as 0, unlike the nullable settings further
        /// down.
        /// </summary>
        public int REQUIRE_LOGON { get; set; }
        /// <summary>
        /// Defaults to 0 when not set.
        /// </summary>
        public decimal quantityToIncreaseFromServer { get; set; }
        public IncreaseScanningMethod increaseScanningMethod { get; set; }
        public ShowScanningDialogActivity showScanningDialog { get; set; }
        /// <summary>
        /// Null until assigned, because nothing in this class creates the list.
        /// </summary>
        public List<string> Printers { get; set; }
        /// <summary>
        /// Dispatch note print settings come in four fields per variant, Existing then New: change
        /// printer, allow print, default printer name as a string, and print default value.
        /// </summary>
        public int? DispatchNoteExistingAllowChangePrinter { get; set; }
        public int? DispatchNoteExistingAllowPrint { get; set; }
        public string DispatchNoteExistingDefaultPrinterName { get; set; }
        public int? DispatchNoteExistingPrintDefaultValue { get; set; }
        public int? DispatchNoteNewAllowChangePrinter { get; set; }
        public int? DispatchNoteNewAllowPrint { get; set; }
        public string DispatchNoteNewDefaultPrinterName { get; set; }
        public int? DispatchNoteNewPrintDefaultValue { get; set; }
        /// <summary>
        /// Dispatch note email settings, one Existing and one New group. Each has a BCC string and
        /// nullable ints, and its IncludeUserEmailBCC and SendEmailFlag settings are named
        /// EmailDispatchNotek... and placed at the end of the group.
        /// </summary>
        public string EmailDispatchNoteExistingBCC { get; set; }
        public int? EmailDispatchNoteExistingDefaultRecipient { get; set; }
        public int? EmailDispatchNoteExistingOnDontSendMailEmailEmpty { get; set; }
        public int? EmailDispatchNoteExistingOnDontSendMailEmailNotEmpty { get; set; }
        public int? EmailDispatchNoteExistingOnSendMailEmailEmpty { get; set; }
        public int? EmailDispatchNoteExistingOnSendMailEmailEmptyHasBccSendAnyway { get; set; }
        public string EmailDispatchNoteNewBCC { get; set; }
        public int? EmailDispatchNoteNewDefaultRecipient { get; set; }
        public int? EmailDispatchNoteNewOnDontSendMailEmailEmpty { get; set; }
        public int? EmailDispatchNoteNewOnDontSendMailEmailNotEmpty { get; set; }
        public int? EmailDispatchNoteNewOnSendMailEmailEmpty { get; set; }
        public int? EmailDispatchNoteNewOnSendMailEmailEmptyHasBccSendAnyway { get; set; }
        public int? EmailDispatchNotekExistingIncludeUserEmailBCC { get; set; }
        public int? EmailDispatchNotekExistingSendEmailFlag { get; set; }
        public int? EmailDispatchNotekNewIncludeUserEmailBCC { get; set; }
        public int? EmailDispatchNotekNewSendEmailFlag { get; set; }
        /// <summary>
        /// Stands alone, with no New variant.
        /// </summary>
        public int? FORCE_DELIVERED_QTY { get; set; }
        /// <summary>
        /// Order acknowledgement email settings: an Existing group and then a New group, each with
        /// a BCC string and the same seven nullable ints.
        /// </summary>
        public string EmailOrderAckExistingBCC { get; set; }
        public int? EmailOrderAckExistingDefaultRecipient { get; set; }
        public int? EmailOrderAckExistingIncludeUserEmailBCC { get; set; }
        public int? EmailOrderAckExistingOnDontSendMailEmailEmpty { get; set; }
        public int? EmailOrderAckExistingOnDontSendMailEmailNotEmpty { get; set; }
        public int? EmailOrderAckExistingOnSendMailEmailEmpty { get; set; }
        public int? EmailOrderAckExistingOnSendMailEmailEmptyHasBccSendAnyway { get; set; }
        public int? EmailOrderAckExistingSendEmailFlag { get; set; }
        public string EmailOrderAckNewBCC { get; set; }
        public int? EmailOrderAckNewDefaultRecipient { get; set; }
        public int? EmailOrderAckNewIncludeUserEmailBCC { get; set; }
        public int? EmailOrderAckNewOnDontSendMailEmailEmpty { get; set; }
        public int? EmailOrderAckNewOnDontSendMailEmailNotEmpty { get; set; }
        public int? EmailOrderAckNewOnSendMailEmailEmpty { get; set; }
        public int? EmailOrderAckNewOnSendMailEmailEmptyHasBccSendAnyway { get; set; }
        public int? EmailOrderAckNewSendEmailFlag { get; set; }
        /// <summary>
        /// Order acknowledgement print settings, in the same four-field Existing and New shape as
        /// the dispatch note ones.
        /// </summary>
        public int? OrderAckExistingAllowChangePrinter { get; set; }
        public int? OrderAckExistingAllowPrint { get; set; }
        public string OrderAckExistingDefaultPrinterName { get; set; }
        public int? OrderAckExistingPrintDefaultValue { get; set; }
        public int? OrderAckNewAllowChangePrinter { get; set; }
        public int? OrderAckNewAllowPrint { get; set; }
        public string OrderAckNewDefaultPrinterName { get; set; }
        public int? OrderAckNewPrintDefaultValue { get; set; }
        /// <summary>
        /// Pick list email settings have seven nullable ints per variant, and their two BCC strings
        /// follow under the names EmailPicklistkExistingBCC and EmailPicklistkNewBCC.
        /// </summary>
        public int? EmailPicklistExistingDefaultRecipient { get; set; }
        public int? EmailPicklistExistingIncludeUserEmailBCC { get; set; }
        public int? EmailPicklistExistingOnDontSendMailEmailEmpty { get; set; }
        public int? EmailPicklistExistingOnDontSendMailEmailNotEmpty { get; set; }
        public int? EmailPicklistExistingOnSendMailEmailEmpty { get; set; }
        public int? EmailPicklistExistingOnSendMailEmailEmptyHasBccSendAnyway { get; set; }
        public int? EmailPicklistExistingSendEmailFlag { get; set; }
        public int? EmailPicklistNewDefaultRecipient { get; set; }
        public int? EmailPicklistNewIncludeUserEmailBCC { get; set; }
        public int? EmailPicklistNewOnDontSendMailEmailEmpty { get; set; }
        public int? EmailPicklistNewOnDontSendMailEmailNotEmpty { get; set; }
        public int? EmailPicklistNewOnSendMailEmailEmpty { get; set; }
        public int? EmailPicklistNewOnSendMailEmailEmptyHasBccSendAnyway { get; set; }
        public int? EmailPicklistNewSendEmailFlag { get; set; }
        public string EmailPicklistkExistingBCC { get; set; }
        public string EmailPicklistkNewBCC { get; set; }
        /// <summary>
        /// Document flags, each as a plain name and a _NEW name: CANCELLED, DELIVERED, NOT_DONE,
        /// ORDER_ACK, ORDER_EXTRA_DOC, PICKLIST and TRANSIT_NOTE.
        /// </summary>
        public int? FLAG_CANCELLED { get; set; }
        public int? FLAG_CANCELLED_NEW { get; set; }
        public int? FLAG_DELIVERED { get; set; }
        public int? FLAG_DELIVERED_NEW { get; set; }
        public int? FLAG_NOT_DONE { get; set; }
        public int? FLAG_NOT_DONE_NEW { get; set; }
        public int? FLAG_ORDER_ACK { get; set; }
        public int? FLAG_ORDER_ACK_NEW { get; set; }
        public int? FLAG_ORDER_EXTRA_DOC { get; set; }
        public int? FLAG_ORDER_EXTRA_DOC_NEW { get; set; }
        public int? FLAG_PICKLIST { get; set; }
        public int? FLAG_PICKLIST_NEW { get; set; }
        public int? FLAG_TRANSIT_NOTE { get; set; }
        public int? FLAG_TRANSIT_NOTE_NEW { get; set; }
        /// <summary>
        /// Pick list print settings in the four-field shape, but here the names are
        /// PicklistExistingPrinterDefaultValue and PicklistNewDefualtPrinterName.
        /// </summary>
        public int? PicklistExistingAllowChangePrinter { get; set; }
        public int? PicklistExistingAllowPrint { get; set; }
        public string PicklistExistingDefaultPrinterName { get; set; }
        public int? PicklistExistingPrinterDefaultValue { get; set; }
        public int? PicklistNewAllowChangePrinter { get; set; }
        public int? PicklistNewAllowPrint { get; set; }
        public string PicklistNewDefualtPrinterName { get; set; }
        public int? PicklistNewPrintDefaultValue { get; set; }
    }
}
