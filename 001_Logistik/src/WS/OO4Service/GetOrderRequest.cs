/*
 * Request for one order, identified by its integer OrderNr plus AccessKey.
 */
namespace OO4Service
{
    public class GetOrderRequest : GenericRequest
    {
        public int OrderNr { get; set; }
    }
}
