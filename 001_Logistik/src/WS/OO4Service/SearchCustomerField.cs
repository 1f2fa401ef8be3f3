/*
 * Customer search modes; Name and No are aliases of the values 0 and 1.
 */
namespace OO4Service
{
    public enum SearchCustomerField
    {
        NameStartsWith = 0,
        NrExact = 1,
        NrStartsWith = 2,
        Name = NameStartsWith,
        No = NrExact,
    }
}
