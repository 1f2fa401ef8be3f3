/*
 * Holds one postal address: a name, two address lines, zip code, city, country code and country
 * name, and a GS1Loc value. GetSingleBookingResponse, GetSinglePicklistResponse and
 * SearchSupplierResponseItem all reuse it.
 */
namespace LogistikService
{
    public class GenericAddress
    {
        public string Name { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public string CountryCode { get; set; }
        public string Country { get; set; }
        public string GS1Loc { get; set; }
    }
}
