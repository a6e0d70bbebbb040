namespace Velroren.Production.Engineering.Model.Infrastructure.Zeeland
{
    using global::System;
    using global::System.Collections.Generic;

    /// <summary>
    /// The services registered per source type: one <see cref="VirtualTableDictionary"/> (service type to
    /// instance or creator) for each source type. A lookup for a source type falls back to its base types
    /// and then to the registrations for <see cref="object"/>, like a virtual method table.
    /// </summary>
    internal class VirtualTableCollection
    {
        private readonly Dictionary<Type, VirtualTableDictionary> tables = new Dictionary<Type, VirtualTableDictionary>();

        public void Register(Type sourceType, Type serviceType, object service)
        {
            lock (tables)
            {
                VirtualTableDictionary table;
                if (!tables.TryGetValue(sourceType, out table))
                {
                    table = new VirtualTableDictionary();
                    tables.Add(sourceType, table);
                }

                table[serviceType] = service;
            }
        }

        public void Unregister(Type sourceType, Type serviceType)
        {
            lock (tables)
            {
                VirtualTableDictionary table;
                if (tables.TryGetValue(sourceType, out table))
                {
                    table.Remove(serviceType);
                }
            }
        }

        /// <summary>The service registered for exactly this source type, or null.</summary>
        public object LookupExact(Type sourceType, Type serviceType)
        {
            lock (tables)
            {
                VirtualTableDictionary table;
                object service;
                return tables.TryGetValue(sourceType, out table) && table.TryGetValue(serviceType, out service) ? service : null;
            }
        }

        /// <summary>
        /// The service for the source type, its nearest base type, an interface it implements (the
        /// domain objects' accessors are registered by interface and asked for by class), or
        /// <see cref="object"/>.
        /// </summary>
        public object Lookup(Type sourceType, Type serviceType)
        {
            for (Type type = sourceType ?? typeof(object); type != null; type = type.BaseType)
            {
                object service = LookupExact(type, serviceType);
                if (service != null)
                {
                    return service;
                }
            }

            foreach (Type implemented in sourceType?.GetInterfaces() ?? Type.EmptyTypes)
            {
                object service = LookupExact(implemented, serviceType);
                if (service != null)
                {
                    return service;
                }
            }

            return sourceType != null && sourceType.IsInterface ? LookupExact(typeof(object), serviceType) : null;
        }

        /// <summary>The service for the type of the source object.</summary>
        public object Lookup(object source, Type serviceType)
        {
            return Lookup(source == null ? typeof(object) : source.GetType(), serviceType);
        }

        /// <summary>Every service registered under the service type, for any source type.</summary>
        public IList<object> Lookup(Type serviceType)
        {
            var services = new List<object>();
            lock (tables)
            {
                foreach (VirtualTableDictionary table in tables.Values)
                {
                    object service;
                    if (table.TryGetValue(serviceType, out service))
                    {
                        services.Add(service);
                    }
                }
            }

            return services;
        }
    }
}
