/*
 * Wraps the Java barcode width enum for C#, reaching its nine constants Mode1 to Mode9 and its
 * valueOf and values methods through JNI. All members share one cached Java class reference from
 * class_ref. Each property also keeps a static field ID that is filled on first use; it then reads
 * the Java object for its constant and returns a wrapper that owns the resulting local reference.
 * ValueOf turns a constant name into the same kind of wrapper, and Values returns all constants at
 * once.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mivadex.Starioextension {

	/// <summary>
	/// Binds this sealed C# class to the nested Java enum type named in the attribute; that string
	/// must match the name passed to FindClass in class_ref.
	/// </summary>
	[global::Android.Runtime.Register ("com/mivadex/starioextension/ICommandBuilder$BarcodeWidth", DoNotGenerateAcw=true)]
	public sealed class CommandBuilderBarcodeWidth : global::Java.Lang.Enum {


		/// <summary>
		/// IntPtr.Zero until the Mode1 getter first looks up the field; every property below keeps
		/// its own ID in the same way.
		/// </summary>
		static IntPtr Mode1_jfieldId;

		[global::Android.Runtime.Register ("Mode1")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth Mode1 {
			get {
				// The field descriptor names the enum type itself, because each constant is a
				// static field of its own enum class.
				if (Mode1_jfieldId == IntPtr.Zero)
					Mode1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Mode1", "Lcom/mivadex/starioextension/ICommandBuilder$BarcodeWidth;");
				// Reads the current value of the static field, producing a new local reference on
				// each call.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Mode1_jfieldId);
				// GetObject builds or finds a C# wrapper for the Java object and, through
				// TransferLocalRef, takes over the reference that was just read.
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Mode2_jfieldId;

		[global::Android.Runtime.Register ("Mode2")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth Mode2 {
			get {
				if (Mode2_jfieldId == IntPtr.Zero)
					Mode2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Mode2", "Lcom/mivadex/starioextension/ICommandBuilder$BarcodeWidth;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Mode2_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Mode3_jfieldId;

		[global::Android.Runtime.Register ("Mode3")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth Mode3 {
			get {
				if (Mode3_jfieldId == IntPtr.Zero)
					Mode3_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Mode3", "Lcom/mivadex/starioextension/ICommandBuilder$BarcodeWidth;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Mode3_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Mode4_jfieldId;

		[global::Android.Runtime.Register ("Mode4")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth Mode4 {
			get {
				if (Mode4_jfieldId == IntPtr.Zero)
					Mode4_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Mode4", "Lcom/mivadex/starioextension/ICommandBuilder$BarcodeWidth;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Mode4_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Mode5_jfieldId;

		[global::Android.Runtime.Register ("Mode5")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth Mode5 {
			get {
				if (Mode5_jfieldId == IntPtr.Zero)
					Mode5_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Mode5", "Lcom/mivadex/starioextension/ICommandBuilder$BarcodeWidth;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Mode5_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Mode6_jfieldId;

		[global::Android.Runtime.Register ("Mode6")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth Mode6 {
			get {
				if (Mode6_jfieldId == IntPtr.Zero)
					Mode6_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Mode6", "Lcom/mivadex/starioextension/ICommandBuilder$BarcodeWidth;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Mode6_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Mode7_jfieldId;

		/// <summary>
		/// Mode7, like the other Mode properties, differs only in the field name and cached ID;
		/// adding a constant means copying this pattern with a new ID field and the exact Java
		/// field name.
		/// </summary>
		[global::Android.Runtime.Register ("Mode7")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth Mode7 {
			get {
				if (Mode7_jfieldId == IntPtr.Zero)
					Mode7_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Mode7", "Lcom/mivadex/starioextension/ICommandBuilder$BarcodeWidth;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Mode7_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Mode8_jfieldId;

		[global::Android.Runtime.Register ("Mode8")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth Mode8 {
			get {
				if (Mode8_jfieldId == IntPtr.Zero)
					Mode8_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Mode8", "Lcom/mivadex/starioextension/ICommandBuilder$BarcodeWidth;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Mode8_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Mode9_jfieldId;

		[global::Android.Runtime.Register ("Mode9")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth Mode9 {
			get {
				if (Mode9_jfieldId == IntPtr.Zero)
					Mode9_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Mode9", "Lcom/mivadex/starioextension/ICommandBuilder$BarcodeWidth;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Mode9_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Hides the base class's handle so this enum caches its own Java class rather than sharing
		/// one with Java.Lang.Enum.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				// FindClass uses java_class_handle as a cache: it looks up the class only while
				// the handle is unset and otherwise returns the stored reference.
				return JNIEnv.FindClass ("com/mivadex/starioextension/ICommandBuilder$BarcodeWidth", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class to use when it resolves JNI calls for
		/// this type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CommandBuilderBarcodeWidth); }
		}

		/// <summary>
		/// Constructor the runtime calls when it needs a wrapper for a Java reference of this enum;
		/// it takes no other arguments and adds nothing to the base.
		/// </summary>
		internal CommandBuilderBarcodeWidth (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached method ID for the static valueOf, looked up once through class_ref.
		/// </summary>
		static IntPtr id_valueOf_Ljava_lang_String_;
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$BarcodeWidth;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$BarcodeWidth;");
			// The Java string created here is an extra local reference that this method alone owns
			// and must release.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// The one-element JValue buffer on the stack matches the single String parameter
				// in the signature.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The result of valueOf is wrapped with TransferLocalRef, so "Mode5" yields a
				// wrapper for the same Java constant that Mode5 returns.
				global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth __ret = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Deletes only the argument string; the returned object's reference now belongs to
				// the wrapper.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_values;
		[global::Android.Runtime.Register ("values", "()[Lcom/mivadex/starioextension/ICommandBuilder$BarcodeWidth;", "")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth[] Values ()
		{
			// Cached method ID for the static values method.
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/mivadex/starioextension/ICommandBuilder$BarcodeWidth;");
			try {
				// The Java array is converted into a C# array with one wrapper per constant, nine
				// for the constants shown here, in declaration order; GetArray owns and releases
				// the Java array reference.
				return (global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth));
			} finally {
			}
		}

	}
}
