namespace Logistik.Activities.OrderEntry.ModalView
{
    /// <summary>
    /// What an order's check-out matched, here its customer.
    /// </summary>
    public class DataMatches
    {
        public OrderEntryCustomer OrderCustomer { get; set; }
    }
}
