/*
 * Reply type that declares no properties, so it carries no data.
 */
namespace OO4Service
{
    public class GetArticlesResponse
    {
    }
}
