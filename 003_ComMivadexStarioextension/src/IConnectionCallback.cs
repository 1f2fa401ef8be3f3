/*
 * Declares the C# face of the Java callback interface IConnectionCallback. An implementer receives
 * OnConnected with a ConnectionCallbackConnectResult, the Java nested type
 * IConnectionCallback$ConnectResult, and OnDisconnected with no arguments. Both are reached
 * through handlers named on IConnectionCallbackInvoker.
 */
using System;
using Android.Runtime;

using Com.Mivadex.Starioextension;

namespace Com.Mivadex.Starioextension
{
    [global::Android.Runtime.Register("com/mivadex/starioextension/IConnectionCallback", "", "Com.Mivadex.Starioextension.IConnectionCallbackInvoker")]
    public partial interface IConnectionCallback : global::Android.Runtime.IJavaObject, IDisposable {

        /// <summary>
        /// The signature ends in V, so the callback returns nothing to its Java caller.
        /// </summary>
        [Register ("onConnected", "(Lcom/mivadex/starioextension/IConnectionCallback$ConnectResult;)V", "GetOnConnected_Lcom_mivadex_starioextension_IConnectionCallback_ConnectResult_Handler:Com.Mivadex.Starioextension.IConnectionCallbackInvoker, StarExtendedLibrary")]
        void OnConnected(ConnectionCallbackConnectResult p0);

        [Register ("onDisconnected", "()V", "GetOnDisconnectedHandler:Com.Mivadex.Starioextension.IConnectionCallbackInvoker, StarExtendedLibrary")]
        void OnDisconnected();
    }
}
