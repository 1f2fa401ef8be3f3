/*
 * Describes one project by its code and name, an Active flag, and start and end dates that may
 * each be null.
 */
using System;

namespace LogistikService
{
    public class GetProjectsResponseItem
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public bool Active { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
    }
}
