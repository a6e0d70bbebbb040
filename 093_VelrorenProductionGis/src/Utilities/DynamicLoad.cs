using System;
using System.Reflection;

namespace Velroren.Production.Gis.Utilities
{
    /// <summary>
    /// Calls a method of a type found by name in an assembly loaded at run time.
    /// </summary>
    public static class DynamicLoad
    {
        /// <summary>
        /// Loads the assembly by name or file path, finds the type by its full name, and calls the
        /// method: a static one directly, an instance one on a new object of the type.
        /// </summary>
        public static object InvokeMethod(string assembly, string typeName, string method, object[] args)
        {
            Assembly loaded = assembly.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) || assembly.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)
                ? Assembly.LoadFrom(assembly)
                : Assembly.Load(assembly);
            Type type = loaded.GetType(typeName, true);
            MethodInfo methodInfo = type.GetMethod(method);
            if (methodInfo == null)
            {
                throw new MissingMethodException(typeName, method);
            }
            object target = methodInfo.IsStatic ? null : Activator.CreateInstance(type);
            return methodInfo.Invoke(target, args);
        }
    }
}
