namespace LogistikService
{
    /// <summary>
    /// An int State and a long DocumentNo; PrintingModel.DocumentNo is int, so copying it there
    /// needs an explicit cast.
    /// </summary>
    public class CreateDeliveryNoteResponse
    {
        public int State { get; set; }
        public long DocumentNo { get; set; }
    }
}
