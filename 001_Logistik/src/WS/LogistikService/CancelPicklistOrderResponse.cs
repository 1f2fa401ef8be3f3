namespace LogistikService
{
    /// <summary>
    /// Only an int State.
    /// </summary>
    public class CancelPicklistOrderResponse
    {
        public int State { get; set; }
    }
}
