/*
 * Names the two row modes, with Add as 0 and Edit as 1.
 */
namespace LogistikService
{
    public enum ReportPicklistRowRequestModes
    {
        Add = 0,
        Edit = 1,
    }
}
