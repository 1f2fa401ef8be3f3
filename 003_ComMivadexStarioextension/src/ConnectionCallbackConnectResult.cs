/*
 * Wraps the Java enum IConnectionCallback$ConnectResult as the C# static properties
 * AlreadyConnected, Failure and Success, plus ValueOf and Values. This enum is the value handed to
 * a connection callback's OnConnected. Each property resolves its JNI field ID once into a static
 * IntPtr, then reads the Java field on every access and wraps the returned local reference. All
 * Java lookups go through class_ref, which resolves the Java class once and keeps it in
 * java_class_handle.
 */
using System;
using Android.Runtime;

namespace Com.Mivadex.Starioextension
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IConnectionCallback.ConnectResult']"
	[global::Android.Runtime.Register ("com/mivadex/starioextension/IConnectionCallback$ConnectResult", DoNotGenerateAcw=true)]
	public sealed class ConnectionCallbackConnectResult : global::Java.Lang.Enum {
		/// <summary>
		/// Stays zero until AlreadyConnected is first read. The lookup uses the Java field name
		/// "AlreadyConnected" and the enum's type signature, and both must match Java exactly.
		/// </summary>
		static IntPtr AlreadyConnected_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IConnectionCallback.ConnectResult']/field[@name='AlreadyConnected']"
		[Register ("AlreadyConnected")]
		public static global::Com.Mivadex.Starioextension.ConnectionCallbackConnectResult AlreadyConnected {
			get {
				if (AlreadyConnected_jfieldId == IntPtr.Zero)
					AlreadyConnected_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AlreadyConnected", "Lcom/mivadex/starioextension/IConnectionCallback$ConnectResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, AlreadyConnected_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ConnectionCallbackConnectResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Failure follows the same pattern, so its field ID is also cached on first read and the
		/// field is fetched again on every read.
		/// </summary>
		static IntPtr Failure_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IConnectionCallback.ConnectResult']/field[@name='Failure']"
		[Register ("Failure")]
		public static global::Com.Mivadex.Starioextension.ConnectionCallbackConnectResult Failure {
			get {
				if (Failure_jfieldId == IntPtr.Zero)
					Failure_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Failure", "Lcom/mivadex/starioextension/IConnectionCallback$ConnectResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Failure_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ConnectionCallbackConnectResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Success_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IConnectionCallback.ConnectResult']/field[@name='Success']"
		[Register ("Success")]
		public static global::Com.Mivadex.Starioextension.ConnectionCallbackConnectResult Success {
			get {
				if (Success_jfieldId == IntPtr.Zero)
					Success_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Success", "Lcom/mivadex/starioextension/IConnectionCallback$ConnectResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Success_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ConnectionCallbackConnectResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// JNIEnv.FindClass fills this handle on the first class_ref read, and it is reused after
		/// that.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/mivadex/starioextension/IConnectionCallback$ConnectResult", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ConnectionCallbackConnectResult); }
		}

		/// <summary>
		/// The runtime wraps existing Java references through this constructor, for instance when
		/// GetObject in n_OnConnected turns the incoming ConnectResult into a managed object.
		/// </summary>
		internal ConnectionCallbackConnectResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_valueOf_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IConnectionCallback.ConnectResult']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/IConnectionCallback$ConnectResult;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.ConnectionCallbackConnectResult ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/IConnectionCallback$ConnectResult;");
			// The Java string made from p0 is a local reference that the finally block deletes.
			// This holds even when valueOf throws because no constant has that name, as with
			// "success" in lower case.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Mivadex.Starioextension.ConnectionCallbackConnectResult __ret = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ConnectionCallbackConnectResult> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_values;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IConnectionCallback.ConnectResult']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/mivadex/starioextension/IConnectionCallback$ConnectResult;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.ConnectionCallbackConnectResult[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/mivadex/starioextension/IConnectionCallback$ConnectResult;");
			try {
				// Converts the Java array from values() into a managed array in Java's declaration
				// order, with TransferLocalRef letting GetArray take over the array reference.
				return (global::Com.Mivadex.Starioextension.ConnectionCallbackConnectResult[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Mivadex.Starioextension.ConnectionCallbackConnectResult));
			} finally {
			}
		}

	}
}
