/*
 * Resolves serialized type and assembly names to loaded types, rewriting both through two
 * caller-supplied maps first. BindToType sends a name with a "--" marker through a
 * generic-argument path: it remaps and resolves the argument type, then rebuilds the outer name
 * around it. Other names are only remapped. Both paths end in the two-argument GetType lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// SerializationBinderBase class
    /// </summary>
    public class SerializationBinderBase : SerializationBinder
    {
        /// <summary>
        /// Replacement type names, keyed by the incoming name; a name with no entry is used
        /// unchanged.
        /// </summary>
        private readonly Dictionary<string, string> _typeNameMap;
        /// <summary>
        /// Replacement assembly names, keyed by the text before the first "--" of an assembly name.
        /// </summary>
        private readonly Dictionary<string, string> _assemblyNameMap;

        /// <summary>
        /// Constructor of SerializationBindBase
        /// </summary>
        /// <param name="typeNameMap">TypeNameMap</param>
        /// <param name="assemblyNameMap">AssemblyNameMap</param>
        public SerializationBinderBase(Dictionary<string, string> typeNameMap, Dictionary<string, string> assemblyNameMap)
        {
            _typeNameMap = typeNameMap;
            _assemblyNameMap = assemblyNameMap;
        }

        /// <summary>
        /// Override the BindToType method
        /// </summary>
        /// <param name="assemblyName">assembly name</param>
        /// <param name="typeName">type name</param>
        /// <returns>type</returns>
        public override Type BindToType(string assemblyName, string typeName)
        {
            var index = typeName.IndexOf("--", StringComparison.Ordinal);
            if (index >= 0)
            {
                var baseType = typeName.Substring(0, index);
                // The text before the backtick is remapped; the backtick and arity after it are
                // kept as-is.
                var idx = baseType.IndexOf('`');
                var typeName1 = GetType(baseType.Substring(0, idx));
                var typeName2 = baseType.Substring(idx);
                var newTypeName2 = typeName.Substring(index).Trim('[', ']');
                // The first piece is taken as the argument's type name, and the remaining pieces
                // are rejoined as its assembly name.
                var newType = newTypeName2.Split(new[] { "--" }, StringSplitOptions.None);
                var newTypeName = GetType(newType.First());
                var newAssemblyName = string.Join("--", newType.Skip(1));
                var type = GetType(newAssemblyName, newTypeName);
                // If the argument type cannot be resolved, the whole binding returns null.
                if (type == null)
                {
                    return null;
                }

                typeName = $"{typeName1}{typeName2}--{type.AssemblyQualifiedName}--[]";
            }
            else
            {
                typeName = GetType(typeName);
            }

            return GetType(assemblyName, typeName);
        }

        private Type GetType(string assemblyName, string typeName)
        {
            var partialName = assemblyName.Split(new[] { "--" }, StringSplitOptions.None).First();
            // A map hit replaces both the full and the partial assembly name.
            if (_assemblyNameMap.TryGetValue(partialName, out var assembly))
            {
                partialName = assemblyName = assembly;
            }

            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            // An exact FullName match wins over a prefix match.
            var loadedAssembly = assemblies.FirstOrDefault(x => string.Equals(x.FullName, assemblyName)) ??
                                 assemblies.FirstOrDefault(x => x.FullName.StartsWith(partialName));

            if (loadedAssembly != null)
            {
                return loadedAssembly.GetType(typeName);
            }
            else
            {
                // The full name is tried first and throws on failure; the retry with the partial
                // name returns null instead.
                try
                {
                    return Type.GetType($"{typeName}--{assemblyName}", true);
                }
                catch
                {
                    return Type.GetType($"{typeName}--{partialName}", false);
                }
            }
        }

        private string GetType(string typeName)
        {
            return _typeNameMap.TryGetValue(typeName, out var type) ? type : typeName;
        }
    }
}
