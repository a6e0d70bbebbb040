/*
 * A service container keyed by both a source type and a service type, backed by a
 * VirtualTableCollection. An entry is either an instance or a ServiceCreatorWrapper stub around a
 * creator callback. A lookup resolves a stub by running its callback, and a non-null result
 * replaces the stub in the table, so later lookups get that same instance. The plain
 * IServiceContainer members use typeof(object) as the source type and ignore promote.
 * ServicesChanged fires, with empty args, when an instance is added or removed, and also when
 * resolving a stub stores the created instance.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Zeeland
{
    using global::System;
    using global::System.Collections;
    using global::System.ComponentModel.Design;
    using Velroren.Production.Engineering.Model.Infrastructure.System;

    internal class ServiceLocator : IServiceContainer, IPerTypeServiceContainer
    {
        // Contains the virtual table mapping services to instances or service creators.
        private readonly VirtualTableCollection table;
        private bool lazy = true;

        #region Constructor

        public ServiceLocator()
        {
            this.table = new VirtualTableCollection();
        }

        #endregion

        #region IServiceContainer Members

        public void AddService(Type serviceType, ServiceCreatorCallback callback)
        {
            this.AddService(typeof(object), serviceType, callback);
        }

        public void AddService(Type serviceType, object serviceInstance)
        {
            this.AddService(typeof(object), serviceType, serviceInstance);
        }

        /// <summary>
        /// Looks up with typeof(object) as the source type, the same key used by the one-argument
        /// AddService overloads.
        /// </summary>
        public object GetService(Type serviceType)
        {
            return this.GetService(typeof(object), serviceType);
        }

        /// <summary>
        /// The promote flag is ignored, and registration goes to this locator only.
        /// </summary>
        void IServiceContainer.AddService(Type serviceType, ServiceCreatorCallback callback, bool promote)
        {
            this.AddService(serviceType, callback);
        }

        void IServiceContainer.AddService(Type serviceType, object serviceInstance, bool promote)
        {
            this.AddService(serviceType, serviceInstance);
        }

        void IServiceContainer.RemoveService(Type serviceType, bool promote)
        {
            this.RemoveService(serviceType);
        }

        public void RemoveService(Type serviceType)
        {
            this.RemoveService(typeof(object), serviceType);
        }
        #endregion

        #region IPerTypeServiceContainer Members

        public void AddService(Type sourceType, Type serviceType, ServiceCreatorCallback callback)
        {
            ArgumentValidation.CheckForNullReference(sourceType, "sourceType");
            ArgumentValidation.CheckForNullReference(serviceType, "serviceType");
            ArgumentValidation.CheckForNullReference(callback, "callback");

            var serviceCreator = new ServiceCreatorWrapper(
                sourceType, serviceType, callback);

            // When lazy is true, the stub is stored and the callback runs on the first lookup,
            // with no ServicesChanged raised at registration. Otherwise the callback runs
            // immediately and its result goes through the instance overload.
            if (this.lazy)
            {
                this.table.Register(sourceType, serviceType, serviceCreator);
            }
            else
            {
                this.AddService(sourceType, serviceType, this.LazyStubResolve(serviceCreator));
            }
        }

        public void AddService(Type sourceType, Type serviceType, object serviceInstance)
        {
            ArgumentValidation.CheckForNullReference(sourceType, "sourceType");
            ArgumentValidation.CheckForNullReference(serviceType, "serviceType");
            ArgumentValidation.CheckForNullReference(serviceInstance, "serviceInstance");

            this.table.Register(sourceType, serviceType, serviceInstance);
            this.OnServicesChanged(new ServiceEventArgs());
        }

        public object GetService(object source, Type serviceType)
        {
            ArgumentValidation.CheckForNullReference(serviceType, "serviceType");

            var instance = this.table.Lookup(source, serviceType);

            // A stub found by the lookup is replaced here by its created service, so callers never
            // receive a ServiceCreatorWrapper.
            instance = this.LazyStubResolve(instance);

            return instance;
        }

        public object GetService(Type sourceType, Type serviceType)
        {
            ArgumentValidation.CheckForNullReference(serviceType, "serviceType");

            var instance = this.table.Lookup(sourceType, serviceType);

            instance = this.LazyStubResolve(instance);

            return instance;
        }

        /// <summary>
        /// This is an iterator, so the null check runs only when enumeration starts, not at the
        /// call. Each stub is resolved as enumeration reaches it.
        /// </summary>
        public IEnumerable GetServices(Type serviceType)
        {
            ArgumentValidation.CheckForNullReference(serviceType, "serviceType");

            var instance = this.table.Lookup(serviceType);
            foreach (var service in instance)
            {
                yield return this.LazyStubResolve(service);
            }
        }

        public void RemoveService(Type sourceType, Type serviceType)
        {
            ArgumentValidation.CheckForNullReference(sourceType, "sourceType");
            ArgumentValidation.CheckForNullReference(serviceType, "serviceType");

            // An entry is unregistered only when LookupExact finds one. Removing a stub raises no
            // event, while removing an instance does.
            var instance = this.table.LookupExact(sourceType, serviceType);
            if (instance != null)
            {
                this.table.Unregister(sourceType, serviceType);
                if (!(instance is ServiceCreatorWrapper))
                {
                    this.OnServicesChanged(new ServiceEventArgs());
                }
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised after the set of services have changed, i.e. a service was added or removed.
        /// </summary>
        public event EventHandler<ServiceEventArgs> ServicesChanged;

        /// <summary>
        /// Non-stub values, including null, pass through unchanged. A stub is replaced by whatever
        /// its callback returns. If that is null, the stub stays registered and the next lookup
        /// runs the callback again.
        /// </summary>
        object LazyStubResolve(object service)
        {
            var result = service;

            if (service is ServiceCreatorWrapper)
            {
                var wrapper = (ServiceCreatorWrapper)service;
                result = wrapper.Create(this);
            }

            return result;
        }

        /// <summary>
        /// Subscribers run synchronously on the thread that changed the table.
        /// </summary>
        private void OnServicesChanged(ServiceEventArgs args)
        {
            if (this.ServicesChanged != null)
            {
                this.ServicesChanged.Invoke(this, args);
            }
        }

        /// <summary>
        /// Keeps the key it was registered under, so the created service can be stored back under
        /// the same source and service type.
        /// </summary>
        private class ServiceCreatorWrapper
        {
            private readonly Type sourceType;
            private readonly Type serviceType;
            private readonly ServiceCreatorCallback callback;

            internal ServiceCreatorWrapper(
                Type sourceType, Type serviceType, ServiceCreatorCallback callback)
            {
                ArgumentValidation.CheckForNullReference(sourceType, "sourceType");
                ArgumentValidation.CheckForNullReference(serviceType, "serviceType");
                ArgumentValidation.CheckForNullReference(callback, "callback");

                this.sourceType = sourceType;
                this.serviceType = serviceType;
                this.callback = callback;
            }

            internal object Create(ServiceLocator locator)
            {
                // The callback receives this locator as its container, so it can fetch other
                // services it depends on.
                var service = this.callback(locator, this.serviceType);

                if (service != null)
                {
                    // The remove and add swap the stub for the created instance. The remove raises
                    // no event because the entry is a stub, and the add raises ServicesChanged.
                    locator.RemoveService(this.sourceType, this.serviceType);
                    locator.AddService(this.sourceType, this.serviceType, service);
                }

                return service;
            }
        }
        #endregion
    }
}
