/*
 * Order-entry article row for sqlite-net whose named composite index GroupingSearch orders by
 * GroupNr first and artNr second. The constructor fills in the timestamps and group fields, and
 * CreateFrom builds an article from a search result item.
 */
using System;
using Logistik.Activities;
using OO4Service;
using SQLite;

namespace Logistik.Models.OrderEntry
{
    public class Article : GenericEntity
    {
        [Indexed(Name="GroupingSearch", Order=2), MaxLength(30)]
        public string artNr { get; set; }
        [MaxLength(60)]
        public string Description { get; set; }
        [MaxLength(10)]
        public string Unit { get; set; }
        public bool Favorite { get; set; }
        [Indexed]
        public int? Template { get; set; }
        public decimal? Price { get; set; }
        public decimal Quantity { get; set; }
        [MaxLength(30)]
        public string CustomerNr { get; set; }
        public int SortId { get; set; }
        [Indexed(Name = "GroupingSearch", Order = 1), MaxLength(30)]
        public string GroupNr { get; set; }

        [MaxLength(50)]
        public string GroupName { get; set; }

        [NotNull]
        public DateTime CreatedTimestamp { get; set; }

        [NotNull]
        public DateTime ModifiedTimestamp { get; set; }

        public decimal Weigth { get; set; }


        public Article()
        {
            CreatedTimestamp = DateTime.Now;
            ModifiedTimestamp = DateTime.Now;
            GroupNr = string.Empty;
            GroupName = string.Empty;
        }

        /// <summary>
        /// Copies only Nr and Name. Every other field keeps its default: Quantity is 0, Price and
        /// Template are null, the group fields are empty and both timestamps are the creation time.
        /// </summary>
        internal static Article CreateFrom(SearchArticleResponseItem item)
        {
            return new Article {
                artNr = item.Nr,
                Description = item.Name
            };
        }

    }
}
