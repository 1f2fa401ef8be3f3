/*
 * Returns a State, an ErrorMessage and the customer's Nr.
 */
namespace OO4Service
{
    public class CreateCustomerResponse
    {
        public int State { get; set; }
        public string ErrorMessage { get; set; }
        public string Nr { get; set; }
    }
}
