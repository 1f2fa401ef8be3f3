/*
 * Holds the delivery settings: a printer mode, an enable flag and a copy count, integer signature
 * and email-after-reporting modes, and a BCC address.
 */
namespace LogistikService
{
    public class GetSettingsResponseDelivery
    {
        public int PrinterMode { get; set; }
        public bool PrinterEnabled { get; set; }
        public int PrintCopies { get; set; }
        public int RequireSignature { get; set; }
        public int SendEmailAfterRepporting { get; set; }
        /// <summary>
        /// Nullable, so it can be left without a default recipient.
        /// </summary>
        public int? DefaultEmailRecepient { get; set; }
        public string Email_BCC { get; set; }
    }
}
