using System;
using System.Collections.Generic;
using System.Reflection;
using BranoMex.SDK.Types;

namespace BranoMex.SDK
{
	public class TypeManager
	{
		// This class adds a plugin AOM on top of the Type subsystem
		
		private static Dictionary<string, Type> fTypes = new Dictionary<string,Type>();
		private static Dictionary<Type, TypeActivator> fTypeActivators = new Dictionary<Type, TypeActivator>();
		public static string[] StandardTypes = new string[] {
			"Binary", "Boolean", "Currency", "DateTime", "Double", "Integer", "Int64", "String", "Utf8String", "Variant", "WideString"
		};

		static TypeManager()
		{
			TypeAssemblies.Add(Assembly.GetExecutingAssembly());
		}

		/// <summary>
		/// Standard names are matched without regard to case; anything else goes through FindType,
		/// which matches case exactly.
		/// </summary>
		public static Type FindAnyType(string aTypeName)
		{
			if (String.IsNullOrEmpty(aTypeName)) return null;
			switch (aTypeName.ToLower())
			{
				case "binary":     return typeof(Binary);
				case "boolean":    return typeof(Boolean);
				case "currency":   return typeof(decimal);
				case "datetime":   return typeof(DateTime);
				case "double":     return typeof(Double);
				case "integer":    return typeof(Int32);
				case "int64":      return typeof(Int64);
				case "variant":    return typeof(Object);
				case "ansistring": 
				case "utf8string": 
				case "widestring": 
				case "string":     return typeof(String);
				default:           return FindType(aTypeName);
			}
		}

		public static TypeActivator FindTypeActivator(Type aType)
		{
			lock (fTypes)
				return fTypeActivators.ContainsKey(aType) ? fTypeActivators[aType] : null;
		}

        [Obsolete("Mistyped method - use CreateInstanceOfType instead")]
        public static Object CreateInstaneOfType(string aClassName)
        {
            return CreateInstanceOfType(aClassName);
        }


		public static Object CreateInstanceOfType(string aClassName)
		{
			Type lType = FindType(aClassName);
			if (lType == null) throw new Exception("Unknown class '" + aClassName + "' found in stream.");
			var lTypeActivator = FindTypeActivator(lType);
			if (lTypeActivator != null)
			  return lTypeActivator.CreateInstance();
			else
			  return Activator.CreateInstance(lType);
		}

		/// <summary>
		/// The lookup runs under the lock, so no read meets another thread's write, and two threads never
		/// both register the same name, which would throw in InternalAddType.
		/// </summary>
		public static Type FindType(string aTypeName)
		{
			lock (fTypes)
			{
				// Lookup cache
				if (fTypes.ContainsKey(aTypeName)) return fTypes[aTypeName];

                // Inspect all DLLs (TypeAssemblies can point to EXE/DLL)
		        if (fTypeAssemblies == null || fTypeAssemblies.Count == 0)
		          throw new Exception("TypeManager.TypeAssemblies are not assigned.");

				// Only types marked with RemotableAttribute whose simple Name matches exactly are
				// taken; the first match is cached.
				foreach (var lTypeAssembly in TypeAssemblies)
				{
					// Search all Remotable exposed classes for a match on Name
					foreach (var lType in lTypeAssembly.GetTypes())
						if ((lType.Name == aTypeName) && lType.IsDefined(typeof(RemotableAttribute), true))
						{   // then cache it and return the type.
							InternalAddType(aTypeName, lType, InternalGetTypeActivator(lType));
							return lType;
						}
				}

                string lElementTypeName = GetArrayElementTypeName(aTypeName);

                // An array name with no remotable class of its own, such as "IntegerArray",
                // "Integer[]" or "array of Integer", resolves to an array of the element type, and
                // that array type is cached under the full name.
                if (lElementTypeName != null)
                {
                    var lElementType = FindAnyType(lElementTypeName);
                    if (lElementType == null) return null;
					var lType = Array.CreateInstance(lElementType, 0).GetType();
					InternalAddType(aTypeName, lType, null);
					return lType;
                }
			}
			// none found, return null -- the calling code should deal with it.
			return null;
		}

		[Obsolete("Use TypeAssemblies collection, instead.")]
		public static Assembly TypesAssembly
		{
			get 
			{ 
				if (TypeAssemblies.Count > 0) 
					return TypeAssemblies[0]; 
				else
					return null; 
			}
			set
            { 
				TypeAssemblies.Add(value); 
			}
		}

		private static List<Assembly> fTypeAssemblies = null;
		public static List<Assembly> TypeAssemblies
		{
			get 
			{
				if (fTypeAssemblies == null) 
				    fTypeAssemblies = new List<Assembly>(); 
				return fTypeAssemblies;
			}
		}

		public static void AddType(Type aType)
		{
			AddType(aType, InternalGetTypeActivator(aType));
		}

		public static void AddType(Type aType, TypeActivator aTypeActivator)
		{
			string lTypeName = aType.Name;

			lock (fTypes)
			{
				InternalAddType(lTypeName, aType, aTypeActivator);
			}
		}

		public static Type GetType(string aTypeName)
		{
			Type lType = FindType(aTypeName);
			if (lType == null)
				throw new Exception(String.Format("Type {0} not found.", aTypeName));
			return lType;
		}

		/// <summary>
		/// Replaces an entry without taking the lock and without changing its activator.
		/// </summary>
		public static void OverrideType(string aTypeName, Type aType)
		{
			fTypes[aTypeName] = aType;
		}

		/// <summary>
		/// The caller must hold the fTypes lock. A name that is already registered throws, and an
		/// activator is kept only for the first registration of a type.
		/// </summary>
		private static void InternalAddType(string aTypeName, Type aType, TypeActivator aTypeActivator)
		{
			if (fTypes.ContainsKey(aTypeName)) 
				throw new ArgumentException(String.Format("Type {0} is already registered", aTypeName), "aType");
			
			fTypes.Add(aTypeName, aType);
			
			if (aTypeActivator != null && !fTypeActivators.ContainsKey(aType))
				fTypeActivators.Add(aType, aTypeActivator);
		}

		private static TypeActivator InternalGetTypeActivator(Type aType)
		{
			object[] attr = aType.GetCustomAttributes(typeof(RemotableAttribute), true);
			Type elementType = attr.Length > 0 ? ((RemotableAttribute)attr[0]).ActivatorClass : null;
			return elementType == null ? null : (TypeActivator)Activator.CreateInstance(elementType);
		}

        private static string GetArrayElementTypeName(string aTypeName)
        {
            // "Array" is 5 characters, e.g. "IntegerArray" gives "Integer"; "array of " is 9
            // characters.
            if (aTypeName.EndsWith("Array", StringComparison.OrdinalIgnoreCase)) return aTypeName.Substring(0, aTypeName.Length - 5);
            if (aTypeName.EndsWith("[]")) return aTypeName.Substring(0, aTypeName.Length - 2);
            if (aTypeName.StartsWith("array of ", StringComparison.OrdinalIgnoreCase)) return aTypeName.Substring(9);
            return null;
        }

	}

    public abstract class TypeActivator
    {
        public abstract object CreateInstance();

    }

}
