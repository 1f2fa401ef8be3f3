/*
 * Gives Java StarIoExtManagerListener objects a concrete C# wrapper. Its handle constructor adopts
 * an existing Java reference and passes the ownership mode on to the base class.
 */
using System;
using Android.Runtime;

using Com.Mivadex.Starioextension;

namespace Com.Mivadex.Starioextension {

    [global::Android.Runtime.Register ("com/mivadex/starioextension/StarIoExtManagerListener", DoNotGenerateAcw=true)]
    internal class StarIoExtManagerListenerInvoker : StarIoExtManagerListener {
        public StarIoExtManagerListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
        { }

        protected override global::System.Type ThresholdType { get { return typeof (StarIoExtManagerListenerInvoker); } }
    }
}
