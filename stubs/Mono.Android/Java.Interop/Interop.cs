// Part of the Android host stand-in: Java.Interop attributes and the type map used by bindings.
using System;

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public sealed class ExportFieldAttribute : Attribute
    {
        public ExportFieldAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    public static class TypeManager
    {
        // No Java class is ever looked up without a JVM, so the bindings' lookups are not kept.
        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups) { }

        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            foreach (var m in mappings)
            {
                int c = m.IndexOf(':');
                if (c == javaType.Length && string.CompareOrdinal(m, 0, javaType, 0, c) == 0)
                    return m.Substring(c + 1);
            }
            return null;
        }
    }
}
