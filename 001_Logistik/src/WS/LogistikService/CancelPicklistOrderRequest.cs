namespace LogistikService
{
    /// <summary>
    /// AccessKey and UserId plus a long OrderNo.
    /// </summary>
    public class CancelPicklistOrderRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
        public long OrderNo { get; set; }
    }
}
