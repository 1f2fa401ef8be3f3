/*
 * Exposes a Java enum of paper-cut actions to C# as a sealed wrapper over Java.Lang.Enum. Managed
 * code can read its four named constants, turn a name into a constant, and list every constant.
 * Each static member first resolves the Java class through class_ref, then looks up a field or
 * method ID once and keeps it in a static IntPtr, where zero means not yet looked up. Every read
 * crosses into Java again; only the IDs are cached, and each returned Java local reference is
 * handed to a managed wrapper through TransferLocalRef.
 */
using System;
using Android.Runtime;

namespace Com.Mivadex.Starioextension {

	/// <java-name>
	/// com/mivadex/starioextension/ICommandBuilder$CutPaperAction
	/// </java-name>
	[global::Android.Runtime.Register ("com/mivadex/starioextension/ICommandBuilder$CutPaperAction", DoNotGenerateAcw=true)]
	public sealed class CommandBuilderCutPaperAction : global::Java.Lang.Enum {


		/// <java-name>
		/// FullCut
		/// </java-name>
		[global::Android.Runtime.Register ("FullCut")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderCutPaperAction FullCut {
			get {
try {
				// The field ID is looked up only on the first read. The static starts as
				// IntPtr.Zero, and later reads reuse the stored ID.
				if (FullCut_jfieldId == IntPtr.Zero)
					FullCut_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FullCut", "Lcom/mivadex/starioextension/ICommandBuilder$CutPaperAction;");
				// JNI returns a new local reference on every call, and the constant itself is not
				// cached on the managed side.
				IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, FullCut_jfieldId);
				// TransferLocalRef gives the wrapper ownership of the local reference, so the
				// wrapper releases it and this getter does not.
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCutPaperAction> (__v, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		static IntPtr FullCut_jfieldId;

		/// <java-name>
		/// FullCutWithFeed
		/// </java-name>
		[global::Android.Runtime.Register ("FullCutWithFeed")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderCutPaperAction FullCutWithFeed {
			get {
try {
				// FullCutWithFeed keeps its own ID slot, so reading FullCut first does not resolve
				// this one.
				if (FullCutWithFeed_jfieldId == IntPtr.Zero)
					FullCutWithFeed_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FullCutWithFeed", "Lcom/mivadex/starioextension/ICommandBuilder$CutPaperAction;");
				IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, FullCutWithFeed_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCutPaperAction> (__v, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		static IntPtr FullCutWithFeed_jfieldId;

		/// <java-name>
		/// PartialCut
		/// </java-name>
		[global::Android.Runtime.Register ("PartialCut")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderCutPaperAction PartialCut {
			get {
try {
				// The name and the type descriptor must match the Java field exactly, or JNI
				// raises NoSuchFieldError.
				if (PartialCut_jfieldId == IntPtr.Zero)
					PartialCut_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PartialCut", "Lcom/mivadex/starioextension/ICommandBuilder$CutPaperAction;");
				IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, PartialCut_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCutPaperAction> (__v, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		static IntPtr PartialCut_jfieldId;

		/// <java-name>
		/// PartialCutWithFeed
		/// </java-name>
		[global::Android.Runtime.Register ("PartialCutWithFeed")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderCutPaperAction PartialCutWithFeed {
			get {
try {
				if (PartialCutWithFeed_jfieldId == IntPtr.Zero)
					PartialCutWithFeed_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PartialCutWithFeed", "Lcom/mivadex/starioextension/ICommandBuilder$CutPaperAction;");
				IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, PartialCutWithFeed_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCutPaperAction> (__v, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		static IntPtr PartialCutWithFeed_jfieldId;
		/// <summary>
		/// FindClass fills this handle on the first use by any member and returns the stored handle
		/// after that.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/mivadex/starioextension/ICommandBuilder$CutPaperAction", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// which managed type this wrapper binds.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CommandBuilderCutPaperAction); }
		}

		/// <summary>
		/// The constructor is internal, so instances come only from wrapping references that Java
		/// returns, as in the getters, ValueOf and Values. The transfer argument tells the base how
		/// to treat the incoming reference.
		/// </summary>
		internal CommandBuilderCutPaperAction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;

		/// <java-name>
		/// valueOf
		/// </java-name>
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$CutPaperAction;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.CommandBuilderCutPaperAction ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$CutPaperAction;");
			// The Java string made from p0 is a local reference, and the finally block deletes it
			// even if valueOf throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
			// A one-slot JValue buffer on the stack carries the string as the only argument of the
			// JNI call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			// Java's valueOf matches names exactly, case included. ValueOf("PartialCut") returns
			// the same Java constant as the PartialCut property, and a name that matches no
			// constant makes Java throw.
			global::Com.Mivadex.Starioextension.CommandBuilderCutPaperAction __ret = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCutPaperAction> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_values;

		/// <java-name>
		/// values
		/// </java-name>
		[global::Android.Runtime.Register ("values", "()[Lcom/mivadex/starioextension/ICommandBuilder$CutPaperAction;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.CommandBuilderCutPaperAction[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/mivadex/starioextension/ICommandBuilder$CutPaperAction;");
			try {
				// Java's values() returns a fresh array in declaration order. GetArray turns it
				// into a managed array of wrappers and takes over the array's local reference.
				return (global::Com.Mivadex.Starioextension.CommandBuilderCutPaperAction[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Mivadex.Starioextension.CommandBuilderCutPaperAction));
			} finally {
			}
		}

	}
}
