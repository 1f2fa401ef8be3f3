/*
 * Wraps a Java object that implements the com.mivadex.starioextension.IDisplayCommandBuilder
 * interface, so managed code can use it through IDisplayCommandBuilder, and lets Java call managed
 * implementations back. Each outward method looks up its JNI method ID on the object's runtime
 * class the first time it is used. It then packs its arguments into a stack-allocated JValue array
 * and invokes the Java method on the wrapped handle; byte arrays are copied into a new Java array
 * and copied back afterwards. Each n_ method is the reverse path: it finds the managed peer for a
 * Java handle, converts the arguments and calls the interface method, while a static getter builds
 * and caches the delegate for it. The constructor captures the global class reference that every
 * method ID lookup needs, and Dispose releases it.
 */
using Android.Runtime;
using System;

namespace Com.Mivadex.Starioextension
{
    /// <summary>
    /// Ties this type to the Java interface name so the runtime can choose it when it wraps a
    /// handle of that interface; DoNotGenerateAcw marks that no Java-side class is produced for it.
    /// </summary>
    [Register("com/mivadex/starioextension/IDisplayCommandBuilder", DoNotGenerateAcw = true)]
    internal class IDisplayCommandBuilderInvoker : global::Java.Lang.Object, IDisplayCommandBuilder
    {
        /// <summary>
        /// Resolved once, when the type is initialized, to the interface class itself. Only
        /// Validate uses it; method lookups use the per-instance class_ref instead.
        /// </summary>
        static IntPtr java_class_ref = JNIEnv.FindClass("com/mivadex/starioextension/IDisplayCommandBuilder");

        /// <summary>
        /// Returns the wrapped object's own runtime class, captured in the constructor, rather than
        /// the interface class.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return typeof(IDisplayCommandBuilderInvoker); }
        }

        /// <summary>
        /// Global reference owned by this instance: created in the constructor and released in
        /// Dispose. Every GetMethodID call below resolves against it, so no method may be called
        /// before construction completes or after disposal.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Returns the managed peer for a Java handle, reusing one if it already exists; transfer
        /// says whether the caller's reference is handed over or stays with the caller.
        /// </summary>
        public static IDisplayCommandBuilder GetObject(IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<IDisplayCommandBuilder>(handle, transfer);
        }

        /// <summary>
        /// Runs inside the constructor's base call, so a handle of the wrong Java type is rejected
        /// before the base class takes ownership of it.
        /// </summary>
        static IntPtr Validate(IntPtr handle)
        {
            // The check passes for any object whose class implements the interface, not only for
            // exact matches. On failure, the exception names the object's actual Java class next
            // to the expected interface name.
            if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance(handle), "com.mivadex.starioextension.IDisplayCommandBuilder"));
            return handle;
        }

        /// <summary>
        /// Releases the class reference before the base releases the object handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Guarded and then zeroed, so a second Dispose does not delete the same global
            // reference twice.
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef(class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Constructs a peer around an existing Java handle; transfer decides whether this peer
        /// takes over the caller's reference.
        /// </summary>
        public IDisplayCommandBuilderInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
        {
            // GetObjectClass gives the concrete class of the wrapped object, which implements the
            // interface, so the method IDs found on it can be used to call the interface methods.
            IntPtr local_ref = JNIEnv.GetObjectClass(((global::Java.Lang.Object)this).Handle);
            // A local reference is valid only in the current JNI frame, so it is promoted to a
            // global one that can live as long as this instance.
            class_ref = JNIEnv.NewGlobalRef(local_ref);
            // The local reference is freed at once so it does not take up a slot in the thread's
            // local reference table.
            JNIEnv.DeleteLocalRef(local_ref);
        }

        /// <summary>
        /// Cached in a static field so that each callback delegate is created only once and stays
        /// reachable while native code may still hold a pointer to it.
        /// </summary>
        static Delegate cb_append_B;
#pragma warning disable 0169
        /// <summary>
        /// Builds the Java-to-managed delegate on first request and returns the cached one
        /// afterwards.
        /// </summary>
        static Delegate GetAppend_BHandler()
        {
            // JNINativeWrapper wraps n_Append_B so that it can be entered from a native call; the
            // cast fixes the signature as JNIEnv pointer, object handle and byte.
            if (cb_append_B == null)
                cb_append_B = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, sbyte>)n_Append_B);
            return cb_append_B;
        }

        /// <summary>
        /// Called from Java when it invokes append(byte) on an object backed by a managed
        /// implementation; the JNI byte comes in directly as an sbyte.
        /// </summary>
        static void n_Append_B(IntPtr jnienv, IntPtr native__this, sbyte p0)
        {
            // DoNotTransfer leaves the handle owned by the Java side, since the caller keeps its
            // own reference to this.
            IDisplayCommandBuilder __this = global::Java.Lang.Object.GetObject<IDisplayCommandBuilder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Append(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Per-instance cache of the method ID; zero means it has not been looked up yet.
        /// </summary>
        IntPtr id_append_B;
        /// <summary>
        /// Java bytes are signed, so sbyte covers the same range, -128 to 127. An unsigned value
        /// such as 200 must be passed as -56 to reach Java as the same bit pattern.
        /// </summary>
        public unsafe void Append(sbyte p0)
        {
            // The descriptor (B)V means one byte parameter and a void return. It must match the
            // Java declaration exactly, or the lookup fails.
            if (id_append_B == IntPtr.Zero)
                id_append_B = JNIEnv.GetMethodID(class_ref, "append", "(B)V");
            // Stack storage sized to the parameter count in the descriptor; it disappears when the
            // method returns, with no heap allocation.
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            JNIEnv.CallVoidMethod(((global::Java.Lang.Object)this).Handle, id_append_B, __args);
        }

        static Delegate cb_append_arrayB;
#pragma warning disable 0169
        static Delegate GetAppend_arrayBHandler()
        {
            if (cb_append_arrayB == null)
                cb_append_arrayB = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_Append_arrayB);
            return cb_append_arrayB;
        }

        /// <summary>
        /// Java-to-managed path for append(byte[]), where the array arrives as a JNI handle rather
        /// than as managed data.
        /// </summary>
        static void n_Append_arrayB(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            IDisplayCommandBuilder __this = global::Java.Lang.Object.GetObject<IDisplayCommandBuilder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Copies the Java array contents into a fresh managed byte array; the Java array
            // itself stays owned by the caller.
            byte[] p0 = (byte[])JNIEnv.GetArray(native_p0, JniHandleOwnership.DoNotTransfer, typeof(byte));
            __this.Append(p0);
            // Writes any changes the managed implementation made back into the Java array, so the
            // caller sees them as it would after a plain Java call.
            if (p0 != null)
                JNIEnv.CopyArray(p0, native_p0);
        }
#pragma warning restore 0169

        IntPtr id_append_arrayB;
        /// <summary>
        /// Sends a managed byte array to the Java method, which receives a Java copy of it rather
        /// than the managed array itself.
        /// </summary>
        public unsafe void Append(byte[] p0)
        {
            if (id_append_arrayB == IntPtr.Zero)
                id_append_arrayB = JNIEnv.GetMethodID(class_ref, "append", "([B)V");
            // Creates a Java byte array holding a copy of p0 and returns a local reference to it.
            IntPtr native_p0 = JNIEnv.NewArray(p0);
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(native_p0);
            JNIEnv.CallVoidMethod(((global::Java.Lang.Object)this).Handle, id_append_arrayB, __args);
            // The copy-back and the release of the local reference both happen only when p0 is
            // non-null.
            if (p0 != null)
            {
                // Copies the Java array back into p0, so any in-place edits made on the Java side
                // reach the managed caller.
                JNIEnv.CopyArray(native_p0, p0);
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        static Delegate cb_appendBackSpace;
#pragma warning disable 0169
        static Delegate GetAppendBackSpaceHandler()
        {
            if (cb_appendBackSpace == null)
                cb_appendBackSpace = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_AppendBackSpace);
            return cb_appendBackSpace;
        }

        /// <summary>
        /// Receives a Java call to appendBackSpace(); there are no arguments to convert, only the
        /// receiver.
        /// </summary>
        static void n_AppendBackSpace(IntPtr jnienv, IntPtr native__this)
        {
            IDisplayCommandBuilder __this = global::Java.Lang.Object.GetObject<IDisplayCommandBuilder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AppendBackSpace();
        }
#pragma warning restore 0169

        IntPtr id_appendBackSpace;
        /// <summary>
        /// A method with no parameters needs no argument array, so the overload of CallVoidMethod
        /// without one is used.
        /// </summary>
        public void AppendBackSpace()
        {
            if (id_appendBackSpace == IntPtr.Zero)
                id_appendBackSpace = JNIEnv.GetMethodID(class_ref, "appendBackSpace", "()V");
            JNIEnv.CallVoidMethod(((global::Java.Lang.Object)this).Handle, id_appendBackSpace);
        }

        static Delegate cb_appendBitmap_Landroid_graphics_Bitmap_Z;
#pragma warning disable 0169
        static Delegate GetAppendBitmap_Landroid_graphics_Bitmap_ZHandler()
        {
            if (cb_appendBitmap_Landroid_graphics_Bitmap_Z == null)
                cb_appendBitmap_Landroid_graphics_Bitmap_Z = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, bool>)n_AppendBitmap_Landroid_graphics_Bitmap_Z);
            return cb_appendBitmap_Landroid_graphics_Bitmap_Z;
        }

        /// <summary>
        /// Java-to-managed path for appendBitmap, with a Bitmap handle and a JNI boolean.
        /// </summary>
        static void n_AppendBitmap_Landroid_graphics_Bitmap_Z(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
        {
            IDisplayCommandBuilder __this = global::Java.Lang.Object.GetObject<IDisplayCommandBuilder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The Bitmap handle is wrapped in its managed peer without taking ownership, like the
            // receiver.
            global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AppendBitmap(p0, p1);
        }
#pragma warning restore 0169

        IntPtr id_appendBitmap_Landroid_graphics_Bitmap_Z;
        /// <summary>
        /// Passes a Bitmap together with a flag to the Java appendBitmap method.
        /// </summary>
        public unsafe void AppendBitmap(global::Android.Graphics.Bitmap p0, bool p1)
        {
            // The descriptor names the Bitmap class by its full slash-separated path, followed by
            // Z for boolean.
            if (id_appendBitmap_Landroid_graphics_Bitmap_Z == IntPtr.Zero)
                id_appendBitmap_Landroid_graphics_Bitmap_Z = JNIEnv.GetMethodID(class_ref, "appendBitmap", "(Landroid/graphics/Bitmap;Z)V");
            JValue* __args = stackalloc JValue[2];
            // A JValue built from a Java object carries that object's JNI handle, so the Java
            // method receives the same Bitmap instance and not a copy.
            __args[0] = new JValue(p0);
            __args[1] = new JValue(p1);
            JNIEnv.CallVoidMethod(((global::Java.Lang.Object)this).Handle, id_appendBitmap_Landroid_graphics_Bitmap_Z, __args);
        }

        static Delegate cb_appendCarriageReturn;
#pragma warning disable 0169
        static Delegate GetAppendCarriageReturnHandler()
        {
            if (cb_appendCarriageReturn == null)
                cb_appendCarriageReturn = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_AppendCarriageReturn);
            return cb_appendCarriageReturn;
        }

        static void n_AppendCarriageReturn(IntPtr jnienv, IntPtr native__this)
        {
            IDisplayCommandBuilder __this = global::Java.Lang.Object.GetObject<IDisplayCommandBuilder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AppendCarriageReturn();
        }
#pragma warning restore 0169

        IntPtr id_appendCarriageReturn;
        /// <summary>
        /// Like every other no-argument method here, it caches its own ID on first use and then
        /// calls it on the wrapped handle.
        /// </summary>
        public void AppendCarriageReturn()
        {
            if (id_appendCarriageReturn == IntPtr.Zero)
                id_appendCarriageReturn = JNIEnv.GetMethodID(class_ref, "appendCarriageReturn", "()V");
            JNIEnv.CallVoidMethod(((global::Java.Lang.Object)this).Handle, id_appendCarriageReturn);
        }

        static Delegate cb_appendClearScreen;
#pragma warning disable 0169
        static Delegate GetAppendClearScreenHandler()
        {
            if (cb_appendClearScreen == null)
                cb_appendClearScreen = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_AppendClearScreen);
            return cb_appendClearScreen;
        }

        static void n_AppendClearScreen(IntPtr jnienv, IntPtr native__this)
        {
            IDisplayCommandBuilder __this = global::Java.Lang.Object.GetObject<IDisplayCommandBuilder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AppendClearScreen();
        }
#pragma warning restore 0169

        IntPtr id_appendClearScreen;
        public void AppendClearScreen()
        {
            if (id_appendClearScreen == IntPtr.Zero)
                id_appendClearScreen = JNIEnv.GetMethodID(class_ref, "appendClearScreen", "()V");
            JNIEnv.CallVoidMethod(((global::Java.Lang.Object)this).Handle, id_appendClearScreen);
        }

        static Delegate cb_appendCodePage_Lcom_mivadex_starioextension_IDisplayCommandBuilder_CodePageType_;
#pragma warning disable 0169
        static Delegate GetAppendCodePage_Lcom_mivadex_starioextension_IDisplayCommandBuilder_CodePageType_Handler()
        {
            if (cb_appendCodePage_Lcom_mivadex_starioextension_IDisplayCommandBuilder_CodePageType_ == null)
                cb_appendCodePage_Lcom_mivadex_starioextension_IDisplayCommandBuilder_CodePageType_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_AppendCodePage_Lcom_mivadex_starioextension_IDisplayCommandBuilder_CodePageType_);
            return cb_appendCodePage_Lcom_mivadex_starioextension_IDisplayCommandBuilder_CodePageType_;
        }

        /// <summary>
        /// The code page argument is a Java object, not a primitive, so its handle is turned into
        /// the managed DisplayCommandBuilderCodePageType peer before the call.
        /// </summary>
        static void n_AppendCodePage_Lcom_mivadex_starioextension_IDisplayCommandBuilder_CodePageType_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            IDisplayCommandBuilder __this = global::Java.Lang.Object.GetObject<IDisplayCommandBuilder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            DisplayCommandBuilderCodePageType p0 = global::Java.Lang.Object.GetObject<DisplayCommandBuilderCodePageType>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AppendCodePage(p0);
        }
#pragma warning restore 0169

        IntPtr id_appendCodePage_Lcom_mivadex_starioextension_IDisplayCommandBuilder_CodePageType_;
        /// <summary>
        /// Passes a code page value, which is a Java object, through its handle.
        /// </summary>
        public unsafe void AppendCodePage(DisplayCommandBuilderCodePageType p0)
        {
            // The $ in IDisplayCommandBuilder$CodePageType is the JVM name of the nested type
            // CodePageType declared inside IDisplayCommandBuilder.
            if (id_appendCodePage_Lcom_mivadex_starioextension_IDisplayCommandBuilder_CodePageType_ == IntPtr.Zero)
                id_appendCodePage_Lcom_mivadex_starioextension_IDisplayCommandBuilder_CodePageType_ = JNIEnv.GetMethodID(class_ref, "appendCodePage", "(Lcom/mivadex/starioextension/IDisplayCommandBuilder$CodePageType;)V");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            JNIEnv.CallVoidMethod(((global::Java.Lang.Object)this).Handle, id_appendCodePage_Lcom_mivadex_starioextension_IDisplayCommandBuilder_CodePageType_, __args);
        }

        static Delegate cb_appendContrastMode_Lcom_mivadex_starioextension_IDisplayCommandBuilder_ContrastMode_;
#pragma warning disable 0169
        static Delegate GetAppendContrastMode_Lcom_mivadex_starioextension_IDisplayCommandBuilder_ContrastMode_Handler()
        {
            if (cb_appendContrastMode_Lcom_mivadex_starioextension_IDisplayCommandBuilder_ContrastMode_ == null)
                cb_appendContrastMode_Lcom_mivadex_starioextension_IDisplayCommandBuilder_ContrastMode_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_AppendContrastMode_Lcom_mivadex_starioextension_IDisplayCommandBuilder_ContrastMode_);
            return cb_appendContrastMode_Lcom_mivadex_starioextension_IDisplayCommandBuilder_ContrastMode_;
        }

        /// <summary>
        /// Same conversion as the code page callback, this time for the nested ContrastMode type.
        /// </summary>
        static void n_AppendContrastMode_Lcom_mivadex_starioextension_IDisplayCommandBuilder_ContrastMode_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            IDisplayCommandBuilder __this = global::Java.Lang.Object.GetObject<IDisplayCommandBuilder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            DisplayCommandBuilderContrastMode p0 = global::Java.Lang.Object.GetObject<DisplayCommandBuilderContrastMode>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AppendContrastMode(p0);
        }
#pragma warning restore 0169

        IntPtr id_appendContrastMode_Lcom_mivadex_starioextension_IDisplayCommandBuilder_ContrastMode_;
        /// <summary>
        /// The contrast mode object is passed by handle; the descriptor names the nested
        /// IDisplayCommandBuilder$ContrastMode type.
        /// </summary>
        public unsafe void AppendContrastMode(DisplayCommandBuilderContrastMode p0)
        {
            if (id_appendContrastMode_Lcom_mivadex_starioextension_IDisplayCommandBuilder_ContrastMode_ == IntPtr.Zero)
                id_appendContrastMode_Lcom_mivadex_starioextension_IDisplayCommandBuilder_ContrastMode_ = JNIEnv.GetMethodID(class_ref, "appendContrastMode", "(Lcom/mivadex/starioextension/IDisplayCommandBuilder$ContrastMode;)V");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            JNIEnv.CallVoidMethod(((global::Java.Lang.Object)this).Handle, id_appendContrastMode_Lcom_mivadex_starioextension_IDisplayCommandBuilder_ContrastMode_, __args);
        }

        static Delegate cb_appendCursorMode_Lcom_mivadex_starioextension_IDisplayCommandBuilder_CursorMode_;
#pragma warning disable 0169
        static Delegate GetAppendCursorMode_Lcom_mivadex_starioextension_IDisplayCommandBuilder_CursorMode_Handler()
        {
            if (cb_appendCursorMode_Lcom_mivadex_starioextension_IDisplayCommandBuilder_CursorMode_ == null)
                cb_appendCursorMode_Lcom_mivadex_starioextension_IDisplayCommandBuilder_CursorMode_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_AppendCursorMode_Lcom_mivadex_starioextension_IDisplayCommandBuilder_CursorMode_);
            return cb_appendCursorMode_Lcom_mivadex_starioextension_IDisplayCommandBuilder_CursorMode_;
        }

        /// <summary>
        /// Resolves both the receiver and the CursorMode argument without taking ownership of
        /// either handle.
        /// </summary>
        static void n_AppendCursorMode_Lcom_mivadex_starioextension_IDisplayCommandBuilder_CursorMode_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            IDisplayCommandBuilder __this = global::Java.Lang.Object.GetObject<IDisplayCommandBuilder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            DisplayCommandBuilderCursorMode p0 = global::Java.Lang.Object.GetObject<DisplayCommandBuilderCursorMode>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AppendCursorMode(p0);
        }
#pragma warning restore 0169

        IntPtr id_appendCursorMode_Lcom_mivadex_starioextension_IDisplayCommandBuilder_CursorMode_;
        /// <summary>
        /// The cursor mode object is passed by handle to the Java appendCursorMode method.
        /// </summary>
        public unsafe void AppendCursorMode(DisplayCommandBuilderCursorMode p0)
        {
            if (id_appendCursorMode_Lcom_mivadex_starioextension_IDisplayCommandBuilder_CursorMode_ == IntPtr.Zero)
                id_appendCursorMode_Lcom_mivadex_starioextension_IDisplayCommandBuilder_CursorMode_ = JNIEnv.GetMethodID(class_ref, "appendCursorMode", "(Lcom/mivadex/starioextension/IDisplayCommandBuilder$CursorMode;)V");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            JNIEnv.CallVoidMethod(((global::Java.Lang.Object)this).Handle, id_appendCursorMode_Lcom_mivadex_starioextension_IDisplayCommandBuilder_CursorMode_, __args);
        }

        static Delegate cb_appendDeleteToEndOfLine;
#pragma warning disable 0169
        static Delegate GetAppendDeleteToEndOfLineHandler()
        {
            if (cb_appendDeleteToEndOfLine == null)
                cb_appendDeleteToEndOfLine = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_AppendDeleteToEndOfLine);
            return cb_appendDeleteToEndOfLine;
        }

        static void n_AppendDeleteToEndOfLine(IntPtr jnienv, IntPtr native__this)
        {
            IDisplayCommandBuilder __this = global::Java.Lang.Object.GetObject<IDisplayCommandBuilder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AppendDeleteToEndOfLine();
        }
#pragma warning restore 0169

        IntPtr id_appendDeleteToEndOfLine;
        public void AppendDeleteToEndOfLine()
        {
            if (id_appendDeleteToEndOfLine == IntPtr.Zero)
                id_appendDeleteToEndOfLine = JNIEnv.GetMethodID(class_ref, "appendDeleteToEndOfLine", "()V");
            JNIEnv.CallVoidMethod(((global::Java.Lang.Object)this).Handle, id_appendDeleteToEndOfLine);
        }

        static Delegate cb_appendHomePosition;
#pragma warning disable 0169
        static Delegate GetAppendHomePositionHandler()
        {
            if (cb_appendHomePosition == null)
                cb_appendHomePosition = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_AppendHomePosition);
            return cb_appendHomePosition;
        }

        static void n_AppendHomePosition(IntPtr jnienv, IntPtr native__this)
        {
            IDisplayCommandBuilder __this = global::Java.Lang.Object.GetObject<IDisplayCommandBuilder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AppendHomePosition();
        }
#pragma warning restore 0169

        IntPtr id_appendHomePosition;
        public void AppendHomePosition()
        {
            if (id_appendHomePosition == IntPtr.Zero)
                id_appendHomePosition = JNIEnv.GetMethodID(class_ref, "appendHomePosition", "()V");
            JNIEnv.CallVoidMethod(((global::Java.Lang.Object)this).Handle, id_appendHomePosition);
        }

        static Delegate cb_appendHorizontalTab;
#pragma warning disable 0169
        static Delegate GetAppendHorizontalTabHandler()
        {
            if (cb_appendHorizontalTab == null)
                cb_appendHorizontalTab = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_AppendHorizontalTab);
            return cb_appendHorizontalTab;
        }

        static void n_AppendHorizontalTab(IntPtr jnienv, IntPtr native__this)
        {
            IDisplayCommandBuilder __this = global::Java.Lang.Object.GetObject<IDisplayCommandBuilder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AppendHorizontalTab();
        }
#pragma warning restore 0169

        IntPtr id_appendHorizontalTab;
        public void AppendHorizontalTab()
        {
            if (id_appendHorizontalTab == IntPtr.Zero)
                id_appendHorizontalTab = JNIEnv.GetMethodID(class_ref, "appendHorizontalTab", "()V");
            JNIEnv.CallVoidMethod(((global::Java.Lang.Object)this).Handle, id_appendHorizontalTab);
        }

        static Delegate cb_appendInternational_Lcom_mivadex_starioextension_IDisplayCommandBuilder_InternationalType_;
#pragma warning disable 0169
        static Delegate GetAppendInternational_Lcom_mivadex_starioextension_IDisplayCommandBuilder_InternationalType_Handler()
        {
            if (cb_appendInternational_Lcom_mivadex_starioextension_IDisplayCommandBuilder_InternationalType_ == null)
                cb_appendInternational_Lcom_mivadex_starioextension_IDisplayCommandBuilder_InternationalType_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_AppendInternational_Lcom_mivadex_starioextension_IDisplayCommandBuilder_InternationalType_);
            return cb_appendInternational_Lcom_mivadex_starioextension_IDisplayCommandBuilder_InternationalType_;
        }

        static void n_AppendInternational_Lcom_mivadex_starioextension_IDisplayCommandBuilder_InternationalType_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            IDisplayCommandBuilder __this = global::Java.Lang.Object.GetObject<IDisplayCommandBuilder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            DisplayCommandBuilderInternationalType p0 = global::Java.Lang.Object.GetObject<DisplayCommandBuilderInternationalType>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AppendInternational(p0);
        }
#pragma warning restore 0169

        IntPtr id_appendInternational_Lcom_mivadex_starioextension_IDisplayCommandBuilder_InternationalType_;
        /// <summary>
        /// The international type object is passed by handle to the Java appendInternational
        /// method.
        /// </summary>
        public unsafe void AppendInternational(DisplayCommandBuilderInternationalType p0)
        {
            if (id_appendInternational_Lcom_mivadex_starioextension_IDisplayCommandBuilder_InternationalType_ == IntPtr.Zero)
                id_appendInternational_Lcom_mivadex_starioextension_IDisplayCommandBuilder_InternationalType_ = JNIEnv.GetMethodID(class_ref, "appendInternational", "(Lcom/mivadex/starioextension/IDisplayCommandBuilder$InternationalType;)V");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            JNIEnv.CallVoidMethod(((global::Java.Lang.Object)this).Handle, id_appendInternational_Lcom_mivadex_starioextension_IDisplayCommandBuilder_InternationalType_, __args);
        }

        static Delegate cb_appendLineFeed;
#pragma warning disable 0169
        static Delegate GetAppendLineFeedHandler()
        {
            if (cb_appendLineFeed == null)
                cb_appendLineFeed = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_AppendLineFeed);
            return cb_appendLineFeed;
        }

        static void n_AppendLineFeed(IntPtr jnienv, IntPtr native__this)
        {
            IDisplayCommandBuilder __this = global::Java.Lang.Object.GetObject<IDisplayCommandBuilder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AppendLineFeed();
        }
#pragma warning restore 0169

        IntPtr id_appendLineFeed;
        public void AppendLineFeed()
        {
            if (id_appendLineFeed == IntPtr.Zero)
                id_appendLineFeed = JNIEnv.GetMethodID(class_ref, "appendLineFeed", "()V");
            JNIEnv.CallVoidMethod(((global::Java.Lang.Object)this).Handle, id_appendLineFeed);
        }

        static Delegate cb_appendSpecifiedPosition_II;
#pragma warning disable 0169
        static Delegate GetAppendSpecifiedPosition_IIHandler()
        {
            if (cb_appendSpecifiedPosition_II == null)
                cb_appendSpecifiedPosition_II = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int, int>)n_AppendSpecifiedPosition_II);
            return cb_appendSpecifiedPosition_II;
        }

        /// <summary>
        /// Java-to-managed path for appendSpecifiedPosition; the two JNI ints arrive directly as
        /// managed ints in the same order.
        /// </summary>
        static void n_AppendSpecifiedPosition_II(IntPtr jnienv, IntPtr native__this, int p0, int p1)
        {
            IDisplayCommandBuilder __this = global::Java.Lang.Object.GetObject<IDisplayCommandBuilder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AppendSpecifiedPosition(p0, p1);
        }
#pragma warning restore 0169

        IntPtr id_appendSpecifiedPosition_II;
        public unsafe void AppendSpecifiedPosition(int p0, int p1)
        {
            if (id_appendSpecifiedPosition_II == IntPtr.Zero)
                id_appendSpecifiedPosition_II = JNIEnv.GetMethodID(class_ref, "appendSpecifiedPosition", "(II)V");
            JValue* __args = stackalloc JValue[2];
            __args[0] = new JValue(p0);
            __args[1] = new JValue(p1);
            JNIEnv.CallVoidMethod(((global::Java.Lang.Object)this).Handle, id_appendSpecifiedPosition_II, __args);
        }

        static Delegate cb_appendTurnOn_Z;
#pragma warning disable 0169
        static Delegate GetAppendTurnOn_ZHandler()
        {
            if (cb_appendTurnOn_Z == null)
                cb_appendTurnOn_Z = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>)n_AppendTurnOn_Z);
            return cb_appendTurnOn_Z;
        }

        /// <summary>
        /// The JNI boolean is marshaled straight to a managed bool.
        /// </summary>
        static void n_AppendTurnOn_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            IDisplayCommandBuilder __this = global::Java.Lang.Object.GetObject<IDisplayCommandBuilder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AppendTurnOn(p0);
        }
#pragma warning restore 0169

        IntPtr id_appendTurnOn_Z;
        /// <summary>
        /// The descriptor (Z)V means one boolean parameter and a void return.
        /// </summary>
        public unsafe void AppendTurnOn(bool p0)
        {
            if (id_appendTurnOn_Z == IntPtr.Zero)
                id_appendTurnOn_Z = JNIEnv.GetMethodID(class_ref, "appendTurnOn", "(Z)V");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            JNIEnv.CallVoidMethod(((global::Java.Lang.Object)this).Handle, id_appendTurnOn_Z, __args);
        }

        static Delegate cb_appendUserDefinedCharacter_IIarrayB;
#pragma warning disable 0169
        static Delegate GetAppendUserDefinedCharacter_IIarrayBHandler()
        {
            if (cb_appendUserDefinedCharacter_IIarrayB == null)
                cb_appendUserDefinedCharacter_IIarrayB = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int, int, IntPtr>)n_AppendUserDefinedCharacter_IIarrayB);
            return cb_appendUserDefinedCharacter_IIarrayB;
        }

        /// <summary>
        /// Java-to-managed path taking two ints and a byte array; only the array needs converting.
        /// </summary>
        static void n_AppendUserDefinedCharacter_IIarrayB(IntPtr jnienv, IntPtr native__this, int p0, int p1, IntPtr native_p2)
        {
            IDisplayCommandBuilder __this = global::Java.Lang.Object.GetObject<IDisplayCommandBuilder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Copies the Java bytes into a fresh managed array before the call.
            byte[] p2 = (byte[])JNIEnv.GetArray(native_p2, JniHandleOwnership.DoNotTransfer, typeof(byte));
            __this.AppendUserDefinedCharacter(p0, p1, p2);
            // Writes the managed array back into the Java array, so edits by the implementation
            // stay visible to the Java caller.
            if (p2 != null)
                JNIEnv.CopyArray(p2, native_p2);
        }
#pragma warning restore 0169

        IntPtr id_appendUserDefinedCharacter_IIarrayB;
        /// <summary>
        /// Sends two ints and a byte array to the Java method, using the same copy-in and copy-out
        /// handling as Append(byte[]).
        /// </summary>
        public unsafe void AppendUserDefinedCharacter(int p0, int p1, byte[] p2)
        {
            if (id_appendUserDefinedCharacter_IIarrayB == IntPtr.Zero)
                id_appendUserDefinedCharacter_IIarrayB = JNIEnv.GetMethodID(class_ref, "appendUserDefinedCharacter", "(II[B)V");
            // Local reference to a Java copy of p2; it is released below, but only when p2 is
            // non-null.
            IntPtr native_p2 = JNIEnv.NewArray(p2);
            JValue* __args = stackalloc JValue[3];
            __args[0] = new JValue(p0);
            __args[1] = new JValue(p1);
            // The array goes last, matching the [B at the end of the (II[B)V descriptor.
            __args[2] = new JValue(native_p2);
            JNIEnv.CallVoidMethod(((global::Java.Lang.Object)this).Handle, id_appendUserDefinedCharacter_IIarrayB, __args);
            if (p2 != null)
            {
                JNIEnv.CopyArray(native_p2, p2);
                JNIEnv.DeleteLocalRef(native_p2);
            }
        }

        static Delegate cb_appendUserDefinedDbcsCharacter_IIarrayB;
#pragma warning disable 0169
        static Delegate GetAppendUserDefinedDbcsCharacter_IIarrayBHandler()
        {
            if (cb_appendUserDefinedDbcsCharacter_IIarrayB == null)
                cb_appendUserDefinedDbcsCharacter_IIarrayB = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int, int, IntPtr>)n_AppendUserDefinedDbcsCharacter_IIarrayB);
            return cb_appendUserDefinedDbcsCharacter_IIarrayB;
        }

        static void n_AppendUserDefinedDbcsCharacter_IIarrayB(IntPtr jnienv, IntPtr native__this, int p0, int p1, IntPtr native_p2)
        {
            IDisplayCommandBuilder __this = global::Java.Lang.Object.GetObject<IDisplayCommandBuilder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] p2 = (byte[])JNIEnv.GetArray(native_p2, JniHandleOwnership.DoNotTransfer, typeof(byte));
            __this.AppendUserDefinedDbcsCharacter(p0, p1, p2);
            if (p2 != null)
                JNIEnv.CopyArray(p2, native_p2);
        }
#pragma warning restore 0169

        IntPtr id_appendUserDefinedDbcsCharacter_IIarrayB;
        /// <summary>
        /// Same marshaling as AppendUserDefinedCharacter, but for the Java method
        /// appendUserDefinedDbcsCharacter.
        /// </summary>
        public unsafe void AppendUserDefinedDbcsCharacter(int p0, int p1, byte[] p2)
        {
            if (id_appendUserDefinedDbcsCharacter_IIarrayB == IntPtr.Zero)
                id_appendUserDefinedDbcsCharacter_IIarrayB = JNIEnv.GetMethodID(class_ref, "appendUserDefinedDbcsCharacter", "(II[B)V");
            IntPtr native_p2 = JNIEnv.NewArray(p2);
            JValue* __args = stackalloc JValue[3];
            __args[0] = new JValue(p0);
            __args[1] = new JValue(p1);
            __args[2] = new JValue(native_p2);
            JNIEnv.CallVoidMethod(((global::Java.Lang.Object)this).Handle, id_appendUserDefinedDbcsCharacter_IIarrayB, __args);
            if (p2 != null)
            {
                JNIEnv.CopyArray(native_p2, p2);
                JNIEnv.DeleteLocalRef(native_p2);
            }
        }

        static Delegate cb_getCommands;
#pragma warning disable 0169
        static Delegate GetGetCommandsHandler()
        {
            if (cb_getCommands == null)
                cb_getCommands = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetCommands);
            return cb_getCommands;
        }

        /// <summary>
        /// Returns a new Java byte array built from the managed implementation's result; the Java
        /// caller receives a local reference to it.
        /// </summary>
        static IntPtr n_GetCommands(IntPtr jnienv, IntPtr native__this)
        {
            IDisplayCommandBuilder __this = global::Java.Lang.Object.GetObject<IDisplayCommandBuilder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewArray(__this.GetCommands());
        }
#pragma warning restore 0169

        IntPtr id_getCommands;
        /// <summary>
        /// Fetches the bytes accumulated by the Java builder as a managed array.
        /// </summary>
        public byte[] GetCommands()
        {
            // The descriptor ()[B means no parameters and a byte array return.
            if (id_getCommands == IntPtr.Zero)
                id_getCommands = JNIEnv.GetMethodID(class_ref, "getCommands", "()[B");
            // CallObjectMethod returns a local reference to the Java array. TransferLocalRef lets
            // GetArray copy the bytes into a managed array and release that reference, so nothing
            // is left in the local reference table.
            return (byte[])JNIEnv.GetArray(JNIEnv.CallObjectMethod(((global::Java.Lang.Object)this).Handle, id_getCommands), JniHandleOwnership.TransferLocalRef, typeof(byte));
        }

        static Delegate cb_getPassThroughCommands;
#pragma warning disable 0169
        static Delegate GetGetPassThroughCommandsHandler()
        {
            if (cb_getPassThroughCommands == null)
                cb_getPassThroughCommands = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetPassThroughCommands);
            return cb_getPassThroughCommands;
        }

        /// <summary>
        /// Same return path as n_GetCommands, for getPassThroughCommands.
        /// </summary>
        static IntPtr n_GetPassThroughCommands(IntPtr jnienv, IntPtr native__this)
        {
            IDisplayCommandBuilder __this = global::Java.Lang.Object.GetObject<IDisplayCommandBuilder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewArray(__this.GetPassThroughCommands());
        }
#pragma warning restore 0169

        IntPtr id_getPassThroughCommands;
        /// <summary>
        /// Same pattern as GetCommands: a single call whose array result is copied into managed
        /// memory.
        /// </summary>
        public byte[] GetPassThroughCommands()
        {
            if (id_getPassThroughCommands == IntPtr.Zero)
                id_getPassThroughCommands = JNIEnv.GetMethodID(class_ref, "getPassThroughCommands", "()[B");
            // Ownership of the returned local reference passes to GetArray, which frees it after
            // copying.
            return (byte[])JNIEnv.GetArray(JNIEnv.CallObjectMethod(((global::Java.Lang.Object)this).Handle, id_getPassThroughCommands), JniHandleOwnership.TransferLocalRef, typeof(byte));
        }
    }
}
