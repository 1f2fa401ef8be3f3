/*
 * Asks for the client settings, sent only with AccessKey and UserId.
 */
namespace LogistikService
{
    public class GetSettingsRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
    }
}
