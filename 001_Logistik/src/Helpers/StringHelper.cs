/*
 * Provides small string conversions for comma lists and number display.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Logistik.Helpers
{
    public class StringHelper
    {
        public static List<string> GetListSeparatedByComma(string s)
        {
            // Entries are neither trimmed nor dropped, so "a, b," gives "a", " b" and "".
            return s.Split(',').ToList();
        }

        public static string AsFormattedInt(double d)
        {
            return d.ToString("0");
        }

        internal static string AsFormattedDecimal(decimal? p)
        {
            if (!p.HasValue) return "0";

            // Shows at most two decimals with trailing zeros dropped, using Defs.LOCALE's
            // separator; for example, 3.456 gives 3.46 and 5.00 gives 5.
            return p.Value.ToString("0.##", Defs.LOCALE);
        }
    }
}
