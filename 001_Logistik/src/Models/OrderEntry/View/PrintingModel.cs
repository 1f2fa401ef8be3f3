/*
 * Holds print and e-mail instructions for three documents: order acknowledgement, delivery note
 * and pick list. For each it stores a print flag, a printer name, a send-email flag, a recipient
 * and a Bcc, plus two result flags. AccessKey, DocumentNo and UserId sit beside them, like the
 * pair carried by the service requests.
 */
namespace Logistik.Models.OrderEntry.View
{
    /// <summary>
    /// What to print or e-mail for one order document, and the outcome of each.
    /// </summary>
    public class PrintingModel
    {
        public string AccessKey { get; set; }
        public int DocumentNo { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// Unlike OrderHead's bool? choices, these are plain bool, so a null choice has to become
        /// true or false when copied in.
        /// </summary>
        public bool OrderAckPrintDocument { get; set; }
        public string OrderAckPrinterName { get; set; }
        public bool OrderAckSendEmail { get; set; }
        public string OrderAckMailTo { get; set; }
        public string OrderAckBcc { get; set; }
        /// <summary>
        /// Result flags default to false, so an unset result reads the same as a false one.
        /// </summary>
        public bool OrderAck_Printed_Result { get; set; }
        public bool OrderAckEmail_Sent_Result { get; set; }
        public bool DeliveryNotePrintDocument { get; set; }
        public string DeliveryNotePrinterName { get; set; }
        public bool DeliveryNoteSendEmail { get; set; }
        public string DeliveryNoteMailTo { get; set; }
        public string DeliveryNoteBcc { get; set; }
        public bool DeliveryNote_Printed_Result { get; set; }
        public bool DeliveryNote_Email_Sent_Result { get; set; }
        public bool PickListPrintDocument { get; set; }
        public string PickListPrinterName { get; set; }
        public bool PickListSendEmail { get; set; }
        public string PickListMailTo { get; set; }
        public string PickListBcc { get; set; }
        public bool PickList_Printed_Result { get; set; }
        public bool PickList_Email_Sent_Result { get; set; }
    }
}
