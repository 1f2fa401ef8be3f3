// Part of the Android host stand-in: the classic JNI plumbing that bindings compile against; there is no JVM, so calls throw.
using System;

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1 }

    public struct JValue
    {
        readonly long value;
        public JValue(bool value) { this.value = value ? 1 : 0; }
        public JValue(sbyte value) { this.value = value; }
        public JValue(int value) { this.value = value; }
        public JValue(IntPtr value) { this.value = (long)value; }
        public JValue(IJavaObject value) { this.value = (long)(value?.Handle ?? IntPtr.Zero); }
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// Returns the delegate unwrapped, where the library wraps it so that managed exceptions
        /// are passed to the Java side.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public static unsafe class JNIEnv
    {
        internal static NotSupportedException NoJvm() => new NotSupportedException("No Java VM in the Android host stand-in.");

        public static IntPtr FindClass(string classname) => throw NoJvm();
        public static IntPtr FindClass(string className, ref IntPtr cachedJniClassHandle) => cachedJniClassHandle != IntPtr.Zero ? cachedJniClassHandle : throw NoJvm();
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => throw NoJvm();
        public static IntPtr GetStaticMethodID(IntPtr jclass, string name, string sig) => throw NoJvm();
        public static IntPtr GetStaticFieldID(IntPtr jclass, string name, string sig) => throw NoJvm();
        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr fieldID) => throw NoJvm();
        public static IntPtr GetObjectClass(IntPtr jobject) => throw NoJvm();
        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz) => throw NoJvm();
        public static string GetClassNameFromInstance(IntPtr jobject) => throw NoJvm();
        /// <summary>
        /// Gives back the same handle, and the two delete calls below do nothing, where JNI creates
        /// and frees separate references.
        /// </summary>
        public static IntPtr NewGlobalRef(IntPtr jobject) => jobject;
        public static void DeleteGlobalRef(IntPtr jobject) { }
        public static void DeleteLocalRef(IntPtr jobject) { }
        public static IntPtr NewString(string text) => text == null ? IntPtr.Zero : throw NoJvm();
        public static string GetString(IntPtr value, JniHandleOwnership transfer) => value == IntPtr.Zero ? null : throw NoJvm();
        public static IntPtr NewArray(byte[] array) => array == null ? IntPtr.Zero : throw NoJvm();
        public static void CopyArray(byte[] src, IntPtr dest) => throw NoJvm();
        public static void CopyArray(IntPtr src, byte[] dest) => throw NoJvm();
        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type) => array_ptr == IntPtr.Zero ? null : throw NoJvm();
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => throw NoJvm();
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => throw NoJvm();
        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => throw NoJvm();
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => throw NoJvm();
        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod) => throw NoJvm();
        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => throw NoJvm();
        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) => throw NoJvm();
        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, params JValue[] constructorParameters) => throw NoJvm();
        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters) => throw NoJvm();
        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters) => throw NoJvm();
        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters) => throw NoJvm();
    }
}
