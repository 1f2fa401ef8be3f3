/*
 * An article group: its number paired with its display name.
 */
namespace Logistik.Models.ArticleRegistry
{
    public class ArticleGroups
    {
        public string GroupNr { get; set; }
        public string GroupName { get; set; }
    }
}
