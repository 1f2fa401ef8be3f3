/*
 * Wraps for C# a Java enum whose constants are named after countries and regions, with one static
 * property per constant from Denmark through USA, plus ValueOf and Values. Each property reads a
 * Java static field through JNI. class_ref resolves the Java class once into java_class_handle,
 * and each property resolves its own field ID once into a matching static IntPtr. Every read then
 * fetches the constant again and hands the local reference to a managed wrapper. The C# names Uk
 * and Usa differ in case from the Java names UK and USA, and only the Java spelling works in field
 * lookups and in ValueOf.
 */
using System;
using Android.Runtime;

namespace Com.Mivadex.Starioextension {

	/// <java-name>
	/// com/mivadex/starioextension/ICommandBuilder$InternationalType
	/// </java-name>
	[global::Android.Runtime.Register ("com/mivadex/starioextension/ICommandBuilder$InternationalType", DoNotGenerateAcw=true)]
	public sealed class CommandBuilderInternationalType : global::Java.Lang.Enum {


		/// <java-name>
		/// Denmark
		/// </java-name>
		[global::Android.Runtime.Register ("Denmark")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderInternationalType Denmark {
			get {
try {
				// Static IntPtr fields start at zero, so a zero Denmark_jfieldId means the ID has
				// not been fetched. The first read stores it, and later reads skip
				// GetStaticFieldID.
				if (Denmark_jfieldId == IntPtr.Zero)
					Denmark_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Denmark", "Lcom/mivadex/starioextension/ICommandBuilder$InternationalType;");
				IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, Denmark_jfieldId);
				// Ownership of the local reference moves to the wrapper, so this getter does not
				// delete it.
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderInternationalType> (__v, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		static IntPtr Denmark_jfieldId;

		/// <java-name>
		/// Denmark2
		/// </java-name>
		[global::Android.Runtime.Register ("Denmark2")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderInternationalType Denmark2 {
			get {
try {
				// Denmark2 is a separate Java field from Denmark, with its own cached ID, so
				// reading one never resolves the other.
				if (Denmark2_jfieldId == IntPtr.Zero)
					Denmark2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Denmark2", "Lcom/mivadex/starioextension/ICommandBuilder$InternationalType;");
				IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, Denmark2_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderInternationalType> (__v, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		static IntPtr Denmark2_jfieldId;

		/// <java-name>
		/// France
		/// </java-name>
		[global::Android.Runtime.Register ("France")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderInternationalType France {
			get {
try {
				// The field name must match the Java constant exactly and the type must be the
				// enum's JNI descriptor, or JNI raises NoSuchFieldError.
				if (France_jfieldId == IntPtr.Zero)
					France_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "France", "Lcom/mivadex/starioextension/ICommandBuilder$InternationalType;");
				// Only the field ID is cached, and the constant is fetched from Java on each read.
				// Code that reads it in a loop can keep the returned object instead.
				IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, France_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderInternationalType> (__v, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		static IntPtr France_jfieldId;

		/// <java-name>
		/// Germany
		/// </java-name>
		[global::Android.Runtime.Register ("Germany")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderInternationalType Germany {
			get {
try {
				// Each getter calls class_ref, which resolves the Java class on the first call by
				// any member of this type and returns the stored handle after that.
				if (Germany_jfieldId == IntPtr.Zero)
					Germany_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Germany", "Lcom/mivadex/starioextension/ICommandBuilder$InternationalType;");
				IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, Germany_jfieldId);
				// A Java enum constant is a single instance, so each read of Germany reaches the
				// same Java object.
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderInternationalType> (__v, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		static IntPtr Germany_jfieldId;

		/// <java-name>
		/// Ireland
		/// </java-name>
		[global::Android.Runtime.Register ("Ireland")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderInternationalType Ireland {
			get {
try {
				if (Ireland_jfieldId == IntPtr.Zero)
					Ireland_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Ireland", "Lcom/mivadex/starioextension/ICommandBuilder$InternationalType;");
				IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, Ireland_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderInternationalType> (__v, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		static IntPtr Ireland_jfieldId;

		/// <java-name>
		/// Italy
		/// </java-name>
		[global::Android.Runtime.Register ("Italy")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderInternationalType Italy {
			get {
try {
				// The ID must exist before GetStaticObjectField can use it, which is why every
				// getter does the lookup ahead of the read.
				if (Italy_jfieldId == IntPtr.Zero)
					Italy_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Italy", "Lcom/mivadex/starioextension/ICommandBuilder$InternationalType;");
				IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, Italy_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderInternationalType> (__v, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		static IntPtr Italy_jfieldId;

		/// <java-name>
		/// Japan
		/// </java-name>
		[global::Android.Runtime.Register ("Japan")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderInternationalType Japan {
			get {
try {
				if (Japan_jfieldId == IntPtr.Zero)
					Japan_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Japan", "Lcom/mivadex/starioextension/ICommandBuilder$InternationalType;");
				IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, Japan_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderInternationalType> (__v, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		static IntPtr Japan_jfieldId;

		/// <java-name>
		/// Korea
		/// </java-name>
		[global::Android.Runtime.Register ("Korea")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderInternationalType Korea {
			get {
try {
				if (Korea_jfieldId == IntPtr.Zero)
					Korea_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Korea", "Lcom/mivadex/starioextension/ICommandBuilder$InternationalType;");
				IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, Korea_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderInternationalType> (__v, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		static IntPtr Korea_jfieldId;

		/// <java-name>
		/// LatinAmerica
		/// </java-name>
		[global::Android.Runtime.Register ("LatinAmerica")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderInternationalType LatinAmerica {
			get {
try {
				// The Java field name is exactly "LatinAmerica", the same as the C# property, so
				// ValueOf accepts that string.
				if (LatinAmerica_jfieldId == IntPtr.Zero)
					LatinAmerica_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LatinAmerica", "Lcom/mivadex/starioextension/ICommandBuilder$InternationalType;");
				IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, LatinAmerica_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderInternationalType> (__v, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		static IntPtr LatinAmerica_jfieldId;

		/// <java-name>
		/// Legal
		/// </java-name>
		[global::Android.Runtime.Register ("Legal")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderInternationalType Legal {
			get {
try {
				if (Legal_jfieldId == IntPtr.Zero)
					Legal_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Legal", "Lcom/mivadex/starioextension/ICommandBuilder$InternationalType;");
				IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, Legal_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderInternationalType> (__v, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		static IntPtr Legal_jfieldId;

		/// <java-name>
		/// Norway
		/// </java-name>
		[global::Android.Runtime.Register ("Norway")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderInternationalType Norway {
			get {
try {
				if (Norway_jfieldId == IntPtr.Zero)
					Norway_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Norway", "Lcom/mivadex/starioextension/ICommandBuilder$InternationalType;");
				IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, Norway_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderInternationalType> (__v, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		static IntPtr Norway_jfieldId;

		/// <java-name>
		/// Spain
		/// </java-name>
		[global::Android.Runtime.Register ("Spain")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderInternationalType Spain {
			get {
try {
				if (Spain_jfieldId == IntPtr.Zero)
					Spain_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Spain", "Lcom/mivadex/starioextension/ICommandBuilder$InternationalType;");
				IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, Spain_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderInternationalType> (__v, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		static IntPtr Spain_jfieldId;

		/// <java-name>
		/// Spain2
		/// </java-name>
		[global::Android.Runtime.Register ("Spain2")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderInternationalType Spain2 {
			get {
try {
				// Spain2 and Spain are distinct Java constants: ValueOf("Spain2") returns this
				// one, and ValueOf("Spain") returns the other.
				if (Spain2_jfieldId == IntPtr.Zero)
					Spain2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Spain2", "Lcom/mivadex/starioextension/ICommandBuilder$InternationalType;");
				IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, Spain2_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderInternationalType> (__v, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		static IntPtr Spain2_jfieldId;

		/// <java-name>
		/// Sweden
		/// </java-name>
		[global::Android.Runtime.Register ("Sweden")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderInternationalType Sweden {
			get {
try {
				if (Sweden_jfieldId == IntPtr.Zero)
					Sweden_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Sweden", "Lcom/mivadex/starioextension/ICommandBuilder$InternationalType;");
				IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, Sweden_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderInternationalType> (__v, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		static IntPtr Sweden_jfieldId;

		/// <java-name>
		/// UK
		/// </java-name>
		[global::Android.Runtime.Register ("UK")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderInternationalType Uk {
			get {
try {
				// The Java field is "UK" while the C# property is Uk. The lookup must keep the
				// Java spelling, and ValueOf("UK") returns this constant because Java matches the
				// Java name and not the property name.
				if (UK_jfieldId == IntPtr.Zero)
					UK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UK", "Lcom/mivadex/starioextension/ICommandBuilder$InternationalType;");
				IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, UK_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderInternationalType> (__v, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		static IntPtr UK_jfieldId;

		/// <java-name>
		/// USA
		/// </java-name>
		[global::Android.Runtime.Register ("USA")]
		public static global::Com.Mivadex.Starioextension.CommandBuilderInternationalType Usa {
			get {
try {
				// This is the same split as Uk: the Java field is "USA" and the property is Usa,
				// so ValueOf expects "USA".
				if (USA_jfieldId == IntPtr.Zero)
					USA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USA", "Lcom/mivadex/starioextension/ICommandBuilder$InternationalType;");
				IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, USA_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderInternationalType> (__v, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		static IntPtr USA_jfieldId;
		/// <summary>
		/// Every property and method of this type shares this handle. FindClass fills it once and
		/// returns it after that.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/mivadex/starioextension/ICommandBuilder$InternationalType", ref java_class_handle);
			}
		}

		/// <summary>
		/// These two overrides report to the Java.Lang.Object base the Java class and the managed
		/// type that this wrapper binds.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CommandBuilderInternationalType); }
		}

		/// <summary>
		/// The constructor is internal, so outside code gets instances only from the getters,
		/// ValueOf and Values, which wrap references returned by Java.
		/// </summary>
		internal CommandBuilderInternationalType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;

		/// <java-name>
		/// valueOf
		/// </java-name>
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$InternationalType;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.CommandBuilderInternationalType ValueOf (string p0)
		{
			// The method ID for valueOf is resolved on the first call and kept in
			// id_valueOf_Ljava_lang_String_ for later calls.
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$InternationalType;");
			// p0 becomes a Java string local reference, and the finally block deletes it whether
			// valueOf returns or throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
			// A one-slot JValue buffer on the stack carries that string as the only argument of
			// valueOf.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			// Java's valueOf matches the Java constant name exactly, case included.
			// ValueOf("Norway") returns the Norway constant, and a name the enum does not declare
			// makes it throw.
			global::Com.Mivadex.Starioextension.CommandBuilderInternationalType __ret = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderInternationalType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_values;

		/// <java-name>
		/// values
		/// </java-name>
		[global::Android.Runtime.Register ("values", "()[Lcom/mivadex/starioextension/ICommandBuilder$InternationalType;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.CommandBuilderInternationalType[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/mivadex/starioextension/ICommandBuilder$InternationalType;");
			try {
				// Java's values() gives a fresh array in declaration order. GetArray wraps each
				// element as this type and takes over the array's local reference.
				return (global::Com.Mivadex.Starioextension.CommandBuilderInternationalType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Mivadex.Starioextension.CommandBuilderInternationalType));
			} finally {
			}
		}

	}
}
