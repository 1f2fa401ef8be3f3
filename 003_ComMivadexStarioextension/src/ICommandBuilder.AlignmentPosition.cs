/*
 * Exposes the Java alignment enum to C# through JNI: each static property reads one Java constant
 * and wraps it in this class, while ValueOf and Values call the enum's own static methods. All
 * members share the Java class from class_ref, which FindClass resolves once and caches in
 * java_class_handle. Each member also keeps its own field or method ID after the first lookup, so
 * later calls only perform the read or the call.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mivadex.Starioextension {

	[global::Android.Runtime.Register ("com/mivadex/starioextension/ICommandBuilder$AlignmentPosition", DoNotGenerateAcw=true)]
	public sealed class CommandBuilderAlignmentPosition : global::Java.Lang.Enum {


		/// <summary>
		/// JNI field ID for the Center constant; IntPtr.Zero means it has not been looked up yet,
		/// and the getter fills it on first use.
		/// </summary>
		static IntPtr Center_jfieldId;

		[global::Android.Runtime.Register ("Center")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition Center {
			get {
				// Only the ID is cached. The constant itself is fetched again on every read, so
				// each access makes a JNI call.
				if (Center_jfieldId == IntPtr.Zero)
					Center_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Center", "Lcom/mivadex/starioextension/ICommandBuilder$AlignmentPosition;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Center_jfieldId);
				// TransferLocalRef hands the local reference from GetStaticObjectField to the
				// wrapper, which then owns and releases it, so no DeleteLocalRef is needed here.
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Left_jfieldId;

		[global::Android.Runtime.Register ("Left")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition Left {
			get {
				if (Left_jfieldId == IntPtr.Zero)
					Left_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Left", "Lcom/mivadex/starioextension/ICommandBuilder$AlignmentPosition;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Left_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Right_jfieldId;

		[global::Android.Runtime.Register ("Right")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition Right {
			get {
				if (Right_jfieldId == IntPtr.Zero)
					Right_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Right", "Lcom/mivadex/starioextension/ICommandBuilder$AlignmentPosition;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Right_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Filled by FindClass on first use and reused afterwards; new hides the inherited member
		/// so this type resolves its own Java class.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/mivadex/starioextension/ICommandBuilder$AlignmentPosition", ref java_class_handle);
			}
		}

		/// <summary>
		/// Gives the Java.Lang.Object base this Java class and C# type for its JNI calls, instead
		/// of those of Java.Lang.Enum.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CommandBuilderAlignmentPosition); }
		}

		/// <summary>
		/// Used when the runtime wraps a Java reference of this enum, as GetObject does in the
		/// getters; transfer says whether the wrapper takes ownership of the reference.
		/// </summary>
		internal CommandBuilderAlignmentPosition (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_valueOf_Ljava_lang_String_;
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$AlignmentPosition;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$AlignmentPosition;");
			// Copies the name into a new Java string, held as a JNI local reference for the
			// duration of the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition __ret = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Releasing the string in finally frees it even when valueOf throws, for example
				// for "center", because enum names are case-sensitive and must match "Center"
				// exactly.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_values;
		[global::Android.Runtime.Register ("values", "()[Lcom/mivadex/starioextension/ICommandBuilder$AlignmentPosition;", "")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/mivadex/starioextension/ICommandBuilder$AlignmentPosition;");
			try {
				// GetArray takes over the local reference to the Java array that values returns
				// and copies each element into a wrapper of this type, in Java declaration order.
				return (global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition));
			} finally {
			}
		}

	}
}
