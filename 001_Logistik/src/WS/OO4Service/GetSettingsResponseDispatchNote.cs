/*
 * Dispatch-note settings in two matching groups, Existing and New, each with email options and
 * print options. The email options include a BCC text, a default recipient, and On... cases split
 * by SendMail versus DontSendMail and EmailEmpty versus EmailNotEmpty. The print options cover
 * allowing print, allowing a printer change, a default printer name and a default print value.
 * Only the BCC texts and printer names are strings; every other option is a nullable int, so an
 * unset option stays null rather than zero.
 */
namespace OO4Service
{
    public class GetSettingsResponseDispatchNote
    {
        public int? DispatchNoteExistingAllowChangePrinter { get; set; }
        public int? DispatchNoteExistingAllowPrint { get; set; }
        public string DispatchNoteExistingDefaultPrinterName { get; set; }
        public int? DispatchNoteExistingPrintDefaultValue { get; set; }
        public int? DispatchNoteNewAllowChangePrinter { get; set; }
        public int? DispatchNoteNewAllowPrint { get; set; }
        public string DispatchNoteNewDefaultPrinterName { get; set; }
        public int? DispatchNoteNewPrintDefaultValue { get; set; }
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
        /// <summary>
        /// IncludeUserEmailBCC and SendEmailFlag for both groups sit here at the end, not beside
        /// their group's other email options.
        /// </summary>
        public int? EmailDispatchNotekExistingIncludeUserEmailBCC { get; set; }
        public int? EmailDispatchNotekExistingSendEmailFlag { get; set; }
        public int? EmailDispatchNotekNewIncludeUserEmailBCC { get; set; }
        public int? EmailDispatchNotekNewSendEmailFlag { get; set; }
    }
}
