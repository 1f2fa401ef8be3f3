/*
 * Returns an integer State, an ErrorMessage and an array of GetBookingsResponseItem rows.
 */
namespace LogistikService
{
    public class GetBookingsResponse
    {
        public int State { get; set; }
        public string ErrorMessage { get; set; }
        public GetBookingsResponseItem[] Items { get; set; }
    }
}
