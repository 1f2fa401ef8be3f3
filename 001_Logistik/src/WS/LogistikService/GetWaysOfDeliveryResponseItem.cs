/*
 * Pairs one way-of-delivery Code with its display Name.
 */
namespace LogistikService
{
    public class GetWaysOfDeliveryResponseItem
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
