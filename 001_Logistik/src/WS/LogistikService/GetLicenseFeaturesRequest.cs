/*
 * Asks which license features are available, sent only with AccessKey and UserId.
 */
namespace LogistikService
{
    public class GetLicenseFeaturesRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
    }
}
