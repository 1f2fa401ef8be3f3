/*
 * Holds the default Kolli values as strings: quantity, gross and net weight and volume, length,
 * width, height, square metres and package code. ReportPicklistRequestKolliItem types Quantity as
 * an int and the dimensions as doubles, so copying these defaults into it needs a conversion.
 */
namespace LogistikService
{
    public class GetSettingsResponseKolliDefaults
    {
        public string Quantity { get; set; }
        public string GrossWeight { get; set; }
        public string GrossVolume { get; set; }
        public string NetWeight { get; set; }
        public string NetVolume { get; set; }
        public string Length { get; set; }
        public string Width { get; set; }
        public string Height { get; set; }
        public string SquareMeters { get; set; }
        public string PackageCode { get; set; }
    }
}
