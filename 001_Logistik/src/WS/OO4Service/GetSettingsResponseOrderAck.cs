/*
 * Order-acknowledgement settings in two matching groups, Existing and New, each with eight email
 * options and four print options. Every option is a nullable int except the BCC text and the
 * default printer name, which are strings. An option left unset stays null and not zero, so check
 * HasValue before reading one.
 */
namespace OO4Service
{
    public class GetSettingsResponseOrderAck
    {
        public string EmailOrderAckExistingBCC { get; set; }
        public int? EmailOrderAckExistingDefaultRecipient { get; set; }
        public int? EmailOrderAckExistingIncludeUserEmailBCC { get; set; }
        /// <summary>
        /// The On... options split by SendMail versus DontSendMail and by EmailEmpty versus
        /// EmailNotEmpty; OnSendMail has no EmailNotEmpty case, only a HasBccSendAnyway variant.
        /// </summary>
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
        public int? OrderAckExistingAllowChangePrinter { get; set; }
        public int? OrderAckExistingAllowPrint { get; set; }
        public string OrderAckExistingDefaultPrinterName { get; set; }
        public int? OrderAckExistingPrintDefaultValue { get; set; }
        public int? OrderAckNewAllowChangePrinter { get; set; }
        public int? OrderAckNewAllowPrint { get; set; }
        public string OrderAckNewDefaultPrinterName { get; set; }
        public int? OrderAckNewPrintDefaultValue { get; set; }
    }
}
