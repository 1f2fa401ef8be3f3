/*
 * Makes the Java barcode symbology enum usable from C# via JNI, with one static property per Java
 * constant plus wrappers for the enum's valueOf and values methods. Every member first obtains the
 * Java class from class_ref, which caches the result of FindClass in java_class_handle. Each
 * member then looks up its own field or method ID once and keeps it in a static field. Reads
 * return C# wrappers around Java objects rather than numeric values, and each wrapper takes over
 * the JNI local reference that its call produces.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mivadex.Starioextension {

	/// <summary>
	/// The Register attribute ties this C# class to the nested Java type. DoNotGenerateAcw marks it
	/// as a binding of an existing Java class, so no Android callable wrapper is produced for it.
	/// </summary>
	[global::Android.Runtime.Register ("com/mivadex/starioextension/ICommandBuilder$BarcodeSymbology", DoNotGenerateAcw=true)]
	public sealed class CommandBuilderBarcodeSymbology : global::Java.Lang.Enum {


		/// <summary>
		/// Stays zero until the Code128 getter first runs; after that it holds the JNI field ID,
		/// which remains valid while the Java class is loaded.
		/// </summary>
		static IntPtr Code128_jfieldId;

		[global::Android.Runtime.Register ("Code128")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology Code128 {
			get {
				// If two threads make the first read at the same time, both perform the lookup and
				// store the same ID.
				if (Code128_jfieldId == IntPtr.Zero)
					Code128_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Code128", "Lcom/mivadex/starioextension/ICommandBuilder$BarcodeSymbology;");
				// The static field is read on every access; only its ID is cached.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Code128_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Code39_jfieldId;

		[global::Android.Runtime.Register ("Code39")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology Code39 {
			get {
				if (Code39_jfieldId == IntPtr.Zero)
					Code39_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Code39", "Lcom/mivadex/starioextension/ICommandBuilder$BarcodeSymbology;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Code39_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Code93_jfieldId;

		[global::Android.Runtime.Register ("Code93")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology Code93 {
			get {
				if (Code93_jfieldId == IntPtr.Zero)
					Code93_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Code93", "Lcom/mivadex/starioextension/ICommandBuilder$BarcodeSymbology;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Code93_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ITF_jfieldId;

		/// <summary>
		/// The C# name Itf differs from the Java name ITF. The Register attribute and the lookup
		/// string use the Java spelling, which must stay as it is for GetStaticFieldID to find the
		/// field.
		/// </summary>
		[global::Android.Runtime.Register ("ITF")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology Itf {
			get {
				if (ITF_jfieldId == IntPtr.Zero)
					ITF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ITF", "Lcom/mivadex/starioextension/ICommandBuilder$BarcodeSymbology;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ITF_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr JAN13_jfieldId;

		/// <summary>
		/// Jan13 likewise reads the Java field JAN13. Renaming the C# property leaves the binding
		/// intact, but changing the quoted name breaks the lookup at run time.
		/// </summary>
		[global::Android.Runtime.Register ("JAN13")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology Jan13 {
			get {
				if (JAN13_jfieldId == IntPtr.Zero)
					JAN13_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "JAN13", "Lcom/mivadex/starioextension/ICommandBuilder$BarcodeSymbology;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, JAN13_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr JAN8_jfieldId;

		[global::Android.Runtime.Register ("JAN8")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology Jan8 {
			get {
				if (JAN8_jfieldId == IntPtr.Zero)
					JAN8_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "JAN8", "Lcom/mivadex/starioextension/ICommandBuilder$BarcodeSymbology;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, JAN8_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr NW7_jfieldId;

		[global::Android.Runtime.Register ("NW7")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology Nw7 {
			get {
				if (NW7_jfieldId == IntPtr.Zero)
					NW7_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NW7", "Lcom/mivadex/starioextension/ICommandBuilder$BarcodeSymbology;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NW7_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr UPCA_jfieldId;

		/// <summary>
		/// Upca and Upce follow the same pattern, reading the Java fields UPCA and UPCE.
		/// </summary>
		[global::Android.Runtime.Register ("UPCA")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology Upca {
			get {
				if (UPCA_jfieldId == IntPtr.Zero)
					UPCA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UPCA", "Lcom/mivadex/starioextension/ICommandBuilder$BarcodeSymbology;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, UPCA_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr UPCE_jfieldId;

		[global::Android.Runtime.Register ("UPCE")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology Upce {
			get {
				if (UPCE_jfieldId == IntPtr.Zero)
					UPCE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UPCE", "Lcom/mivadex/starioextension/ICommandBuilder$BarcodeSymbology;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, UPCE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Shared by every member of this class; it holds the class reference that FindClass
		/// returns once the first lookup succeeds.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/mivadex/starioextension/ICommandBuilder$BarcodeSymbology", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name this Java class and C# type to the
		/// Java.Lang.Object base, so its JNI calls bind to them rather than to Java.Lang.Enum.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CommandBuilderBarcodeSymbology); }
		}

		/// <summary>
		/// Lets the runtime build a wrapper around an existing Java reference; the getters reach it
		/// through GetObject.
		/// </summary>
		internal CommandBuilderBarcodeSymbology (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Method ID for valueOf, cached like the field IDs. Its signature string must match the
		/// Java method exactly, or GetStaticMethodID fails.
		/// </summary>
		static IntPtr id_valueOf_Ljava_lang_String_;
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$BarcodeSymbology;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$BarcodeSymbology;");
			// Converts the C# name into a Java string local reference, which is released in
			// finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The returned Java object is wrapped with TransferLocalRef, so the wrapper owns
				// that reference. For "Code39" the result refers to the same Java constant that
				// the Code39 property reads.
				global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology __ret = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Runs whether or not the call throws, so a name such as "CODE39" that matches no
				// constant still frees the argument string before the Java exception reaches the
				// caller.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_values;
		[global::Android.Runtime.Register ("values", "()[Lcom/mivadex/starioextension/ICommandBuilder$BarcodeSymbology;", "")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/mivadex/starioextension/ICommandBuilder$BarcodeSymbology;");
			try {
				// GetArray copies the Java array returned by values into a C# array of wrappers,
				// in Java declaration order, and takes over the array's local reference.
				return (global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology));
			} finally {
			}
		}

	}
}
