/*
 * Base request type; every derived request inherits its AccessKey string.
 */
namespace OO4Service
{
    public class GenericRequest
    {
        public string AccessKey { get; set; }
    }
}
