/*
 * Exposes the Java enum ICommandBuilder$LogoSize to C# as a sealed Java.Lang.Enum wrapper that
 * works through JNI. Each static property fetches one Java constant by name, ValueOf maps a name
 * string to its constant, and Values returns them all. Every path first resolves the Java class
 * through class_ref, which caches the handle in java_class_handle. It then caches its own field or
 * method ID in a static IntPtr that stays zero until first use. Java objects come back as local
 * references, and the returned wrapper takes ownership of them.
 */
using System;
using Android.Runtime;

namespace Com.Mivadex.Starioextension
{
	// Metadata.xml XPath enum reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.LogoSize']"
	[global::Android.Runtime.Register ("com/mivadex/starioextension/ICommandBuilder$LogoSize", DoNotGenerateAcw=true)]
	public sealed class CommandBuilderLogoSize : global::Java.Lang.Enum {
		/// <summary>
		/// Zero until the first DoubleHeight read; afterwards it holds the JNI field ID, so the
		/// name and descriptor lookup is not repeated.
		/// </summary>
		static IntPtr DoubleHeight_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.LogoSize']/field[@name='DoubleHeight']"
		[Register ("DoubleHeight")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderLogoSize DoubleHeight {
			get {
				if (DoubleHeight_jfieldId == IntPtr.Zero)
					DoubleHeight_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DoubleHeight", "Lcom/mivadex/starioextension/ICommandBuilder$LogoSize;");
				// GetStaticObjectField returns a fresh local reference on each read; nothing
				// caches the constant object itself.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DoubleHeight_jfieldId);
				// TransferLocalRef makes the wrapper responsible for that local reference, which
				// is why no DeleteLocalRef follows.
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderLogoSize> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr DoubleWidth_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.LogoSize']/field[@name='DoubleWidth']"
		[Register ("DoubleWidth")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderLogoSize DoubleWidth {
			get {
				if (DoubleWidth_jfieldId == IntPtr.Zero)
					DoubleWidth_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DoubleWidth", "Lcom/mivadex/starioextension/ICommandBuilder$LogoSize;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DoubleWidth_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderLogoSize> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr DoubleWidthDoubleHeight_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.LogoSize']/field[@name='DoubleWidthDoubleHeight']"
		[Register ("DoubleWidthDoubleHeight")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderLogoSize DoubleWidthDoubleHeight {
			get {
				if (DoubleWidthDoubleHeight_jfieldId == IntPtr.Zero)
					DoubleWidthDoubleHeight_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DoubleWidthDoubleHeight", "Lcom/mivadex/starioextension/ICommandBuilder$LogoSize;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DoubleWidthDoubleHeight_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderLogoSize> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Normal_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.LogoSize']/field[@name='Normal']"
		[Register ("Normal")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderLogoSize Normal {
			get {
				if (Normal_jfieldId == IntPtr.Zero)
					Normal_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Normal", "Lcom/mivadex/starioextension/ICommandBuilder$LogoSize;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Normal_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderLogoSize> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Filled by JNIEnv.FindClass on the first class_ref read and reused by every later lookup
		/// in this class.
		/// </summary>
		internal static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/mivadex/starioextension/ICommandBuilder$LogoSize", ref java_class_handle);
			}
		}

		/// <summary>
		/// The base Java.Lang.Object uses these two overrides to learn which Java class and .NET
		/// type this wrapper binds.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CommandBuilderLogoSize); }
		}

		/// <summary>
		/// Internal, so outside code cannot call it; a wrapper is built around an existing Java
		/// reference, and transfer says who owns that reference.
		/// </summary>
		internal CommandBuilderLogoSize (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.LogoSize']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$LogoSize;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.CommandBuilderLogoSize ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$LogoSize;");
			// The Java string is a local reference, deleted in the finally block even when valueOf
			// throws. Names match exactly: ValueOf("Normal") gives the same constant as the Normal
			// property, while "normal" makes Java's valueOf throw.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// A single stack-allocated JValue carries the string argument, which is why the
				// method is marked unsafe.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Mivadex.Starioextension.CommandBuilderLogoSize __ret = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderLogoSize> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_values;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.LogoSize']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/mivadex/starioextension/ICommandBuilder$LogoSize;", "")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderLogoSize[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/mivadex/starioextension/ICommandBuilder$LogoSize;");
			try {

				// GetArray takes over the returned Java array reference and builds a new C# array
				// holding one wrapper per constant, in the Java enum's declared order.
				return (global::Com.Mivadex.Starioextension.CommandBuilderLogoSize[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Mivadex.Starioextension.CommandBuilderLogoSize));
			} finally {
			}
		}

	}
}
