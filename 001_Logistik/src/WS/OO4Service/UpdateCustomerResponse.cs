/*
 * Reply with an integer State and a Message string.
 */
namespace OO4Service
{
    public class UpdateCustomerResponse
    {
        public int State { get; set; }
        public string Message { get; set; }
    }
}
