/*
 * Sends signature data for one document as the string B64Data, keyed by the long DocumentNo and
 * sent with AccessKey and UserId.
 */
namespace LogistikService
{
    public class StoreSignatureRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
        public long DocumentNo { get; set; }
        public string B64Data { get; set; }
    }
}
