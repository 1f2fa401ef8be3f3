/*
 * Reply with two flags telling whether printing and emailing each succeeded.
 */
namespace OO4Service
{
    public class PrintDeliveryNoteResponse
    {
        public bool PrintSuccess { get; set; }
        public bool EmailSuccess { get; set; }
    }
}
