/*
 * Binds the Java enum BlackMarkType, with the constants Invalid, Valid and ValidWithDetection, as
 * a sealed Java.Lang.Enum wrapper. The class handle comes from class_ref, and each static field or
 * method ID is resolved on its first use and kept in a static IntPtr. Every property and method
 * calls into Java and wraps the returned local reference as a managed object, so each value always
 * comes from the Java class itself.
 */
using System;
using Android.Runtime;

namespace Com.Mivadex.Starioextension {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.BlackMarkType']"
	[Register ("com/mivadex/starioextension/ICommandBuilder$BlackMarkType", DoNotGenerateAcw=true)]
	public sealed class CommandBuilderBlackMarkType : global::Java.Lang.Enum {
		/// <summary>
		/// Field ID for the Invalid constant. It stays zero until the Invalid getter first runs,
		/// and Valid_jfieldId and ValidWithDetection_jfieldId follow the same rule.
		/// </summary>
		static IntPtr Invalid_jfieldId;

		static IntPtr Valid_jfieldId;

		static IntPtr ValidWithDetection_jfieldId;

		/// <summary>
		/// Filled in by JNIEnv.FindClass through the ref argument in class_ref, so later uses reuse
		/// the handle instead of looking up the class by name again.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/mivadex/starioextension/ICommandBuilder$BlackMarkType", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType hand the Java class and the managed type to the
		/// Java.Lang.Object base, which relates the wrapper to its Java class through them.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get {
				return class_ref;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return typeof (CommandBuilderBlackMarkType);
			}
		}

		/// <summary>
		/// Wraps an already existing Java instance, and transfer decides whether the wrapper owns
		/// javaReference. Being internal, it cannot be used from outside the assembly to make new
		/// constants.
		/// </summary>
		internal CommandBuilderBlackMarkType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_valueOf_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.BlackMarkType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$BlackMarkType;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.CommandBuilderBlackMarkType ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$BlackMarkType;");
			// The Java string is a local reference that the finally block deletes after the call,
			// even when valueOf throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Only an exact constant name such as "ValidWithDetection" matches, and any other
				// name raises an exception from Java's Enum.valueOf. The returned reference passes
				// to the wrapper with TransferLocalRef.
				global::Com.Mivadex.Starioextension.CommandBuilderBlackMarkType __ret = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBlackMarkType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.BlackMarkType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/mivadex/starioextension/ICommandBuilder$BlackMarkType;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.CommandBuilderBlackMarkType[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/mivadex/starioextension/ICommandBuilder$BlackMarkType;");
			try {
				// GetArray takes over the local array reference from values() and returns one
				// managed wrapper per constant, in declaration order.
				return (global::Com.Mivadex.Starioextension.CommandBuilderBlackMarkType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Mivadex.Starioextension.CommandBuilderBlackMarkType));
			} finally {
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.BlackMarkType']/field[@name='Invalid']"
		[Register ("Invalid")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBlackMarkType Invalid {
			get {
				if (Invalid_jfieldId == IntPtr.Zero)
					Invalid_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Invalid", "Lcom/mivadex/starioextension/ICommandBuilder$BlackMarkType;");
				// Only the field ID is cached, so every read of the property fetches the static
				// field again and wraps the new local reference.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Invalid_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBlackMarkType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.BlackMarkType']/field[@name='Valid']"
		[Register ("Valid")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBlackMarkType Valid {
			get {
				if (Valid_jfieldId == IntPtr.Zero)
					Valid_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Valid", "Lcom/mivadex/starioextension/ICommandBuilder$BlackMarkType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Valid_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBlackMarkType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.BlackMarkType']/field[@name='ValidWithDetection']"
		[Register ("ValidWithDetection")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBlackMarkType ValidWithDetection {
			get {
				if (ValidWithDetection_jfieldId == IntPtr.Zero)
					ValidWithDetection_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ValidWithDetection", "Lcom/mivadex/starioextension/ICommandBuilder$BlackMarkType;");
				// Same steps as the Invalid and Valid getters, with a separate cached field ID for
				// ValidWithDetection.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ValidWithDetection_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBlackMarkType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
