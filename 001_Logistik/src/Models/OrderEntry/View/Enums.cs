/*
 * Search field choices. SearchOrderFields runs from 0 to 9, and SearchOrdersToDeliveryFields has a
 * single member with value 0.
 */
namespace Logistik.Models.OrderEntry.View
{
    public enum SearchOrderFields
    {
        Ordernr = 0,
        Kundnr = 1,
        Kundnamn = 2,
        Orgnr = 3,
        Orderdatum = 4,
        Levdatum = 5,
        Fakturanr = 6,
        Smart = 7,
        Varref = 8,
        Levnamn = 9,
    }

    public enum SearchOrdersToDeliveryFields
    {
        Speditör = 0,
    }
}
