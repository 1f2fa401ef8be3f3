/*
 * Reply with an integer State and an array of Code and Name pairs.
 */
namespace OO4Service
{
    public class GetRegisterResponse
    {
        public int State { get; set; }
        public GetRegisterResponseItem[] Items { get; set; }
    }
}
