/*
 * Order settings; the single ForceUseDeliveredQuantity flag is a nullable int.
 */
namespace OO4Service
{
    public class GetSettingsResponseOrder
    {
        public int? ForceUseDeliveredQuantity { get; set; }
    }
}
