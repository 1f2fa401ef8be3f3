/*
 * Type declaring no properties, so its instances carry no data.
 */
namespace OO4Service
{
    public class GetRegisterResponseItemWayOfDelivery
    {
    }
}
