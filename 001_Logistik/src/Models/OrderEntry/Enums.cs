/*
 * Order-entry mode enums. Each starts at zero, so an unset value reads as its first member, such
 * as Empty, WithZero or Never.
 */
namespace Logistik.Models.OrderEntry
{
    public enum DefaultRecipientModes
    {
        Empty = 0,
        CustomerMail = 1,
    }

    public enum IncreaseScanningMethod
    {
        WithZero = 0,
        WithOne = 1,
        WithQuantity = 2,
        WitharticleQuantity = 3,
    }

    public enum PrintModes
    {
        Never = 0,
        Always = 1,
    }

    public enum SendEmailFlagModes
    {
        Never = 0,
        Always = 1,
        WhenEmailAvailable = 2,
    }

    public enum ShowScanningDialogActivity
    {
        Never = 0,
        Always = 1,
    }
}
