/*
 * Reply shape with an integer State, error text and an integer Nr.
 */
namespace OO4Service
{
    public class CreateOrderResponse
    {
        public int State { get; set; }
        public string ErrorMessage { get; set; }
        public int Nr { get; set; }
    }
}
