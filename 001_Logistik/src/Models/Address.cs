/*
 * Plain address record with a name, two address lines, zip code, city, country code and name, and
 * a GLN; it holds no logic.
 */
namespace Logistik.Models
{
    public class Address
    {
        public string Name { get; set; }

        public string Adress { get; set; }
        public string Adress2 { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public string CountryCode { get; set; }
        public string Country { get; set; }
        public string GLN { get; set; }
    }
}
