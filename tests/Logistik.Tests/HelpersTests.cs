/*
 * Checks the string and number helpers the screens use. Decimals parse with a comma, point or
 * semicolon as separator, and an empty string reads as zero. Formatting writes a decimal comma,
 * grouped numbers are refused, and a comparer orders digit runs by numeric value.
 */
using System.Collections.Generic;
using System.Linq;
using Logistik.Helpers;
using Xunit;

namespace Logistik.Tests
{
    public class HelpersTests
    {
        [Fact]
        public void Swedish_numbers_parse_with_comma_point_or_semicolon_and_empty_is_zero()
        {
            Assert.Equal(12.5m, "12,5".ConvertToDecimalCultureInfo());
            Assert.Equal(12.5m, "12;5".ConvertToDecimalCultureInfo());
            Assert.Equal(12.5, "12.5".ConvertToDouble());
            Assert.Equal(0m, "".ConvertToDecimalCultureInfo());
        }

        [Fact]
        public void Numbers_format_with_a_decimal_comma_and_read_back()
        {
            Assert.Equal("12,5", 12.5m.ToStringCultureInfo());
            Assert.Equal(12.5m, 12.5m.ToStringCultureInfo().ConvertToDecimalCultureInfo());
            Assert.Equal(string.Empty, ((decimal?)null).ToStringCultureInfo());
            Assert.Equal(string.Empty, 0m.ToStringCultureInfoNonZero());
            Assert.Equal("3", 3m.ToStringCultureInfoNonZero());
        }

        [Fact]
        public void Grouped_numbers_are_not_numbers()
        {
            // A thousands point together with a decimal comma is refused with FormatException
            // rather than read as some number.
            Assert.Throws<System.FormatException>(() => "1.234,5".ConvertToDecimalCultureInfo());
        }

        [Fact]
        public void Alphanumerical_sorting_orders_digit_runs_by_value()
        {
            var places = new List<object> { "A10", "A2", "B1", "A1" };
            places.Sort(new AlfanumericalSorting());
            // Plain string order would put A10 before A2; comparing the digit runs by value gives
            // 1 < 2 < 10, and the letter still decides first.
            Assert.Equal(new object[] { "A1", "A2", "A10", "B1" }, places.ToArray());
        }
    }
}
