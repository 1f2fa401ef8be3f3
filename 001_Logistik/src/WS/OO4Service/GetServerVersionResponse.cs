/*
 * Server version as four integer parts, from Major down to Release.
 */
namespace OO4Service
{
    public class GetServerVersionResponse
    {
        public int Major { get; set; }
        public int Minor { get; set; }
        public int Build { get; set; }
        public int Release { get; set; }
    }
}
