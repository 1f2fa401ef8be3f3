namespace LogistikService
{
    /// <summary>
    /// An int State, an ErrorMessage and an Items array of results.
    /// </summary>
    public class CreateBookingResponse
    {
        public int State { get; set; }
        public string ErrorMessage { get; set; }
        public CreateBookingResponseItem[] Items { get; set; }
    }
}
