/*
 * Request for one register, selected by an integer Register value.
 */
namespace OO4Service
{
    public class GetRegisterRequest : GenericRequest
    {
        public int Register { get; set; }
    }
}
