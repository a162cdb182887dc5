using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace DordaDor.Core.Reflection
{
    /// <summary>
    /// Creates objects of types named in the configuration.
    /// </summary>
    public class ObjectFactory
    {
        /// <summary>
        /// An object of the type typeName, looked for in the given assembly and then in the loaded
        /// assemblies, built by the constructor that fits args (null: the parameterless one).
        /// </summary>
        public T CreateObject<T>(Assembly assembly, string typeName, object[] args) where T : class
        {
            Type type = assembly == null ? null : assembly.GetType(typeName);
            if (type == null)
            {
                type = FindLoadedType(typeName);
            }
            return Create<T>(type, typeName, args);
        }

        /// <summary>
        /// Same, with the assembly given by its file: a path, or a file name looked for in the
        /// current directory and then beside the program. An assembly already loaded under that
        /// name is used as it is.
        /// </summary>
        public T CreateObject<T>(string assemblyPath, string typeName, object[] args) where T : class
        {
            return CreateObject<T>(LoadAssembly(assemblyPath), typeName, args);
        }

        private static Assembly LoadAssembly(string assemblyPath)
        {
            string name = Path.GetFileNameWithoutExtension(assemblyPath);
            Assembly loaded = AppDomain.CurrentDomain.GetAssemblies()
                .FirstOrDefault(a => string.Equals(a.GetName().Name, name, StringComparison.OrdinalIgnoreCase));
            if (loaded != null)
            {
                return loaded;
            }

            string path = assemblyPath;
            if (!Path.IsPathRooted(path))
            {
                path = Path.Combine(Directory.GetCurrentDirectory(), assemblyPath);
                if (!File.Exists(path))
                {
                    path = Path.Combine(AppContext.BaseDirectory, assemblyPath);
                }
            }
            return Assembly.LoadFrom(path);
        }

        private static Type FindLoadedType(string typeName)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(typeName);
                if (type != null)
                {
                    return type;
                }
            }
            return Type.GetType(typeName);
        }

        private static T Create<T>(Type type, string typeName, object[] args) where T : class
        {
            if (type == null)
            {
                throw new TypeLoadException(string.Format("Type {0} not found.", typeName));
            }
            object instance = Activator.CreateInstance(type, args);
            T result = instance as T;
            if (result == null)
            {
                throw new InvalidCastException(string.Format("Type {0} is not a {1}.", type.FullName, typeof(T).Name));
            }
            return result;
        }
    }

    /// <summary>
    /// Reads and copies public properties by name.
    /// </summary>
    public static class PropertyHelper
    {
        public static bool HasProperty(Type type, string propertyName)
        {
            return type != null && GetProperty(type, propertyName) != null;
        }

        /// <summary>
        /// The value of the public property; null when the object is null or has no such property.
        /// </summary>
        public static object GetPropertyValue(object obj, string propertyName)
        {
            if (obj == null)
            {
                return null;
            }
            PropertyInfo property = GetProperty(obj.GetType(), propertyName);
            if (property == null || !property.CanRead || property.GetIndexParameters().Length > 0)
            {
                return null;
            }
            return property.GetValue(obj, null);
        }

        /// <summary>
        /// Copies the values of the public properties holding value types (numbers, dates, Guids,
        /// enums, their nullable forms) and strings from source to the properties of the same name
        /// and type of target that can be written.
        /// </summary>
        public static void CopyValueTypeProperties(object source, object target)
        {
            if (source == null || target == null)
            {
                return;
            }
            foreach (PropertyInfo sourceProperty in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                Type propertyType = sourceProperty.PropertyType;
                if (!(propertyType.IsValueType || propertyType == typeof(string))
                    || !sourceProperty.CanRead || sourceProperty.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                PropertyInfo targetProperty = GetProperty(target.GetType(), sourceProperty.Name);
                if (targetProperty == null || targetProperty.PropertyType != propertyType
                    || targetProperty.GetSetMethod() == null || targetProperty.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                targetProperty.SetValue(target, sourceProperty.GetValue(source, null), null);
            }
        }

        private static PropertyInfo GetProperty(Type type, string propertyName)
        {
            // The most derived declaration wins when a property is hidden with 'new'.
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .Where(p => p.Name == propertyName)
                .OrderByDescending(p => Depth(p.DeclaringType))
                .FirstOrDefault();
        }

        private static int Depth(Type type)
        {
            int depth = 0;
            for (Type t = type; t != null; t = t.BaseType)
            {
                depth++;
            }
            return depth;
        }
    }
}
