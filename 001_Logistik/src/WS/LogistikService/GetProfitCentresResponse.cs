/*
 * Returns the profit centres as an array of code and name pairs.
 */
namespace LogistikService
{
    public class GetProfitCentresResponse
    {
        public GetProfitCentresResponseItem[] Items { get; set; }
    }
}
