using SQLite;

namespace Logistik.Models
{
    /// <summary>
    /// An offline count queued for sending, holding only what the report needs. FailedToReport
    /// starts false.
    /// </summary>
    public class InventoryOfflineToReport
    {
        [AutoIncrement, PrimaryKey, NotNull]
        public int Id { get; set; }

        [MaxLength(50)]
        public string ProdNo { get; set; }

        [MaxLength(50)]
        public string ProdName { get; set; }

        [MaxLength(50)]
        public string QuantityToReport { get; set; }

        [MaxLength(30)]
        public string DateInventory { get; set; }

        /// <summary>
        /// This indicates that an inventory has been reported offline and we now try to report the inventory again served online.
        /// </summary>
        public bool FailedToReport { get; set; }

        public InventoryOfflineToReport() { }
    }
}
