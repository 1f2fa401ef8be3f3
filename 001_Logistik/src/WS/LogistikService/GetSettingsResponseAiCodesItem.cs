/*
 * Maps one integer Field to a string Value within the AI-code settings.
 */
namespace LogistikService
{
    public class GetSettingsResponseAiCodesItem
    {
        public int Field { get; set; }
        public string Value { get; set; }
    }
}
