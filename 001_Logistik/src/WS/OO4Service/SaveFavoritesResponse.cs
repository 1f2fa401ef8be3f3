/*
 * Reply with one bool telling whether the favourites were saved.
 */
namespace OO4Service
{
    public class SaveFavoritesResponse
    {
        public bool FileSavedSuccesfully { get; set; }
    }
}
