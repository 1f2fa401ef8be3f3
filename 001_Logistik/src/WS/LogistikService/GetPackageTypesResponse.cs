/*
 * Returns the package types as an array of code, text and description entries.
 */
namespace LogistikService
{
    public class GetPackageTypesResponse
    {
        public GetPackageTypesResponseItem[] Items { get; set; }
    }
}
