/*
 * Base entity that gives each SQLite-mapped row an auto-incremented integer key and a nullable
 * removal flag.
 */
using SQLite;

namespace Logistik.Activities
{
    public class GenericEntity
    {
        [PrimaryKey, AutoIncrement, NotNull]
        public int Id { get; set; }
        public bool? Removed { get; set; }
    }
}
