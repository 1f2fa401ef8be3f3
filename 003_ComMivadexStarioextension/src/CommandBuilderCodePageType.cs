/*
 * Exposes a Java enum type to C# so callers can read each constant as a static property, look a
 * constant up by name with ValueOf and list every constant with Values. Each constant property
 * follows one pattern: it looks up a JNI static field ID once, caches it, then reads the Java
 * field and wraps the returned local reference in a C# peer. Every lookup and call goes through
 * class_ref, which finds the Java class on first use and caches its handle, so callers need not
 * call anything in a set order. ValueOf and Values call the enum's static Java methods and cache
 * their method IDs the same way. Only the class handle and the field and method IDs are cached;
 * the constant objects are fetched again on every read.
 */
using System;
using Android.Runtime;

namespace Com.Mivadex.Starioextension {

/// <summary>
/// Binds this sealed class to an existing Java type, where the $ in the JNI name marks CodePageType
/// as nested inside ICommandBuilder. DoNotGenerateAcw=true stops the build from generating a Java
/// callable wrapper, so the Java class is used as it already exists.
/// </summary>
[global::Android.Runtime.Register ("com/mivadex/starioextension/ICommandBuilder$CodePageType", DoNotGenerateAcw=true)]
public sealed class CommandBuilderCodePageType : global::Java.Lang.Enum {

	/// <summary>
	/// Cached JNI field ID for the Java constant Blank, with IntPtr.Zero meaning it has not been
	/// looked up yet. A field ID stays valid while the class is loaded, so one lookup serves every
	/// later read.
	/// </summary>
	static IntPtr Blank_jfieldId;

	/// <summary>
	/// The Register name must match the Java field name exactly, because binding tools use it to
	/// tie this property to that field.
	/// </summary>
	[global::Android.Runtime.Register ("Blank")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Blank {
		get {
			// If two threads reach this at once, both may do the lookup, but they store the same
			// ID, so the race only costs an extra JNI call. If the lookup throws, the assignment
			// never runs, the field stays zero and the next read tries again.
			if (Blank_jfieldId == IntPtr.Zero)
				Blank_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Blank", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			// Every read asks Java for the current value of the static field and gets back a fresh
			// local reference. Nothing beyond the field ID is cached here.
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Blank_jfieldId);
			// TransferLocalRef hands the local reference to the wrapper, which releases it.
			// Because of this, the getter leaks no JNI local references even when it is called in
			// a loop.
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// On the first read of Cp1001 in a fresh process, class_ref runs FindClass and fills
	/// java_class_handle, GetStaticFieldID fills this field, and then GetStaticObjectField and
	/// GetObject produce the value. A second read skips straight to GetStaticObjectField.
	/// </summary>
	static IntPtr CP1001_jfieldId;

	/// <summary>
	/// The Java field is spelled "CP1001" in capitals while the C# property is Cp1001. Field
	/// lookups and ValueOf must always use the Java spelling.
	/// </summary>
	[global::Android.Runtime.Register ("CP1001")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp1001 {
		get {
			if (CP1001_jfieldId == IntPtr.Zero)
				CP1001_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP1001", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP1001_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Each constant keeps its own ID field, so reading Cp1250 never triggers a lookup of any other
	/// constant's field.
	/// </summary>
	static IntPtr CP1250_jfieldId;

	[global::Android.Runtime.Register ("CP1250")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp1250 {
		get {
			if (CP1250_jfieldId == IntPtr.Zero)
				CP1250_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP1250", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP1250_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP1251_jfieldId;

	[global::Android.Runtime.Register ("CP1251")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp1251 {
		get {
			// The descriptor is the JNI type signature for an object of the enum class: an L
			// prefix, the slash-separated class name with $ for nesting, and a closing semicolon.
			// A wrong signature makes the lookup fail even when the field name is right.
			if (CP1251_jfieldId == IntPtr.Zero)
				CP1251_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP1251", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP1251_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP1252_jfieldId;

	[global::Android.Runtime.Register ("CP1252")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp1252 {
		get {
			if (CP1252_jfieldId == IntPtr.Zero)
				CP1252_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP1252", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP1252_jfieldId);
			// The getter wraps a new local reference on each read, so compare constants with
			// Equals, Name() or Ordinal() rather than relying on the identity of the C# wrapper
			// object.
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP2001_jfieldId;

	[global::Android.Runtime.Register ("CP2001")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp2001 {
		get {
			if (CP2001_jfieldId == IntPtr.Zero)
				CP2001_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP2001", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP2001_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP3001_jfieldId;

	[global::Android.Runtime.Register ("CP3001")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp3001 {
		get {
			if (CP3001_jfieldId == IntPtr.Zero)
				CP3001_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP3001", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP3001_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP3002_jfieldId;

	[global::Android.Runtime.Register ("CP3002")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp3002 {
		get {
			if (CP3002_jfieldId == IntPtr.Zero)
				CP3002_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP3002", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP3002_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP3011_jfieldId;

	[global::Android.Runtime.Register ("CP3011")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp3011 {
		get {
			if (CP3011_jfieldId == IntPtr.Zero)
				CP3011_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP3011", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP3011_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP3012_jfieldId;

	[global::Android.Runtime.Register ("CP3012")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp3012 {
		get {
			if (CP3012_jfieldId == IntPtr.Zero)
				CP3012_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP3012", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP3012_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP3021_jfieldId;

	[global::Android.Runtime.Register ("CP3021")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp3021 {
		get {
			if (CP3021_jfieldId == IntPtr.Zero)
				CP3021_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP3021", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP3021_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Since lookups are lazy, a field missing from the Java class only surfaces when this one
	/// property is first read, not when the type is first used.
	/// </summary>
	static IntPtr CP3041_jfieldId;

	[global::Android.Runtime.Register ("CP3041")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp3041 {
		get {
			if (CP3041_jfieldId == IntPtr.Zero)
				CP3041_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP3041", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP3041_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP3840_jfieldId;

	[global::Android.Runtime.Register ("CP3840")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp3840 {
		get {
			if (CP3840_jfieldId == IntPtr.Zero)
				CP3840_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP3840", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP3840_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP3841_jfieldId;

	[global::Android.Runtime.Register ("CP3841")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp3841 {
		get {
			if (CP3841_jfieldId == IntPtr.Zero)
				CP3841_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP3841", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP3841_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP3843_jfieldId;

	[global::Android.Runtime.Register ("CP3843")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp3843 {
		get {
			if (CP3843_jfieldId == IntPtr.Zero)
				CP3843_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP3843", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP3843_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP3844_jfieldId;

	[global::Android.Runtime.Register ("CP3844")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp3844 {
		get {
			if (CP3844_jfieldId == IntPtr.Zero)
				CP3844_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP3844", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP3844_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP3845_jfieldId;

	[global::Android.Runtime.Register ("CP3845")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp3845 {
		get {
			if (CP3845_jfieldId == IntPtr.Zero)
				CP3845_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP3845", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP3845_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP3846_jfieldId;

	[global::Android.Runtime.Register ("CP3846")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp3846 {
		get {
			if (CP3846_jfieldId == IntPtr.Zero)
				CP3846_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP3846", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP3846_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP3847_jfieldId;

	[global::Android.Runtime.Register ("CP3847")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp3847 {
		get {
			if (CP3847_jfieldId == IntPtr.Zero)
				CP3847_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP3847", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP3847_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP3848_jfieldId;

	[global::Android.Runtime.Register ("CP3848")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp3848 {
		get {
			if (CP3848_jfieldId == IntPtr.Zero)
				CP3848_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP3848", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP3848_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// These properties are ordered by name, which says nothing about the Java declaration order.
	/// Ordinal() and Values() report the order defined on the Java side.
	/// </summary>
	static IntPtr CP437_jfieldId;

	[global::Android.Runtime.Register ("CP437")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp437 {
		get {
			if (CP437_jfieldId == IntPtr.Zero)
				CP437_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP437", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP437_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP737_jfieldId;

	[global::Android.Runtime.Register ("CP737")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp737 {
		get {
			if (CP737_jfieldId == IntPtr.Zero)
				CP737_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP737", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP737_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP772_jfieldId;

	[global::Android.Runtime.Register ("CP772")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp772 {
		get {
			if (CP772_jfieldId == IntPtr.Zero)
				CP772_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP772", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP772_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP774_jfieldId;

	[global::Android.Runtime.Register ("CP774")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp774 {
		get {
			if (CP774_jfieldId == IntPtr.Zero)
				CP774_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP774", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP774_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP851_jfieldId;

	[global::Android.Runtime.Register ("CP851")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp851 {
		get {
			if (CP851_jfieldId == IntPtr.Zero)
				CP851_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP851", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP851_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP852_jfieldId;

	[global::Android.Runtime.Register ("CP852")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp852 {
		get {
			if (CP852_jfieldId == IntPtr.Zero)
				CP852_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP852", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP852_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP855_jfieldId;

	[global::Android.Runtime.Register ("CP855")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp855 {
		get {
			if (CP855_jfieldId == IntPtr.Zero)
				CP855_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP855", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP855_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP857_jfieldId;

	[global::Android.Runtime.Register ("CP857")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp857 {
		get {
			if (CP857_jfieldId == IntPtr.Zero)
				CP857_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP857", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP857_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// A constant added here needs a matching Java field, and three things must agree for the
	/// lookup to succeed: the Register name, the name passed to GetStaticFieldID, and the
	/// signature.
	/// </summary>
	static IntPtr CP858_jfieldId;

	[global::Android.Runtime.Register ("CP858")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp858 {
		get {
			if (CP858_jfieldId == IntPtr.Zero)
				CP858_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP858", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP858_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP860_jfieldId;

	[global::Android.Runtime.Register ("CP860")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp860 {
		get {
			if (CP860_jfieldId == IntPtr.Zero)
				CP860_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP860", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP860_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP861_jfieldId;

	[global::Android.Runtime.Register ("CP861")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp861 {
		get {
			if (CP861_jfieldId == IntPtr.Zero)
				CP861_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP861", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP861_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP862_jfieldId;

	[global::Android.Runtime.Register ("CP862")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp862 {
		get {
			if (CP862_jfieldId == IntPtr.Zero)
				CP862_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP862", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP862_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP863_jfieldId;

	[global::Android.Runtime.Register ("CP863")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp863 {
		get {
			if (CP863_jfieldId == IntPtr.Zero)
				CP863_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP863", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP863_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP864_jfieldId;

	[global::Android.Runtime.Register ("CP864")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp864 {
		get {
			if (CP864_jfieldId == IntPtr.Zero)
				CP864_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP864", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP864_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP865_jfieldId;

	[global::Android.Runtime.Register ("CP865")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp865 {
		get {
			if (CP865_jfieldId == IntPtr.Zero)
				CP865_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP865", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP865_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP866_jfieldId;

	[global::Android.Runtime.Register ("CP866")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp866 {
		get {
			if (CP866_jfieldId == IntPtr.Zero)
				CP866_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP866", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP866_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP869_jfieldId;

	[global::Android.Runtime.Register ("CP869")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp869 {
		get {
			if (CP869_jfieldId == IntPtr.Zero)
				CP869_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP869", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP869_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP874_jfieldId;

	[global::Android.Runtime.Register ("CP874")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp874 {
		get {
			if (CP874_jfieldId == IntPtr.Zero)
				CP874_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP874", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP874_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP928_jfieldId;

	[global::Android.Runtime.Register ("CP928")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp928 {
		get {
			if (CP928_jfieldId == IntPtr.Zero)
				CP928_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP928", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP928_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP932_jfieldId;

	[global::Android.Runtime.Register ("CP932")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp932 {
		get {
			if (CP932_jfieldId == IntPtr.Zero)
				CP932_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP932", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP932_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Once warmed up, a read costs one JNI static field read plus one wrapper call. Code that uses
	/// a constant heavily can keep the returned value in a variable instead of reading the property
	/// repeatedly.
	/// </summary>
	static IntPtr CP998_jfieldId;

	[global::Android.Runtime.Register ("CP998")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp998 {
		get {
			if (CP998_jfieldId == IntPtr.Zero)
				CP998_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP998", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP998_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr CP999_jfieldId;

	[global::Android.Runtime.Register ("CP999")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Cp999 {
		get {
			if (CP999_jfieldId == IntPtr.Zero)
				CP999_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CP999", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CP999_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr UTF8_jfieldId;

	/// <summary>
	/// The Java field is "UTF8" while the C# property is Utf8. ValueOf("UTF8") yields this
	/// constant, but ValueOf("Utf8") does not match it.
	/// </summary>
	[global::Android.Runtime.Register ("UTF8")]
	public static global::Com.Mivadex.Starioextension.CommandBuilderCodePageType Utf8 {
		get {
			if (UTF8_jfieldId == IntPtr.Zero)
				UTF8_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UTF8", "Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, UTF8_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// FindClass with ref java_class_handle looks the class up once, stores the handle in
	/// java_class_handle, and returns the stored handle on later calls. Every field lookup, method
	/// lookup and call in this class passes through here.
	/// </summary>
	internal static IntPtr class_ref {
		get {
			return JNIEnv.FindClass ("com/mivadex/starioextension/ICommandBuilder$CodePageType", ref java_class_handle);
		}
	}

	/// <summary>
	/// Holds zero until class_ref first runs. It is internal, so other code in the same assembly
	/// can read the cached handle.
	/// </summary>
	internal static IntPtr java_class_handle;

	/// <summary>
	/// Gives the Java.Lang.Object base the Java class that matches this binding. Together with
	/// ThresholdType, it tells the runtime which Java class and which C# type belong together.
	/// </summary>
	protected override IntPtr ThresholdClass {
		get { return class_ref; }
	}

	/// <summary>
	/// This is the C# side of that pairing. Because the class is sealed, ThresholdType always
	/// equals the actual type of every instance.
	/// </summary>
	protected override global::System.Type ThresholdType {
		get { return typeof (CommandBuilderCodePageType); }
	}

	/// <summary>
	/// This is the class's only constructor and it is not public, so instances come from wrapping
	/// existing Java references through GetObject, as the getters, ValueOf and Values do. The
	/// transfer argument says whether the wrapper takes over the handle, as TransferLocalRef does
	/// throughout this file.
	/// </summary>
	internal CommandBuilderCodePageType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	/// <summary>
	/// Cached method ID for the static Java valueOf(String), which stays zero until the first
	/// ValueOf call.
	/// </summary>
	static IntPtr id_valueOf_Ljava_lang_String_;
	/// <summary>
	/// The JNI signature takes one java.lang.String and returns the enum type. The Register
	/// attribute and the lookup below must carry the same string.
	/// </summary>
	[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;", "")]
	public static unsafe global::Com.Mivadex.Starioextension.CommandBuilderCodePageType ValueOf (string p0)
	{
		if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
			id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
		// Converts p0 into a new Java string. That local reference belongs to this method, which
		// is why the finally block deletes it even when the Java call throws.
		IntPtr native_p0 = JNIEnv.NewString (p0);
		try {
			// stackalloc places the single JNI argument on the stack. This needs the unsafe
			// modifier and avoids a heap allocation on every call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			// Java's valueOf needs the exact constant name: ValueOf("CP437") returns the same
			// constant as Cp437, while ValueOf("Cp437") or an unknown name makes Java throw
			// IllegalArgumentException, which reaches C# as a Java exception.
			global::Com.Mivadex.Starioextension.CommandBuilderCodePageType __ret = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		} finally {
			// This runs after the result has been wrapped, so the argument string can be released
			// without affecting the returned constant.
			JNIEnv.DeleteLocalRef (native_p0);
		}
	}

	/// <summary>
	/// Cached method ID for the static Java values(), which stays zero until the first Values call.
	/// </summary>
	static IntPtr id_values;
	[global::Android.Runtime.Register ("values", "()[Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;", "")]
	public static unsafe global::Com.Mivadex.Starioextension.CommandBuilderCodePageType[] Values ()
	{
		if (id_values == IntPtr.Zero)
			id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;");
		try {
			// Java's values() returns a new array holding every constant in declaration order.
			// GetArray builds a C# array of wrappers from it, and TransferLocalRef releases the
			// Java array reference. Each call yields a fresh array, so callers may change it
			// without affecting later calls.
			return (CommandBuilderCodePageType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (CommandBuilderCodePageType));
		} finally {
		}
	}

}
}
