/*
 * Holds the delimited-barcode settings, whose layouts are listed in Delimited.Map.
 */
namespace LogistikService
{
    public class GetSettingsResponseBarcodes
    {
        public GetSettingsResponseDelimited Delimited { get; set; }
    }
}
