using SQLite;

namespace Logistik.Activities.OrderEntry.ModalView
{
    /// <summary>
    /// A customer kept in the local database for the saved-orders list.
    /// </summary>
    public class OrderEntryCustomer
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public int CustomerNumber { get; set; }
        public string Name { get; set; }
    }
}
