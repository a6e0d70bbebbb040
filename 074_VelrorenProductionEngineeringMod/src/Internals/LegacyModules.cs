/*
 * Maps each concrete module type to one registered instance, added by Add and read by GetModule.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Internals
{
    internal static class LegacyModules
    {
        private static Dictionary<Type, ILegacyModule> modules = new Dictionary<Type, ILegacyModule>();

        internal static void Add(ILegacyModule mod)
        {
            // A later module of the same type replaces the earlier one.
            modules[mod.GetType()] = mod;
        }

        internal static ILegacyModule GetModule(Type moduleType)
        {
            if (moduleType == null)
            {
                throw new ArgumentNullException("moduleType");
            }

            ILegacyModule mod = null;
            // Only an exact type match is found; otherwise null is returned.
            modules.TryGetValue(moduleType, out mod);

            return mod;
        }
    }
}
