/*
 * One register entry, a Code string paired with its Name.
 */
namespace OO4Service
{
    public class GetRegisterResponseItem
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
