/*
 * Reports the result of a row report as an integer State and an ErrorMessage.
 */
namespace LogistikService
{
    public class ReportPicklistRowResponse
    {
        public int State { get; set; }
        public string ErrorMessage { get; set; }
    }
}
