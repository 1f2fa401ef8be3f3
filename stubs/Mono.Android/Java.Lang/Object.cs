// Part of the Android host stand-in: java.lang.Object peers without a JVM (also carries wrapped .NET values).
using System;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject, IDisposable
    {
        internal object Value;

        public Object() { }
        public Object(IntPtr handle, JniHandleOwnership transfer) { Handle = handle; }
        internal Object(object value) { Value = value; }

        public IntPtr Handle { get; private set; }
        protected virtual IntPtr ThresholdClass => IntPtr.Zero;
        protected virtual Type ThresholdType => GetType();

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) { Handle = value; }

        /// <summary>
        /// Any non-zero handle throws, because there is no JVM. Xamarin would return the managed
        /// peer for it.
        /// </summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
            => handle == IntPtr.Zero ? null : throw JNIEnv.NoJvm();

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
            => GetObject<T>(handle, transfer);

        // Wraps any .NET value the way Xamarin hands .NET objects to Java APIs.
        internal static Object Wrap(object o) => o == null ? null : o as Object ?? new Object(o);
        internal static object Unwrap(object o) => o is Object j && j.Value != null ? j.Value : o;

        public override string ToString() => Value != null ? Value.ToString() : GetType().FullName + "@" + GetHashCode().ToString("x");
        public override bool Equals(object obj) => Value != null ? Equals(Value, Unwrap(obj)) : base.Equals(obj);
        public override int GetHashCode() => Value != null ? Value.GetHashCode() : base.GetHashCode();

        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        protected virtual void Dispose(bool disposing) { }

        public static implicit operator Object(string value) => Wrap(value);
        public static implicit operator Object(int value) => new Object(value);
        public static explicit operator int(Object value) => Convert.ToInt32(Unwrap(value));
    }
}
