/*
 * Pairs one dispatcher Code with its display Name.
 */
namespace LogistikService
{
    public class GetDispatchersResponseItem
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
