/*
 * Reply type declaring no properties at all, so it holds no data.
 */
namespace OO4Service
{
    public class GetCompanyInfoResponse
    {
    }
}
