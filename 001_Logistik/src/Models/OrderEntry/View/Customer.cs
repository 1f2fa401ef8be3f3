/*
 * Holds a customer's contact data and invoice and delivery addresses for the order screens. It is
 * filled from the service's search or get answers and can be kept as JSON.
 * CreateFromGetCustomerRequest passes its response to the search mapper, so both paths copy the
 * same fields one to one by name. AsJSON and CreateFromJSON both use Newtonsoft's default
 * settings, so a customer written by one can be read back by the other with all its public
 * properties.
 */
using Newtonsoft.Json;
using OO4Service;

namespace Logistik.Models.OrderEntry.View
{
    /// <summary>
    /// An OrderOnline customer as the order screens show it.
    /// </summary>
    public class Customer
    {
        public string Nr { get; set; }
        public string Name { get; set; }
        public string OrgNr { get; set; }
        public string Referens { get; set; }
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
        public string DeliveryName { get; set; }
        public string DeliveryAddress { get; set; }
        public string DeliveryAddress2 { get; set; }
        public string DeliveryZipCode { get; set; }
        public string DeliveryCity { get; set; }
        public string DeliveryCountryCode { get; set; }
        public string DeliveryCountry { get; set; }
        public string DeliveryOption { get; set; }
        public string Currency { get; set; }

        /// <summary>
        /// The customer pick list's row, for example "10001 - Byggfirman Alfa AB".
        /// </summary>
        public override string ToString()
        {
            return $"{ this.Nr } - { this.Name }";
        }

        /// <summary>
        /// Every field is copied one to one; a null item throws a NullReferenceException at its
        /// first field read.
        /// </summary>
        public static Customer CreateFromSearchCustomerRequest(SearchCustomerResponseItem item)
        {
            return new Customer
            {
                Nr = item.Nr,
                Name = item.Name,
                OrgNr = item.OrgNr,
                Referens = item.Referens,
                EmailAddress = item.EmailAddress,
                Telephone = item.Telephone,
                Telephone2 = item.Telephone2,
                MobileTelephone = item.MobileTelephone,
                Fax = item.Fax,
                Address = item.Address,
                Address2 = item.Address2,
                ZipCode = item.ZipCode,
                City = item.City,
                CountryCode = item.CountryCode,
                Country = item.Country,
                DeliveryName = item.DeliveryName,
                DeliveryAddress = item.DeliveryAddress,
                DeliveryAddress2 = item.DeliveryAddress2,
                DeliveryZipCode = item.DeliveryZipCode,
                DeliveryCity = item.DeliveryCity,
                DeliveryCountryCode = item.DeliveryCountryCode,
                DeliveryCountry = item.DeliveryCountry,
                DeliveryOption = item.DeliveryOption,
                Currency = item.Currency
            };
        }

        /// <summary>
        /// The get response is accepted as a search item, so a customer loaded by number carries
        /// exactly the fields of one found by search.
        /// </summary>
        public static Customer CreateFromGetCustomerRequest(GetCustomerResponse response)
        {
            return CreateFromSearchCustomerRequest(response);
        }

        /// <summary>
        /// JSON properties are named like the C# properties, for example
        /// {"Nr":"10001","Name":"Byggfirman Alfa AB",...}, which is what CreateFromJSON reads.
        /// </summary>
        public string AsJSON()
        {
            return JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Properties missing from the JSON stay null, and unknown JSON properties are ignored
        /// under the default settings.
        /// </summary>
        public static Customer CreateFromJSON(string json)
        {
            return JsonConvert.DeserializeObject<Customer>(json);
        }
    }
}
