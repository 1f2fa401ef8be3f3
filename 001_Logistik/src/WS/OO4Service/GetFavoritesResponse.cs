/*
 * Reply with a template number and the array of its favourite items.
 */
namespace OO4Service
{
    public class GetFavoritesResponse
    {
        public int templateNr { get; set; }
        public FavoritesItem[] FavoriteItems { get; set; }
    }
}
