/*
 * Reply stating, as two bools, whether printing and emailing succeeded.
 */
namespace OO4Service
{
    public class PrintOrderAckResponse
    {
        public bool PrintSuccess { get; set; }
        public bool EmailSuccess { get; set; }
    }
}
