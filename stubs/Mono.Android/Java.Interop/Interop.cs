// Part of the Android host stand-in: Java.Interop attributes and the type map used by bindings.
using System;
using System.Collections.Generic;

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
        static readonly List<(string, Converter<string, Type>)> packages = new();

        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
            lock (TypeManager.packages)
                for (int i = 0; i < packages.Length; i++) TypeManager.packages.Add((packages[i], lookups[i]));
        }

        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            foreach (var m in mappings)
            {
                int c = m.IndexOf(':');
                if (c > 0 && string.CompareOrdinal(m, 0, javaType, 0, Math.Max(c, javaType.Length)) == 0 && c == javaType.Length)
                    return m.Substring(c + 1);
            }
            return null;
        }
    }
}
