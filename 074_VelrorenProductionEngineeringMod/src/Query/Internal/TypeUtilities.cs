using System;
using System.Reflection;

namespace Velroren.Production.Engineering.Model.Infrastructure.Query.Internal
{
	class TypeUtilities
	{
		private TypeUtilities()
		{ }

        // ! This function overcomes the limitation in reflections that it cannot
        // find properties defined in 'type' when 'type' is an interface !
        internal static PropertyInfo GetProperty(Type type, string name)
        {
            // For an interface type, Type.GetProperty looks only at the interface itself, not at
            // the interfaces it inherits.
            if (type.IsInterface)
            {
                // See if we can find property in the interface itself:
                PropertyInfo info = type.GetProperty(name);
                if (info != null)
                    return info;

                // look through all of the inherited interfaces for the property:

                Type[] types = type.GetInterfaces();
                // GetInterfaces lists every inherited interface at any depth. The first one that
                // declares the name wins.
                foreach (Type inheritedType in types)
                {
                    info = inheritedType.GetProperty(name);
                    if (info != null)
                        return info;
                }
                return null;
            }
            return type.GetProperty(name);
        }
	}
}
