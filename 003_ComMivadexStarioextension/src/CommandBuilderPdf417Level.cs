/*
 * Wraps the Java enum ICommandBuilder$Pdf417Level so C# code can pass and receive its constants
 * through JNI. Each of the nine static properties, Ecc0 to Ecc8, reads the Java static field with
 * the same name in upper case. ValueOf turns a name string into a constant, and Values lists them
 * all. class_ref resolves the Java class and caches it in java_class_handle, and each member
 * caches its own JNI field or method ID in a static IntPtr on first use. Returned Java references
 * are local, and ownership passes to the wrapper handed back.
 */
using System;
using Android.Runtime;

namespace Com.Mivadex.Starioextension
{
	// Metadata.xml XPath enum reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.Pdf417Level']"
	[global::Android.Runtime.Register ("com/mivadex/starioextension/ICommandBuilder$Pdf417Level", DoNotGenerateAcw=true)]
	public sealed class CommandBuilderPdf417Level : global::Java.Lang.Enum {
		/// <summary>
		/// Cached field ID for ECC0. The C# property is named Ecc0, but the lookup string must stay
		/// ECC0, the exact Java field name, or the lookup fails at runtime.
		/// </summary>
		static IntPtr ECC0_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.Pdf417Level']/field[@name='ECC0']"
		[Register ("ECC0")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level Ecc0 {
			get {
				// Runs the lookup only while the cached ID is still zero, so the name and
				// descriptor are resolved on the first read and reused by later ones.
				if (ECC0_jfieldId == IntPtr.Zero)
					ECC0_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ECC0", "Lcom/mivadex/starioextension/ICommandBuilder$Pdf417Level;");
				// Each read asks Java for the field again and yields a new local reference.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ECC0_jfieldId);
				// TransferLocalRef gives that local reference to the wrapper, so this getter does
				// not delete it.
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ECC1_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.Pdf417Level']/field[@name='ECC1']"
		[Register ("ECC1")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level Ecc1 {
			get {
				// The descriptor names the field's type, and the $ marks Pdf417Level as nested
				// inside ICommandBuilder on the Java side. A mismatch here makes the lookup fail
				// just as a wrong name would.
				if (ECC1_jfieldId == IntPtr.Zero)
					ECC1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ECC1", "Lcom/mivadex/starioextension/ICommandBuilder$Pdf417Level;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ECC1_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Ecc2 through Ecc8 repeat the same cache-then-read pattern. Each has its own ID field, so
		/// adding a constant takes its own ID field, name string and getter.
		/// </summary>
		static IntPtr ECC2_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.Pdf417Level']/field[@name='ECC2']"
		[Register ("ECC2")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level Ecc2 {
			get {
				if (ECC2_jfieldId == IntPtr.Zero)
					ECC2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ECC2", "Lcom/mivadex/starioextension/ICommandBuilder$Pdf417Level;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ECC2_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ECC3_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.Pdf417Level']/field[@name='ECC3']"
		[Register ("ECC3")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level Ecc3 {
			get {
				if (ECC3_jfieldId == IntPtr.Zero)
					ECC3_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ECC3", "Lcom/mivadex/starioextension/ICommandBuilder$Pdf417Level;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ECC3_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ECC4_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.Pdf417Level']/field[@name='ECC4']"
		[Register ("ECC4")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level Ecc4 {
			get {
				if (ECC4_jfieldId == IntPtr.Zero)
					ECC4_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ECC4", "Lcom/mivadex/starioextension/ICommandBuilder$Pdf417Level;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ECC4_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ECC5_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.Pdf417Level']/field[@name='ECC5']"
		[Register ("ECC5")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level Ecc5 {
			get {
				if (ECC5_jfieldId == IntPtr.Zero)
					ECC5_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ECC5", "Lcom/mivadex/starioextension/ICommandBuilder$Pdf417Level;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ECC5_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ECC6_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.Pdf417Level']/field[@name='ECC6']"
		[Register ("ECC6")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level Ecc6 {
			get {
				if (ECC6_jfieldId == IntPtr.Zero)
					ECC6_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ECC6", "Lcom/mivadex/starioextension/ICommandBuilder$Pdf417Level;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ECC6_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ECC7_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.Pdf417Level']/field[@name='ECC7']"
		[Register ("ECC7")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level Ecc7 {
			get {
				if (ECC7_jfieldId == IntPtr.Zero)
					ECC7_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ECC7", "Lcom/mivadex/starioextension/ICommandBuilder$Pdf417Level;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ECC7_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ECC8_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.Pdf417Level']/field[@name='ECC8']"
		[Register ("ECC8")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level Ecc8 {
			get {
				if (ECC8_jfieldId == IntPtr.Zero)
					ECC8_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ECC8", "Lcom/mivadex/starioextension/ICommandBuilder$Pdf417Level;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ECC8_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Global handle for the Java class, filled on the first class_ref read by JNIEnv.FindClass
		/// and shared by every field and method lookup here.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// Every getter, ValueOf and Values go through this, so the class name string must match
		/// the Java class exactly, with $ before the nested name.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/mivadex/starioextension/ICommandBuilder$Pdf417Level", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class this wrapper stands for; ThresholdType
		/// below gives the matching .NET type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CommandBuilderPdf417Level); }
		}

		/// <summary>
		/// Internal constructor that adopts an existing Java reference, with transfer deciding
		/// whether the wrapper takes ownership. Outside code gets instances through the static
		/// members instead.
		/// </summary>
		internal CommandBuilderPdf417Level (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.Pdf417Level']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$Pdf417Level;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$Pdf417Level;");
			// Creates a Java string local reference for the name; the finally block deletes it
			// whether or not the call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// One stack slot holds the lone argument, hence unsafe.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Java's valueOf matches the Java constant name exactly, so ValueOf("ECC3")
				// returns the constant that Ecc3 returns. The C# spelling Ecc3 is not the Java
				// name, and a name with no matching constant makes valueOf throw.
				global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level __ret = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_values;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.Pdf417Level']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/mivadex/starioextension/ICommandBuilder$Pdf417Level;", "")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level[] Values ()
		{
			// The values method ID is cached the same way as the field IDs.
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/mivadex/starioextension/ICommandBuilder$Pdf417Level;");
			try {

				// The Java array reference is handed to GetArray, which builds a fresh C# array of
				// wrappers in the Java enum's declared order; changing that array does not affect
				// later calls.
				return (global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level));
			} finally {
			}
		}

	}
}
