/*
 * Carries the data for creating a customer, adding to GenericRequest a customer number, a name and
 * an OrgNr, an email address, phone, mobile and fax numbers, a postal address and a separate
 * delivery address. Every field is a string, so numbers and codes pass through as text without
 * conversion.
 */
namespace OO4Service
{
    public class CreateCustomerRequest : GenericRequest
    {
        public string Nr { get; set; }
        public string Name { get; set; }
        public string OrgNr { get; set; }
        public string EmailAddress { get; set; }
        public string Telephone { get; set; }
        public string Telephone2 { get; set; }
        public string MobileTelephone { get; set; }
        public string Fax { get; set; }
        public string Address { get; set; }
        public string Address2 { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public string CountryCode { get; set; }
        public string Country { get; set; }
        /// <summary>
        /// The Delivery fields repeat the postal address layout and add a DeliveryName of their
        /// own.
        /// </summary>
        public string DeliveryName { get; set; }
        public string DeliveryAddress { get; set; }
        public string DeliveryAddress2 { get; set; }
        public string DeliveryZipCode { get; set; }
        public string DeliveryCity { get; set; }
        public string DeliveryCountryCode { get; set; }
        public string DeliveryCountry { get; set; }
    }
}
