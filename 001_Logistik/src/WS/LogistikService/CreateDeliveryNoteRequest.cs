/*
 * AccessKey and UserId, ArrivalDate and DispatchNoteDate, three remarks, DeliveryNumber and
 * SupplierNo. It also holds a Project and ProfitCentre for the whole note, and Items that each
 * carry their own Project and ProfitCentre too.
 */
using System;

namespace LogistikService
{
    public class CreateDeliveryNoteRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
        public DateTime ArrivalDate { get; set; }
        public string Remark1 { get; set; }
        public string Remark2 { get; set; }
        public string Remark3 { get; set; }
        public DateTime DispatchNoteDate { get; set; }
        public string DeliveryNumber { get; set; }
        public string SupplierNo { get; set; }
        public string Project { get; set; }
        public string ProfitCentre { get; set; }
        public CreateDeliveryNoteRequestItem[] Items { get; set; }
    }
}
