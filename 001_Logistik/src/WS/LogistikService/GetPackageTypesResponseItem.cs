/*
 * Describes one package type by its Code, Text and Description.
 */
namespace LogistikService
{
    public class GetPackageTypesResponseItem
    {
        public string Code { get; set; }
        public string Text { get; set; }
        public string Description { get; set; }
    }
}
