/*
 * Reports print and email outcomes separately, each with its own success flag and error text,
 * beside an overall State.
 */
namespace OO4Service
{
    public class PrintDeliveryClaimResponse
    {
        public int State { get; set; }
        public string ErrorMessage { get; set; }
        public bool PrintSuccess { get; set; }
        public string PrintError { get; set; }
        public bool EmailSuccess { get; set; }
        public string EmailError { get; set; }
    }
}
