/*
 * Print or email request for one document with an int DocumentNo, carrying the user id, printer
 * name, recipient and BCC addresses.
 */
namespace OO4Service
{
    public class PrintDeliveryNoteRequest : GenericRequest
    {
        public int UserId { get; set; }
        public int DocumentNo { get; set; }
        public bool PrintDocument { get; set; }
        public string PrinterName { get; set; }
        public bool SendEmail { get; set; }
        public string MailTo { get; set; }
        public string Bcc { get; set; }
    }
}
