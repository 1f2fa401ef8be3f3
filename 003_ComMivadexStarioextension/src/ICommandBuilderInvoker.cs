/*
 * Connects managed code to a Java object that implements the Java interface ICommandBuilder
 * through JNI, and carries calls in both directions. The constructor checks the incoming handle
 * and keeps a global reference to the object's runtime class. Each managed method looks up its
 * Java method ID once against that class, fills a stack-allocated JValue array in the order the
 * JNI signature lists, and makes a call. The static n_ methods handle calls going the other way:
 * each finds the managed object behind a Java reference and calls the managed method of the same
 * name, and each Get…Handler method creates and caches the delegate that wraps one of them. Byte
 * arrays cross as copies, and each call copies them back afterward, so edits made on the far side
 * reach the caller's array. Dispose releases the class reference that every method ID lookup
 * depends on.
 */
using System;
using Android.Runtime;

namespace Com.Mivadex.Starioextension
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.mivadex.starioextension']/interface[@name='ICommandBuilder']"
    [Register ("com/mivadex/starioextension/ICommandBuilder", DoNotGenerateAcw=true)]
    internal class ICommandBuilderInvoker : Java.Lang.Object, global::Com.Mivadex.Starioextension.ICommandBuilder {

        /// <summary>
        /// Looked up once, when the type is first used. Validate tests every incoming handle
        /// against this reference, so it names the interface itself and not the class of any one
        /// object.
        /// </summary>
        static IntPtr java_class_ref = JNIEnv.FindClass ("com/mivadex/starioextension/ICommandBuilder");

        /// <summary>
        /// Global reference to the runtime class of the wrapped object, which can be any class
        /// implementing the interface. Every GetMethodID call in this type resolves against it.
        /// Zero means no reference is held: either the constructor has not run yet or Dispose has
        /// already released it.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Returns the managed peer for a Java handle, typed as the interface. The transfer
        /// argument says whether the runtime takes over the caller's JNI reference
        /// (TransferLocalRef lets it be deleted after wrapping) or only borrows it (DoNotTransfer).
        /// </summary>
        public static global::Com.Mivadex.Starioextension.ICommandBuilder GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (handle, transfer);
        }

        /// <summary>
        /// Runs as the argument of the base constructor call, so a handle of the wrong Java type is
        /// rejected before the base class ever stores it. When the check passes it returns the
        /// handle unchanged, which lets it sit inline in the base call.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            // IsInstanceOf accepts any class that implements the interface, so a handle to a
            // concrete implementing class passes. An unrelated class raises InvalidCastException,
            // and the message names both the object's actual Java class and the expected interface
            // name.
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.mivadex.starioextension.ICommandBuilder"));
            return handle;
        }

        /// <summary>
        /// Releases the class reference before the base class's own cleanup, so the global
        /// reference does not outlive the wrapper.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            // The zero test guards against a second Dispose. After the first call class_ref is
            // zero, so a repeat call skips DeleteGlobalRef instead of freeing the same global
            // reference twice.
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            // Runs after class_ref is cleared, on both the explicit path (disposing true) and the
            // finalizer path (disposing false).
            base.Dispose (disposing);
        }

        /// <summary>
        /// Validate runs first through the base-call argument. By the time the body reads Handle,
        /// the handle has passed the type check and been stored by the base class.
        /// </summary>
        public ICommandBuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // GetObjectClass returns a local reference that is valid only inside the current
            // native frame. Promoting it to a global reference lets class_ref serve later calls
            // made long after this constructor returns.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            // The local reference is freed at once because the global one now holds the class.
            // Without this, each construction would leave one local reference behind in the
            // current frame.
            JNIEnv.DeleteLocalRef (local_ref);
        }

        /// <summary>
        /// Reports class_ref to the base Java.Lang.Object as the Java class of this instance. The
        /// value is zero once Dispose has run.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return this.class_ref; }
        }

        /// <summary>
        /// Names this invoker type as the managed counterpart of ThresholdClass above. The two
        /// overrides are meant to be read as a pair.
        /// </summary>
        protected override Type ThresholdType {
            get { return typeof (ICommandBuilderInvoker); }
        }


        /// <summary>
        /// Static cache for the delegate that wraps n_Append_B. It is null until GetAppend_BHandler
        /// first runs and, being static, is then shared by every instance.
        /// </summary>
        static Delegate cb_append_B;
#pragma warning disable 0169
        /// <summary>
        /// Builds the delegate lazily. The first call wraps n_Append_B with
        /// JNINativeWrapper.CreateDelegate and stores it; later calls return the stored delegate.
        /// The cast to Action&lt;IntPtr, IntPtr, sbyte&gt; has to match n_Append_B's parameter
        /// list, or it will not compile.
        /// </summary>
        static Delegate GetAppend_BHandler ()
        {
            if (cb_append_B == null)
                cb_append_B = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, sbyte>) n_Append_B);
            return cb_append_B;
        }

        /// <summary>
        /// Entry point for a call arriving from Java. jnienv is the JNI environment, native__this
        /// the Java object, and p0 the Java byte. DoNotTransfer means native__this is only borrowed
        /// for this call and stays owned by the Java caller.
        /// </summary>
        static void n_Append_B (IntPtr jnienv, IntPtr native__this, sbyte p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Dispatches through the interface, so the managed type that actually implements it
            // receives the call. That type can be different from this invoker.
            __this.Append (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for append(byte). Zero means it has not been looked up yet. It is an instance
        /// field because it is resolved against this instance's class_ref.
        /// </summary>
        IntPtr id_append_B;
        /// <summary>
        /// Calls Java append with one byte. Java bytes are signed, so p0 is an sbyte from -128 to
        /// 127. An unsigned value such as 200 (0xC8) has to be passed as 200 - 256 = -56 to reach
        /// Java as the same bit pattern.
        /// </summary>
        public unsafe void Append (sbyte p0)
        {
            // The signature (B)V reads as one byte parameter and a void result. The lookup happens
            // only on the first call through this instance; later calls reuse the cached ID.
            if (id_append_B == IntPtr.Zero)
                id_append_B = JNIEnv.GetMethodID (class_ref, "append", "(B)V");
            // One JValue slot per Java parameter. stackalloc puts the array on the stack, so it
            // lives until this method returns, which covers the synchronous call below.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_append_B, __args);
        }

        /// <summary>
        /// Static cache for the delegate that wraps n_Append_arrayB. It is filled on first use by
        /// the handler below.
        /// </summary>
        static Delegate cb_append_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// Same lazy pattern as the single-byte handler, except that the Java array arrives as an
        /// IntPtr reference instead of a primitive value.
        /// </summary>
        static Delegate GetAppend_arrayBHandler ()
        {
            if (cb_append_arrayB == null)
                cb_append_arrayB = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Append_arrayB);
            return cb_append_arrayB;
        }

        /// <summary>
        /// Turns the Java byte array into a managed copy, calls the managed Append with it, then
        /// writes that copy back into the Java array.
        /// </summary>
        static void n_Append_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // GetArray copies the elements into a new managed byte[]. With DoNotTransfer, the Java
            // array reference stays with the caller and is not deleted here.
            byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            __this.Append (p0);
            // Copies the managed bytes back so the Java caller sees any change the managed
            // implementation made to p0. For example, if the implementation sets p0[0] = 7, the
            // Java array's first element also reads 7 afterward. When p0 is null there is nothing
            // to copy, so the step is skipped.
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for append(byte[]). It is resolved lazily against class_ref and is separate
        /// from the single-byte overload's ID.
        /// </summary>
        IntPtr id_append_arrayB;
        /// <summary>
        /// Sends p0 to Java append through a temporary Java array, then copies that array's
        /// contents back into p0.
        /// </summary>
        public unsafe void Append (byte[] p0)
        {
            // ([B)V reads as one byte-array parameter and a void result. This string is the only
            // thing that separates this overload from append(byte).
            if (id_append_arrayB == IntPtr.Zero)
                id_append_arrayB = JNIEnv.GetMethodID (class_ref, "append", "([B)V");
            // NewArray creates a new Java byte array holding a copy of p0. The Java method works
            // on that copy, not on the managed array itself.
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            JNIEnv.CallVoidMethod (Handle, id_append_arrayB, __args);
            // Runs only for a non-null p0. The Java array's elements are written back into p0, so
            // if the Java side stored 0 at index 2, p0[2] is 0 after the call. The temporary local
            // reference is deleted afterward.
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Static cache for the delegate that wraps n_AppendAbsolutePosition_arrayBI, the
        /// array-and-int callback.
        /// </summary>
        static Delegate cb_appendAbsolutePosition_arrayBI;
#pragma warning disable 0169
        /// <summary>
        /// The delegate has four parameters (environment, Java this, array reference, int), which
        /// match n_AppendAbsolutePosition_arrayBI in number and order.
        /// </summary>
        static Delegate GetAppendAbsolutePosition_arrayBIHandler ()
        {
            if (cb_appendAbsolutePosition_arrayBI == null)
                cb_appendAbsolutePosition_arrayBI = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_AppendAbsolutePosition_arrayBI);
            return cb_appendAbsolutePosition_arrayBI;
        }

        /// <summary>
        /// p1 arrives as a plain int and needs no conversion. Only the array is copied in before
        /// the managed call and copied back after it.
        /// </summary>
        static void n_AppendAbsolutePosition_arrayBI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            __this.AppendAbsolutePosition (p0, p1);
            // The copy-back mirrors the outgoing method: edits made to the array on the managed
            // side reach the Java array, unless the array was null.
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendAbsolutePosition(byte[], int). Because the int-only overload below
        /// has a different signature, each overload needs its own cached ID.
        /// </summary>
        IntPtr id_appendAbsolutePosition_arrayBI;
        /// <summary>
        /// Forwards p0 and p1 in that order. The JValue slots must follow the signature: the array
        /// first, then the int.
        /// </summary>
        public unsafe void AppendAbsolutePosition (byte[] p0, int p1)
        {
            // ([BI)V reads as a byte array, then an int, then a void result. Java tells overloads
            // apart only by this string, so it must match the parameter list exactly.
            if (id_appendAbsolutePosition_arrayBI == IntPtr.Zero)
                id_appendAbsolutePosition_arrayBI = JNIEnv.GetMethodID (class_ref, "appendAbsolutePosition", "([BI)V");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            // Two slots: index 0 holds the temporary Java array's reference and index 1 holds p1
            // by value.
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (p1);
            JNIEnv.CallVoidMethod (Handle, id_appendAbsolutePosition_arrayBI, __args);
            // The local reference is deleted only after the copy-back, because CopyArray still
            // reads from it.
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Static cache for the delegate that wraps n_AppendAbsolutePosition_I.
        /// </summary>
        static Delegate cb_appendAbsolutePosition_I;
#pragma warning disable 0169
        /// <summary>
        /// The three-parameter delegate type (environment, Java this, int) matches the int-only
        /// callback.
        /// </summary>
        static Delegate GetAppendAbsolutePosition_IHandler ()
        {
            if (cb_appendAbsolutePosition_I == null)
                cb_appendAbsolutePosition_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_AppendAbsolutePosition_I);
            return cb_appendAbsolutePosition_I;
        }

        /// <summary>
        /// Callback for the int-only overload. No array is involved, so nothing is copied back
        /// after the call.
        /// </summary>
        static void n_AppendAbsolutePosition_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AppendAbsolutePosition (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendAbsolutePosition(int), kept apart from the array overload's ID
        /// because it resolves a different Java method.
        /// </summary>
        IntPtr id_appendAbsolutePosition_I;
        /// <summary>
        /// Passes p0 straight through as a Java int. C# int and Java int are both signed 32-bit, so
        /// any value, including negatives such as -1, arrives unchanged.
        /// </summary>
        public unsafe void AppendAbsolutePosition (int p0)
        {
            // (I)V reads as one int and a void result.
            if (id_appendAbsolutePosition_I == IntPtr.Zero)
                id_appendAbsolutePosition_I = JNIEnv.GetMethodID (class_ref, "appendAbsolutePosition", "(I)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_appendAbsolutePosition_I, __args);
        }

        /// <summary>
        /// Static cache for the callback that takes a byte array and an alignment position object.
        /// </summary>
        static Delegate cb_appendAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
#pragma warning disable 0169
        /// <summary>
        /// Both arguments cross as IntPtr references, so after the environment and this pointers
        /// the delegate type has two more IntPtr parameters.
        /// </summary>
        static Delegate GetAppendAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_Handler ()
        {
            if (cb_appendAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ == null)
                cb_appendAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_AppendAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_);
            return cb_appendAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
        }

        /// <summary>
        /// The array is copied; the alignment value gets a managed wrapper. After the call only the
        /// array is written back, because the wrapper and the Java object share one identity.
        /// </summary>
        static void n_AppendAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            // The alignment value is a Java object, not a C# enum, so GetObject wraps its
            // reference. DoNotTransfer leaves that reference with the Java caller.
            global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition p1 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition> (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.AppendAlignment (p0, p1);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
        }
#pragma warning restore 0169

        IntPtr id_appendAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
        /// <summary>
        /// Forwards the bytes and an alignment position object to Java appendAlignment.
        /// </summary>
        public unsafe void AppendAlignment (byte[] p0, global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition p1)
        {
            // Decoded, the signature is a byte array, then an object of the interface's nested
            // AlignmentPosition class, then a void result. The $ marks a nested Java class.
            if (id_appendAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ == IntPtr.Zero)
                id_appendAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ = JNIEnv.GetMethodID (class_ref, "appendAlignment", "([BLcom/mivadex/starioextension/ICommandBuilder$AlignmentPosition;)V");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (native_p0);
            // A JValue built from a Java.Lang.Object carries that object's handle, so the Java
            // method receives the same object that p1 wraps, not a copy.
            __args [1] = new JValue (p1);
            JNIEnv.CallVoidMethod (Handle, id_appendAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Static cache for the one-argument appendAlignment callback.
        /// </summary>
        static Delegate cb_appendAlignment_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
#pragma warning disable 0169
        /// <summary>
        /// Uses the same three-parameter delegate shape as the int-only callbacks, except that the
        /// third parameter is an object reference.
        /// </summary>
        static Delegate GetAppendAlignment_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_Handler ()
        {
            if (cb_appendAlignment_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ == null)
                cb_appendAlignment_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AppendAlignment_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_);
            return cb_appendAlignment_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
        }

        /// <summary>
        /// Wraps the single alignment object and forwards it. With no array argument, there is
        /// nothing to copy back.
        /// </summary>
        static void n_AppendAlignment_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition p0 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AppendAlignment (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendAlignment with only the alignment object. It is separate from the
        /// array-taking overload's ID.
        /// </summary>
        IntPtr id_appendAlignment_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
        /// <summary>
        /// Overload without byte data: only the alignment object is passed to Java.
        /// </summary>
        public unsafe void AppendAlignment (global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition p0)
        {
            // Signature: one nested AlignmentPosition object and a void result.
            if (id_appendAlignment_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ == IntPtr.Zero)
                id_appendAlignment_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ = JNIEnv.GetMethodID (class_ref, "appendAlignment", "(Lcom/mivadex/starioextension/ICommandBuilder$AlignmentPosition;)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_appendAlignment_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_, __args);
        }

        /// <summary>
        /// Static cache for the five-argument barcode callback.
        /// </summary>
        static Delegate cb_appendBarcode_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZ;
#pragma warning disable 0169
        /// <summary>
        /// After the first two, the delegate's parameters follow the Java list: the array,
        /// symbology and width as IntPtr references, then an int and a bool.
        /// </summary>
        static Delegate GetAppendBarcode_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZHandler ()
        {
            if (cb_appendBarcode_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZ == null)
                cb_appendBarcode_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, int, bool>) n_AppendBarcode_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZ);
            return cb_appendBarcode_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZ;
        }

        /// <summary>
        /// The array is copied and the two object parameters are wrapped one by one. p3 and p4 pass
        /// through as they arrived.
        /// </summary>
        static void n_AppendBarcode_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, int p3, bool p4)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            // Symbology and width are Java objects, like the alignment value, so GetObject wraps
            // them instead of converting them to managed enums.
            global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology p1 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology> (native_p1, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth p2 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth> (native_p2, JniHandleOwnership.DoNotTransfer);
            // Calls the managed implementation with the converted values. Once it returns, only p0
            // needs to be reflected back to Java.
            __this.AppendBarcode (p0, p1, p2, p3, p4);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
        }
#pragma warning restore 0169

        IntPtr id_appendBarcode_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZ;
        /// <summary>
        /// Forwards bytes, symbology, width, an int and a bool to Java appendBarcode, in that
        /// order.
        /// </summary>
        public unsafe void AppendBarcode (byte[] p0, global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology p1, global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth p2, int p3, bool p4)
        {
            // Decoded, the signature is [B (byte array), two nested-class objects
            // (BarcodeSymbology, BarcodeWidth), I (int), Z (boolean) and V (void result).
            if (id_appendBarcode_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZ == IntPtr.Zero)
                id_appendBarcode_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZ = JNIEnv.GetMethodID (class_ref, "appendBarcode", "([BLcom/mivadex/starioextension/ICommandBuilder$BarcodeSymbology;Lcom/mivadex/starioextension/ICommandBuilder$BarcodeWidth;IZ)V");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            // Five slots for five Java parameters. CallVoidMethod reads as many slots as the
            // signature lists, so the slot count and order have to follow it.
            JValue* __args = stackalloc JValue [5];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            __args [3] = new JValue (p3);
            // The bool p4 goes into the slot the signature marks Z, the Java boolean.
            __args [4] = new JValue (p4);
            JNIEnv.CallVoidMethod (Handle, id_appendBarcode_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZ, __args);
            // Copy-back and release work as in Append(byte[]). Only the array needs this; the
            // object arguments were passed by reference.
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Static cache for the six-argument barcode-with-position callback.
        /// </summary>
        static Delegate cb_appendBarcodeWithAbsolutePosition_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZI;
#pragma warning disable 0169
        /// <summary>
        /// Same as the barcode handler plus a trailing int, which gives the Action eight type
        /// arguments: two pointers, three references, int, bool, int.
        /// </summary>
        static Delegate GetAppendBarcodeWithAbsolutePosition_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZIHandler ()
        {
            if (cb_appendBarcodeWithAbsolutePosition_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZI == null)
                cb_appendBarcodeWithAbsolutePosition_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZI = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, int, bool, int>) n_AppendBarcodeWithAbsolutePosition_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZI);
            return cb_appendBarcodeWithAbsolutePosition_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZI;
        }

        /// <summary>
        /// Same conversions as the barcode callback, with p5 as an extra trailing int. Only p0 is
        /// copied back.
        /// </summary>
        static void n_AppendBarcodeWithAbsolutePosition_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, int p3, bool p4, int p5)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology p1 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology> (native_p1, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth p2 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth> (native_p2, JniHandleOwnership.DoNotTransfer);
            // Passes all six values to the managed implementation in the order Java supplied them.
            __this.AppendBarcodeWithAbsolutePosition (p0, p1, p2, p3, p4, p5);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
        }
#pragma warning restore 0169

        IntPtr id_appendBarcodeWithAbsolutePosition_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZI;
        /// <summary>
        /// Like AppendBarcode, with one more int, p5, appended as the sixth Java argument.
        /// </summary>
        public unsafe void AppendBarcodeWithAbsolutePosition (byte[] p0, global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology p1, global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth p2, int p3, bool p4, int p5)
        {
            if (id_appendBarcodeWithAbsolutePosition_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZI == IntPtr.Zero)
                id_appendBarcodeWithAbsolutePosition_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZI = JNIEnv.GetMethodID (class_ref, "appendBarcodeWithAbsolutePosition", "([BLcom/mivadex/starioextension/ICommandBuilder$BarcodeSymbology;Lcom/mivadex/starioextension/ICommandBuilder$BarcodeWidth;IZI)V");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            // Six slots; p5 fills index 5, the last position in the Java list.
            JValue* __args = stackalloc JValue [6];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            __args [3] = new JValue (p3);
            __args [4] = new JValue (p4);
            __args [5] = new JValue (p5);
            JNIEnv.CallVoidMethod (Handle, id_appendBarcodeWithAbsolutePosition_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZI, __args);
            // Copies any Java-side changes back into p0 and frees the temporary array, but only
            // when p0 was supplied.
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Static cache for the barcode-with-alignment callback.
        /// </summary>
        static Delegate cb_appendBarcodeWithAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
#pragma warning disable 0169
        /// <summary>
        /// The trailing alignment object arrives as an IntPtr, so the last delegate type argument
        /// is IntPtr and not int as in the position variant.
        /// </summary>
        static Delegate GetAppendBarcodeWithAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_Handler ()
        {
            if (cb_appendBarcodeWithAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ == null)
                cb_appendBarcodeWithAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, int, bool, IntPtr>) n_AppendBarcodeWithAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_);
            return cb_appendBarcodeWithAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
        }

        /// <summary>
        /// Four conversions happen before the call: the array copy plus three wrapped objects
        /// (symbology, width and alignment).
        /// </summary>
        static void n_AppendBarcodeWithAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, int p3, bool p4, IntPtr native_p5)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology p1 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology> (native_p1, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth p2 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth> (native_p2, JniHandleOwnership.DoNotTransfer);
            // The alignment object at position 5 is wrapped like the other object parameters, with
            // DoNotTransfer.
            global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition p5 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition> (native_p5, JniHandleOwnership.DoNotTransfer);
            __this.AppendBarcodeWithAlignment (p0, p1, p2, p3, p4, p5);
            // After the managed call, only the byte array is synchronized back to Java.
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
        }
#pragma warning restore 0169

        IntPtr id_appendBarcodeWithAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
        /// <summary>
        /// Barcode call whose sixth argument is an alignment object instead of an int.
        /// </summary>
        public unsafe void AppendBarcodeWithAlignment (byte[] p0, global::Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology p1, global::Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth p2, int p3, bool p4, global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition p5)
        {
            // The signature ends IZL…$AlignmentPosition;)V: an int, a boolean, then the alignment
            // object, with a void result.
            if (id_appendBarcodeWithAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ == IntPtr.Zero)
                id_appendBarcodeWithAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ = JNIEnv.GetMethodID (class_ref, "appendBarcodeWithAlignment", "([BLcom/mivadex/starioextension/ICommandBuilder$BarcodeSymbology;Lcom/mivadex/starioextension/ICommandBuilder$BarcodeWidth;IZLcom/mivadex/starioextension/ICommandBuilder$AlignmentPosition;)V");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            // Six slots. Index 5 carries the handle of the alignment object p5.
            JValue* __args = stackalloc JValue [6];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            __args [3] = new JValue (p3);
            __args [4] = new JValue (p4);
            __args [5] = new JValue (p5);
            JNIEnv.CallVoidMethod (Handle, id_appendBarcodeWithAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_, __args);
            // Same null-guarded copy-back and local-reference release as the other array-taking
            // methods.
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Static cache for the bitmap-and-flag callback.
        /// </summary>
        static Delegate cb_appendBitmap_Landroid_graphics_Bitmap_Z;
#pragma warning disable 0169
        /// <summary>
        /// The delegate takes the bitmap as an IntPtr reference and the flag as a bool.
        /// </summary>
        static Delegate GetAppendBitmap_Landroid_graphics_Bitmap_ZHandler ()
        {
            if (cb_appendBitmap_Landroid_graphics_Bitmap_Z == null)
                cb_appendBitmap_Landroid_graphics_Bitmap_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_AppendBitmap_Landroid_graphics_Bitmap_Z);
            return cb_appendBitmap_Landroid_graphics_Bitmap_Z;
        }

        /// <summary>
        /// The bitmap arrives as a Java reference and is wrapped as Android.Graphics.Bitmap. No
        /// pixel data is copied, and there is no copy-back step because no array is involved.
        /// </summary>
        static void n_AppendBitmap_Landroid_graphics_Bitmap_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AppendBitmap (p0, p1);
        }
#pragma warning restore 0169

        IntPtr id_appendBitmap_Landroid_graphics_Bitmap_Z;
        /// <summary>
        /// Passes the bitmap object and p1 to Java appendBitmap. The bitmap goes by reference, so
        /// Java sees the same Bitmap instance the caller holds.
        /// </summary>
        public unsafe void AppendBitmap (global::Android.Graphics.Bitmap p0, bool p1)
        {
            // (Landroid/graphics/Bitmap;Z)V reads as an Android Bitmap, a boolean, and a void
            // result.
            if (id_appendBitmap_Landroid_graphics_Bitmap_Z == IntPtr.Zero)
                id_appendBitmap_Landroid_graphics_Bitmap_Z = JNIEnv.GetMethodID (class_ref, "appendBitmap", "(Landroid/graphics/Bitmap;Z)V");
            // Two slots. The bitmap's handle goes in index 0 and p1 in index 1.
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            JNIEnv.CallVoidMethod (Handle, id_appendBitmap_Landroid_graphics_Bitmap_Z, __args);
        }

        /// <summary>
        /// Static cache for the bitmap overload that adds a rotation object.
        /// </summary>
        static Delegate cb_appendBitmap_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_;
#pragma warning disable 0169
        /// <summary>
        /// The delegate has a trailing IntPtr for the rotation reference after the bool flag.
        /// </summary>
        static Delegate GetAppendBitmap_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Handler ()
        {
            if (cb_appendBitmap_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_ == null)
                cb_appendBitmap_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_AppendBitmap_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_);
            return cb_appendBitmap_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_;
        }

        /// <summary>
        /// Wraps both the bitmap and the BitmapConverterRotation object before forwarding; the bool
        /// p1 passes as-is.
        /// </summary>
        static void n_AppendBitmap_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, IntPtr native_p2)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation p2 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation> (native_p2, JniHandleOwnership.DoNotTransfer);
            __this.AppendBitmap (p0, p1, p2);
        }
#pragma warning restore 0169

        IntPtr id_appendBitmap_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_;
        /// <summary>
        /// Three-argument appendBitmap: bitmap, flag and rotation object.
        /// </summary>
        public unsafe void AppendBitmap (global::Android.Graphics.Bitmap p0, bool p1, global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation p2)
        {
            // This signature differs from the two-argument one only by the trailing rotation type.
            // Java picks the overload from that difference.
            if (id_appendBitmap_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_ == IntPtr.Zero)
                id_appendBitmap_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_ = JNIEnv.GetMethodID (class_ref, "appendBitmap", "(Landroid/graphics/Bitmap;ZLcom/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation;)V");
            // Three slots, filled in the same order as the signature.
            JValue* __args = stackalloc JValue [3];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            JNIEnv.CallVoidMethod (Handle, id_appendBitmap_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_, __args);
        }

        /// <summary>
        /// Static cache for appendBitmap with a bitmap, a boolean, an int and another boolean.
        /// </summary>
        static Delegate cb_appendBitmap_Landroid_graphics_Bitmap_ZIZ;
#pragma warning disable 0169
        /// <summary>
        /// The delegate type lists bool, int, bool after the bitmap reference, matching the ZIZ
        /// part of the Java signature.
        /// </summary>
        static Delegate GetAppendBitmap_Landroid_graphics_Bitmap_ZIZHandler ()
        {
            if (cb_appendBitmap_Landroid_graphics_Bitmap_ZIZ == null)
                cb_appendBitmap_Landroid_graphics_Bitmap_ZIZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool, int, bool>) n_AppendBitmap_Landroid_graphics_Bitmap_ZIZ);
            return cb_appendBitmap_Landroid_graphics_Bitmap_ZIZ;
        }

        /// <summary>
        /// Primitive p1, p2 and p3 pass through untouched; only the bitmap needs wrapping.
        /// </summary>
        static void n_AppendBitmap_Landroid_graphics_Bitmap_ZIZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, int p2, bool p3)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AppendBitmap (p0, p1, p2, p3);
        }
#pragma warning restore 0169

        IntPtr id_appendBitmap_Landroid_graphics_Bitmap_ZIZ;
        /// <summary>
        /// Four-argument appendBitmap. The two booleans sit at positions 1 and 3, with the int
        /// between them, so swapping p1 and p3 would still compile but would send them in the wrong
        /// order.
        /// </summary>
        public unsafe void AppendBitmap (global::Android.Graphics.Bitmap p0, bool p1, int p2, bool p3)
        {
            // (Landroid/graphics/Bitmap;ZIZ)V reads as a bitmap, a boolean, an int, a boolean, and
            // a void result.
            if (id_appendBitmap_Landroid_graphics_Bitmap_ZIZ == IntPtr.Zero)
                id_appendBitmap_Landroid_graphics_Bitmap_ZIZ = JNIEnv.GetMethodID (class_ref, "appendBitmap", "(Landroid/graphics/Bitmap;ZIZ)V");
            // Four slots. Index 2 carries the int p2, between the two booleans.
            JValue* __args = stackalloc JValue [4];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            __args [3] = new JValue (p3);
            JNIEnv.CallVoidMethod (Handle, id_appendBitmap_Landroid_graphics_Bitmap_ZIZ, __args);
        }

        /// <summary>
        /// Static cache for the five-argument appendBitmap callback.
        /// </summary>
        static Delegate cb_appendBitmap_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_;
#pragma warning disable 0169
        /// <summary>
        /// The delegate ends with an IntPtr for the rotation reference, after the bool, int, bool
        /// run.
        /// </summary>
        static Delegate GetAppendBitmap_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Handler ()
        {
            if (cb_appendBitmap_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_ == null)
                cb_appendBitmap_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool, int, bool, IntPtr>) n_AppendBitmap_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_);
            return cb_appendBitmap_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_;
        }

        /// <summary>
        /// Five parameters arrive from Java. The bitmap and the rotation (p4) are wrapped; the rest
        /// pass as primitives.
        /// </summary>
        static void n_AppendBitmap_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, int p2, bool p3, IntPtr native_p4)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation p4 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation> (native_p4, JniHandleOwnership.DoNotTransfer);
            __this.AppendBitmap (p0, p1, p2, p3, p4);
        }
#pragma warning restore 0169

        IntPtr id_appendBitmap_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_;
        /// <summary>
        /// Five-argument appendBitmap that combines the int and boolean pair with a rotation
        /// object.
        /// </summary>
        public unsafe void AppendBitmap (global::Android.Graphics.Bitmap p0, bool p1, int p2, bool p3, global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation p4)
        {
            // The signature is the ZIZ form followed by a nested BitmapConverterRotation object.
            if (id_appendBitmap_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_ == IntPtr.Zero)
                id_appendBitmap_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_ = JNIEnv.GetMethodID (class_ref, "appendBitmap", "(Landroid/graphics/Bitmap;ZIZLcom/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation;)V");
            // Five slots, with the rotation object's handle last.
            JValue* __args = stackalloc JValue [5];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            __args [3] = new JValue (p3);
            __args [4] = new JValue (p4);
            JNIEnv.CallVoidMethod (Handle, id_appendBitmap_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_, __args);
        }

        /// <summary>
        /// Static cache for the bitmap-with-position callback that takes a rotation and an int.
        /// </summary>
        static Delegate cb_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_I;
#pragma warning disable 0169
        /// <summary>
        /// The delegate order is bitmap reference, bool, rotation reference, int, matching the Java
        /// signature.
        /// </summary>
        static Delegate GetAppendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_IHandler ()
        {
            if (cb_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_I == null)
                cb_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool, IntPtr, int>) n_AppendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_I);
            return cb_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_I;
        }

        /// <summary>
        /// The order here is bitmap, flag, rotation, int, unlike the ZIZ overloads where an int
        /// precedes a second boolean. Both object parameters are wrapped.
        /// </summary>
        static void n_AppendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, IntPtr native_p2, int p3)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation p2 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation> (native_p2, JniHandleOwnership.DoNotTransfer);
            __this.AppendBitmapWithAbsolutePosition (p0, p1, p2, p3);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendBitmapWithAbsolutePosition(Bitmap, boolean, BitmapConverterRotation,
        /// int). It is resolved once per instance.
        /// </summary>
        IntPtr id_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_I;
        /// <summary>
        /// Forwards the bitmap, flag, rotation and a trailing int to Java
        /// appendBitmapWithAbsolutePosition.
        /// </summary>
        public unsafe void AppendBitmapWithAbsolutePosition (global::Android.Graphics.Bitmap p0, bool p1, global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation p2, int p3)
        {
            // Signature: bitmap, Z, nested rotation object, I, then a void result.
            if (id_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_I == IntPtr.Zero)
                id_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_I = JNIEnv.GetMethodID (class_ref, "appendBitmapWithAbsolutePosition", "(Landroid/graphics/Bitmap;ZLcom/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation;I)V");
            // Four slots. p3, the int, is placed last.
            JValue* __args = stackalloc JValue [4];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            __args [3] = new JValue (p3);
            JNIEnv.CallVoidMethod (Handle, id_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_I, __args);
        }

        /// <summary>
        /// Static cache for the shortest bitmap-with-position callback.
        /// </summary>
        static Delegate cb_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZI;
#pragma warning disable 0169
        /// <summary>
        /// The delegate has five parameters: environment, Java this, bitmap reference, bool and
        /// int.
        /// </summary>
        static Delegate GetAppendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIHandler ()
        {
            if (cb_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZI == null)
                cb_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZI = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool, int>) n_AppendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZI);
            return cb_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZI;
        }

        /// <summary>
        /// Only the bitmap needs wrapping; p1 and p2 are primitives.
        /// </summary>
        static void n_AppendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, int p2)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AppendBitmapWithAbsolutePosition (p0, p1, p2);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendBitmapWithAbsolutePosition(Bitmap, boolean, int).
        /// </summary>
        IntPtr id_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZI;
        /// <summary>
        /// The shortest position overload: bitmap, flag and the int p2.
        /// </summary>
        public unsafe void AppendBitmapWithAbsolutePosition (global::Android.Graphics.Bitmap p0, bool p1, int p2)
        {
            // (Landroid/graphics/Bitmap;ZI)V reads as a bitmap, a boolean, an int, and a void
            // result.
            if (id_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZI == IntPtr.Zero)
                id_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZI = JNIEnv.GetMethodID (class_ref, "appendBitmapWithAbsolutePosition", "(Landroid/graphics/Bitmap;ZI)V");
            // Three slots, one per Java parameter.
            JValue* __args = stackalloc JValue [3];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            JNIEnv.CallVoidMethod (Handle, id_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZI, __args);
        }

        /// <summary>
        /// Static cache for the six-argument bitmap-with-position callback.
        /// </summary>
        static Delegate cb_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_I;
#pragma warning disable 0169
        /// <summary>
        /// The delegate lists bool, int, bool, then a rotation reference, then an int. That makes
        /// eight type arguments in the Action.
        /// </summary>
        static Delegate GetAppendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_IHandler ()
        {
            if (cb_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_I == null)
                cb_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool, int, bool, IntPtr, int>) n_AppendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_I);
            return cb_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_I;
        }

        /// <summary>
        /// The bitmap and the rotation (p4) are wrapped; p1, p2, p3 and p5 are passed unchanged.
        /// </summary>
        static void n_AppendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, int p2, bool p3, IntPtr native_p4, int p5)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation p4 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation> (native_p4, JniHandleOwnership.DoNotTransfer);
            __this.AppendBitmapWithAbsolutePosition (p0, p1, p2, p3, p4, p5);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for the longest appendBitmapWithAbsolutePosition overload.
        /// </summary>
        IntPtr id_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_I;
        /// <summary>
        /// Bitmap, boolean, int, boolean and rotation, followed by the int p5.
        /// </summary>
        public unsafe void AppendBitmapWithAbsolutePosition (global::Android.Graphics.Bitmap p0, bool p1, int p2, bool p3, global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation p4, int p5)
        {
            // The signature ends ZIZ, then the nested rotation object, then I, then )V.
            if (id_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_I == IntPtr.Zero)
                id_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_I = JNIEnv.GetMethodID (class_ref, "appendBitmapWithAbsolutePosition", "(Landroid/graphics/Bitmap;ZIZLcom/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation;I)V");
            // Six slots; p5, the trailing int, goes in index 5.
            JValue* __args = stackalloc JValue [6];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            __args [3] = new JValue (p3);
            __args [4] = new JValue (p4);
            __args [5] = new JValue (p5);
            JNIEnv.CallVoidMethod (Handle, id_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_I, __args);
        }

        /// <summary>
        /// Static cache for the bitmap-with-position callback that takes two ints and two booleans.
        /// </summary>
        static Delegate cb_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIZI;
#pragma warning disable 0169
        /// <summary>
        /// The delegate mirrors ZIZI: bool, int, bool, int after the bitmap reference.
        /// </summary>
        static Delegate GetAppendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIZIHandler ()
        {
            if (cb_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIZI == null)
                cb_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIZI = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool, int, bool, int>) n_AppendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIZI);
            return cb_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIZI;
        }

        /// <summary>
        /// The bitmap is wrapped; the four primitives are forwarded as they arrived.
        /// </summary>
        static void n_AppendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIZI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, int p2, bool p3, int p4)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AppendBitmapWithAbsolutePosition (p0, p1, p2, p3, p4);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendBitmapWithAbsolutePosition(Bitmap, boolean, int, boolean, int).
        /// </summary>
        IntPtr id_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIZI;
        /// <summary>
        /// Five arguments with no rotation object. The int p4 comes last.
        /// </summary>
        public unsafe void AppendBitmapWithAbsolutePosition (global::Android.Graphics.Bitmap p0, bool p1, int p2, bool p3, int p4)
        {
            // ZIZI in the signature reads as a boolean, an int, a boolean and an int, after the
            // Bitmap.
            if (id_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIZI == IntPtr.Zero)
                id_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIZI = JNIEnv.GetMethodID (class_ref, "appendBitmapWithAbsolutePosition", "(Landroid/graphics/Bitmap;ZIZI)V");
            // Five slots, alternating boolean and int values after the bitmap.
            JValue* __args = stackalloc JValue [5];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            __args [3] = new JValue (p3);
            __args [4] = new JValue (p4);
            JNIEnv.CallVoidMethod (Handle, id_appendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIZI, __args);
        }

        /// <summary>
        /// Static cache for the bitmap-with-alignment callback.
        /// </summary>
        static Delegate cb_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
#pragma warning disable 0169
        /// <summary>
        /// The delegate carries a bitmap reference, a bool and an alignment reference.
        /// </summary>
        static Delegate GetAppendBitmapWithAlignment_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_Handler ()
        {
            if (cb_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ == null)
                cb_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_AppendBitmapWithAlignment_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_);
            return cb_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
        }

        /// <summary>
        /// Wraps the bitmap and the alignment object (p2) before forwarding; the flag passes as-is.
        /// </summary>
        static void n_AppendBitmapWithAlignment_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, IntPtr native_p2)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition p2 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition> (native_p2, JniHandleOwnership.DoNotTransfer);
            __this.AppendBitmapWithAlignment (p0, p1, p2);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendBitmapWithAlignment(Bitmap, boolean, AlignmentPosition).
        /// </summary>
        IntPtr id_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
        /// <summary>
        /// Sends a bitmap, a flag and an alignment object to Java appendBitmapWithAlignment.
        /// </summary>
        public unsafe void AppendBitmapWithAlignment (global::Android.Graphics.Bitmap p0, bool p1, global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition p2)
        {
            // Signature: bitmap, Z, nested AlignmentPosition object, and a void result.
            if (id_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ == IntPtr.Zero)
                id_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ = JNIEnv.GetMethodID (class_ref, "appendBitmapWithAlignment", "(Landroid/graphics/Bitmap;ZLcom/mivadex/starioextension/ICommandBuilder$AlignmentPosition;)V");
            // Three slots; the alignment handle goes last.
            JValue* __args = stackalloc JValue [3];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            JNIEnv.CallVoidMethod (Handle, id_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_, __args);
        }

        /// <summary>
        /// Static cache for the bitmap-with-alignment callback that also takes a rotation.
        /// </summary>
        static Delegate cb_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
#pragma warning disable 0169
        /// <summary>
        /// The delegate ends with two IntPtr references, rotation then alignment.
        /// </summary>
        static Delegate GetAppendBitmapWithAlignment_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_Handler ()
        {
            if (cb_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ == null)
                cb_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool, IntPtr, IntPtr>) n_AppendBitmapWithAlignment_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_);
            return cb_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
        }

        /// <summary>
        /// Besides the bitmap, two objects are wrapped: rotation as p2 and alignment as p3. Their
        /// order must match the Java signature.
        /// </summary>
        static void n_AppendBitmapWithAlignment_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, IntPtr native_p2, IntPtr native_p3)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation p2 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation> (native_p2, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition p3 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition> (native_p3, JniHandleOwnership.DoNotTransfer);
            __this.AppendBitmapWithAlignment (p0, p1, p2, p3);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendBitmapWithAlignment with both rotation and alignment.
        /// </summary>
        IntPtr id_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
        /// <summary>
        /// Forwards the bitmap, flag, rotation and alignment, in that order.
        /// </summary>
        public unsafe void AppendBitmapWithAlignment (global::Android.Graphics.Bitmap p0, bool p1, global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation p2, global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition p3)
        {
            // Signature: bitmap, Z, nested BitmapConverterRotation, nested AlignmentPosition, and
            // a void result.
            if (id_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ == IntPtr.Zero)
                id_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ = JNIEnv.GetMethodID (class_ref, "appendBitmapWithAlignment", "(Landroid/graphics/Bitmap;ZLcom/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation;Lcom/mivadex/starioextension/ICommandBuilder$AlignmentPosition;)V");
            // Four slots; the two object handles fill indexes 2 and 3.
            JValue* __args = stackalloc JValue [4];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            __args [3] = new JValue (p3);
            JNIEnv.CallVoidMethod (Handle, id_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_, __args);
        }

        /// <summary>
        /// Static cache for the bitmap-with-alignment callback using the ZIZ primitives.
        /// </summary>
        static Delegate cb_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
#pragma warning disable 0169
        /// <summary>
        /// The delegate lists bool, int, bool, then the alignment reference.
        /// </summary>
        static Delegate GetAppendBitmapWithAlignment_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_Handler ()
        {
            if (cb_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ == null)
                cb_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool, int, bool, IntPtr>) n_AppendBitmapWithAlignment_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_);
            return cb_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
        }

        /// <summary>
        /// Only the bitmap and the alignment object (p4) are wrapped.
        /// </summary>
        static void n_AppendBitmapWithAlignment_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, int p2, bool p3, IntPtr native_p4)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition p4 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition> (native_p4, JniHandleOwnership.DoNotTransfer);
            __this.AppendBitmapWithAlignment (p0, p1, p2, p3, p4);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendBitmapWithAlignment(Bitmap, boolean, int, boolean,
        /// AlignmentPosition).
        /// </summary>
        IntPtr id_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
        /// <summary>
        /// Five-argument alignment overload without a rotation object.
        /// </summary>
        public unsafe void AppendBitmapWithAlignment (global::Android.Graphics.Bitmap p0, bool p1, int p2, bool p3, global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition p4)
        {
            // Signature: bitmap, ZIZ, nested AlignmentPosition object, and a void result.
            if (id_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ == IntPtr.Zero)
                id_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ = JNIEnv.GetMethodID (class_ref, "appendBitmapWithAlignment", "(Landroid/graphics/Bitmap;ZIZLcom/mivadex/starioextension/ICommandBuilder$AlignmentPosition;)V");
            // Five slots, with the alignment handle at index 4.
            JValue* __args = stackalloc JValue [5];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            __args [3] = new JValue (p3);
            __args [4] = new JValue (p4);
            JNIEnv.CallVoidMethod (Handle, id_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_, __args);
        }

        /// <summary>
        /// Static cache for the longest bitmap-with-alignment callback.
        /// </summary>
        static Delegate cb_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
#pragma warning disable 0169
        /// <summary>
        /// The delegate ends with two IntPtr references after the bool, int, bool run, giving eight
        /// Action type arguments.
        /// </summary>
        static Delegate GetAppendBitmapWithAlignment_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_Handler ()
        {
            if (cb_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ == null)
                cb_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool, int, bool, IntPtr, IntPtr>) n_AppendBitmapWithAlignment_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_);
            return cb_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
        }

        /// <summary>
        /// This callback has the most object conversions among the bitmap callbacks: the bitmap,
        /// the rotation (p4) and the alignment (p5) are each wrapped with DoNotTransfer.
        /// </summary>
        static void n_AppendBitmapWithAlignment_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, int p2, bool p3, IntPtr native_p4, IntPtr native_p5)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation p4 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation> (native_p4, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition p5 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition> (native_p5, JniHandleOwnership.DoNotTransfer);
            __this.AppendBitmapWithAlignment (p0, p1, p2, p3, p4, p5);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for the six-argument appendBitmapWithAlignment overload.
        /// </summary>
        IntPtr id_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
        /// <summary>
        /// Bitmap, boolean, int, boolean, rotation and alignment, passed in that order.
        /// </summary>
        public unsafe void AppendBitmapWithAlignment (global::Android.Graphics.Bitmap p0, bool p1, int p2, bool p3, global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation p4, global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition p5)
        {
            // Signature: bitmap, ZIZ, rotation object, alignment object, and a void result.
            if (id_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ == IntPtr.Zero)
                id_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ = JNIEnv.GetMethodID (class_ref, "appendBitmapWithAlignment", "(Landroid/graphics/Bitmap;ZIZLcom/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation;Lcom/mivadex/starioextension/ICommandBuilder$AlignmentPosition;)V");
            // Six slots; the last two hold the rotation and alignment handles.
            JValue* __args = stackalloc JValue [6];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            __args [3] = new JValue (p3);
            __args [4] = new JValue (p4);
            __args [5] = new JValue (p5);
            JNIEnv.CallVoidMethod (Handle, id_appendBitmapWithAlignment_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_, __args);
        }

        /// <summary>
        /// Static cache for the appendBlackMark callback.
        /// </summary>
        static Delegate cb_appendBlackMark_Lcom_mivadex_starioextension_ICommandBuilder_BlackMarkType_;
#pragma warning disable 0169
        /// <summary>
        /// The delegate has one object parameter after the environment and this pointers.
        /// </summary>
        static Delegate GetAppendBlackMark_Lcom_mivadex_starioextension_ICommandBuilder_BlackMarkType_Handler ()
        {
            if (cb_appendBlackMark_Lcom_mivadex_starioextension_ICommandBuilder_BlackMarkType_ == null)
                cb_appendBlackMark_Lcom_mivadex_starioextension_ICommandBuilder_BlackMarkType_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AppendBlackMark_Lcom_mivadex_starioextension_ICommandBuilder_BlackMarkType_);
            return cb_appendBlackMark_Lcom_mivadex_starioextension_ICommandBuilder_BlackMarkType_;
        }

        /// <summary>
        /// Wraps the BlackMarkType object and forwards it. Nothing needs copying back.
        /// </summary>
        static void n_AppendBlackMark_Lcom_mivadex_starioextension_ICommandBuilder_BlackMarkType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderBlackMarkType p0 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBlackMarkType> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AppendBlackMark (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendBlackMark, looked up on first use.
        /// </summary>
        IntPtr id_appendBlackMark_Lcom_mivadex_starioextension_ICommandBuilder_BlackMarkType_;
        /// <summary>
        /// Passes a single BlackMarkType object to Java appendBlackMark by reference.
        /// </summary>
        public unsafe void AppendBlackMark (global::Com.Mivadex.Starioextension.CommandBuilderBlackMarkType p0)
        {
            // Signature: one nested BlackMarkType object and a void result.
            if (id_appendBlackMark_Lcom_mivadex_starioextension_ICommandBuilder_BlackMarkType_ == IntPtr.Zero)
                id_appendBlackMark_Lcom_mivadex_starioextension_ICommandBuilder_BlackMarkType_ = JNIEnv.GetMethodID (class_ref, "appendBlackMark", "(Lcom/mivadex/starioextension/ICommandBuilder$BlackMarkType;)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_appendBlackMark_Lcom_mivadex_starioextension_ICommandBuilder_BlackMarkType_, __args);
        }

        /// <summary>
        /// Static cache for the appendCharacterSpace callback.
        /// </summary>
        static Delegate cb_appendCharacterSpace_I;
#pragma warning disable 0169
        /// <summary>
        /// The delegate type Action&lt;IntPtr, IntPtr, int&gt; matches the single int argument.
        /// </summary>
        static Delegate GetAppendCharacterSpace_IHandler ()
        {
            if (cb_appendCharacterSpace_I == null)
                cb_appendCharacterSpace_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_AppendCharacterSpace_I);
            return cb_appendCharacterSpace_I;
        }

        /// <summary>
        /// Forwards the int p0 unchanged to the managed implementation.
        /// </summary>
        static void n_AppendCharacterSpace_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AppendCharacterSpace (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendCharacterSpace(int).
        /// </summary>
        IntPtr id_appendCharacterSpace_I;
        /// <summary>
        /// Sends p0 to Java appendCharacterSpace as a 32-bit int. Its range is not checked here;
        /// any int, from int.MinValue to int.MaxValue, goes through as given.
        /// </summary>
        public unsafe void AppendCharacterSpace (int p0)
        {
            // (I)V reads as one int and a void result.
            if (id_appendCharacterSpace_I == IntPtr.Zero)
                id_appendCharacterSpace_I = JNIEnv.GetMethodID (class_ref, "appendCharacterSpace", "(I)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_appendCharacterSpace_I, __args);
        }

        /// <summary>
        /// Static cache for the appendCodePage callback.
        /// </summary>
        static Delegate cb_appendCodePage_Lcom_mivadex_starioextension_ICommandBuilder_CodePageType_;
#pragma warning disable 0169
        /// <summary>
        /// The delegate takes the code page object as an IntPtr reference.
        /// </summary>
        static Delegate GetAppendCodePage_Lcom_mivadex_starioextension_ICommandBuilder_CodePageType_Handler ()
        {
            if (cb_appendCodePage_Lcom_mivadex_starioextension_ICommandBuilder_CodePageType_ == null)
                cb_appendCodePage_Lcom_mivadex_starioextension_ICommandBuilder_CodePageType_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AppendCodePage_Lcom_mivadex_starioextension_ICommandBuilder_CodePageType_);
            return cb_appendCodePage_Lcom_mivadex_starioextension_ICommandBuilder_CodePageType_;
        }

        /// <summary>
        /// Wraps the CodePageType object before dispatching; the managed side receives a wrapper,
        /// not a numeric code.
        /// </summary>
        static void n_AppendCodePage_Lcom_mivadex_starioextension_ICommandBuilder_CodePageType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderCodePageType p0 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCodePageType> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AppendCodePage (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendCodePage.
        /// </summary>
        IntPtr id_appendCodePage_Lcom_mivadex_starioextension_ICommandBuilder_CodePageType_;
        /// <summary>
        /// Passes the CodePageType object p0 to Java appendCodePage.
        /// </summary>
        public unsafe void AppendCodePage (global::Com.Mivadex.Starioextension.CommandBuilderCodePageType p0)
        {
            // Signature: one nested CodePageType object and a void result.
            if (id_appendCodePage_Lcom_mivadex_starioextension_ICommandBuilder_CodePageType_ == IntPtr.Zero)
                id_appendCodePage_Lcom_mivadex_starioextension_ICommandBuilder_CodePageType_ = JNIEnv.GetMethodID (class_ref, "appendCodePage", "(Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_appendCodePage_Lcom_mivadex_starioextension_ICommandBuilder_CodePageType_, __args);
        }

        /// <summary>
        /// Static cache for the appendCutPaper callback.
        /// </summary>
        static Delegate cb_appendCutPaper_Lcom_mivadex_starioextension_ICommandBuilder_CutPaperAction_;
#pragma warning disable 0169
        /// <summary>
        /// The delegate takes one object reference after the two standard pointers.
        /// </summary>
        static Delegate GetAppendCutPaper_Lcom_mivadex_starioextension_ICommandBuilder_CutPaperAction_Handler ()
        {
            if (cb_appendCutPaper_Lcom_mivadex_starioextension_ICommandBuilder_CutPaperAction_ == null)
                cb_appendCutPaper_Lcom_mivadex_starioextension_ICommandBuilder_CutPaperAction_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AppendCutPaper_Lcom_mivadex_starioextension_ICommandBuilder_CutPaperAction_);
            return cb_appendCutPaper_Lcom_mivadex_starioextension_ICommandBuilder_CutPaperAction_;
        }

        /// <summary>
        /// Wraps the CutPaperAction object and forwards it.
        /// </summary>
        static void n_AppendCutPaper_Lcom_mivadex_starioextension_ICommandBuilder_CutPaperAction_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderCutPaperAction p0 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderCutPaperAction> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AppendCutPaper (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendCutPaper, cached per instance.
        /// </summary>
        IntPtr id_appendCutPaper_Lcom_mivadex_starioextension_ICommandBuilder_CutPaperAction_;
        /// <summary>
        /// Passes the CutPaperAction object p0 to Java appendCutPaper.
        /// </summary>
        public unsafe void AppendCutPaper (global::Com.Mivadex.Starioextension.CommandBuilderCutPaperAction p0)
        {
            // Signature: one nested CutPaperAction object and a void result.
            if (id_appendCutPaper_Lcom_mivadex_starioextension_ICommandBuilder_CutPaperAction_ == IntPtr.Zero)
                id_appendCutPaper_Lcom_mivadex_starioextension_ICommandBuilder_CutPaperAction_ = JNIEnv.GetMethodID (class_ref, "appendCutPaper", "(Lcom/mivadex/starioextension/ICommandBuilder$CutPaperAction;)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_appendCutPaper_Lcom_mivadex_starioextension_ICommandBuilder_CutPaperAction_, __args);
        }

        /// <summary>
        /// Static cache for the boolean appendEmphasis callback.
        /// </summary>
        static Delegate cb_appendEmphasis_Z;
#pragma warning disable 0169
        /// <summary>
        /// The delegate's last parameter is bool, for the Java boolean.
        /// </summary>
        static Delegate GetAppendEmphasis_ZHandler ()
        {
            if (cb_appendEmphasis_Z == null)
                cb_appendEmphasis_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_AppendEmphasis_Z);
            return cb_appendEmphasis_Z;
        }

        /// <summary>
        /// The boolean arrives already converted, so it goes straight to the managed call.
        /// </summary>
        static void n_AppendEmphasis_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AppendEmphasis (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendEmphasis(boolean). It is kept apart from the byte-array overload's
        /// ID.
        /// </summary>
        IntPtr id_appendEmphasis_Z;
        /// <summary>
        /// Sends the flag p0 to Java appendEmphasis as a boolean.
        /// </summary>
        public unsafe void AppendEmphasis (bool p0)
        {
            // (Z)V reads as one boolean and a void result.
            if (id_appendEmphasis_Z == IntPtr.Zero)
                id_appendEmphasis_Z = JNIEnv.GetMethodID (class_ref, "appendEmphasis", "(Z)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_appendEmphasis_Z, __args);
        }

        /// <summary>
        /// Static cache for the byte-array appendEmphasis callback.
        /// </summary>
        static Delegate cb_appendEmphasis_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// The array reference arrives as an IntPtr, so the delegate has three IntPtr parameters.
        /// </summary>
        static Delegate GetAppendEmphasis_arrayBHandler ()
        {
            if (cb_appendEmphasis_arrayB == null)
                cb_appendEmphasis_arrayB = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AppendEmphasis_arrayB);
            return cb_appendEmphasis_arrayB;
        }

        /// <summary>
        /// Copies the Java array in, calls the managed AppendEmphasis overload that takes bytes,
        /// and copies the array back.
        /// </summary>
        static void n_AppendEmphasis_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            __this.AppendEmphasis (p0);
            // A null array skips the write-back, since there is no managed copy to push.
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendEmphasis(byte[]).
        /// </summary>
        IntPtr id_appendEmphasis_arrayB;
        /// <summary>
        /// Byte-array overload of AppendEmphasis. It follows the same sequence as Append(byte[]):
        /// make a Java copy, call, copy back, release.
        /// </summary>
        public unsafe void AppendEmphasis (byte[] p0)
        {
            // ([B)V: one byte array and a void result. Without the exact string, the lookup would
            // resolve the boolean overload or fail.
            if (id_appendEmphasis_arrayB == IntPtr.Zero)
                id_appendEmphasis_arrayB = JNIEnv.GetMethodID (class_ref, "appendEmphasis", "([B)V");
            // The temporary Java array holds a snapshot of p0 taken at this point.
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            JNIEnv.CallVoidMethod (Handle, id_appendEmphasis_arrayB, __args);
            // Write-back and deletion happen only when p0 is not null.
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Static cache for the appendFontStyle callback.
        /// </summary>
        static Delegate cb_appendFontStyle_Lcom_mivadex_starioextension_ICommandBuilder_FontStyleType_;
#pragma warning disable 0169
        /// <summary>
        /// The delegate takes the font style object as an IntPtr reference.
        /// </summary>
        static Delegate GetAppendFontStyle_Lcom_mivadex_starioextension_ICommandBuilder_FontStyleType_Handler ()
        {
            if (cb_appendFontStyle_Lcom_mivadex_starioextension_ICommandBuilder_FontStyleType_ == null)
                cb_appendFontStyle_Lcom_mivadex_starioextension_ICommandBuilder_FontStyleType_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AppendFontStyle_Lcom_mivadex_starioextension_ICommandBuilder_FontStyleType_);
            return cb_appendFontStyle_Lcom_mivadex_starioextension_ICommandBuilder_FontStyleType_;
        }

        /// <summary>
        /// Wraps the FontStyleType object and forwards it to the managed implementation.
        /// </summary>
        static void n_AppendFontStyle_Lcom_mivadex_starioextension_ICommandBuilder_FontStyleType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderFontStyleType p0 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderFontStyleType> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AppendFontStyle (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendFontStyle.
        /// </summary>
        IntPtr id_appendFontStyle_Lcom_mivadex_starioextension_ICommandBuilder_FontStyleType_;
        /// <summary>
        /// Passes a FontStyleType object to Java appendFontStyle.
        /// </summary>
        public unsafe void AppendFontStyle (global::Com.Mivadex.Starioextension.CommandBuilderFontStyleType p0)
        {
            // Signature: one nested FontStyleType object and a void result.
            if (id_appendFontStyle_Lcom_mivadex_starioextension_ICommandBuilder_FontStyleType_ == IntPtr.Zero)
                id_appendFontStyle_Lcom_mivadex_starioextension_ICommandBuilder_FontStyleType_ = JNIEnv.GetMethodID (class_ref, "appendFontStyle", "(Lcom/mivadex/starioextension/ICommandBuilder$FontStyleType;)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_appendFontStyle_Lcom_mivadex_starioextension_ICommandBuilder_FontStyleType_, __args);
        }

        /// <summary>
        /// Static cache for the appendInitialization callback.
        /// </summary>
        static Delegate cb_appendInitialization_Lcom_mivadex_starioextension_ICommandBuilder_InitializationType_;
#pragma warning disable 0169
        /// <summary>
        /// Same single-reference delegate shape as the other one-object callbacks.
        /// </summary>
        static Delegate GetAppendInitialization_Lcom_mivadex_starioextension_ICommandBuilder_InitializationType_Handler ()
        {
            if (cb_appendInitialization_Lcom_mivadex_starioextension_ICommandBuilder_InitializationType_ == null)
                cb_appendInitialization_Lcom_mivadex_starioextension_ICommandBuilder_InitializationType_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AppendInitialization_Lcom_mivadex_starioextension_ICommandBuilder_InitializationType_);
            return cb_appendInitialization_Lcom_mivadex_starioextension_ICommandBuilder_InitializationType_;
        }

        /// <summary>
        /// Wraps the InitializationType object and dispatches it.
        /// </summary>
        static void n_AppendInitialization_Lcom_mivadex_starioextension_ICommandBuilder_InitializationType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderInitializationType p0 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderInitializationType> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AppendInitialization (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendInitialization.
        /// </summary>
        IntPtr id_appendInitialization_Lcom_mivadex_starioextension_ICommandBuilder_InitializationType_;
        /// <summary>
        /// Passes an InitializationType object to Java appendInitialization.
        /// </summary>
        public unsafe void AppendInitialization (global::Com.Mivadex.Starioextension.CommandBuilderInitializationType p0)
        {
            // Signature: one nested InitializationType object and a void result.
            if (id_appendInitialization_Lcom_mivadex_starioextension_ICommandBuilder_InitializationType_ == IntPtr.Zero)
                id_appendInitialization_Lcom_mivadex_starioextension_ICommandBuilder_InitializationType_ = JNIEnv.GetMethodID (class_ref, "appendInitialization", "(Lcom/mivadex/starioextension/ICommandBuilder$InitializationType;)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_appendInitialization_Lcom_mivadex_starioextension_ICommandBuilder_InitializationType_, __args);
        }

        /// <summary>
        /// Static cache for the appendInternational callback.
        /// </summary>
        static Delegate cb_appendInternational_Lcom_mivadex_starioextension_ICommandBuilder_InternationalType_;
#pragma warning disable 0169
        /// <summary>
        /// The delegate takes one object reference for the InternationalType value.
        /// </summary>
        static Delegate GetAppendInternational_Lcom_mivadex_starioextension_ICommandBuilder_InternationalType_Handler ()
        {
            if (cb_appendInternational_Lcom_mivadex_starioextension_ICommandBuilder_InternationalType_ == null)
                cb_appendInternational_Lcom_mivadex_starioextension_ICommandBuilder_InternationalType_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AppendInternational_Lcom_mivadex_starioextension_ICommandBuilder_InternationalType_);
            return cb_appendInternational_Lcom_mivadex_starioextension_ICommandBuilder_InternationalType_;
        }

        /// <summary>
        /// Wraps the InternationalType object before the managed call.
        /// </summary>
        static void n_AppendInternational_Lcom_mivadex_starioextension_ICommandBuilder_InternationalType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderInternationalType p0 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderInternationalType> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AppendInternational (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendInternational.
        /// </summary>
        IntPtr id_appendInternational_Lcom_mivadex_starioextension_ICommandBuilder_InternationalType_;
        /// <summary>
        /// Passes an InternationalType object to Java appendInternational.
        /// </summary>
        public unsafe void AppendInternational (global::Com.Mivadex.Starioextension.CommandBuilderInternationalType p0)
        {
            // Signature: one nested InternationalType object and a void result.
            if (id_appendInternational_Lcom_mivadex_starioextension_ICommandBuilder_InternationalType_ == IntPtr.Zero)
                id_appendInternational_Lcom_mivadex_starioextension_ICommandBuilder_InternationalType_ = JNIEnv.GetMethodID (class_ref, "appendInternational", "(Lcom/mivadex/starioextension/ICommandBuilder$InternationalType;)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_appendInternational_Lcom_mivadex_starioextension_ICommandBuilder_InternationalType_, __args);
        }

        /// <summary>
        /// Static cache for the boolean appendInvert callback.
        /// </summary>
        static Delegate cb_appendInvert_Z;
#pragma warning disable 0169
        /// <summary>
        /// The delegate's trailing parameter is a bool.
        /// </summary>
        static Delegate GetAppendInvert_ZHandler ()
        {
            if (cb_appendInvert_Z == null)
                cb_appendInvert_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_AppendInvert_Z);
            return cb_appendInvert_Z;
        }

        /// <summary>
        /// Forwards the boolean without conversion.
        /// </summary>
        static void n_AppendInvert_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AppendInvert (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendInvert(boolean).
        /// </summary>
        IntPtr id_appendInvert_Z;
        /// <summary>
        /// Sends the flag p0 to Java appendInvert.
        /// </summary>
        public unsafe void AppendInvert (bool p0)
        {
            // (Z)V reads as one boolean and a void result.
            if (id_appendInvert_Z == IntPtr.Zero)
                id_appendInvert_Z = JNIEnv.GetMethodID (class_ref, "appendInvert", "(Z)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_appendInvert_Z, __args);
        }

        /// <summary>
        /// Static cache for the byte-array appendInvert callback.
        /// </summary>
        static Delegate cb_appendInvert_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// The array reference arrives as an IntPtr parameter.
        /// </summary>
        static Delegate GetAppendInvert_arrayBHandler ()
        {
            if (cb_appendInvert_arrayB == null)
                cb_appendInvert_arrayB = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AppendInvert_arrayB);
            return cb_appendInvert_arrayB;
        }

        /// <summary>
        /// Copies the Java array in, calls the managed byte overload, and copies the array back
        /// out.
        /// </summary>
        static void n_AppendInvert_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            __this.AppendInvert (p0);
            // The array is synchronized back to Java only when it was non-null.
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendInvert(byte[]).
        /// </summary>
        IntPtr id_appendInvert_arrayB;
        /// <summary>
        /// Byte overload of AppendInvert, using the copy-in, call, copy-back pattern.
        /// </summary>
        public unsafe void AppendInvert (byte[] p0)
        {
            // ([B)V separates this overload from appendInvert(boolean).
            if (id_appendInvert_arrayB == IntPtr.Zero)
                id_appendInvert_arrayB = JNIEnv.GetMethodID (class_ref, "appendInvert", "([B)V");
            // Makes the temporary Java array from p0.
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            JNIEnv.CallVoidMethod (Handle, id_appendInvert_arrayB, __args);
            // When p0 is not null, Java-side edits are copied into p0 and the local reference is
            // freed.
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Static cache for the no-argument appendLineFeed callback.
        /// </summary>
        static Delegate cb_appendLineFeed;
#pragma warning disable 0169
        /// <summary>
        /// The delegate takes only the environment and this pointers, because the Java method has
        /// no parameters.
        /// </summary>
        static Delegate GetAppendLineFeedHandler ()
        {
            if (cb_appendLineFeed == null)
                cb_appendLineFeed = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_AppendLineFeed);
            return cb_appendLineFeed;
        }

        /// <summary>
        /// There are no arguments to convert, so it resolves the object and calls it.
        /// </summary>
        static void n_AppendLineFeed (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AppendLineFeed ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendLineFeed().
        /// </summary>
        IntPtr id_appendLineFeed;
        /// <summary>
        /// With no arguments, this uses the CallVoidMethod overload that takes no JValue array and
        /// needs no unsafe block.
        /// </summary>
        public void AppendLineFeed ()
        {
            // ()V reads as no parameters and a void result.
            if (id_appendLineFeed == IntPtr.Zero)
                id_appendLineFeed = JNIEnv.GetMethodID (class_ref, "appendLineFeed", "()V");
            JNIEnv.CallVoidMethod (Handle, id_appendLineFeed);
        }

        /// <summary>
        /// Static cache for the appendLineFeed(byte[]) callback.
        /// </summary>
        static Delegate cb_appendLineFeed_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// The array reference arrives as a single IntPtr after the two standard pointers.
        /// </summary>
        static Delegate GetAppendLineFeed_arrayBHandler ()
        {
            if (cb_appendLineFeed_arrayB == null)
                cb_appendLineFeed_arrayB = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AppendLineFeed_arrayB);
            return cb_appendLineFeed_arrayB;
        }

        /// <summary>
        /// Copies the Java array in, calls the managed byte overload, and writes the array back.
        /// </summary>
        static void n_AppendLineFeed_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            __this.AppendLineFeed (p0);
            // The write-back is skipped for a null array.
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendLineFeed(byte[]), one of four appendLineFeed overloads held in
        /// separate fields.
        /// </summary>
        IntPtr id_appendLineFeed_arrayB;
        /// <summary>
        /// Byte-array overload of AppendLineFeed.
        /// </summary>
        public unsafe void AppendLineFeed (byte[] p0)
        {
            // ([B)V picks the byte-array overload among the four Java appendLineFeed methods.
            if (id_appendLineFeed_arrayB == IntPtr.Zero)
                id_appendLineFeed_arrayB = JNIEnv.GetMethodID (class_ref, "appendLineFeed", "([B)V");
            // The temporary Java copy of p0 is what the Java method receives.
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            JNIEnv.CallVoidMethod (Handle, id_appendLineFeed_arrayB, __args);
            // Copy-back into p0 and release of the temporary array, done only for a non-null p0.
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Static cache for the appendLineFeed(byte[], int) callback.
        /// </summary>
        static Delegate cb_appendLineFeed_arrayBI;
#pragma warning disable 0169
        /// <summary>
        /// The delegate carries the array reference and then the int.
        /// </summary>
        static Delegate GetAppendLineFeed_arrayBIHandler ()
        {
            if (cb_appendLineFeed_arrayBI == null)
                cb_appendLineFeed_arrayBI = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_AppendLineFeed_arrayBI);
            return cb_appendLineFeed_arrayBI;
        }

        /// <summary>
        /// The array is copied in and back out; p1 passes through as an int.
        /// </summary>
        static void n_AppendLineFeed_arrayBI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            __this.AppendLineFeed (p0, p1);
            // Synchronizes the array back to Java when it is present.
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendLineFeed(byte[], int).
        /// </summary>
        IntPtr id_appendLineFeed_arrayBI;
        /// <summary>
        /// Sends the bytes and the int p1 to Java appendLineFeed.
        /// </summary>
        public unsafe void AppendLineFeed (byte[] p0, int p1)
        {
            // ([BI)V reads as a byte array, an int, and a void result.
            if (id_appendLineFeed_arrayBI == IntPtr.Zero)
                id_appendLineFeed_arrayBI = JNIEnv.GetMethodID (class_ref, "appendLineFeed", "([BI)V");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            // Two slots: the array handle, then p1.
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (p1);
            JNIEnv.CallVoidMethod (Handle, id_appendLineFeed_arrayBI, __args);
            // Same null-guarded copy-back and release as the other array methods.
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Static cache for the appendLineFeed(int) callback.
        /// </summary>
        static Delegate cb_appendLineFeed_I;
#pragma warning disable 0169
        /// <summary>
        /// The delegate's last parameter is the int.
        /// </summary>
        static Delegate GetAppendLineFeed_IHandler ()
        {
            if (cb_appendLineFeed_I == null)
                cb_appendLineFeed_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_AppendLineFeed_I);
            return cb_appendLineFeed_I;
        }

        /// <summary>
        /// Forwards the int p0 directly; no arrays are involved.
        /// </summary>
        static void n_AppendLineFeed_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AppendLineFeed (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendLineFeed(int).
        /// </summary>
        IntPtr id_appendLineFeed_I;
        /// <summary>
        /// Sends p0 to Java appendLineFeed as an int. For example, 3 arrives as 3 and -1 arrives as
        /// -1; no conversion or range check happens here.
        /// </summary>
        public unsafe void AppendLineFeed (int p0)
        {
            // (I)V selects the int overload.
            if (id_appendLineFeed_I == IntPtr.Zero)
                id_appendLineFeed_I = JNIEnv.GetMethodID (class_ref, "appendLineFeed", "(I)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_appendLineFeed_I, __args);
        }

        /// <summary>
        /// Static cache for the appendLineSpace callback.
        /// </summary>
        static Delegate cb_appendLineSpace_I;
#pragma warning disable 0169
        /// <summary>
        /// Single-int delegate shape.
        /// </summary>
        static Delegate GetAppendLineSpace_IHandler ()
        {
            if (cb_appendLineSpace_I == null)
                cb_appendLineSpace_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_AppendLineSpace_I);
            return cb_appendLineSpace_I;
        }

        /// <summary>
        /// Passes the int p0 to the managed implementation unchanged.
        /// </summary>
        static void n_AppendLineSpace_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AppendLineSpace (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendLineSpace(int).
        /// </summary>
        IntPtr id_appendLineSpace_I;
        /// <summary>
        /// Sends p0 to Java appendLineSpace as an int.
        /// </summary>
        public unsafe void AppendLineSpace (int p0)
        {
            // (I)V reads as one int and a void result.
            if (id_appendLineSpace_I == IntPtr.Zero)
                id_appendLineSpace_I = JNIEnv.GetMethodID (class_ref, "appendLineSpace", "(I)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_appendLineSpace_I, __args);
        }

        /// <summary>
        /// Static cache for the appendLogo callback.
        /// </summary>
        static Delegate cb_appendLogo_Lcom_mivadex_starioextension_ICommandBuilder_LogoSize_I;
#pragma warning disable 0169
        /// <summary>
        /// The delegate takes the LogoSize reference and then an int.
        /// </summary>
        static Delegate GetAppendLogo_Lcom_mivadex_starioextension_ICommandBuilder_LogoSize_IHandler ()
        {
            if (cb_appendLogo_Lcom_mivadex_starioextension_ICommandBuilder_LogoSize_I == null)
                cb_appendLogo_Lcom_mivadex_starioextension_ICommandBuilder_LogoSize_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_AppendLogo_Lcom_mivadex_starioextension_ICommandBuilder_LogoSize_I);
            return cb_appendLogo_Lcom_mivadex_starioextension_ICommandBuilder_LogoSize_I;
        }

        /// <summary>
        /// Wraps the LogoSize object; p1 passes as a plain int.
        /// </summary>
        static void n_AppendLogo_Lcom_mivadex_starioextension_ICommandBuilder_LogoSize_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderLogoSize p0 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderLogoSize> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AppendLogo (p0, p1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendLogo(LogoSize, int).
        /// </summary>
        IntPtr id_appendLogo_Lcom_mivadex_starioextension_ICommandBuilder_LogoSize_I;
        /// <summary>
        /// Forwards a LogoSize object and an int, in that order, to Java appendLogo.
        /// </summary>
        public unsafe void AppendLogo (global::Com.Mivadex.Starioextension.CommandBuilderLogoSize p0, int p1)
        {
            // Signature: a nested LogoSize object, then I, then a void result.
            if (id_appendLogo_Lcom_mivadex_starioextension_ICommandBuilder_LogoSize_I == IntPtr.Zero)
                id_appendLogo_Lcom_mivadex_starioextension_ICommandBuilder_LogoSize_I = JNIEnv.GetMethodID (class_ref, "appendLogo", "(Lcom/mivadex/starioextension/ICommandBuilder$LogoSize;I)V");
            // Two slots: the LogoSize handle, then p1.
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            JNIEnv.CallVoidMethod (Handle, id_appendLogo_Lcom_mivadex_starioextension_ICommandBuilder_LogoSize_I, __args);
        }

        /// <summary>
        /// Static cache for the appendMultiple(byte[], int, int) callback.
        /// </summary>
        static Delegate cb_appendMultiple_arrayBII;
#pragma warning disable 0169
        /// <summary>
        /// The delegate carries the array reference and then two ints.
        /// </summary>
        static Delegate GetAppendMultiple_arrayBIIHandler ()
        {
            if (cb_appendMultiple_arrayBII == null)
                cb_appendMultiple_arrayBII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int>) n_AppendMultiple_arrayBII);
            return cb_appendMultiple_arrayBII;
        }

        /// <summary>
        /// The array is copied in and out; p1 and p2 pass unchanged.
        /// </summary>
        static void n_AppendMultiple_arrayBII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            __this.AppendMultiple (p0, p1, p2);
            // Pushes managed edits back into the Java array when the array is non-null.
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendMultiple(byte[], int, int).
        /// </summary>
        IntPtr id_appendMultiple_arrayBII;
        /// <summary>
        /// Sends the bytes and the two ints, p1 then p2, to Java appendMultiple.
        /// </summary>
        public unsafe void AppendMultiple (byte[] p0, int p1, int p2)
        {
            // ([BII)V reads as a byte array, two ints, and a void result.
            if (id_appendMultiple_arrayBII == IntPtr.Zero)
                id_appendMultiple_arrayBII = JNIEnv.GetMethodID (class_ref, "appendMultiple", "([BII)V");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            // Three slots: the array handle, p1, then p2. Swapping the two ints would compile but
            // would send them to Java in the wrong order.
            JValue* __args = stackalloc JValue [3];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            JNIEnv.CallVoidMethod (Handle, id_appendMultiple_arrayBII, __args);
            // Copy-back and release for a non-null p0.
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Static cache for the appendMultiple(int, int) callback.
        /// </summary>
        static Delegate cb_appendMultiple_II;
#pragma warning disable 0169
        /// <summary>
        /// The delegate has two trailing int parameters.
        /// </summary>
        static Delegate GetAppendMultiple_IIHandler ()
        {
            if (cb_appendMultiple_II == null)
                cb_appendMultiple_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_AppendMultiple_II);
            return cb_appendMultiple_II;
        }

        /// <summary>
        /// Both ints pass straight through, in the same order.
        /// </summary>
        static void n_AppendMultiple_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AppendMultiple (p0, p1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendMultiple(int, int).
        /// </summary>
        IntPtr id_appendMultiple_II;
        /// <summary>
        /// Sends p0 and p1 to Java appendMultiple, in that order.
        /// </summary>
        public unsafe void AppendMultiple (int p0, int p1)
        {
            // (II)V reads as two ints and a void result.
            if (id_appendMultiple_II == IntPtr.Zero)
                id_appendMultiple_II = JNIEnv.GetMethodID (class_ref, "appendMultiple", "(II)V");
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            JNIEnv.CallVoidMethod (Handle, id_appendMultiple_II, __args);
        }

        /// <summary>
        /// Static cache for the appendMultipleHeight(byte[], int) callback.
        /// </summary>
        static Delegate cb_appendMultipleHeight_arrayBI;
#pragma warning disable 0169
        /// <summary>
        /// The delegate takes the array reference and then an int.
        /// </summary>
        static Delegate GetAppendMultipleHeight_arrayBIHandler ()
        {
            if (cb_appendMultipleHeight_arrayBI == null)
                cb_appendMultipleHeight_arrayBI = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_AppendMultipleHeight_arrayBI);
            return cb_appendMultipleHeight_arrayBI;
        }

        /// <summary>
        /// Copies the array in, calls the managed overload with p1, then copies the array back.
        /// </summary>
        static void n_AppendMultipleHeight_arrayBI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            __this.AppendMultipleHeight (p0, p1);
            // The copy-back is skipped for a null array.
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendMultipleHeight(byte[], int).
        /// </summary>
        IntPtr id_appendMultipleHeight_arrayBI;
        /// <summary>
        /// Sends the bytes and the int p1 to Java appendMultipleHeight.
        /// </summary>
        public unsafe void AppendMultipleHeight (byte[] p0, int p1)
        {
            // ([BI)V reads as a byte array, then an int.
            if (id_appendMultipleHeight_arrayBI == IntPtr.Zero)
                id_appendMultipleHeight_arrayBI = JNIEnv.GetMethodID (class_ref, "appendMultipleHeight", "([BI)V");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            // Two slots: the array handle, then p1.
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (p1);
            JNIEnv.CallVoidMethod (Handle, id_appendMultipleHeight_arrayBI, __args);
            // Returns Java-side edits to p0 and frees the temporary array, when p0 is present.
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Static cache for the appendMultipleHeight(int) callback.
        /// </summary>
        static Delegate cb_appendMultipleHeight_I;
#pragma warning disable 0169
        /// <summary>
        /// Single-int delegate shape.
        /// </summary>
        static Delegate GetAppendMultipleHeight_IHandler ()
        {
            if (cb_appendMultipleHeight_I == null)
                cb_appendMultipleHeight_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_AppendMultipleHeight_I);
            return cb_appendMultipleHeight_I;
        }

        /// <summary>
        /// Forwards p0 unchanged.
        /// </summary>
        static void n_AppendMultipleHeight_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AppendMultipleHeight (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendMultipleHeight(int).
        /// </summary>
        IntPtr id_appendMultipleHeight_I;
        /// <summary>
        /// Sends p0 to Java appendMultipleHeight as an int.
        /// </summary>
        public unsafe void AppendMultipleHeight (int p0)
        {
            // (I)V reads as one int and a void result.
            if (id_appendMultipleHeight_I == IntPtr.Zero)
                id_appendMultipleHeight_I = JNIEnv.GetMethodID (class_ref, "appendMultipleHeight", "(I)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_appendMultipleHeight_I, __args);
        }

        /// <summary>
        /// Static cache for the appendMultipleWidth(byte[], int) callback.
        /// </summary>
        static Delegate cb_appendMultipleWidth_arrayBI;
#pragma warning disable 0169
        /// <summary>
        /// The delegate takes the array reference and then an int.
        /// </summary>
        static Delegate GetAppendMultipleWidth_arrayBIHandler ()
        {
            if (cb_appendMultipleWidth_arrayBI == null)
                cb_appendMultipleWidth_arrayBI = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_AppendMultipleWidth_arrayBI);
            return cb_appendMultipleWidth_arrayBI;
        }

        /// <summary>
        /// Copies the array in and back out around the managed call; p1 passes as-is.
        /// </summary>
        static void n_AppendMultipleWidth_arrayBI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            __this.AppendMultipleWidth (p0, p1);
            // Writes managed edits back to Java when the array is not null.
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendMultipleWidth(byte[], int).
        /// </summary>
        IntPtr id_appendMultipleWidth_arrayBI;
        /// <summary>
        /// Sends the bytes and the int p1 to Java appendMultipleWidth.
        /// </summary>
        public unsafe void AppendMultipleWidth (byte[] p0, int p1)
        {
            // ([BI)V reads as a byte array and an int.
            if (id_appendMultipleWidth_arrayBI == IntPtr.Zero)
                id_appendMultipleWidth_arrayBI = JNIEnv.GetMethodID (class_ref, "appendMultipleWidth", "([BI)V");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            // Two slots: the array handle first, then p1.
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (p1);
            JNIEnv.CallVoidMethod (Handle, id_appendMultipleWidth_arrayBI, __args);
            // Null-guarded copy-back and local-reference release.
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Static cache for the appendMultipleWidth(int) callback.
        /// </summary>
        static Delegate cb_appendMultipleWidth_I;
#pragma warning disable 0169
        /// <summary>
        /// Single-int delegate shape.
        /// </summary>
        static Delegate GetAppendMultipleWidth_IHandler ()
        {
            if (cb_appendMultipleWidth_I == null)
                cb_appendMultipleWidth_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_AppendMultipleWidth_I);
            return cb_appendMultipleWidth_I;
        }

        /// <summary>
        /// Passes p0 to the managed implementation unchanged.
        /// </summary>
        static void n_AppendMultipleWidth_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AppendMultipleWidth (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendMultipleWidth(int).
        /// </summary>
        IntPtr id_appendMultipleWidth_I;
        /// <summary>
        /// Sends p0 to Java appendMultipleWidth as an int.
        /// </summary>
        public unsafe void AppendMultipleWidth (int p0)
        {
            // (I)V reads as one int and a void result.
            if (id_appendMultipleWidth_I == IntPtr.Zero)
                id_appendMultipleWidth_I = JNIEnv.GetMethodID (class_ref, "appendMultipleWidth", "(I)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_appendMultipleWidth_I, __args);
        }

        /// <summary>
        /// Static cache for the appendPageModeRotation callback.
        /// </summary>
        static Delegate cb_appendPageModeRotation_Lcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_;
#pragma warning disable 0169
        /// <summary>
        /// The delegate takes the rotation object as an IntPtr.
        /// </summary>
        static Delegate GetAppendPageModeRotation_Lcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Handler ()
        {
            if (cb_appendPageModeRotation_Lcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_ == null)
                cb_appendPageModeRotation_Lcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AppendPageModeRotation_Lcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_);
            return cb_appendPageModeRotation_Lcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_;
        }

        /// <summary>
        /// Wraps the BitmapConverterRotation object and forwards it.
        /// </summary>
        static void n_AppendPageModeRotation_Lcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation p0 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AppendPageModeRotation (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendPageModeRotation.
        /// </summary>
        IntPtr id_appendPageModeRotation_Lcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_;
        /// <summary>
        /// Passes a BitmapConverterRotation object to Java appendPageModeRotation. This is the same
        /// rotation type the bitmap methods and BeginPageMode take.
        /// </summary>
        public unsafe void AppendPageModeRotation (global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation p0)
        {
            // Signature: one nested BitmapConverterRotation object and a void result.
            if (id_appendPageModeRotation_Lcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_ == IntPtr.Zero)
                id_appendPageModeRotation_Lcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_ = JNIEnv.GetMethodID (class_ref, "appendPageModeRotation", "(Lcom/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation;)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_appendPageModeRotation_Lcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_, __args);
        }

        /// <summary>
        /// Static cache for the appendPageModeVerticalAbsolutePosition callback.
        /// </summary>
        static Delegate cb_appendPageModeVerticalAbsolutePosition_I;
#pragma warning disable 0169
        /// <summary>
        /// Single-int delegate shape.
        /// </summary>
        static Delegate GetAppendPageModeVerticalAbsolutePosition_IHandler ()
        {
            if (cb_appendPageModeVerticalAbsolutePosition_I == null)
                cb_appendPageModeVerticalAbsolutePosition_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_AppendPageModeVerticalAbsolutePosition_I);
            return cb_appendPageModeVerticalAbsolutePosition_I;
        }

        /// <summary>
        /// Forwards the int p0 directly.
        /// </summary>
        static void n_AppendPageModeVerticalAbsolutePosition_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AppendPageModeVerticalAbsolutePosition (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendPageModeVerticalAbsolutePosition(int).
        /// </summary>
        IntPtr id_appendPageModeVerticalAbsolutePosition_I;
        /// <summary>
        /// Sends p0 to Java appendPageModeVerticalAbsolutePosition as an int.
        /// </summary>
        public unsafe void AppendPageModeVerticalAbsolutePosition (int p0)
        {
            // (I)V reads as one int and a void result.
            if (id_appendPageModeVerticalAbsolutePosition_I == IntPtr.Zero)
                id_appendPageModeVerticalAbsolutePosition_I = JNIEnv.GetMethodID (class_ref, "appendPageModeVerticalAbsolutePosition", "(I)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_appendPageModeVerticalAbsolutePosition_I, __args);
        }

        /// <summary>
        /// Static cache for the six-argument appendPdf417 callback.
        /// </summary>
        static Delegate cb_appendPdf417_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_II;
#pragma warning disable 0169
        /// <summary>
        /// The delegate order is array reference, int, int, Pdf417Level reference, int, int,
        /// matching the Java signature.
        /// </summary>
        static Delegate GetAppendPdf417_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_IIHandler ()
        {
            if (cb_appendPdf417_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_II == null)
                cb_appendPdf417_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, IntPtr, int, int>) n_AppendPdf417_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_II);
            return cb_appendPdf417_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_II;
        }

        /// <summary>
        /// The array is copied and the Pdf417Level object (p3) is wrapped; the four ints pass
        /// unchanged.
        /// </summary>
        static void n_AppendPdf417_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, IntPtr native_p3, int p4, int p5)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level p3 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level> (native_p3, JniHandleOwnership.DoNotTransfer);
            __this.AppendPdf417 (p0, p1, p2, p3, p4, p5);
            // Copies managed edits to p0 back to Java when the array is present.
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendPdf417.
        /// </summary>
        IntPtr id_appendPdf417_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_II;
        /// <summary>
        /// Forwards the bytes, two ints, a Pdf417Level object and two more ints, in that order.
        /// </summary>
        public unsafe void AppendPdf417 (byte[] p0, int p1, int p2, global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level p3, int p4, int p5)
        {
            // Decoded, the signature is [B, I, I, a nested Pdf417Level object, I, I, then V.
            if (id_appendPdf417_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_II == IntPtr.Zero)
                id_appendPdf417_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_II = JNIEnv.GetMethodID (class_ref, "appendPdf417", "([BIILcom/mivadex/starioextension/ICommandBuilder$Pdf417Level;II)V");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            // Six slots. The object handle sits at index 3, between the two pairs of ints.
            JValue* __args = stackalloc JValue [6];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            __args [3] = new JValue (p3);
            __args [4] = new JValue (p4);
            __args [5] = new JValue (p5);
            JNIEnv.CallVoidMethod (Handle, id_appendPdf417_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_II, __args);
            // Null-guarded copy-back and release of the temporary array.
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Static cache for the appendPdf417WithAbsolutePosition callback.
        /// </summary>
        static Delegate cb_appendPdf417WithAbsolutePosition_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_III;
#pragma warning disable 0169
        /// <summary>
        /// The delegate is the appendPdf417 shape plus one more int, nine type arguments in all.
        /// </summary>
        static Delegate GetAppendPdf417WithAbsolutePosition_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_IIIHandler ()
        {
            if (cb_appendPdf417WithAbsolutePosition_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_III == null)
                cb_appendPdf417WithAbsolutePosition_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_III = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, IntPtr, int, int, int>) n_AppendPdf417WithAbsolutePosition_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_III);
            return cb_appendPdf417WithAbsolutePosition_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_III;
        }

        /// <summary>
        /// Same conversions as the appendPdf417 callback, with p6 as the extra trailing int.
        /// </summary>
        static void n_AppendPdf417WithAbsolutePosition_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_III (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, IntPtr native_p3, int p4, int p5, int p6)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level p3 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level> (native_p3, JniHandleOwnership.DoNotTransfer);
            __this.AppendPdf417WithAbsolutePosition (p0, p1, p2, p3, p4, p5, p6);
            // Synchronizes the array back to Java when it is non-null.
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendPdf417WithAbsolutePosition.
        /// </summary>
        IntPtr id_appendPdf417WithAbsolutePosition_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_III;
        /// <summary>
        /// Like AppendPdf417, with a seventh argument, the int p6, appended.
        /// </summary>
        public unsafe void AppendPdf417WithAbsolutePosition (byte[] p0, int p1, int p2, global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level p3, int p4, int p5, int p6)
        {
            if (id_appendPdf417WithAbsolutePosition_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_III == IntPtr.Zero)
                id_appendPdf417WithAbsolutePosition_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_III = JNIEnv.GetMethodID (class_ref, "appendPdf417WithAbsolutePosition", "([BIILcom/mivadex/starioextension/ICommandBuilder$Pdf417Level;III)V");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            // Seven slots; p6 goes in index 6.
            JValue* __args = stackalloc JValue [7];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            __args [3] = new JValue (p3);
            __args [4] = new JValue (p4);
            __args [5] = new JValue (p5);
            __args [6] = new JValue (p6);
            JNIEnv.CallVoidMethod (Handle, id_appendPdf417WithAbsolutePosition_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_III, __args);
            // Same copy-back and release step for a non-null p0.
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Static cache for the appendPdf417WithAlignment callback.
        /// </summary>
        static Delegate cb_appendPdf417WithAlignment_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_IILcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
#pragma warning disable 0169
        /// <summary>
        /// The delegate ends with an IntPtr for the alignment reference instead of a third trailing
        /// int.
        /// </summary>
        static Delegate GetAppendPdf417WithAlignment_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_IILcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_Handler ()
        {
            if (cb_appendPdf417WithAlignment_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_IILcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ == null)
                cb_appendPdf417WithAlignment_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_IILcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, IntPtr, int, int, IntPtr>) n_AppendPdf417WithAlignment_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_IILcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_);
            return cb_appendPdf417WithAlignment_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_IILcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
        }

        /// <summary>
        /// Besides copying the array, it wraps two objects: Pdf417Level (p3) and AlignmentPosition
        /// (p6).
        /// </summary>
        static void n_AppendPdf417WithAlignment_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_IILcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, IntPtr native_p3, int p4, int p5, IntPtr native_p6)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level p3 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level> (native_p3, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition p6 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition> (native_p6, JniHandleOwnership.DoNotTransfer);
            __this.AppendPdf417WithAlignment (p0, p1, p2, p3, p4, p5, p6);
            // Pushes the managed array back to Java when present.
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendPdf417WithAlignment.
        /// </summary>
        IntPtr id_appendPdf417WithAlignment_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_IILcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
        /// <summary>
        /// appendPdf417 arguments followed by an AlignmentPosition object as the seventh argument.
        /// </summary>
        public unsafe void AppendPdf417WithAlignment (byte[] p0, int p1, int p2, global::Com.Mivadex.Starioextension.CommandBuilderPdf417Level p3, int p4, int p5, global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition p6)
        {
            // The signature ends IIL…$AlignmentPosition;)V: two ints, then the alignment object.
            if (id_appendPdf417WithAlignment_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_IILcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ == IntPtr.Zero)
                id_appendPdf417WithAlignment_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_IILcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ = JNIEnv.GetMethodID (class_ref, "appendPdf417WithAlignment", "([BIILcom/mivadex/starioextension/ICommandBuilder$Pdf417Level;IILcom/mivadex/starioextension/ICommandBuilder$AlignmentPosition;)V");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            // Seven slots; the alignment handle occupies index 6.
            JValue* __args = stackalloc JValue [7];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            __args [3] = new JValue (p3);
            __args [4] = new JValue (p4);
            __args [5] = new JValue (p5);
            __args [6] = new JValue (p6);
            JNIEnv.CallVoidMethod (Handle, id_appendPdf417WithAlignment_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_IILcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_, __args);
            // Null-guarded copy-back and release.
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Static cache for the one-argument appendPeripheral callback.
        /// </summary>
        static Delegate cb_appendPeripheral_Lcom_mivadex_starioextension_ICommandBuilder_PeripheralChannel_;
#pragma warning disable 0169
        /// <summary>
        /// The delegate takes the PeripheralChannel reference.
        /// </summary>
        static Delegate GetAppendPeripheral_Lcom_mivadex_starioextension_ICommandBuilder_PeripheralChannel_Handler ()
        {
            if (cb_appendPeripheral_Lcom_mivadex_starioextension_ICommandBuilder_PeripheralChannel_ == null)
                cb_appendPeripheral_Lcom_mivadex_starioextension_ICommandBuilder_PeripheralChannel_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AppendPeripheral_Lcom_mivadex_starioextension_ICommandBuilder_PeripheralChannel_);
            return cb_appendPeripheral_Lcom_mivadex_starioextension_ICommandBuilder_PeripheralChannel_;
        }

        /// <summary>
        /// Wraps the PeripheralChannel object and forwards it.
        /// </summary>
        static void n_AppendPeripheral_Lcom_mivadex_starioextension_ICommandBuilder_PeripheralChannel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderPeripheralChannel p0 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderPeripheralChannel> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AppendPeripheral (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendPeripheral(PeripheralChannel).
        /// </summary>
        IntPtr id_appendPeripheral_Lcom_mivadex_starioextension_ICommandBuilder_PeripheralChannel_;
        /// <summary>
        /// Passes the channel object to Java appendPeripheral.
        /// </summary>
        public unsafe void AppendPeripheral (global::Com.Mivadex.Starioextension.CommandBuilderPeripheralChannel p0)
        {
            // Signature: one nested PeripheralChannel object and a void result.
            if (id_appendPeripheral_Lcom_mivadex_starioextension_ICommandBuilder_PeripheralChannel_ == IntPtr.Zero)
                id_appendPeripheral_Lcom_mivadex_starioextension_ICommandBuilder_PeripheralChannel_ = JNIEnv.GetMethodID (class_ref, "appendPeripheral", "(Lcom/mivadex/starioextension/ICommandBuilder$PeripheralChannel;)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_appendPeripheral_Lcom_mivadex_starioextension_ICommandBuilder_PeripheralChannel_, __args);
        }

        /// <summary>
        /// Static cache for the appendPeripheral(PeripheralChannel, int) callback.
        /// </summary>
        static Delegate cb_appendPeripheral_Lcom_mivadex_starioextension_ICommandBuilder_PeripheralChannel_I;
#pragma warning disable 0169
        /// <summary>
        /// The delegate carries the channel reference and then an int.
        /// </summary>
        static Delegate GetAppendPeripheral_Lcom_mivadex_starioextension_ICommandBuilder_PeripheralChannel_IHandler ()
        {
            if (cb_appendPeripheral_Lcom_mivadex_starioextension_ICommandBuilder_PeripheralChannel_I == null)
                cb_appendPeripheral_Lcom_mivadex_starioextension_ICommandBuilder_PeripheralChannel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_AppendPeripheral_Lcom_mivadex_starioextension_ICommandBuilder_PeripheralChannel_I);
            return cb_appendPeripheral_Lcom_mivadex_starioextension_ICommandBuilder_PeripheralChannel_I;
        }

        /// <summary>
        /// Wraps the channel object; p1 passes as an int.
        /// </summary>
        static void n_AppendPeripheral_Lcom_mivadex_starioextension_ICommandBuilder_PeripheralChannel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderPeripheralChannel p0 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderPeripheralChannel> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AppendPeripheral (p0, p1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for the two-argument appendPeripheral, separate from the one-argument
        /// overload's ID.
        /// </summary>
        IntPtr id_appendPeripheral_Lcom_mivadex_starioextension_ICommandBuilder_PeripheralChannel_I;
        /// <summary>
        /// Sends the channel object and the int p1 to Java appendPeripheral.
        /// </summary>
        public unsafe void AppendPeripheral (global::Com.Mivadex.Starioextension.CommandBuilderPeripheralChannel p0, int p1)
        {
            if (id_appendPeripheral_Lcom_mivadex_starioextension_ICommandBuilder_PeripheralChannel_I == IntPtr.Zero)
                id_appendPeripheral_Lcom_mivadex_starioextension_ICommandBuilder_PeripheralChannel_I = JNIEnv.GetMethodID (class_ref, "appendPeripheral", "(Lcom/mivadex/starioextension/ICommandBuilder$PeripheralChannel;I)V");
            // Two slots: the channel handle, then p1.
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            JNIEnv.CallVoidMethod (Handle, id_appendPeripheral_Lcom_mivadex_starioextension_ICommandBuilder_PeripheralChannel_I, __args);
        }

        /// <summary>
        /// Static cache for the appendQrCode callback.
        /// </summary>
        static Delegate cb_appendQrCode_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_I;
#pragma warning disable 0169
        /// <summary>
        /// The delegate order is array reference, model reference, level reference, then an int.
        /// </summary>
        static Delegate GetAppendQrCode_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_IHandler ()
        {
            if (cb_appendQrCode_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_I == null)
                cb_appendQrCode_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, int>) n_AppendQrCode_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_I);
            return cb_appendQrCode_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_I;
        }

        /// <summary>
        /// The array is copied; the QrCodeModel (p1) and QrCodeLevel (p2) objects are wrapped; p3
        /// passes unchanged.
        /// </summary>
        static void n_AppendQrCode_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, int p3)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            global::Com.Mivadex.Starioextension.CommandBuilderQrCodeModel p1 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderQrCodeModel> (native_p1, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderQrCodeLevel p2 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderQrCodeLevel> (native_p2, JniHandleOwnership.DoNotTransfer);
            __this.AppendQrCode (p0, p1, p2, p3);
            // Copies managed edits to the array back to Java when present.
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendQrCode.
        /// </summary>
        IntPtr id_appendQrCode_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_I;
        /// <summary>
        /// Forwards the bytes, a model object, a level object and an int to Java appendQrCode.
        /// </summary>
        public unsafe void AppendQrCode (byte[] p0, global::Com.Mivadex.Starioextension.CommandBuilderQrCodeModel p1, global::Com.Mivadex.Starioextension.CommandBuilderQrCodeLevel p2, int p3)
        {
            // Decoded, the signature is [B, a nested QrCodeModel object, a nested QrCodeLevel
            // object, I, then V.
            if (id_appendQrCode_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_I == IntPtr.Zero)
                id_appendQrCode_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_I = JNIEnv.GetMethodID (class_ref, "appendQrCode", "([BLcom/mivadex/starioextension/ICommandBuilder$QrCodeModel;Lcom/mivadex/starioextension/ICommandBuilder$QrCodeLevel;I)V");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            // Four slots: the array, two object handles, then p3.
            JValue* __args = stackalloc JValue [4];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            __args [3] = new JValue (p3);
            JNIEnv.CallVoidMethod (Handle, id_appendQrCode_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_I, __args);
            // Null-guarded copy-back and release.
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Static cache for the appendQrCodeWithAbsolutePosition callback.
        /// </summary>
        static Delegate cb_appendQrCodeWithAbsolutePosition_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_II;
#pragma warning disable 0169
        /// <summary>
        /// The delegate is the appendQrCode shape plus one more trailing int.
        /// </summary>
        static Delegate GetAppendQrCodeWithAbsolutePosition_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_IIHandler ()
        {
            if (cb_appendQrCodeWithAbsolutePosition_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_II == null)
                cb_appendQrCodeWithAbsolutePosition_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, int, int>) n_AppendQrCodeWithAbsolutePosition_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_II);
            return cb_appendQrCodeWithAbsolutePosition_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_II;
        }

        /// <summary>
        /// Same conversions as the appendQrCode callback, with p4 as the extra int.
        /// </summary>
        static void n_AppendQrCodeWithAbsolutePosition_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, int p3, int p4)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            global::Com.Mivadex.Starioextension.CommandBuilderQrCodeModel p1 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderQrCodeModel> (native_p1, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderQrCodeLevel p2 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderQrCodeLevel> (native_p2, JniHandleOwnership.DoNotTransfer);
            __this.AppendQrCodeWithAbsolutePosition (p0, p1, p2, p3, p4);
            // Synchronizes the array back when it is non-null.
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendQrCodeWithAbsolutePosition.
        /// </summary>
        IntPtr id_appendQrCodeWithAbsolutePosition_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_II;
        /// <summary>
        /// Like AppendQrCode, with a fifth argument, the int p4.
        /// </summary>
        public unsafe void AppendQrCodeWithAbsolutePosition (byte[] p0, global::Com.Mivadex.Starioextension.CommandBuilderQrCodeModel p1, global::Com.Mivadex.Starioextension.CommandBuilderQrCodeLevel p2, int p3, int p4)
        {
            // The signature ends QrCodeLevel;II)V: two ints after the level object.
            if (id_appendQrCodeWithAbsolutePosition_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_II == IntPtr.Zero)
                id_appendQrCodeWithAbsolutePosition_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_II = JNIEnv.GetMethodID (class_ref, "appendQrCodeWithAbsolutePosition", "([BLcom/mivadex/starioextension/ICommandBuilder$QrCodeModel;Lcom/mivadex/starioextension/ICommandBuilder$QrCodeLevel;II)V");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            // Five slots; p4 is the last.
            JValue* __args = stackalloc JValue [5];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            __args [3] = new JValue (p3);
            __args [4] = new JValue (p4);
            JNIEnv.CallVoidMethod (Handle, id_appendQrCodeWithAbsolutePosition_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_II, __args);
            // Null-guarded copy-back and release.
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Static cache for the appendQrCodeWithAlignment callback.
        /// </summary>
        static Delegate cb_appendQrCodeWithAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_ILcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
#pragma warning disable 0169
        /// <summary>
        /// The delegate ends with an IntPtr for the alignment reference after the int.
        /// </summary>
        static Delegate GetAppendQrCodeWithAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_ILcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_Handler ()
        {
            if (cb_appendQrCodeWithAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_ILcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ == null)
                cb_appendQrCodeWithAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_ILcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, int, IntPtr>) n_AppendQrCodeWithAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_ILcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_);
            return cb_appendQrCodeWithAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_ILcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
        }

        /// <summary>
        /// Wraps three objects (model, level, alignment) and copies the array; p3 passes as an int.
        /// </summary>
        static void n_AppendQrCodeWithAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_ILcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, int p3, IntPtr native_p4)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            global::Com.Mivadex.Starioextension.CommandBuilderQrCodeModel p1 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderQrCodeModel> (native_p1, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderQrCodeLevel p2 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderQrCodeLevel> (native_p2, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition p4 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition> (native_p4, JniHandleOwnership.DoNotTransfer);
            __this.AppendQrCodeWithAlignment (p0, p1, p2, p3, p4);
            // Pushes the managed array back to Java when present.
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendQrCodeWithAlignment.
        /// </summary>
        IntPtr id_appendQrCodeWithAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_ILcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_;
        /// <summary>
        /// appendQrCode arguments followed by an AlignmentPosition object.
        /// </summary>
        public unsafe void AppendQrCodeWithAlignment (byte[] p0, global::Com.Mivadex.Starioextension.CommandBuilderQrCodeModel p1, global::Com.Mivadex.Starioextension.CommandBuilderQrCodeLevel p2, int p3, global::Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition p4)
        {
            // The signature ends IL…$AlignmentPosition;)V: an int, then the alignment object.
            if (id_appendQrCodeWithAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_ILcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ == IntPtr.Zero)
                id_appendQrCodeWithAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_ILcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_ = JNIEnv.GetMethodID (class_ref, "appendQrCodeWithAlignment", "([BLcom/mivadex/starioextension/ICommandBuilder$QrCodeModel;Lcom/mivadex/starioextension/ICommandBuilder$QrCodeLevel;ILcom/mivadex/starioextension/ICommandBuilder$AlignmentPosition;)V");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            // Five slots; the alignment handle fills index 4.
            JValue* __args = stackalloc JValue [5];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            __args [3] = new JValue (p3);
            __args [4] = new JValue (p4);
            JNIEnv.CallVoidMethod (Handle, id_appendQrCodeWithAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_ILcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_, __args);
            // Null-guarded copy-back and release.
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Static cache for the single-byte appendRaw callback.
        /// </summary>
        static Delegate cb_appendRaw_B;
#pragma warning disable 0169
        /// <summary>
        /// The delegate's last parameter is an sbyte, for the signed Java byte.
        /// </summary>
        static Delegate GetAppendRaw_BHandler ()
        {
            if (cb_appendRaw_B == null)
                cb_appendRaw_B = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, sbyte>) n_AppendRaw_B);
            return cb_appendRaw_B;
        }

        /// <summary>
        /// Forwards the signed byte p0 unchanged.
        /// </summary>
        static void n_AppendRaw_B (IntPtr jnienv, IntPtr native__this, sbyte p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AppendRaw (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendRaw(byte).
        /// </summary>
        IntPtr id_appendRaw_B;
        /// <summary>
        /// Sends one signed byte to Java appendRaw. As with Append(sbyte), an unsigned value such
        /// as 255 must be passed as -1 to keep the same bits.
        /// </summary>
        public unsafe void AppendRaw (sbyte p0)
        {
            // (B)V reads as one byte and a void result.
            if (id_appendRaw_B == IntPtr.Zero)
                id_appendRaw_B = JNIEnv.GetMethodID (class_ref, "appendRaw", "(B)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_appendRaw_B, __args);
        }

        /// <summary>
        /// Static cache for the byte-array appendRaw callback.
        /// </summary>
        static Delegate cb_appendRaw_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// The array reference arrives as an IntPtr.
        /// </summary>
        static Delegate GetAppendRaw_arrayBHandler ()
        {
            if (cb_appendRaw_arrayB == null)
                cb_appendRaw_arrayB = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AppendRaw_arrayB);
            return cb_appendRaw_arrayB;
        }

        /// <summary>
        /// Copies the Java array in, calls the managed byte overload, and writes the array back.
        /// </summary>
        static void n_AppendRaw_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            __this.AppendRaw (p0);
            // The write-back is skipped when the array is null.
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendRaw(byte[]).
        /// </summary>
        IntPtr id_appendRaw_arrayB;
        /// <summary>
        /// Sends p0 to Java appendRaw through a temporary Java array.
        /// </summary>
        public unsafe void AppendRaw (byte[] p0)
        {
            // ([B)V separates this overload from appendRaw(byte).
            if (id_appendRaw_arrayB == IntPtr.Zero)
                id_appendRaw_arrayB = JNIEnv.GetMethodID (class_ref, "appendRaw", "([B)V");
            // The Java side receives this copy, not the managed array itself.
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            JNIEnv.CallVoidMethod (Handle, id_appendRaw_arrayB, __args);
            // Copy-back into p0 and release of the temporary array, for a non-null p0.
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Static cache for the one-argument appendSound callback.
        /// </summary>
        static Delegate cb_appendSound_Lcom_mivadex_starioextension_ICommandBuilder_SoundChannel_;
#pragma warning disable 0169
        /// <summary>
        /// The delegate takes the SoundChannel reference.
        /// </summary>
        static Delegate GetAppendSound_Lcom_mivadex_starioextension_ICommandBuilder_SoundChannel_Handler ()
        {
            if (cb_appendSound_Lcom_mivadex_starioextension_ICommandBuilder_SoundChannel_ == null)
                cb_appendSound_Lcom_mivadex_starioextension_ICommandBuilder_SoundChannel_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AppendSound_Lcom_mivadex_starioextension_ICommandBuilder_SoundChannel_);
            return cb_appendSound_Lcom_mivadex_starioextension_ICommandBuilder_SoundChannel_;
        }

        /// <summary>
        /// Wraps the SoundChannel object and forwards it.
        /// </summary>
        static void n_AppendSound_Lcom_mivadex_starioextension_ICommandBuilder_SoundChannel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderSoundChannel p0 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderSoundChannel> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AppendSound (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendSound(SoundChannel).
        /// </summary>
        IntPtr id_appendSound_Lcom_mivadex_starioextension_ICommandBuilder_SoundChannel_;
        /// <summary>
        /// Passes the channel object to Java appendSound.
        /// </summary>
        public unsafe void AppendSound (global::Com.Mivadex.Starioextension.CommandBuilderSoundChannel p0)
        {
            // Signature: one nested SoundChannel object and a void result.
            if (id_appendSound_Lcom_mivadex_starioextension_ICommandBuilder_SoundChannel_ == IntPtr.Zero)
                id_appendSound_Lcom_mivadex_starioextension_ICommandBuilder_SoundChannel_ = JNIEnv.GetMethodID (class_ref, "appendSound", "(Lcom/mivadex/starioextension/ICommandBuilder$SoundChannel;)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_appendSound_Lcom_mivadex_starioextension_ICommandBuilder_SoundChannel_, __args);
        }

        /// <summary>
        /// Static cache for the appendSound(SoundChannel, int) callback.
        /// </summary>
        static Delegate cb_appendSound_Lcom_mivadex_starioextension_ICommandBuilder_SoundChannel_I;
#pragma warning disable 0169
        /// <summary>
        /// The delegate carries the channel reference and then an int.
        /// </summary>
        static Delegate GetAppendSound_Lcom_mivadex_starioextension_ICommandBuilder_SoundChannel_IHandler ()
        {
            if (cb_appendSound_Lcom_mivadex_starioextension_ICommandBuilder_SoundChannel_I == null)
                cb_appendSound_Lcom_mivadex_starioextension_ICommandBuilder_SoundChannel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_AppendSound_Lcom_mivadex_starioextension_ICommandBuilder_SoundChannel_I);
            return cb_appendSound_Lcom_mivadex_starioextension_ICommandBuilder_SoundChannel_I;
        }

        /// <summary>
        /// Wraps the channel; p1 passes unchanged.
        /// </summary>
        static void n_AppendSound_Lcom_mivadex_starioextension_ICommandBuilder_SoundChannel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderSoundChannel p0 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderSoundChannel> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AppendSound (p0, p1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for the two-argument appendSound overload.
        /// </summary>
        IntPtr id_appendSound_Lcom_mivadex_starioextension_ICommandBuilder_SoundChannel_I;
        /// <summary>
        /// Sends the channel object and the int p1 to Java appendSound.
        /// </summary>
        public unsafe void AppendSound (global::Com.Mivadex.Starioextension.CommandBuilderSoundChannel p0, int p1)
        {
            if (id_appendSound_Lcom_mivadex_starioextension_ICommandBuilder_SoundChannel_I == IntPtr.Zero)
                id_appendSound_Lcom_mivadex_starioextension_ICommandBuilder_SoundChannel_I = JNIEnv.GetMethodID (class_ref, "appendSound", "(Lcom/mivadex/starioextension/ICommandBuilder$SoundChannel;I)V");
            // Two slots: the channel handle, then p1.
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            JNIEnv.CallVoidMethod (Handle, id_appendSound_Lcom_mivadex_starioextension_ICommandBuilder_SoundChannel_I, __args);
        }

        /// <summary>
        /// Static cache for the boolean appendUnderLine callback.
        /// </summary>
        static Delegate cb_appendUnderLine_Z;
#pragma warning disable 0169
        /// <summary>
        /// The delegate's last parameter is a bool.
        /// </summary>
        static Delegate GetAppendUnderLine_ZHandler ()
        {
            if (cb_appendUnderLine_Z == null)
                cb_appendUnderLine_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_AppendUnderLine_Z);
            return cb_appendUnderLine_Z;
        }

        /// <summary>
        /// Forwards the flag without conversion.
        /// </summary>
        static void n_AppendUnderLine_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AppendUnderLine (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendUnderLine(boolean).
        /// </summary>
        IntPtr id_appendUnderLine_Z;
        /// <summary>
        /// Sends the flag p0 to Java appendUnderLine.
        /// </summary>
        public unsafe void AppendUnderLine (bool p0)
        {
            // (Z)V reads as one boolean and a void result.
            if (id_appendUnderLine_Z == IntPtr.Zero)
                id_appendUnderLine_Z = JNIEnv.GetMethodID (class_ref, "appendUnderLine", "(Z)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_appendUnderLine_Z, __args);
        }

        /// <summary>
        /// Static cache for the byte-array appendUnderLine callback.
        /// </summary>
        static Delegate cb_appendUnderLine_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// The array reference arrives as an IntPtr.
        /// </summary>
        static Delegate GetAppendUnderLine_arrayBHandler ()
        {
            if (cb_appendUnderLine_arrayB == null)
                cb_appendUnderLine_arrayB = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AppendUnderLine_arrayB);
            return cb_appendUnderLine_arrayB;
        }

        /// <summary>
        /// Copies the array in, calls the managed byte overload, and copies the array back out.
        /// </summary>
        static void n_AppendUnderLine_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            __this.AppendUnderLine (p0);
            // The array is written back only when it is present.
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendUnderLine(byte[]).
        /// </summary>
        IntPtr id_appendUnderLine_arrayB;
        /// <summary>
        /// Byte overload of AppendUnderLine, using the shared copy-in, call, copy-back pattern.
        /// </summary>
        public unsafe void AppendUnderLine (byte[] p0)
        {
            // ([B)V separates this overload from appendUnderLine(boolean).
            if (id_appendUnderLine_arrayB == IntPtr.Zero)
                id_appendUnderLine_arrayB = JNIEnv.GetMethodID (class_ref, "appendUnderLine", "([B)V");
            // Makes the Java copy of p0 that the call receives.
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            JNIEnv.CallVoidMethod (Handle, id_appendUnderLine_arrayB, __args);
            // Null-guarded copy-back and release.
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Static cache for the appendUnitFeed(byte[], int) callback.
        /// </summary>
        static Delegate cb_appendUnitFeed_arrayBI;
#pragma warning disable 0169
        /// <summary>
        /// The delegate carries the array reference and then an int.
        /// </summary>
        static Delegate GetAppendUnitFeed_arrayBIHandler ()
        {
            if (cb_appendUnitFeed_arrayBI == null)
                cb_appendUnitFeed_arrayBI = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_AppendUnitFeed_arrayBI);
            return cb_appendUnitFeed_arrayBI;
        }

        /// <summary>
        /// The array is copied in and out around the managed call; p1 passes unchanged.
        /// </summary>
        static void n_AppendUnitFeed_arrayBI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            __this.AppendUnitFeed (p0, p1);
            // Writes managed edits back to the Java array when present.
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendUnitFeed(byte[], int).
        /// </summary>
        IntPtr id_appendUnitFeed_arrayBI;
        /// <summary>
        /// Sends the bytes and the int p1 to Java appendUnitFeed.
        /// </summary>
        public unsafe void AppendUnitFeed (byte[] p0, int p1)
        {
            // ([BI)V reads as a byte array, then an int.
            if (id_appendUnitFeed_arrayBI == IntPtr.Zero)
                id_appendUnitFeed_arrayBI = JNIEnv.GetMethodID (class_ref, "appendUnitFeed", "([BI)V");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            // Two slots: the array handle, then p1.
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (p1);
            JNIEnv.CallVoidMethod (Handle, id_appendUnitFeed_arrayBI, __args);
            // Null-guarded copy-back and release.
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Static cache for the appendUnitFeed(int) callback.
        /// </summary>
        static Delegate cb_appendUnitFeed_I;
#pragma warning disable 0169
        /// <summary>
        /// Single-int delegate shape.
        /// </summary>
        static Delegate GetAppendUnitFeed_IHandler ()
        {
            if (cb_appendUnitFeed_I == null)
                cb_appendUnitFeed_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_AppendUnitFeed_I);
            return cb_appendUnitFeed_I;
        }

        /// <summary>
        /// Forwards p0 unchanged.
        /// </summary>
        static void n_AppendUnitFeed_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AppendUnitFeed (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for appendUnitFeed(int).
        /// </summary>
        IntPtr id_appendUnitFeed_I;
        /// <summary>
        /// Sends p0 to Java appendUnitFeed as an int.
        /// </summary>
        public unsafe void AppendUnitFeed (int p0)
        {
            // (I)V reads as one int and a void result.
            if (id_appendUnitFeed_I == IntPtr.Zero)
                id_appendUnitFeed_I = JNIEnv.GetMethodID (class_ref, "appendUnitFeed", "(I)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_appendUnitFeed_I, __args);
        }

        /// <summary>
        /// Static cache for the no-argument beginDocument callback.
        /// </summary>
        static Delegate cb_beginDocument;
#pragma warning disable 0169
        /// <summary>
        /// The delegate takes only the environment and this pointers.
        /// </summary>
        static Delegate GetBeginDocumentHandler ()
        {
            if (cb_beginDocument == null)
                cb_beginDocument = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_BeginDocument);
            return cb_beginDocument;
        }

        /// <summary>
        /// No arguments to convert; it resolves the managed object and calls BeginDocument.
        /// </summary>
        static void n_BeginDocument (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.BeginDocument ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for beginDocument().
        /// </summary>
        IntPtr id_beginDocument;
        /// <summary>
        /// No arguments, so it uses the CallVoidMethod overload without a JValue array.
        /// </summary>
        public void BeginDocument ()
        {
            // ()V reads as no parameters and a void result.
            if (id_beginDocument == IntPtr.Zero)
                id_beginDocument = JNIEnv.GetMethodID (class_ref, "beginDocument", "()V");
            JNIEnv.CallVoidMethod (Handle, id_beginDocument);
        }

        /// <summary>
        /// Static cache for the beginPageMode callback.
        /// </summary>
        static Delegate cb_beginPageMode_Landroid_graphics_Rect_Lcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_;
#pragma warning disable 0169
        /// <summary>
        /// The delegate carries two references: a Rect and a rotation object.
        /// </summary>
        static Delegate GetBeginPageMode_Landroid_graphics_Rect_Lcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Handler ()
        {
            if (cb_beginPageMode_Landroid_graphics_Rect_Lcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_ == null)
                cb_beginPageMode_Landroid_graphics_Rect_Lcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_BeginPageMode_Landroid_graphics_Rect_Lcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_);
            return cb_beginPageMode_Landroid_graphics_Rect_Lcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_;
        }

        /// <summary>
        /// Wraps the Android Rect and the rotation object, both with DoNotTransfer, before
        /// forwarding.
        /// </summary>
        static void n_BeginPageMode_Landroid_graphics_Rect_Lcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The Rect is wrapped, not copied, so the managed side refers to the same Java Rect
            // instance.
            global::Android.Graphics.Rect p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation p1 = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation> (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.BeginPageMode (p0, p1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for beginPageMode(Rect, BitmapConverterRotation).
        /// </summary>
        IntPtr id_beginPageMode_Landroid_graphics_Rect_Lcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_;
        /// <summary>
        /// Passes a Rect and a rotation object, in that order, to Java beginPageMode.
        /// </summary>
        public unsafe void BeginPageMode (global::Android.Graphics.Rect p0, global::Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation p1)
        {
            // Signature: an android.graphics.Rect, a nested BitmapConverterRotation object, and a
            // void result.
            if (id_beginPageMode_Landroid_graphics_Rect_Lcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_ == IntPtr.Zero)
                id_beginPageMode_Landroid_graphics_Rect_Lcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_ = JNIEnv.GetMethodID (class_ref, "beginPageMode", "(Landroid/graphics/Rect;Lcom/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation;)V");
            // Two slots holding the two object handles.
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            JNIEnv.CallVoidMethod (Handle, id_beginPageMode_Landroid_graphics_Rect_Lcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_, __args);
        }

        /// <summary>
        /// Static cache for the no-argument endDocument callback.
        /// </summary>
        static Delegate cb_endDocument;
#pragma warning disable 0169
        /// <summary>
        /// The delegate has the two-pointer shape, because there are no parameters.
        /// </summary>
        static Delegate GetEndDocumentHandler ()
        {
            if (cb_endDocument == null)
                cb_endDocument = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_EndDocument);
            return cb_endDocument;
        }

        /// <summary>
        /// Resolves the managed object and calls EndDocument.
        /// </summary>
        static void n_EndDocument (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.EndDocument ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for endDocument().
        /// </summary>
        IntPtr id_endDocument;
        /// <summary>
        /// Argument-free call through the CallVoidMethod overload without JValues.
        /// </summary>
        public void EndDocument ()
        {
            // ()V reads as no parameters and a void result.
            if (id_endDocument == IntPtr.Zero)
                id_endDocument = JNIEnv.GetMethodID (class_ref, "endDocument", "()V");
            JNIEnv.CallVoidMethod (Handle, id_endDocument);
        }

        /// <summary>
        /// Static cache for the no-argument endPageMode callback.
        /// </summary>
        static Delegate cb_endPageMode;
#pragma warning disable 0169
        /// <summary>
        /// Two-pointer delegate, because the Java method has no parameters.
        /// </summary>
        static Delegate GetEndPageModeHandler ()
        {
            if (cb_endPageMode == null)
                cb_endPageMode = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_EndPageMode);
            return cb_endPageMode;
        }

        /// <summary>
        /// Resolves the managed object and calls EndPageMode.
        /// </summary>
        static void n_EndPageMode (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.EndPageMode ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for endPageMode().
        /// </summary>
        IntPtr id_endPageMode;
        /// <summary>
        /// Argument-free call to Java endPageMode.
        /// </summary>
        public void EndPageMode ()
        {
            // ()V reads as no parameters and a void result.
            if (id_endPageMode == IntPtr.Zero)
                id_endPageMode = JNIEnv.GetMethodID (class_ref, "endPageMode", "()V");
            JNIEnv.CallVoidMethod (Handle, id_endPageMode);
        }

        /// <summary>
        /// Static cache for a Func delegate rather than an Action, because this callback returns a
        /// value to Java.
        /// </summary>
        static Delegate cb_getCommands;
#pragma warning disable 0169
        /// <summary>
        /// Func&lt;IntPtr, IntPtr, IntPtr&gt; has the environment and this pointers as inputs and
        /// the returned Java array reference as output.
        /// </summary>
        static Delegate GetGetCommandsHandler ()
        {
            if (cb_getCommands == null)
                cb_getCommands = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCommands);
            return cb_getCommands;
        }

        /// <summary>
        /// Handles a Java call to getCommands by asking the managed implementation for its bytes
        /// and returning a Java array built from them.
        /// </summary>
        static IntPtr n_GetCommands (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Mivadex.Starioextension.ICommandBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Mivadex.Starioextension.ICommandBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // NewArray copies the managed bytes into a new Java array. The reference it returns
            // goes back to the Java caller as this method's result.
            return JNIEnv.NewArray (__this.GetCommands ());
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for getCommands(), the only method here with a non-void result.
        /// </summary>
        IntPtr id_getCommands;
        /// <summary>
        /// Reads the result of Java getCommands into a new managed byte[]. Because the array is a
        /// copy, later changes to it do not alter anything the Java object holds.
        /// </summary>
        public byte[] GetCommands ()
        {
            // ()[B reads as no parameters and a byte-array result.
            if (id_getCommands == IntPtr.Zero)
                id_getCommands = JNIEnv.GetMethodID (class_ref, "getCommands", "()[B");
            // CallObjectMethod returns a local reference. TransferLocalRef hands it to GetArray,
            // which releases it after copying the bytes, so no separate DeleteLocalRef is needed.
            return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getCommands), JniHandleOwnership.TransferLocalRef, typeof (byte));
        }

    }
}
