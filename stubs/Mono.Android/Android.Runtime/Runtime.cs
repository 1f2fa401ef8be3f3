// Part of the Android host stand-in: Android.Runtime attributes, IJavaObject and JavaCast.
using System;

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Enum | AttributeTargets.Struct)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public RegisterAttribute(string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    public static class Extensions
    {
        /// <summary>
        /// Converts only by a type test and by unwrapping, with no Java-side check; a mismatch
        /// throws InvalidCastException.
        /// </summary>
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
        {
            if (instance == null) return null;
            if (instance is TResult r) return r;
            if (Java.Lang.Object.Unwrap(instance) is TResult v) return v;
            throw new InvalidCastException($"Unable to convert instance of type '{instance.GetType()}' to type '{typeof(TResult)}'.");
        }
    }

    public static class ResourceIdManager
    {
        /// <summary>
        /// Does nothing, where the library refreshes the ids of the app's generated resource class.
        /// </summary>
        public static void UpdateIdValues() { }
    }
}
