/*
 * Returns the articles as an array of number, name, barcode and unit entries.
 */
namespace LogistikService
{
    public class GetOfflineArticlesResponse
    {
        public GetOfflineArticlesResponseItem[] Items { get; set; }
    }
}
