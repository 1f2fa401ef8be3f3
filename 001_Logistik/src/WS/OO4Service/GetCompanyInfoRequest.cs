/*
 * Request with only the inherited AccessKey and no other fields of its own.
 */
namespace OO4Service
{
    public class GetCompanyInfoRequest : GenericRequest
    {
    }
}
