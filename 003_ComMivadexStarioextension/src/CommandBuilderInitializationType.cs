/*
 * Wraps a Java enum of initialization types for C#. Its one exposed constant, Command, is read
 * through a static property, while ValueOf and Values call the Java enum's own static methods. The
 * class handle, the field ID and the method IDs are each looked up on first use and kept in
 * statics, but values are fetched from Java on every call.
 */
using System;
using Android.Runtime;

namespace Com.Mivadex.Starioextension {

	/// <java-name>
	/// com/mivadex/starioextension/ICommandBuilder$InitializationType
	/// </java-name>
	[global::Android.Runtime.Register ("com/mivadex/starioextension/ICommandBuilder$InitializationType", DoNotGenerateAcw=true)]
	public sealed class CommandBuilderInitializationType : global::Java.Lang.Enum {


		/// <java-name>
		/// Command
		/// </java-name>
		[global::Android.Runtime.Register ("Command")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderInitializationType Command {
			get {
try {
				// Command_jfieldId is filled on the first access. After that, the getter skips the
				// lookup and only reads the Java static field.
				if (Command_jfieldId == IntPtr.Zero)
					Command_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Command", "Lcom/mivadex/starioextension/ICommandBuilder$InitializationType;");
				IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, Command_jfieldId);
				// Because of TransferLocalRef, the returned wrapper owns the local reference from
				// GetStaticObjectField.
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderInitializationType> (__v, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		static IntPtr Command_jfieldId;
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/mivadex/starioextension/ICommandBuilder$InitializationType", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CommandBuilderInitializationType); }
		}

		/// <summary>
		/// The constructor is visible only inside the assembly, so wrappers are made for references
		/// Java has already returned.
		/// </summary>
		internal CommandBuilderInitializationType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;

		/// <java-name>
		/// valueOf
		/// </java-name>
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$InitializationType;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.CommandBuilderInitializationType ValueOf (string p0)
		{
			// The method ID for valueOf is cached here, separately from the values ID kept in
			// id_values.
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$InitializationType;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			// ValueOf("Command") yields the same Java constant as the Command property, and a name
			// the Java enum does not declare makes valueOf throw.
			global::Com.Mivadex.Starioextension.CommandBuilderInitializationType __ret = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderInitializationType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_values;

		/// <java-name>
		/// values
		/// </java-name>
		[global::Android.Runtime.Register ("values", "()[Lcom/mivadex/starioextension/ICommandBuilder$InitializationType;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.CommandBuilderInitializationType[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/mivadex/starioextension/ICommandBuilder$InitializationType;");
			try {
				// The array holds whatever constants the Java enum declares, in declaration order,
				// so its length comes from Java and not from the properties of this class.
				return (global::Com.Mivadex.Starioextension.CommandBuilderInitializationType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Mivadex.Starioextension.CommandBuilderInitializationType));
			} finally {
			}
		}

	}
}
