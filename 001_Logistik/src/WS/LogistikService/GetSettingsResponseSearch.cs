/*
 * Holds the default search field, as an integer code, for the article or the supplier search.
 */
namespace LogistikService
{
    public class GetSettingsResponseSearch
    {
        public int DefaultSearchField { get; set; }
    }
}
