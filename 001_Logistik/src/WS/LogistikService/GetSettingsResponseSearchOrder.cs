/*
 * Holds the integer search field for order searches.
 */
namespace LogistikService
{
    public class GetSettingsResponseSearchOrder
    {
        public int SearchField { get; set; }
    }
}
