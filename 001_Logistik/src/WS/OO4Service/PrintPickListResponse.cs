/*
 * Two success flags, one for printing and one for email, and nothing else.
 */
namespace OO4Service
{
    public class PrintPickListResponse
    {
        public bool PrintSuccess { get; set; }
        public bool EmailSuccess { get; set; }
    }
}
