/*
 * Exposes a Java enum of bitmap rotation settings to C# as a sealed Java.Lang.Enum wrapper with
 * the constants Normal, Left90, Right90 and Rotate180. Every member goes through class_ref, which
 * resolves the Java class and keeps its handle in java_class_handle. Field and method IDs are
 * looked up on first use and kept in static IntPtr fields. The constant properties, ValueOf and
 * Values all call into Java and wrap the local reference they get back, so no constant value is
 * held on the C# side.
 */
using System;
using Android.Runtime;

namespace Com.Mivadex.Starioextension {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.BitmapConverterRotation']"
	[Register ("com/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation", DoNotGenerateAcw=true)]
	public sealed class CommandBuilderBitmapConverterRotation : global::Java.Lang.Enum {
		/// <summary>
		/// JNI field ID for the Left90 constant. It stays zero until the Left90 getter first runs
		/// and is then reused; the other three *_jfieldId fields work the same way for their
		/// constants.
		/// </summary>
		static IntPtr Left90_jfieldId;

		static IntPtr Normal_jfieldId;

		static IntPtr Right90_jfieldId;

		static IntPtr Rotate180_jfieldId;

		/// <summary>
		/// Class handle that JNIEnv.FindClass fills in through the ref argument in class_ref, so
		/// the lookup by name is not repeated on later calls.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports the bound Java class to the Java.Lang.Object base, which uses it together with
		/// ThresholdType to link this wrapper to its Java class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get {
				return class_ref;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return typeof (CommandBuilderBitmapConverterRotation);
			}
		}

		/// <summary>
		/// Wraps an existing Java enum instance, and transfer says whether the wrapper takes over
		/// javaReference. Because it is internal, new constants come only from Java, through
		/// GetObject or GetArray.
		/// </summary>
		internal CommandBuilderBitmapConverterRotation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_valueOf_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.BitmapConverterRotation']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation ValueOf (string p0)
		{
			// A zero value means valueOf has not been resolved yet; after the first call the
			// cached ID is reused.
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation;");
			// Copies the name into a new Java string held as a local reference, which the finally
			// block deletes whether or not the call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Java's Enum.valueOf needs the exact constant name: "Right90" returns the Right90
				// instance, and a name that is not a constant raises an exception from the Java
				// side. The result is wrapped with TransferLocalRef, so the wrapper takes
				// ownership of the returned reference.
				global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation __ret = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.BitmapConverterRotation']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation;");
			try {
				// values() returns a new Java array, one element per constant in declaration
				// order. GetArray takes over that local reference and builds the matching managed
				// array of wrappers.
				return (global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation));
			} finally {
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.BitmapConverterRotation']/field[@name='Left90']"
		[Register ("Left90")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation Left90 {
			get {
				if (Left90_jfieldId == IntPtr.Zero)
					Left90_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Left90", "Lcom/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation;");
				// Each read fetches the static field again, and only the field ID is cached.
				// GetObject takes ownership of the local reference, and Normal, Right90 and
				// Rotate180 below follow the same steps.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Left90_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.BitmapConverterRotation']/field[@name='Normal']"
		[Register ("Normal")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation Normal {
			get {
				if (Normal_jfieldId == IntPtr.Zero)
					Normal_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Normal", "Lcom/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Normal_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.BitmapConverterRotation']/field[@name='Right90']"
		[Register ("Right90")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation Right90 {
			get {
				if (Right90_jfieldId == IntPtr.Zero)
					Right90_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Right90", "Lcom/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Right90_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.BitmapConverterRotation']/field[@name='Rotate180']"
		[Register ("Rotate180")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation Rotate180 {
			get {
				if (Rotate180_jfieldId == IntPtr.Zero)
					Rotate180_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Rotate180", "Lcom/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Rotate180_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
