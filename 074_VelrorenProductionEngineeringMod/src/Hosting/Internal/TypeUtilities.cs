/*
 * Reflection helpers for the hosting layer: an interface test that compares type names, and
 * conversions between types and names. A type is looked up by name first among the host's
 * registered types, then through Type.GetType, then across every loaded assembly, where finding
 * the name in more than one assembly is an error.
 */
using System;
using System.Globalization;
using System.Reflection;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Internal;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Internal
{
    internal static class TypeUtilities
    {
        internal static bool Implements(Type type, Type interfaceType)
        {
            TypeFilter myFilter = MyInterfaceFilter;
            // FindInterfaces covers every interface the type implements, including inherited ones,
            // and the filter compares ToString names. An interface with the same full name from
            // another assembly therefore also counts.
            Type[] foundInterfaces = type.FindInterfaces(myFilter, interfaceType.ToString());

            if (foundInterfaces.Length != 0)
                return true;
            return false;
        }

        private static bool MyInterfaceFilter(Type typeObj, Object criteriaObj)
        {
            if (typeObj.ToString().Equals(criteriaObj.ToString()))
                return true;
            else
                return false;
        }

        internal static string TypeToString(Type type)
        {
            return type.ToString();
        }

        internal static Type StringToType(string typeName)
        {
            Type type = null;
            if (String.IsNullOrEmpty(typeName))
                return type;

            // With no host set, registered types are skipped and only the assembly search runs.
            if (DomainObjectHostingModule.Host != null)
            {
                type = DomainObjectHostingModule.Host.Admin.GetRegisteredType(typeName);
            }

            if (type == null)
            {
                type = GetTypeInAnyAssembly(typeName);
            }

            return type;
        }

        internal static Type GetTypeInAnyAssembly(string typeName)
        {
            // A name that is not assembly-qualified is resolved by Type.GetType only in the
            // calling assembly and the core library, so other assemblies are searched next.
            Type type = Type.GetType(typeName, false);
            if (type == null)
            {
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    // The first assembly that has the type supplies it. Any later assembly that
                    // also has it makes the lookup throw, so "Ns.Pump" found in two loaded
                    // assemblies fails, not just picks one.
                    if (type == null)
                    {
                        type = a.GetType(typeName, false);
                    }
                    else if (a.GetType(typeName, false) != null)
                    {
                        throw new HostingException(String.Format(CultureInfo.InvariantCulture,
                                                                  ResourceStrings.TypeExistsInMultipleAssemblies,
                                                                  typeName));
                    }
                }
            }
            return type;
        }
    }
}
