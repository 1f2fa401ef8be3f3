using System;
using System.Collections.Generic;
using Logistik.Models;
using LogistikService;
using Logistik.Models.Shared;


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
