/*
 * Holds the results of a barcode search: an item list plus the scanner buffer.
 */
using System;
using System.Collections.Generic;
using Logistik.Models.OrderEntry;
using LogistikService;
using Logistik.Models;

namespace Logistik.Helpers
{
    public class SearchBarcodeResults
    {
       
        public ScannerBuffer buffer { get; set; }

        public List<Object> items { get; set; }

        public SearchBarcodeResults()
        {
            // Both properties start non-null: an empty list, and a buffer created with
            // BCType.NONE.
            this.items = new List<Object>();

            buffer = ScannerBuffer.newInstance(BCType.NONE, Defs.ApplicationName.Logistik);
        }
    }
}
