/*
 * Lets managed code call a Java object that implements the Java IConnectionCallback interface
 * through the C# IConnectionCallback interface. IConnectionCallbackInvoker checks the handle's
 * type, keeps a global reference to the object's class, and looks up onConnected and
 * onDisconnected on that class before calling them through JNI. The static n_ methods run the
 * other way, turning a Java call into a call on the managed IConnectionCallback found for the Java
 * object.
 */
using System;
using Android.Runtime;

namespace Com.Mivadex.Starioextension
{
	partial interface IConnectionCallback {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IConnectionCallback']/method[@name='onConnected' and count(parameter)=1 and parameter[1][@type='com.mivadex.starioextension.IConnectionCallback.ConnectResult']]"
		/*[Register ("onConnected", "(Lcom/mivadex/starioextension/IConnectionCallback$ConnectResult;)V", "GetOnConnected_Lcom_mivadex_starioextension_IConnectionCallback_ConnectResult_Handler:Com.Mivadex.Starioextension.IConnectionCallbackInvoker, VelreDex")]
		void OnConnected (global::Com.Mivadex.Starioextension.ConnectionCallbackConnectResult p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IConnectionCallback']/method[@name='onDisconnected' and count(parameter)=0]"
		[Register ("onDisconnected", "()V", "GetOnDisconnectedHandler:Com.Mivadex.Starioextension.IConnectionCallbackInvoker, VelreDex")]
		void OnDisconnected ();*/

	}

	[global::Android.Runtime.Register ("com/mivadex/starioextension/IConnectionCallback", DoNotGenerateAcw=true)]
	internal class IConnectionCallbackInvoker : global::Java.Lang.Object, IConnectionCallback {

		/// <summary>
		/// Resolved once when the type is initialized and used only by Validate to test incoming
		/// handles against the interface.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/mivadex/starioextension/IConnectionCallback");

		/// <summary>
		/// Global reference to the concrete class of the wrapped object rather than the interface.
		/// This instance owns it and releases it in Dispose.
		/// </summary>
		IntPtr class_ref;

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IConnectionCallbackInvoker); }
		}

		public static IConnectionCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IConnectionCallback> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs inside the constructor initializer, before the base constructor takes over the
			// handle. A handle of another type therefore raises InvalidCastException, naming both
			// classes, before any wrapper exists.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.mivadex.starioextension.IConnectionCallback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The reference is deleted only if set, then cleared so that a second Dispose does not
			// delete it again.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IConnectionCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. It is promoted to a global reference for later calls, and the local one is
			// then deleted.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onConnected_Lcom_mivadex_starioextension_IConnectionCallback_ConnectResult_;
		#pragma warning disable 0169
		/// <summary>
		/// Creates the Java-to-managed delegate once and reuses it. JNINativeWrapper.CreateDelegate
		/// wraps n_OnConnected so that it can be invoked from Java.
		/// </summary>
		static Delegate GetOnConnected_Lcom_mivadex_starioextension_IConnectionCallback_ConnectResult_Handler ()
		{
			if (cb_onConnected_Lcom_mivadex_starioextension_IConnectionCallback_ConnectResult_ == null)
				cb_onConnected_Lcom_mivadex_starioextension_IConnectionCallback_ConnectResult_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnConnected_Lcom_mivadex_starioextension_IConnectionCallback_ConnectResult_);
			return cb_onConnected_Lcom_mivadex_starioextension_IConnectionCallback_ConnectResult_;
		}

		static void n_OnConnected_Lcom_mivadex_starioextension_IConnectionCallback_ConnectResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer is used because both references belong to the Java caller's frame, so
			// the wrappers must not delete them.
			IConnectionCallback __this = global::Java.Lang.Object.GetObject<IConnectionCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Mivadex.Starioextension.ConnectionCallbackConnectResult p0 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ConnectionCallbackConnectResult> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnConnected (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// The method ID is cached per instance because it is looked up on this object's own
		/// class_ref, not on a shared class.
		/// </summary>
		IntPtr id_onConnected_Lcom_mivadex_starioextension_IConnectionCallback_ConnectResult_;
		public unsafe void OnConnected (global::Com.Mivadex.Starioextension.ConnectionCallbackConnectResult p0)
		{
			if (id_onConnected_Lcom_mivadex_starioextension_IConnectionCallback_ConnectResult_ == IntPtr.Zero)
				id_onConnected_Lcom_mivadex_starioextension_IConnectionCallback_ConnectResult_ = JNIEnv.GetMethodID (class_ref, "onConnected", "(Lcom/mivadex/starioextension/IConnectionCallback$ConnectResult;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_onConnected_Lcom_mivadex_starioextension_IConnectionCallback_ConnectResult_, __args);
		}

		static Delegate cb_onDisconnected;
		#pragma warning disable 0169
		static Delegate GetOnDisconnectedHandler ()
		{
			if (cb_onDisconnected == null)
				cb_onDisconnected = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnDisconnected);
			return cb_onDisconnected;
		}

		static void n_OnDisconnected (IntPtr jnienv, IntPtr native__this)
		{
			// The managed object for native__this is resolved before OnDisconnected is called on
			// it, again without taking over the caller's reference.
			IConnectionCallback __this = global::Java.Lang.Object.GetObject<IConnectionCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnDisconnected ();
		}
#pragma warning restore 0169

		IntPtr id_onDisconnected;
		public void OnDisconnected ()
		{
			// Same lazy lookup as in OnConnected, here for a method with no arguments and the
			// signature "()V".
			if (id_onDisconnected == IntPtr.Zero)
				id_onDisconnected = JNIEnv.GetMethodID (class_ref, "onDisconnected", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onDisconnected);
		}

	}
}
