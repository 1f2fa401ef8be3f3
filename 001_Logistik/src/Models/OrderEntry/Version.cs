/*
 * Holds the four parts of a server version; CreateFrom copies Major, Minor, Build and Release one
 * to one from a GetServerVersionResponse.
 */
using Newtonsoft.Json;
using OO4Service;

namespace Logistik.Models.OrderEntry
{
    public class Version
    {
        public int Major { get; set; }
        public int Minor { get; set; }
        public int Build { get; set; }
        public int Release { get; set; }

        public static Version CreateFrom(GetServerVersionResponse resp)
        {
            return new Version() { Build = resp.Build, Major = resp.Major, Minor = resp.Minor, Release = resp.Release };
        }
    }
}
