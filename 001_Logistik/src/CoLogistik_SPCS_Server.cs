/*
 * Factory that returns an ILogistik_SPCS_Server proxy, built from either a message with its client
 * channel or a remote service.
 */
using BranoMex.SDK;

namespace Logistik
{
  public class CoLogistik_SPCS_Server
  {
    public static ILogistik_SPCS_Server Create(BranoMex.SDK.IMessage aMessage, BranoMex.SDK.IClientChannel aClientChannel)
    {
      return new Logistik_SPCS_Server_Proxy(aMessage, aClientChannel);
    }
    public static ILogistik_SPCS_Server Create(BranoMex.SDK.IRemoteService aRemoteService)
    {
      return new Logistik_SPCS_Server_Proxy(aRemoteService);
    }
  }
}
