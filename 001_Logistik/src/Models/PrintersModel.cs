/*
 * Holds a saved printer as a SQLite row, indexed by name, with flags for the default printer and
 * for the delivery module.
 */
using SQLite;

namespace Logistik.Models
{
    public class PrintersModel
    {
        [PrimaryKey, NotNull, AutoIncrement]
        public int Id { get; set; }

        [Indexed]
        public string PrinterName { get; set; }

        public string MacAddress { get; set; }

        public bool DefaultPrinter { get; set; }

        public bool PrintInDeliveryModule { get; set; }
    }
}
