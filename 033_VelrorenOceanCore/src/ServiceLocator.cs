using System;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// Holds the services of the system by service type. Services are added for every source, so
    /// a lookup for a given source or source type finds the same service.
    /// </summary>
    public class ServiceLocator : IServiceProvider
    {
        /// <summary>
        /// Service type to service instance.
        /// </summary>
        private readonly VirtualTableDictionary table = new VirtualTableDictionary();

        /// <summary>
        /// Adds a service.
        /// </summary>
        /// <exception cref="ArgumentException">The service type is already registered.</exception>
        public void AddService(Type serviceType, object serviceInstance)
        {
            ArgumentValidation.CheckForNullReference(serviceType, "serviceType");
            ArgumentValidation.CheckForNullReference(serviceInstance, "serviceInstance");
            lock (this.table)
            {
                this.table.Add(serviceType, serviceInstance);
            }
        }

        /// <summary>
        /// Removes a service; an absent service is ignored.
        /// </summary>
        public void RemoveService(Type serviceType)
        {
            ArgumentValidation.CheckForNullReference(serviceType, "serviceType");
            lock (this.table)
            {
                this.table.Remove(serviceType);
            }
        }

        /// <summary>
        /// Gets the service of the given type, or null.
        /// </summary>
        public object GetService(Type serviceType)
        {
            ArgumentValidation.CheckForNullReference(serviceType, "serviceType");
            lock (this.table)
            {
                object service;
                return this.table.TryGetValue(serviceType, out service) ? service : null;
            }
        }

        /// <summary>
        /// Gets the service of the given type for a source type, or null.
        /// </summary>
        public object GetService(Type sourceType, Type serviceType)
        {
            return this.GetService(serviceType);
        }

        /// <summary>
        /// Gets the service of the given type for a source object, or null.
        /// </summary>
        public object GetService(object source, Type serviceType)
        {
            return this.GetService(serviceType);
        }
    }
}
