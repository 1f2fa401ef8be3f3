/*
 * One print template, a Code paired with the name to show for it.
 */
namespace PrintService
{
    public class Template
    {
        public string Code { get; set; }
        public string DisplayName { get; set; }
    }
}
