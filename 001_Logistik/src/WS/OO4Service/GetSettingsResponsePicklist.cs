/*
 * Picklist settings, holding four kinds of option in one object: email options and print options,
 * each in Existing and New groups, seven FLAG_ pairs, and four standalone values. Strings hold
 * only the two BCC texts and the two default printer names. Every other option is a nullable int,
 * so an option left unset stays null rather than zero.
 */
namespace OO4Service
{
    public class GetSettingsResponsePicklist
    {
        /// <summary>
        /// Seven email options per group: DefaultRecipient, IncludeUserEmailBCC, SendEmailFlag, and
        /// four On... cases, all nullable ints.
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
        /// <summary>
        /// The two BCC texts are the only strings among the email options.
        /// </summary>
        public string EmailPicklistkExistingBCC { get; set; }
        public string EmailPicklistkNewBCC { get; set; }
        /// <summary>
        /// Each FLAG_ value has a _NEW twin, seven pairs in all, every one a nullable int.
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
        /// Print options per Existing and New group; only the default printer names are strings.
        /// </summary>
        public int? PicklistExistingAllowChangePrinter { get; set; }
        public int? PicklistExistingAllowPrint { get; set; }
        public string PicklistExistingDefaultPrinterName { get; set; }
        public int? PicklistExistingPrinterDefaultValue { get; set; }
        public int? PicklistNewAllowChangePrinter { get; set; }
        public int? PicklistNewAllowPrint { get; set; }
        public string PicklistNewDefualtPrinterName { get; set; }
        public int? PicklistNewPrintDefaultValue { get; set; }
        /// <summary>
        /// These four have no Existing or New split and stand alone as nullable ints.
        /// </summary>
        public int? REQUIRE_LOGON { get; set; }
        public int? ORDER_ENTRY_QTY_TO_INCREASE { get; set; }
        public int? ORDER_ENTRY_INCREASE_MODE { get; set; }
        public int? ORDER_ENTRY_DIALOG_ON_SCANNER { get; set; }
    }
}
