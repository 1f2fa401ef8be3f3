/*
 * Settings request carrying only the inherited AccessKey, with no fields of its own.
 */
namespace OO4Service
{
    public class GetSettingsRequest : GenericRequest
    {
    }
}
