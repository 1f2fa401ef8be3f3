/*
 * Wraps a Java enum of font style types for C#, exposing its constants A and B as static
 * properties along with ValueOf and Values. Each accessor finds the Java class through class_ref
 * and looks up its field or method ID once into a static IntPtr. It then asks Java for the value
 * on every call and wraps the returned local reference with TransferLocalRef.
 */
using System;
using Android.Runtime;

namespace Com.Mivadex.Starioextension {

	/// <java-name>
	/// com/mivadex/starioextension/ICommandBuilder$FontStyleType
	/// </java-name>
	[global::Android.Runtime.Register ("com/mivadex/starioextension/ICommandBuilder$FontStyleType", DoNotGenerateAcw=true)]
	public sealed class CommandBuilderFontStyleType : global::Java.Lang.Enum {


		/// <java-name>
		/// A
		/// </java-name>
		[global::Android.Runtime.Register ("A")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderFontStyleType A {
			get {
try {
				// A zero A_jfieldId means the ID has not been resolved yet. After the first read,
				// the stored ID is reused without another lookup.
				if (A_jfieldId == IntPtr.Zero)
					A_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "A", "Lcom/mivadex/starioextension/ICommandBuilder$FontStyleType;");
				IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, A_jfieldId);
				// A Java enum constant is a single instance, so every read of A reaches the same
				// Java object, even though JNI returns a new local reference each time.
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderFontStyleType> (__v, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		static IntPtr A_jfieldId;

		/// <java-name>
		/// B
		/// </java-name>
		[global::Android.Runtime.Register ("B")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderFontStyleType B {
			get {
try {
				// B resolves its own field ID, separately from A.
				if (B_jfieldId == IntPtr.Zero)
					B_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "B", "Lcom/mivadex/starioextension/ICommandBuilder$FontStyleType;");
				IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, B_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderFontStyleType> (__v, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		static IntPtr B_jfieldId;
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// With a ref argument, FindClass fills java_class_handle on its first call and
				// returns that stored handle afterwards.
				return JNIEnv.FindClass ("com/mivadex/starioextension/ICommandBuilder$FontStyleType", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CommandBuilderFontStyleType); }
		}

		internal CommandBuilderFontStyleType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;

		/// <java-name>
		/// valueOf
		/// </java-name>
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$FontStyleType;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.CommandBuilderFontStyleType ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$FontStyleType;");
			// The converted name must be released, so the call sits in a try block with
			// DeleteLocalRef in the finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			// For example, ValueOf("B") returns the constant that the B property reads, while a
			// name matching no constant makes Java's valueOf throw.
			global::Com.Mivadex.Starioextension.CommandBuilderFontStyleType __ret = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderFontStyleType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_values;

		/// <java-name>
		/// values
		/// </java-name>
		[global::Android.Runtime.Register ("values", "()[Lcom/mivadex/starioextension/ICommandBuilder$FontStyleType;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.CommandBuilderFontStyleType[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/mivadex/starioextension/ICommandBuilder$FontStyleType;");
			try {
				// The array follows the order in which the Java enum declares its constants, and
				// each element is wrapped as this type.
				return (global::Com.Mivadex.Starioextension.CommandBuilderFontStyleType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Mivadex.Starioextension.CommandBuilderFontStyleType));
			} finally {
			}
		}

	}
}
