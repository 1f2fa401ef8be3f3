/*
 * A favourites entry with ArtNr, ArtName and an integer SortId.
 */
namespace OO4Service
{
    public class FavoritesItem
    {
        public string ArtNr { get; set; }
        public string ArtName { get; set; }
        public int SortId { get; set; }
    }
}
