/*
 * Presents the Java enum ICommandBuilder$QrCodeModel to C# as a sealed Java.Lang.Enum wrapper with
 * two constant properties, No1 and No2, plus ValueOf and Values. Each member finds the Java class
 * through class_ref and caches its JNI field or method ID on first use. It returns wrappers that
 * own the local references Java hands back.
 */
using System;
using Android.Runtime;

namespace Com.Mivadex.Starioextension
{
	// Metadata.xml XPath enum reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.QrCodeModel']"
	[global::Android.Runtime.Register ("com/mivadex/starioextension/ICommandBuilder$QrCodeModel", DoNotGenerateAcw=true)]
	public sealed class CommandBuilderQrCodeModel : global::Java.Lang.Enum {
		/// <summary>
		/// Cached JNI field ID for No1; the lookup below runs only while it is still zero.
		/// </summary>
		static IntPtr No1_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.QrCodeModel']/field[@name='No1']"
		[Register ("No1")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderQrCodeModel No1 {
			get {
				if (No1_jfieldId == IntPtr.Zero)
					No1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "No1", "Lcom/mivadex/starioextension/ICommandBuilder$QrCodeModel;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, No1_jfieldId);
				// The wrapper takes the local reference through TransferLocalRef, so each read
				// leaves no reference behind to delete.
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderQrCodeModel> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// No2 follows the same cache-then-read pattern with its own ID field.
		/// </summary>
		static IntPtr No2_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.QrCodeModel']/field[@name='No2']"
		[Register ("No2")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderQrCodeModel No2 {
			get {
				if (No2_jfieldId == IntPtr.Zero)
					No2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "No2", "Lcom/mivadex/starioextension/ICommandBuilder$QrCodeModel;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, No2_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderQrCodeModel> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr java_class_handle;

		/// <summary>
		/// Returns the class handle that JNIEnv.FindClass stores in java_class_handle on the first
		/// call and reuses afterwards.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/mivadex/starioextension/ICommandBuilder$QrCodeModel", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Paired with ThresholdClass to tell the Java.Lang.Object base which .NET type and Java
		/// class this wrapper binds.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (CommandBuilderQrCodeModel); }
		}

		/// <summary>
		/// Internal constructor that adopts an existing Java reference under the given ownership
		/// transfer.
		/// </summary>
		internal CommandBuilderQrCodeModel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.QrCodeModel']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$QrCodeModel;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.CommandBuilderQrCodeModel ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$QrCodeModel;");
			// Converts the name to a Java local string that the finally block deletes, whether or
			// not valueOf succeeds. ValueOf("No1") returns the same constant as No1, and an
			// unknown name makes valueOf throw.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Mivadex.Starioextension.CommandBuilderQrCodeModel __ret = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderQrCodeModel> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_values;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.QrCodeModel']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/mivadex/starioextension/ICommandBuilder$QrCodeModel;", "")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderQrCodeModel[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/mivadex/starioextension/ICommandBuilder$QrCodeModel;");
			try {

				// GetArray consumes the Java array reference and returns a new C# array holding
				// one wrapper per constant, in Java's declared order.
				return (global::Com.Mivadex.Starioextension.CommandBuilderQrCodeModel[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Mivadex.Starioextension.CommandBuilderQrCodeModel));
			} finally {
			}
		}

	}
}
