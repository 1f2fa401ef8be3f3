/*
 * Sends a template number together with the full list of favourites to store.
 */
using System.Collections.Generic;

namespace OO4Service
{
    public class SaveFavoritesRequest : GenericRequest
    {
        public int favoritesTemplate { get; set; }
        public List<FavoritesItem> FavoritesItems { get; set; }
    }
}
