/*
 * Binds the Java enum ICommandBuilder$PeripheralChannel to C# through JNI and exposes two of its
 * constants, No1 and No2, as properties. Both properties, ValueOf and Values resolve the Java
 * class via class_ref and cache their JNI IDs in static IntPtr fields on first use. They hand back
 * wrappers that own the local references Java returns.
 */
using System;
using Android.Runtime;

namespace Com.Mivadex.Starioextension
{
	// Metadata.xml XPath enum reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.PeripheralChannel']"
	[global::Android.Runtime.Register ("com/mivadex/starioextension/ICommandBuilder$PeripheralChannel", DoNotGenerateAcw=true)]
	public sealed class CommandBuilderPeripheralChannel : global::Java.Lang.Enum {
		/// <summary>
		/// Stays zero until No1 is first read; after that it holds the field ID, so the name lookup
		/// is skipped on later reads.
		/// </summary>
		static IntPtr No1_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.PeripheralChannel']/field[@name='No1']"
		[Register ("No1")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderPeripheralChannel No1 {
			get {
				if (No1_jfieldId == IntPtr.Zero)
					No1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "No1", "Lcom/mivadex/starioextension/ICommandBuilder$PeripheralChannel;");
				// Each read produces a new local reference, which the wrapper below takes over
				// through TransferLocalRef.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, No1_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderPeripheralChannel> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr No2_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.PeripheralChannel']/field[@name='No2']"
		[Register ("No2")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderPeripheralChannel No2 {
			get {
				if (No2_jfieldId == IntPtr.Zero)
					No2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "No2", "Lcom/mivadex/starioextension/ICommandBuilder$PeripheralChannel;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, No2_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderPeripheralChannel> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Set by JNIEnv.FindClass on the first class_ref read; every lookup in this class reuses
		/// it.
		/// </summary>
		internal static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/mivadex/starioextension/ICommandBuilder$PeripheralChannel", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Together with ThresholdClass, reports the .NET type this wrapper binds so the
		/// Java.Lang.Object base can match it to the Java class.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (CommandBuilderPeripheralChannel); }
		}

		/// <summary>
		/// Wraps an already existing Java reference; it is internal, so outside code obtains values
		/// through No1, No2, ValueOf or Values.
		/// </summary>
		internal CommandBuilderPeripheralChannel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.PeripheralChannel']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$PeripheralChannel;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.CommandBuilderPeripheralChannel ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$PeripheralChannel;");
			// Name strings are case-sensitive on the Java side: ValueOf("No2") returns the same
			// constant as No2, and an unmatched name makes valueOf throw. The finally block still
			// deletes this string reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Mivadex.Starioextension.CommandBuilderPeripheralChannel __ret = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderPeripheralChannel> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_values;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/class[@name='ICommandBuilder.PeripheralChannel']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/mivadex/starioextension/ICommandBuilder$PeripheralChannel;", "")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderPeripheralChannel[] Values ()
		{
			// Cached like the field IDs: the values method is looked up only while id_values is
			// zero.
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/mivadex/starioextension/ICommandBuilder$PeripheralChannel;");
			try {

				// GetArray consumes the Java array reference and returns a new C# array, one
				// wrapper per Java constant in declared order.
				return (global::Com.Mivadex.Starioextension.CommandBuilderPeripheralChannel[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Mivadex.Starioextension.CommandBuilderPeripheralChannel));
			} finally {
			}
		}

	}
}
