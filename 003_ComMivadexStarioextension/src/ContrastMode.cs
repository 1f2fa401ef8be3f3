/*
 * Binds the Java enum IDisplayCommandBuilder$ContrastMode, whose constants Default, Minus1 to
 * Minus3 and Plus1 to Plus3 appear here as static C# properties. Reading a property resolves the
 * Java field ID once, caches it in the matching static IntPtr, then fetches the field and wraps
 * the local reference in a DisplayCommandBuilderContrastMode. ValueOf and Values reach the Java
 * enum's static valueOf and values methods in the same way, through method IDs cached on first
 * call. All lookups depend on class_ref, which finds the Java class once and keeps it in
 * java_class_handle.
 */
using System;
using Android.Runtime;

namespace Com.Mivadex.Starioextension
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.ContrastMode']"
	[global::Android.Runtime.Register ("com/mivadex/starioextension/IDisplayCommandBuilder$ContrastMode", DoNotGenerateAcw=true)]
	public sealed class DisplayCommandBuilderContrastMode : global::Java.Lang.Enum {
		/// <summary>
		/// IntPtr.Zero means the Default field ID has not been looked up yet. It is set on the
		/// first read and kept afterwards.
		/// </summary>
		static IntPtr Default_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.ContrastMode']/field[@name='Default']"
		[Register ("Default")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderContrastMode Default {
			// The name is Default in both C# and Java, and the string "Default" must keep that
			// exact case for GetStaticFieldID to find the field.
			get {
				if (Default_jfieldId == IntPtr.Zero)
					Default_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Default", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$ContrastMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Default_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderContrastMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Minus1 to Minus3 and Plus1 to Plus3 each repeat this cache-then-read pattern with their
		/// own field name. Adding a constant needs its own ID field and getter, with the Java name
		/// copied exactly.
		/// </summary>
		static IntPtr Minus1_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.ContrastMode']/field[@name='Minus1']"
		[Register ("Minus1")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderContrastMode Minus1 {
			get {
				if (Minus1_jfieldId == IntPtr.Zero)
					Minus1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Minus1", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$ContrastMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Minus1_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderContrastMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Minus2_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.ContrastMode']/field[@name='Minus2']"
		[Register ("Minus2")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderContrastMode Minus2 {
			get {
				if (Minus2_jfieldId == IntPtr.Zero)
					Minus2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Minus2", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$ContrastMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Minus2_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderContrastMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Minus3_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.ContrastMode']/field[@name='Minus3']"
		[Register ("Minus3")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderContrastMode Minus3 {
			get {
				if (Minus3_jfieldId == IntPtr.Zero)
					Minus3_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Minus3", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$ContrastMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Minus3_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderContrastMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Plus1_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.ContrastMode']/field[@name='Plus1']"
		[Register ("Plus1")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderContrastMode Plus1 {
			get {
				if (Plus1_jfieldId == IntPtr.Zero)
					Plus1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Plus1", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$ContrastMode;");
				// As with every getter here, the field is fetched from Java on each read and only
				// the ID lookup is cached.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Plus1_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderContrastMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Plus2_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.ContrastMode']/field[@name='Plus2']"
		[Register ("Plus2")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderContrastMode Plus2 {
			get {
				if (Plus2_jfieldId == IntPtr.Zero)
					Plus2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Plus2", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$ContrastMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Plus2_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderContrastMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Plus3_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.ContrastMode']/field[@name='Plus3']"
		[Register ("Plus3")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderContrastMode Plus3 {
			get {
				if (Plus3_jfieldId == IntPtr.Zero)
					Plus3_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Plus3", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$ContrastMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Plus3_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderContrastMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// JNIEnv.FindClass fills this handle on the first class_ref read, and the same handle
		/// serves every later lookup.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Each getter, ValueOf and Values calls class_ref first, because the class handle is
		/// needed before any field or method ID can be resolved.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/mivadex/starioextension/IDisplayCommandBuilder$ContrastMode", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports the Java class behind this wrapper to the Java.Lang.Object base, while
		/// ThresholdType below reports the managed type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DisplayCommandBuilderContrastMode); }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap existing Java references to ContrastMode
		/// constants, with transfer deciding whether the wrapper owns the reference it is given.
		/// </summary>
		internal DisplayCommandBuilderContrastMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached JNI method ID of valueOf(String), resolved on the first ValueOf call and reused
		/// afterwards.
		/// </summary>
		static IntPtr id_valueOf_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.ContrastMode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/IDisplayCommandBuilder$ContrastMode;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.DisplayCommandBuilderContrastMode ValueOf (string p0)
		{
			// ValueOf("Plus2") yields the same Java constant as the Plus2 property. A name that
			// the Java enum does not declare, or one with different case such as "plus2", makes
			// valueOf throw.
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/IDisplayCommandBuilder$ContrastMode;");
			// NewString returns a local reference to a Java copy of p0, and the try that follows
			// guarantees its deletion.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// A one-element JValue array on the stack passes the string as the only argument
				// to the static method.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The returned constant's local reference is handed to the wrapper through
				// TransferLocalRef, so nothing else deletes it.
				global::Com.Mivadex.Starioextension.DisplayCommandBuilderContrastMode __ret = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderContrastMode> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Runs whether or not CallStaticObjectMethod throws, so the argument string never
				// outlives the call.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached JNI method ID of values(), found on the first Values call.
		/// </summary>
		static IntPtr id_values;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='IDisplayCommandBuilder.ContrastMode']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/mivadex/starioextension/IDisplayCommandBuilder$ContrastMode;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.DisplayCommandBuilderContrastMode[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/mivadex/starioextension/IDisplayCommandBuilder$ContrastMode;");
			try {
				// GetArray copies each element of the returned Java array into a
				// DisplayCommandBuilderContrastMode wrapper in Java's declaration order, and
				// TransferLocalRef makes it release the array reference.
				return (global::Com.Mivadex.Starioextension.DisplayCommandBuilderContrastMode[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Mivadex.Starioextension.DisplayCommandBuilderContrastMode));
			} finally {
			}
		}

	}
}
