/*
 * Exposes the constants of the Java enum IDisplayCommandBuilder$CodePageType to C# as static
 * properties of a sealed Java.Lang.Enum wrapper, so callers pick a code page by reading, for
 * example, Cp437 instead of handling raw JNI references. Every property, as well as ValueOf and
 * Values, reaches Java through class_ref, which resolves the Java class once and keeps it in
 * java_class_handle. Each member also caches its own JNI field or method ID in a static IntPtr on
 * first use, where IntPtr.Zero means the lookup has not happened yet. No constant is stored on the
 * managed side: each read asks Java for the current field value and wraps the returned reference.
 */
using System;
using Android.Runtime;

namespace Com.Mivadex.Starioextension
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.CodePageType']"
	[global::Android.Runtime.Register ("com/mivadex/starioextension/IDisplayCommandBuilder$CodePageType", DoNotGenerateAcw=true)]
	public sealed class DisplayCommandBuilderCodePageType : global::Java.Lang.Enum {
		/// <summary>
		/// Holds the JNI field ID of CP1252 after the first read of Cp1252, while IntPtr.Zero means
		/// it has not been looked up. The ID stays valid while the class is loaded, so one lookup
		/// serves every later read.
		/// </summary>
		static IntPtr CP1252_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.CodePageType']/field[@name='CP1252']"
		[Register ("CP1252")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType Cp1252 {
			// On a first read the ID is zero, so GetStaticFieldID resolves "CP1252" with the
			// enum's own type signature. The field value then comes back as a JNI local reference,
			// and GetObject turns it into a DisplayCommandBuilderCodePageType wrapper. Later reads
			// skip only the lookup step. The name and signature strings must match the Java field
			// exactly, including case, or the lookup fails.
			get {
				if (CP1252_jfieldId == IntPtr.Zero)
					CP1252_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP1252", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$CodePageType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP1252_jfieldId);
				// TransferLocalRef hands the local reference to the wrapper, which releases it, so
				// repeated reads do not pile up local references in the current JNI frame.
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cache for the CP437 field ID. This constant and each one after it repeat the Cp1252
		/// pattern and differ only in the Java field name passed to GetStaticFieldID.
		/// </summary>
		static IntPtr CP437_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.CodePageType']/field[@name='CP437']"
		[Register ("CP437")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType Cp437 {
			get {
				if (CP437_jfieldId == IntPtr.Zero)
					CP437_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP437", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$CodePageType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP437_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr CP850_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.CodePageType']/field[@name='CP850']"
		[Register ("CP850")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType Cp850 {
			get {
				if (CP850_jfieldId == IntPtr.Zero)
					CP850_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP850", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$CodePageType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP850_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr CP852_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.CodePageType']/field[@name='CP852']"
		[Register ("CP852")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType Cp852 {
			get {
				if (CP852_jfieldId == IntPtr.Zero)
					CP852_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP852", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$CodePageType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP852_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr CP858_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.CodePageType']/field[@name='CP858']"
		[Register ("CP858")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType Cp858 {
			get {
				if (CP858_jfieldId == IntPtr.Zero)
					CP858_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP858", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$CodePageType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP858_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr CP860_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.CodePageType']/field[@name='CP860']"
		[Register ("CP860")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType Cp860 {
			get {
				if (CP860_jfieldId == IntPtr.Zero)
					CP860_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP860", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$CodePageType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP860_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr CP863_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.CodePageType']/field[@name='CP863']"
		[Register ("CP863")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType Cp863 {
			get {
				if (CP863_jfieldId == IntPtr.Zero)
					CP863_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP863", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$CodePageType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP863_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr CP865_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.CodePageType']/field[@name='CP865']"
		[Register ("CP865")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType Cp865 {
			get {
				if (CP865_jfieldId == IntPtr.Zero)
					CP865_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP865", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$CodePageType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP865_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr CP866_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.CodePageType']/field[@name='CP866']"
		[Register ("CP866")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType Cp866 {
			get {
				if (CP866_jfieldId == IntPtr.Zero)
					CP866_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP866", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$CodePageType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP866_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Hangul, Japanese, Katakana, SimplifiedChinese and TraditionalChinese use the Java field
		/// names unchanged, so the C# property name and the looked-up string are identical. The CP
		/// constants differ, where for example Cp437 maps to "CP437".
		/// </summary>
		static IntPtr Hangul_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.CodePageType']/field[@name='Hangul']"
		[Register ("Hangul")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType Hangul {
			get {
				if (Hangul_jfieldId == IntPtr.Zero)
					Hangul_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Hangul", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$CodePageType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Hangul_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Japanese_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.CodePageType']/field[@name='Japanese']"
		[Register ("Japanese")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType Japanese {
			get {
				if (Japanese_jfieldId == IntPtr.Zero)
					Japanese_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Japanese", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$CodePageType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Japanese_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Katakana_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.CodePageType']/field[@name='Katakana']"
		[Register ("Katakana")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType Katakana {
			get {
				if (Katakana_jfieldId == IntPtr.Zero)
					Katakana_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Katakana", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$CodePageType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Katakana_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SimplifiedChinese_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.CodePageType']/field[@name='SimplifiedChinese']"
		[Register ("SimplifiedChinese")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType SimplifiedChinese {
			get {
				if (SimplifiedChinese_jfieldId == IntPtr.Zero)
					SimplifiedChinese_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SimplifiedChinese", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$CodePageType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SimplifiedChinese_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr TraditionalChinese_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.CodePageType']/field[@name='TraditionalChinese']"
		[Register ("TraditionalChinese")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType TraditionalChinese {
			get {
				if (TraditionalChinese_jfieldId == IntPtr.Zero)
					TraditionalChinese_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TraditionalChinese", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$CodePageType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TraditionalChinese_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// JNIEnv.FindClass fills this field through its ref parameter on the first use of
		/// class_ref, and later reads of class_ref reuse the stored handle.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every field and method lookup in this class goes through class_ref. It must resolve
		/// before any ID can be found, because GetStaticFieldID and GetStaticMethodID both need the
		/// class handle.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/mivadex/starioextension/IDisplayCommandBuilder$CodePageType", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and the managed type this wrapper
		/// binds. The Java.Lang.Object base reads them when it needs the Java class behind this
		/// type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DisplayCommandBuilderCodePageType); }
		}

		/// <summary>
		/// Wraps an existing Java enum reference, where transfer says whether the wrapper takes
		/// over the reference handed in. Because the constructor is internal, code outside the
		/// assembly cannot build instances from raw handles.
		/// </summary>
		internal DisplayCommandBuilderCodePageType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached JNI method ID of the static valueOf(String), resolved on the first ValueOf call.
		/// </summary>
		static IntPtr id_valueOf_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.CodePageType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/IDisplayCommandBuilder$CodePageType;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType ValueOf (string p0)
		{
			// ValueOf("CP437") returns the same Java constant as Cp437. The match follows Java's
			// enum valueOf rules and is exact and case-sensitive, so "cp437" raises a Java
			// exception instead of returning a value.
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/IDisplayCommandBuilder$CodePageType;");
			// NewString creates a Java copy of p0 as a local reference, which must be deleted
			// after the call. The try begins right after it so the deletion also happens when the
			// call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// One JValue on the stack carries the single string argument. The stackalloc is
				// why the method is marked unsafe, and the space is freed when the method returns.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The constant returned by valueOf arrives as a local reference and is handed to
				// the wrapper with TransferLocalRef, just as the property getters do.
				global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType __ret = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Deletes only the argument string, since the result reference already belongs to
				// the wrapper.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached JNI method ID of the static values(), resolved on the first Values call.
		/// </summary>
		static IntPtr id_values;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.CodePageType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/mivadex/starioextension/IDisplayCommandBuilder$CodePageType;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType[] Values ()
		{
			// Values returns the constants in the order Java declares them, not in the order of
			// the properties in this class. Java's values() builds a new array on each call, so
			// changing the returned managed array does not touch the enum.
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/mivadex/starioextension/IDisplayCommandBuilder$CodePageType;");
			try {
				// GetArray reads each element of the Java array into a wrapper of the element type
				// given by the last argument. Because of TransferLocalRef, it also takes over the
				// array's local reference, and the cast then yields the typed wrapper array.
				return (global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType));
			} finally {
			}
		}

	}
}
