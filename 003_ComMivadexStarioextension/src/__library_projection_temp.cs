/*
 * Exposes two Java enum types to C# as wrapper classes: a cursor mode with three constants, and an
 * international character set type with fourteen constants. Each class resolves its Java class
 * once through a cached handle, then serves each constant through a static property. The first
 * read of a constant looks up and stores its JNI field ID, and every read fetches the Java object
 * and maps it to a managed wrapper. ValueOf and Values forward to the Java enum's own static
 * methods, so the name lookup and the ordering of constants come from the Java side.
 */
using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Mivadex.Starioextension
{
	/// <summary>
	/// Sealed and built only by the runtime through the internal handle constructor, so each
	/// instance wraps a Java constant and callers obtain one only through the static properties,
	/// ValueOf or Values.
	/// </summary>
	[global::Android.Runtime.Register ("com/mivadex/starioextension/IDisplayCommandBuilder$CursorMode", DoNotGenerateAcw=true)]
	public  sealed class DisplayCommandBuilderCursorMode : global::Java.Lang.Enum {

		/// <summary>
		/// Holds the Java class reference after the first FindClass call; it stays IntPtr.Zero
		/// until class_ref is first read.
		/// </summary>
		internal new static IntPtr java_class_handle;
		/// <summary>
		/// Passes java_class_handle by ref so that FindClass can store the class it resolves, and
		/// later reads reuse that stored handle instead of searching again.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/mivadex/starioextension/IDisplayCommandBuilder$CursorMode", ref java_class_handle);
			}
		}

		/// <summary>
		/// Stays IntPtr.Zero until Blink is first read; after that it holds the JNI field ID, which
		/// is valid for as long as the class is loaded.
		/// </summary>
		static IntPtr Blink_jfieldId;

		[Register ("Blink")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderCursorMode Blink {
			get {
				// If two threads both see zero, each looks up the same ID and stores it, so the
				// race only repeats a lookup.
				if (Blink_jfieldId == IntPtr.Zero)
					Blink_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Blink", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$CursorMode;");
				// Reads the field on every access rather than caching the object, which gives a
				// fresh local reference each time.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Blink_jfieldId);
				// TransferLocalRef gives the local reference to the wrapper logic, which releases
				// it, so the caller has no JNI reference to free; reading Blink twice can yield
				// the same managed wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderCursorMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Off_jfieldId;

		[Register ("Off")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderCursorMode Off {
			get {
				if (Off_jfieldId == IntPtr.Zero)
					Off_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Off", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$CursorMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Off_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderCursorMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr On_jfieldId;

		[Register ("On")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderCursorMode On {
			get {
				if (On_jfieldId == IntPtr.Zero)
					On_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "On", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$CursorMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, On_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderCursorMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Tells the Java.Lang.Enum base which Java class to use when it calls inherited members
		/// such as name() and ordinal().
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Pairs with ThresholdClass so the runtime can tell calls on this exact type from calls on
		/// a subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DisplayCommandBuilderCursorMode); }
		}

		/// <summary>
		/// Used by GetObject when it wraps a Java constant; the transfer value decides whether the
		/// wrapper takes over, copies or leaves the reference.
		/// </summary>
		internal DisplayCommandBuilderCursorMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches the JNI method ID for valueOf, filled on the first ValueOf call.
		/// </summary>
		static IntPtr id_valueOf_Ljava_lang_String_;

		/// <summary>
		/// p0 must be the Java constant name; Java's Enum.valueOf throws IllegalArgumentException
		/// for any other name, and that exception reaches the caller as a managed Java exception.
		/// </summary>
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/IDisplayCommandBuilder$CursorMode;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.DisplayCommandBuilderCursorMode ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/IDisplayCommandBuilder$CursorMode;");
			// Creates a Java string as a local reference, which this method owns and must release
			// itself.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Keeps the single-argument array on the stack, so no heap allocation is needed
				// for the call arguments.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The returned local reference goes straight to GetObject with TransferLocalRef,
				// so only the argument string is left to clean up.
				global::Com.Mivadex.Starioextension.DisplayCommandBuilderCursorMode __ret = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderCursorMode> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Runs even when valueOf throws, so a bad name does not leak the local string
				// reference.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Caches the JNI method ID for values, filled on the first Values call.
		/// </summary>
		static IntPtr id_values;

		[Register ("values", "()[Lcom/mivadex/starioextension/IDisplayCommandBuilder$CursorMode;", "")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderCursorMode[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/mivadex/starioextension/IDisplayCommandBuilder$CursorMode;");
			try {
				// Java's values() returns a new array each call, in declaration order; GetArray
				// copies it into a managed array of wrappers and releases the Java array
				// reference.
				return (DisplayCommandBuilderCursorMode[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (DisplayCommandBuilderCursorMode));
			} finally {
			}
		}

	}

	/// <summary>
	/// Same structure as the cursor mode class; only the Java class name and the constants differ.
	/// </summary>
	[global::Android.Runtime.Register ("com/mivadex/starioextension/IDisplayCommandBuilder$InternationalType", DoNotGenerateAcw=true)]
	public  sealed class DisplayCommandBuilderInternationalType : global::Java.Lang.Enum {

		/// <summary>
		/// A separate cache from the cursor mode class, because each wrapper type hides the base
		/// handle with its own static field.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// The "$" marks a nested Java type, so the path must keep that separator for
				// FindClass to resolve it.
				return JNIEnv.FindClass ("com/mivadex/starioextension/IDisplayCommandBuilder$InternationalType", ref java_class_handle);
			}
		}

		/// <summary>
		/// Each constant has its own cached field ID, so reading one constant never looks up the ID
		/// of another.
		/// </summary>
		static IntPtr Denmark_jfieldId;

		[Register ("Denmark")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType Denmark {
			get {
				if (Denmark_jfieldId == IntPtr.Zero)
					Denmark_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Denmark", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$InternationalType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Denmark_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Denmark2_jfieldId;

		[Register ("Denmark2")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType Denmark2 {
			get {
				// Denmark2 is a separate Java constant from Denmark, with its own field ID and
				// wrapper.
				if (Denmark2_jfieldId == IntPtr.Zero)
					Denmark2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Denmark2", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$InternationalType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Denmark2_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr France_jfieldId;

		[Register ("France")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType France {
			get {
				if (France_jfieldId == IntPtr.Zero)
					France_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "France", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$InternationalType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, France_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Germany_jfieldId;

		[Register ("Germany")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType Germany {
			get {
				if (Germany_jfieldId == IntPtr.Zero)
					Germany_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Germany", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$InternationalType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Germany_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Italy_jfieldId;

		[Register ("Italy")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType Italy {
			get {
				if (Italy_jfieldId == IntPtr.Zero)
					Italy_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Italy", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$InternationalType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Italy_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Japan_jfieldId;

		[Register ("Japan")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType Japan {
			get {
				if (Japan_jfieldId == IntPtr.Zero)
					Japan_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Japan", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$InternationalType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Japan_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Korea_jfieldId;

		[Register ("Korea")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType Korea {
			get {
				if (Korea_jfieldId == IntPtr.Zero)
					Korea_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Korea", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$InternationalType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Korea_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr LatinAmerica_jfieldId;

		[Register ("LatinAmerica")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType LatinAmerica {
			get {
				if (LatinAmerica_jfieldId == IntPtr.Zero)
					LatinAmerica_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LatinAmerica", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$InternationalType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LatinAmerica_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Norway_jfieldId;

		[Register ("Norway")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType Norway {
			get {
				if (Norway_jfieldId == IntPtr.Zero)
					Norway_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Norway", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$InternationalType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Norway_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Spain_jfieldId;

		[Register ("Spain")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType Spain {
			get {
				if (Spain_jfieldId == IntPtr.Zero)
					Spain_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Spain", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$InternationalType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Spain_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Spain2_jfieldId;

		[Register ("Spain2")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType Spain2 {
			get {
				// Spain2 likewise resolves to a different Java constant than Spain.
				if (Spain2_jfieldId == IntPtr.Zero)
					Spain2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Spain2", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$InternationalType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Spain2_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Sweden_jfieldId;

		[Register ("Sweden")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType Sweden {
			get {
				if (Sweden_jfieldId == IntPtr.Zero)
					Sweden_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Sweden", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$InternationalType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Sweden_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The field name keeps the Java spelling "UK" while the property is named Uk.
		/// </summary>
		static IntPtr UK_jfieldId;

		[Register ("UK")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType Uk {
			get {
				// The lookup must use the Java name "UK"; using the C# property name Uk would make
				// the field lookup fail.
				if (UK_jfieldId == IntPtr.Zero)
					UK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UK", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$InternationalType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, UK_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr USA_jfieldId;

		/// <summary>
		/// Usa maps to the Java constant "USA", so ValueOf must be given "USA" and not "Usa" to
		/// return this value.
		/// </summary>
		[Register ("USA")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType Usa {
			get {
				if (USA_jfieldId == IntPtr.Zero)
					USA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USA", "Lcom/mivadex/starioextension/IDisplayCommandBuilder$InternationalType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, USA_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same role as in the cursor mode class: base enum members are called against this Java
		/// class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DisplayCommandBuilderInternationalType); }
		}

		/// <summary>
		/// Reached only through GetObject and GetArray, which wrap constants this class obtains
		/// from Java.
		/// </summary>
		internal DisplayCommandBuilderInternationalType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;

		[Register ("valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/IDisplayCommandBuilder$InternationalType;", "")]
		public static unsafe global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType ValueOf (string p0)
		{
			// This ID is cached separately from the cursor mode one, because the two valueOf
			// methods belong to different Java classes.
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/IDisplayCommandBuilder$InternationalType;");
			// Converts the managed name to a Java string; names are case sensitive, so "france"
			// does not match France.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType __ret = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Frees the argument string whether or not the call succeeded, just as in the
				// cursor mode ValueOf.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_values;

		[Register ("values", "()[Lcom/mivadex/starioextension/IDisplayCommandBuilder$InternationalType;", "")]
		public static global::Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType[] Values ()
		{
			// The first call resolves values() against this class's own handle, so the IDs of the
			// two enum classes never mix.
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/mivadex/starioextension/IDisplayCommandBuilder$InternationalType;");
			try {
				// Gives all fourteen constants in Java declaration order; the order comes from the
				// Java enum, not from the order of the properties here.
				return (DisplayCommandBuilderInternationalType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (DisplayCommandBuilderInternationalType));
			} finally {
			}
		}

	}

}
