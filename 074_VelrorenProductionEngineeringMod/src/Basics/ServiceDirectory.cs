/*
 * Static facade with no state of its own. Lookups go to NuSystem's GetService and GetServices
 * methods, and registrations and removals go to NuSystem.Services. The overloads differ only in
 * whether a source type or a source object is passed through to scope the call, and the generic
 * forms restrict T to reference types.
 */
using Velroren.Production.Engineering.Model.Infrastructure.System;
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
    public class ServiceDirectory
    {
        public static T GetService<T>()
        where T : class
        {
            return NuSystem.GetService<T>();
        }

        /// <summary>
        /// Passes sourceType on unchanged, so how the source scopes the lookup is decided by
        /// NuSystem and not here.
        /// </summary>
        public static T GetService<T>(Type sourceType)
            where T : class
        {
            return NuSystem.GetService<T>(sourceType);
        }

        public static T GetService<T>(object source)
            where T : class
        {
            return NuSystem.GetService<T>(source);
        }

        public static IEnumerable<T> GetServices<T>()
            where T : class
        {
            return NuSystem.GetServices<T>();
        }

        public static object GetService(Type sourceType, Type serviceType)
        {
            return NuSystem.GetService(sourceType, serviceType);
        }

        /// <summary>
        /// Adds without removing first. ServiceDirectoryExtensions.ReplaceService calls
        /// RemoveService before this when a registration must be replaced.
        /// </summary>
        public static void AddService(Type serviceType, object serviceInstance)
        {
            NuSystem.Services.AddService(serviceType, serviceInstance);
        }

        public static void AddService(Type sourceType, Type serviceType, object serviceInstance)
        {
            NuSystem.Services.AddService(sourceType, serviceType, serviceInstance);
        }

        public static void RemoveService(Type serviceType)
        {
            NuSystem.Services.RemoveService(serviceType);
        }

        public static void RemoveService(Type sourceType, Type serviceType)
        {
            NuSystem.Services.RemoveService(sourceType, serviceType);
        }
    }
}
