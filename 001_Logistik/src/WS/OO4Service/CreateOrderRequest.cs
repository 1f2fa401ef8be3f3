/*
 * Carries the data for creating an order, adding to GenericRequest the order header, the status
 * flags, the addresses and a list of rows. The header holds a document number, a customer number,
 * a delivery date, references, delivery and payment codes, a local remark, email and fax, project,
 * profit centre, seller and a rating. Rows is a List rather than an array like the other
 * collections here, so it can be built up row by row before the order is sent.
 */
using System;
using System.Collections.Generic;

namespace OO4Service
{
    public class CreateOrderRequest : GenericRequest
    {
        public int DocumentNumber { get; set; }
        public string CustomerNr { get; set; }
        /// <summary>
        /// Not nullable, so it reads as DateTime.MinValue when left unset.
        /// </summary>
        public DateTime DeliveryDate { get; set; }
        public string YourOrderNr { get; set; }
        public string YourReferens { get; set; }
        public string OurReferens { get; set; }
        public string YourElectronicReference { get; set; }
        /// <summary>
        /// DeliveryWay and WayOfDelivery are two separate strings, and each must be set on its own.
        /// </summary>
        public string DeliveryWay { get; set; }
        public string WayOfDelivery { get; set; }
        public string PaymentTerms { get; set; }
        public string LocalRemark { get; set; }
        public string EmailAddress { get; set; }
        public string Fax { get; set; }
        public string Project { get; set; }
        public string ProfitCentre { get; set; }
        public string Seller { get; set; }
        public int Rating { get; set; }
        /// <summary>
        /// The eight bool flags from Delivered to ExtraDocument each default to false when not set.
        /// </summary>
        public bool Delivered { get; set; }
        public bool Cancelled { get; set; }
        public bool Not_Done { get; set; }
        public bool Invoiced { get; set; }
        public bool DeliveryNote { get; set; }
        public bool Picklist { get; set; }
        public bool OrderAck { get; set; }
        public bool ExtraDocument { get; set; }
        /// <summary>
        /// The postal address has no name field of its own, while the delivery address carries
        /// DeliveryName.
        /// </summary>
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
        /// <summary>
        /// Rows is null until a list is assigned, so it has to be created before any row is added.
        /// </summary>
        public List<CreateOrderRequestRows> Rows { get; set; }
    }
}
