/*
 * Extension methods that convert between numbers and text. Parsing accepts a dot, comma or
 * semicolon as the decimal separator, and formatting uses the sv-SE culture, which writes a comma.
 * Empty input parses to zero, and the formatting methods return an empty string for null or, where
 * named, zero.
 */
using System;
using System.Globalization;

namespace Logistik.Helpers
{
	public static class SVCultureInvaraint
	{
		public static decimal ConvertToDecimalCultureInfo(this string decvalue)
		{
			if (!string.IsNullOrEmpty(decvalue))
			{
				// All three separators end up as '.', so "12,50" and "12;50" both become "12.50",
				// which the invariant culture parses as 12.50. Null or empty input returns zero;
				// other non-numeric text makes Parse throw.
				return decimal.Parse(decvalue.Replace(".", ",").Replace(";", ",").Replace(",", "."), NumberStyles.Currency, CultureInfo.InvariantCulture);
			}
			return decimal.Zero;
		}

		public static double ConvertToDouble(this string doubleval)
		{
			if (!string.IsNullOrEmpty(doubleval))
			{
				// Same separator handling as ConvertToDecimalCultureInfo, producing a double.
				return double.Parse(doubleval.Replace(".", ",").Replace(";", ",").Replace(",", "."), NumberStyles.Currency, CultureInfo.InvariantCulture);
			}
			return 0.0;
		}

		/// <summary>
		/// A value of 1.5 formats as "1,5" under sv-SE; null gives an empty string.
		/// </summary>
		public static string ToStringCultureInfo(this decimal? decval)
		{
			CultureInfo cultureInfo = 
			new System.Globalization.CultureInfo("sv-SE");
			if (decval != null)
				return decval.Value.ToString(cultureInfo);
			else
				return string.Empty;
		}

		public static string ToStringCultureInfo(this decimal decval) => ToStringCultureInfo((decimal?)decval);

		public static string ToStringCultureInfoNonZero(this decimal decval)
		{
			CultureInfo cultureInfo = 
			new System.Globalization.CultureInfo("sv-SE");
			// Decimal equality ignores scale, so 0.00 also counts as zero and gives an empty
			// string.
			if (decval != decimal.Zero)
				return decval.ToString(cultureInfo);
			else
				return string.Empty;
		}


		public static string ToStringCultureInfo(this double doubleval)
		{
			CultureInfo cultureInfo = 
			new System.Globalization.CultureInfo("sv-SE");
			return doubleval.ToString(cultureInfo);
		}
	}
}
