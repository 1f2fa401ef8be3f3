/*
 * Holds search results as an untyped list; items stays null until a caller assigns it.
 */
using System;
using System.Collections.Generic;
using Logistik.Models;
using LogistikService;


namespace Logistik.Helpers
{
    public class SearchQueryResults
    {
        public List<Object> items { get; set; }

        public SearchQueryResults()
        {

        }
    }
}
