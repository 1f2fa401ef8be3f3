/*
 * Holds an array of named GetSettingsResponseDelimitedMap layouts.
 */
namespace LogistikService
{
    public class GetSettingsResponseDelimited
    {
        public GetSettingsResponseDelimitedMap[] Map { get; set; }
    }
}
