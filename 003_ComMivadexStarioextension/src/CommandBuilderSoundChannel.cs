/*
 * Exposes a Java enum to C# through JNI, so managed code can read its two constants, look one up
 * by name, or list them all. Every member resolves the Java class through class_ref and caches its
 * JNI field or method ID in a static IntPtr on first use. Each Java reference it gets back is
 * wrapped by Java.Lang.Object.GetObject, which takes ownership of the local reference. Members can
 * be called in any order, because each one fetches its own ID if that ID is still zero.
 */
using Android.Runtime;
using System;

namespace Com.Mivadex.Starioextension {
	[global::Android.Runtime.Register ("com/mivadex/starioextension/ICommandBuilder$SoundChannel", DoNotGenerateAcw=true)]
	public sealed class CommandBuilderSoundChannel : global::Java.Lang.Enum {

		/// <summary>
		/// Cached JNI field ID for No1; it stays IntPtr.Zero until the getter first runs.
		/// </summary>
		static IntPtr No1_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.SoundChannel']/field[@name='No1']"
		[Register ("No1")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderSoundChannel No1 {
			get {
				if (No1_jfieldId == IntPtr.Zero)
					No1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "No1", "Lcom/mivadex/starioextension/ICommandBuilder$SoundChannel;");
				// The static field is read again from Java on every access, and only the field ID
				// is cached.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, No1_jfieldId);
				// TransferLocalRef hands the local reference to the wrapper, so this getter does
				// not delete it.
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderSoundChannel> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr No2_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.SoundChannel']/field[@name='No2']"
		[Register ("No2")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderSoundChannel No2 {
			get {
				if (No2_jfieldId == IntPtr.Zero)
					No2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "No2", "Lcom/mivadex/starioextension/ICommandBuilder$SoundChannel;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, No2_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderSoundChannel> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr java_class_handle;
		/// <summary>
		/// Passing java_class_handle by ref lets FindClass store the class handle there, so later
		/// calls reuse it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/mivadex/starioextension/ICommandBuilder$SoundChannel", ref java_class_handle);
			}
		}

		/// <summary>
		/// Used when GetObject wraps a Java reference, with transfer stating who releases it.
		/// </summary>
		internal CommandBuilderSoundChannel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_valueOf_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.SoundChannel']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$SoundChannel;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.CommandBuilderSoundChannel ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$SoundChannel;");
			// A new Java string is made on every call and deleted in the finally block, even when
			// valueOf throws, as Java does for a name that no constant has.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// The single string argument goes in a one-element JValue buffer on the stack.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Mivadex.Starioextension.CommandBuilderSoundChannel __ret = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderSoundChannel> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_values;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.SoundChannel']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/mivadex/starioextension/ICommandBuilder$SoundChannel;", "")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderSoundChannel[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/mivadex/starioextension/ICommandBuilder$SoundChannel;");
			try {
				// GetArray copies the Java array into a managed array of wrappers, keeping the
				// order Java returns.
				return (global::Com.Mivadex.Starioextension.CommandBuilderSoundChannel[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Mivadex.Starioextension.CommandBuilderSoundChannel));
			} finally {
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base class which Java class and managed type
		/// this binding stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CommandBuilderSoundChannel); }
		}
	}
}
