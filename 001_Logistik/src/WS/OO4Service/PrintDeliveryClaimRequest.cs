/*
 * Asks to print or email one document with a long DocumentNo; unlike the other print requests, it
 * has no printer or user field.
 */
namespace OO4Service
{
    public class PrintDeliveryClaimRequest : GenericRequest
    {
        public long DocumentNo { get; set; }
        public bool PrintDocument { get; set; }
        public bool SendEmail { get; set; }
        public string MailTo { get; set; }
        public string Bcc { get; set; }
    }
}
