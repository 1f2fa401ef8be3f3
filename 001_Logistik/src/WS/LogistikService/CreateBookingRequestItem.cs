namespace LogistikService
{
    /// <summary>
    /// One item: an int RowType, ArticleNo, Text, a double QuantityOrdered and a UnitCode.
    /// </summary>
    public class CreateBookingRequestItem
    {
        public int RowType { get; set; }
        public string ArticleNo { get; set; }
        public string Text { get; set; }
        public double QuantityOrdered { get; set; }
        public string UnitCode { get; set; }
    }
}
