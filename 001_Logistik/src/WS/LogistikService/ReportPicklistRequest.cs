/*
 * Reports a whole picklist in one call: a document number, an IsMaster flag, an optional send
 * date, the picked rows and the Kolli data, sent with AccessKey and UserId.
 */
using System;

namespace LogistikService
{
    public class ReportPicklistRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
        public bool IsMaster { get; set; }
        public long DocumentNo { get; set; }
        public DateTime? SendDate { get; set; }
        public ReportPicklistItem[] Items { get; set; }
        public ReportPicklistRequestKolliItem[] KolliData { get; set; }
    }
}
