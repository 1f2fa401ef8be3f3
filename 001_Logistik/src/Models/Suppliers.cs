/*
 * Supplier name, number and address; ToString gives "name - number", for example "North - 12".
 */
namespace Logistik.Models
{
    public class Suppliers
    {
        public string SupplierName { get; set; }

        public string SupplierNr { get; set; }

        public Address SuppliersAddress { get; set; }

        public override string ToString()
        {
            return $"{ this.SupplierName } - { this.SupplierNr }";
        }
    }
}
