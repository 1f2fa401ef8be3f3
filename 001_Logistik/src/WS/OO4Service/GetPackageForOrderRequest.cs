/*
 * Request for an order's packages; Ordernr here is a string, not an int.
 */
namespace OO4Service
{
    public class GetPackageForOrderRequest : GenericRequest
    {
        public string Ordernr { get; set; }
    }
}
