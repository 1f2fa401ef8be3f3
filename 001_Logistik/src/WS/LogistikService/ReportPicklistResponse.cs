/*
 * Reports the result of a picklist report as an integer State and an ErrorMessage.
 */
namespace LogistikService
{
    public class ReportPicklistResponse
    {
        public int State { get; set; }
        public string ErrorMessage { get; set; }
    }
}
