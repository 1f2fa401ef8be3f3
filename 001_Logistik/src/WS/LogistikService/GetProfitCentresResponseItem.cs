/*
 * Pairs one profit centre Code with its display Name.
 */
namespace LogistikService
{
    public class GetProfitCentresResponseItem
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
