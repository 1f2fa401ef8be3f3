/*
 * Reply wrapping an array of packages, each a GetPackageResponseItem.
 */
namespace OO4Service
{
    public class GetPackagesForOrderResponse
    {
        public GetPackageResponseItem[] Packages { get; set; }
    }
}
