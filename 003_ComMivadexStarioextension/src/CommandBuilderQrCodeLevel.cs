/*
 * Makes the Java enum ICommandBuilder$QrCodeLevel usable from C# by wrapping it as a sealed
 * Java.Lang.Enum over JNI. Its four properties, H, L, M and Q, each return the Java constant of
 * the same name. ValueOf maps a name to a constant, and Values lists every constant. All lookups
 * share the class handle cached by class_ref, each keeps its own lazily filled JNI ID, and
 * returned local references pass to the wrapper.
 */
using System;
using Android.Runtime;

namespace Com.Mivadex.Starioextension
{
	// Metadata.xml XPath enum reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.QrCodeLevel']"
	[global::Android.Runtime.Register ("com/mivadex/starioextension/ICommandBuilder$QrCodeLevel", DoNotGenerateAcw=true)]
	public sealed class CommandBuilderQrCodeLevel : global::Java.Lang.Enum {
		/// <summary>
		/// Field ID for H, zero until the first read fills it.
		/// </summary>
		static IntPtr H_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.QrCodeLevel']/field[@name='H']"
		[Register ("H")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderQrCodeLevel H {
			get {
				// Only the first read pays for the name and descriptor lookup; later reads reuse
				// the cached ID.
				if (H_jfieldId == IntPtr.Zero)
					H_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "H", "Lcom/mivadex/starioextension/ICommandBuilder$QrCodeLevel;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, H_jfieldId);
				// TransferLocalRef passes the local reference from the field read to the wrapper,
				// so it is not deleted here.
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderQrCodeLevel> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// L, M and Q repeat the H pattern. The properties appear here in alphabetical order, which
		/// says nothing about the order Values returns.
		/// </summary>
		static IntPtr L_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.QrCodeLevel']/field[@name='L']"
		[Register ("L")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderQrCodeLevel L {
			get {
				if (L_jfieldId == IntPtr.Zero)
					L_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "L", "Lcom/mivadex/starioextension/ICommandBuilder$QrCodeLevel;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, L_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderQrCodeLevel> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr M_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.QrCodeLevel']/field[@name='M']"
		[Register ("M")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderQrCodeLevel M {
			get {
				if (M_jfieldId == IntPtr.Zero)
					M_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "M", "Lcom/mivadex/starioextension/ICommandBuilder$QrCodeLevel;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, M_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderQrCodeLevel> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Q_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.QrCodeLevel']/field[@name='Q']"
		[Register ("Q")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderQrCodeLevel Q {
			get {
				if (Q_jfieldId == IntPtr.Zero)
					Q_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Q", "Lcom/mivadex/starioextension/ICommandBuilder$QrCodeLevel;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Q_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderQrCodeLevel> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached Java class handle, filled by JNIEnv.FindClass on first use and read by every
		/// lookup in the class.
		/// </summary>
		internal static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/mivadex/starioextension/ICommandBuilder$QrCodeLevel", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// .NET type belong to this wrapper.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CommandBuilderQrCodeLevel); }
		}

		/// <summary>
		/// Internal wrapping constructor; transfer says whether the new wrapper owns javaReference.
		/// </summary>
		internal CommandBuilderQrCodeLevel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.QrCodeLevel']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$QrCodeLevel;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.CommandBuilderQrCodeLevel ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$QrCodeLevel;");
			// The name becomes a Java local string, released in finally even if valueOf throws.
			// For example, ValueOf("Q") returns the same constant as the Q property, whereas a
			// name with no exactly matching Java constant makes valueOf throw.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// One stack-allocated JValue carries the string, which requires the unsafe
				// modifier.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Mivadex.Starioextension.CommandBuilderQrCodeLevel __ret = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderQrCodeLevel> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_values;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.QrCodeLevel']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/mivadex/starioextension/ICommandBuilder$QrCodeLevel;", "")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderQrCodeLevel[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/mivadex/starioextension/ICommandBuilder$QrCodeLevel;");
			try {

				// GetArray takes ownership of the Java array reference and builds a fresh C# array
				// of wrappers in the Java enum's declared order.
				return (global::Com.Mivadex.Starioextension.CommandBuilderQrCodeLevel[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Mivadex.Starioextension.CommandBuilderQrCodeLevel));
			} finally {
			}
		}

	}
}
