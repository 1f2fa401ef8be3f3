/*
 * Request for the favourites of one template, chosen by integer number.
 */
namespace OO4Service
{
    public class GetFavoritesRequest : GenericRequest
    {
        public int favoritesTemplate { get; set; }
    }
}
