/*
 * Describes one package of an order. Its weights, volumes and package count are decimals, its
 * dimensions are strings, and it carries a list of the rows packed in it.
 */
using System;
using System.Collections.Generic;

namespace OO4Service
{
    public class GetPackageResponseItem
    {
        public int KolliNr { get; set; }
        public string OrderNo { get; set; }
        public string PackageType { get; set; }
        public string PackageIdentity_SSCC { get; set; }
        public decimal NrOfPackages { get; set; }
        public decimal BruttoWeight { get; set; }
        public decimal BruttoVolume { get; set; }
        public decimal NettoWeight { get; set; }
        public decimal NettoVolume { get; set; }
        public string flakmeter { get; set; }
        public string Length { get; set; }
        public string Width { get; set; }
        public string Height { get; set; }
        public string BatchNumber { get; set; }
        /// <summary>
        /// Non-nullable, so an unset date reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime BestBefore { get; set; }
        public List<GetPackageRowResponse> PackageRows { get; set; }
    }
}
