/*
 * Adds an integer default booking-creation mode to the shared barcode settings.
 */
namespace LogistikService
{
    public class GetSettingsResponseBookings : GetSettingsResponseBarcodeSettings
    {
        public int DefaultCreateBookingmode { get; set; }
    }
}
