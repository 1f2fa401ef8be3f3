/*
 * Maps a purchase type name to the matching Defs.PurchaseTypes value. Matching is exact and
 * case-sensitive, and null or any unknown text gives None.
 */
namespace Logistik.Helpers
{
    public class PurhcaseHelper
    {
        public static Defs.PurchaseTypes GetPurchaseType(string purchaseT)
        {
            switch (purchaseT)
            {
                case "None":
                    return Defs.PurchaseTypes.None;
                case "DispatchNote":
                    return Defs.PurchaseTypes.DispatchNote;
                case "NewPurchase":
                    return Defs.PurchaseTypes.NewPurchase;
                case "NewPurchase_MainSupplier":
                    return Defs.PurchaseTypes.NewPurchase_MainSupplier;
                // For example, "dispatchnote" in lower case lands here and yields None.
                default:
                    return Defs.PurchaseTypes.None;
            }
        }

    }
}
