/*
 * Asks for the package types, sent only with AccessKey and UserId.
 */
namespace LogistikService
{
    public class GetPackageTypesRequest
    {
        public string AccessKey { get; set; }
        public int UserId { get; set; }
    }
}
