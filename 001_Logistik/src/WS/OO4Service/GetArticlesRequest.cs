/*
 * Request that sends nothing beyond the AccessKey inherited from GenericRequest.
 */
namespace OO4Service
{
    public class GetArticlesRequest : GenericRequest
    {
    }
}
