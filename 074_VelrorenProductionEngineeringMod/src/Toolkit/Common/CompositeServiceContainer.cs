using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;
using System.Runtime.InteropServices;
using Velroren.Production.Engineering.Model.Infrastructure.Zeeland;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    /// <summary>
    /// This class defines a container that can contain services through the standard <see cref="IServiceProvider" />
    /// interface, or it can hold normal objects in a nice organized fashion that are then accessible through the
    /// Components property of ComponentCollection. This container can also provide change and changing events for
    /// its child services.
    /// This container can be used as a logical parent container by the Site class. It will relay all requests for
    /// services to its parent container if they cannot be handled by this container. If no parent container
    /// is specified, all service requests will be directed to the site that owns this container, if it is sited.
    /// </summary>
    public class CompositeServiceContainer : CompositeContainer, IServiceContainer, IServiceChangeService
    {
        /// <summary>
        /// The parent of this service container
        /// </summary>
        private IServiceContainer parentContainer;

        /// <summary>
        /// The event raised when services are added.
        /// This is raised after the serviceType/serviceInstance pair has
        /// been added.
        /// </summary>
        public event EventHandler<ServiceEventArgs> ServiceAdded;

        /// <summary>
        /// The event raised when services are about to be added.
        /// This is raised before the serviceType/serviceInstance pair is
        /// added.
        /// </summary>
        public event EventHandler<ServiceEventArgs> ServiceAdding;

        /// <summary>
        /// The event raised when services are removed.
        /// This is raised after the serviceType/serviceInstance pair has
        /// been removed.
        /// </summary>
        public event EventHandler<ServiceEventArgs> ServiceRemoved;

        /// <summary>
        /// The event raised when services are about to be removed.
        /// This is raised before the serviceType/serviceInstance pair is
        /// removed.
        /// </summary>
        public event EventHandler<ServiceEventArgs> ServiceRemoving;

        /// <summary>
        /// The services in this container
        /// </summary>
        private Dictionary<Type, object> services = new Dictionary<Type, object>();

        /// <summary>
        /// Adds the specified service to the service container.
        /// </summary>
        public void AddService(Type serviceType, ServiceCreatorCallback callback)
        {
            // The callback itself is stored as the service instance. The first GetService for the
            // type replaces it with the created object.
            AddService(serviceType, callback, false);
        }

        /// <summary>
        /// Adds the specified service instance to the service container.
        /// </summary>
        public void AddService(Type serviceType, object serviceInstance)
        {
            AddService(serviceType, serviceInstance, false);
        }

        /// <summary>
        /// Adds the specified service to the service container, and optionally
        /// promotes it to parent service containers.
        /// </summary>
        public void AddService(Type serviceType, ServiceCreatorCallback callback, bool promote)
        {
            if (callback == null)
            {
                throw new ArgumentNullException("callback");
            }
            AddService(serviceType, (object)callback, promote);
        }

        /// <summary>
        /// Adds the specified service to the service container, and optionally
        /// promotes it to parent service containers.
        /// </summary>
        public void AddService(Type serviceType, object serviceInstance, bool promote)
        {

            // When promoting, the call is forwarded to the parent in full. Nothing is stored
            // locally, and the parent does the validation.
            if (promote && parentContainer != null)
            {
                // Parent containers are themselves IServiceContainers,
                // so we just call AddService again
                parentContainer.AddService(serviceType, serviceInstance, promote);
            }
            else
            {
                ThrowIfAddArgumentsInvalid(serviceType, serviceInstance);

                // An object already held as a plain item cannot become a service. An object
                // already registered under another service type can be registered again under a
                // new type.
                if (!services.ContainsValue(serviceInstance) && Contains(serviceInstance))
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ResourceStrings.ServiceContainer_InstanceIsAlreadyComponent, new object[] { serviceType, serviceInstance }));
                }
                else
                {
                    AddServiceInternal(serviceType, serviceInstance);
                }
            }
        }

        /// <summary>
        /// Adds the specified service to the service container.
        /// </summary>
        private void AddServiceInternal(Type serviceType, object serviceInstance)
        {
            // The instance is put into the items before the services map is updated. The reverse
            // order could make OnComponentAdding find it in the services map and throw.
            OnServiceAdding(this, serviceType, serviceInstance);
            // An instance registered under several types is held in the items only once.
            if (!Contains(serviceInstance))
            {
                Add(serviceInstance);
            }
            services[serviceType] = serviceInstance;
            OnServiceAdded(this, serviceType, serviceInstance);
        }

        /// <summary>
        /// Gets the comoponent filter that will determine if an item should be counted as a component or not.
        /// The default assumes all components that are IComponents are true components. In this way the user can
        /// choose to store IComponents as true components, or just services.
        /// </summary>
        protected override Predicate<object> GetComponentFilter()
        {
            // Service instances stay in the items for disposal but never appear in Components.
            return item => item is IComponent && !services.ContainsValue(item);
        }

        /// <summary>
        /// Retrieves the specified service.
        /// </summary>
        public override object GetService(Type serviceType)
        {
            if (serviceType == null)
            {
                throw new ArgumentNullException("serviceType");
            }
            // Requests for these types never reach the services map, so a registration under one
            // of them is never returned.
            if (IsBuiltInService(serviceType))
            {
                return this;
            }
            else
            {
                object service = LookupLocalService(serviceType);
                // The local lookup may yield a ServiceCreatorCallback, which the private overload
                // turns into an instance.
                return GetService(serviceType, ref service);
            }
        }

        /// <summary>
        /// Retrieves the specified service, and then actually checks the service to see if it
        /// must construct the service.
        /// </summary>
        private object GetService(Type serviceType, ref object serviceInstance)
        {
            if (serviceInstance is ServiceCreatorCallback)
            { // we have a service creator in hand, so we need to create an instance
                serviceInstance = GetServiceFromCallback(serviceType, serviceInstance);
            }

            // if we don't have a service after all of this, then maybe our parent has a service.
            if (serviceInstance == null)
            {
                // Types not found locally, or whose callback produced nothing valid, fall through
                // to the base lookup.
                serviceInstance = base.GetService(serviceType);
            }
            return serviceInstance;
        }

        /// <summary>
        /// Retrieves the specified service from the callback and verifies that it is valid. If it
        /// is not valid, it is removed and null is returned.  This method should only be called
        /// if you know that serviceInstance is a ServiceCreatorCallback.
        /// </summary>
        private object GetServiceFromCallback(Type serviceType, object serviceInstance)
        {
            ServiceCreatorCallback sc = serviceInstance as ServiceCreatorCallback;
            if (sc != null)
            {
                // need to remove the service so it is not around anymore
                serviceInstance = sc(this, serviceType);
                // The callback leaves the items whatever it returns, so it is invoked at most once
                // per registration.
                Remove(sc);
                if (serviceInstance == null)
                {
                    // A null result removes the registration, so later requests go straight to the
                    // base lookup.
                    RemoveServiceInternal(serviceType, serviceInstance);
                }
                else
                {
                    if (IsInvalidInstance(serviceType, serviceInstance))
                    {
                        // A result of the wrong type removes the registration and null is
                        // returned. The base lookup is then tried by the caller.
                        RemoveServiceInternal(serviceType, serviceInstance);
                        serviceInstance = null;
                    }
                    else
                    {
                        // replace the service, now that this is the actual service we are talking about
                        RemoveService(serviceType);
                        // The callback entry must be removed first because AddService throws for a
                        // type that is already registered. This raises ServiceAdded for the
                        // created instance but no removal events for the callback.
                        AddService(serviceType, serviceInstance);
                    }
                }
            }
            return serviceInstance;
        }

        /// <summary>
        /// Determines if the service type is one that the server intercepts and keeps for itself.
        /// </summary>
        private static bool IsBuiltInService(Type serviceType)
        {
            return (serviceType == typeof(IServiceContainer) || serviceType == typeof(IServiceProvider)
                || serviceType == typeof(IServiceChangeService));
        }

        /// <summary>
        /// This method validates that the given service instance is valid. The service instance must be non-null, and it
        /// must either be assignable to or implement the interface described by serviceType.
        /// </summary>
        private bool IsInvalidInstance(Type serviceType, object serviceInstance)
        {
            bool isInvalid = false;
            // for COM objects, query the requested interface through IUnknown
            if (serviceInstance.GetType().IsCOMObject)
            {
                // COM objects are checked through QueryInterface on their IUnknown. A COM object
                // requested as a class type is always invalid.
                if (serviceType.IsInterface)
                {
                    IntPtr unknown = Marshal.GetIUnknownForObject(serviceInstance);
                    Guid iidService = serviceType.GUID;
                    IntPtr ppObj = IntPtr.Zero;

                    Marshal.QueryInterface(unknown, ref iidService, out ppObj);
                    isInvalid = (ppObj == IntPtr.Zero);
                    if (!isInvalid)
                    {
                        // Both the queried interface pointer and the IUnknown pointer are released
                        // so that no reference counts are left behind.
                        Marshal.Release(ppObj);
                    }
                    if (unknown != IntPtr.Zero)
                    {
                        Marshal.Release(unknown);
                    }
                    return isInvalid;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                // Valid when the instance's type equals the service type or can be assigned to it.
                if (serviceInstance.GetType() != serviceType && !serviceType.IsAssignableFrom(serviceInstance.GetType()))
                {
                    isInvalid = true;
                }
            }
            return isInvalid;

        }

        /// <summary>
        /// Obtains a service from this container only.  The parent container is not queried.
        /// Returns null if the service could not be found within this container.  This function may
        /// return a ServiceCreatorCallback in serviceInstance.
        /// </summary>
        private object LookupLocalService(Type serviceType)
        {
            if (services.ContainsKey(serviceType))
            {
                return services[serviceType];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// This method is triggered through the component filter. If the given component happens to be one of our
        /// services, we have an error on our hands.  We throw an exception if that is the case.
        /// </summary>
        protected override void OnComponentAdding(object sender, IComponent component)
        {
            // validate that this isn't one of our services
            if (services.ContainsValue(component))
            {
                // An object registered as a service cannot also be added as a named component.
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ResourceStrings.ServiceContainer_InstanceIsAlreadyService, new object[] { component }));
            }
            base.OnComponentAdding(sender, component);
        }

        /// <summary>
        /// Raises the ServiceAdded event for the given service type and service instance.
        /// </summary>
        protected void OnServiceAdded(object sender, Type serviceType, object serviceInstance)
        {
            // Callbacks raise no service events. Events are raised only for real instances.
            if (!(serviceInstance is ServiceCreatorCallback))
            {
                var handler = ServiceAdded;
                if (handler != null)
                    handler(sender, new ServiceEventArgs(serviceType, serviceInstance));
            }
        }

        /// <summary>
        /// Raises the ServiceAdding event for the given service type and service instance.
        /// </summary>
        protected void OnServiceAdding(object sender, Type serviceType, object serviceInstance)
        {
            if (!(serviceInstance is ServiceCreatorCallback))
            {
                var handler = ServiceAdding;
                if (handler != null)
                    handler(sender, new ServiceEventArgs(serviceType, serviceInstance));
            }
        }

        /// <summary>
        /// Raises the ServiceRemoved event for the given service type and service instance.
        /// </summary>
        protected void OnServiceRemoved(object sender, Type serviceType, object serviceInstance)
        {
            if (!(serviceInstance is ServiceCreatorCallback))
            {
                var handler = ServiceRemoved;
                // Removal events are skipped when the instance is null, as happens when a callback
                // returned nothing.
                if (serviceInstance != null && handler != null)
                    handler(sender, new ServiceEventArgs(serviceType, serviceInstance));
            }
        }

        /// <summary>
        /// Raises the ServiceRemoving event for the given service type and
        /// service instance.
        /// </summary>
        protected void OnServiceRemoving(object sender, Type serviceType, object serviceInstance)
        {
            if (!(serviceInstance is ServiceCreatorCallback))
            {
                var handler = ServiceRemoving;
                if (serviceInstance != null && handler != null)
                    handler(sender, new ServiceEventArgs(serviceType, serviceInstance));
            }
        }

        /// <summary>
        /// Initializes the container when the container is sited.
        /// </summary>
        protected override void OnSiteChanged()
        {
            base.OnSiteChanged();
            if (this.Site != null)
            {
                // The parent container is taken from the site and used only for promoted
                // AddService and RemoveService calls.
                parentContainer = this.Site.GetService(typeof(IServiceContainer)) as IServiceContainer;
            }
        }

        /// <summary>
        /// This method removes the given component from this container if it is being contained.
        /// If we don't check for the service contained flag here, all components in the services collection
        /// would be removed.  We don't want to do that as we wish to control who is removing services.
        /// </summary>
        public override void Remove(IComponent component)
        {
            // Service instances are ignored here, so they leave the items only through
            // RemoveService.
            if (component != null && !services.ContainsValue(component))
            {
                base.Remove(component);
            }
        }

        /// <summary>
        /// Removes the specified service type from the service container.
        /// </summary>
        public void RemoveService(Type serviceType)
        {
            RemoveService(serviceType, false);
        }

        /// <summary>
        /// Removes the specified service type from the service container, or
        /// from the parent service container when promoted.
        /// </summary>
        public void RemoveService(Type serviceType, bool promote)
        {

            if (serviceType == null)
            {
                throw new ArgumentNullException("serviceType");
            }
            if (promote && parentContainer != null)
            {
                // When promoting, the service is removed only from the parent. The local
                // registration stays.
                parentContainer.RemoveService(serviceType, true);
            }
            else
            {
                object service = LookupLocalService(serviceType);
                if (service != null)
                {
                    RemoveServiceInternal(serviceType, service);
                }
            }
        }

        /// <summary>
        /// Removes the specified service type from the service container.
        /// </summary>
        private void RemoveServiceInternal(Type serviceType, object serviceInstance)
        {
            OnServiceRemoving(this, serviceType, serviceInstance);

            // If we're removing an instance, remove it from our primary dictionary too.
            if (serviceInstance != null && ServiceHasOnlyOnePublishedInterface(serviceInstance))
            {
                Remove(serviceInstance);
            }
            services.Remove(serviceType);
            OnServiceRemoved(this, serviceType, serviceInstance);
        }

        /// <summary>
        /// Checks to see if the given service instance provides at most a single service interface.  In situations where the service instances
        /// only publish a single service, we can remove it from our master component list.  Otherwise, we assume that the object may be providing
        /// other services, and we should leave it in our component list.
        /// </summary>
        private bool ServiceHasOnlyOnePublishedInterface(object serviceInstance)
        {
            int serviceCount = 0;
            foreach (object o in services.Values)
            {
                if (o == serviceInstance)
                {
                    serviceCount++;
                }
            }
            return (serviceCount == 1);
        }

        /// <summary>
        /// Validates the arguments being passed into the AddService call. This will throw if the arguments are found to be lacking.
        /// </summary>
        private void ThrowIfAddArgumentsInvalid(Type serviceType, object serviceInstance)
        {
            if (serviceType == null)
            {
                throw new ArgumentNullException("serviceType");
            }
            if (serviceInstance == null)
            {
                throw new ArgumentNullException("serviceInstance");
            }
            // Callbacks skip the type check here. Their result is checked when the callback is
            // invoked.
            if (!(serviceInstance is ServiceCreatorCallback) && IsInvalidInstance(serviceType, serviceInstance))
            {
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, ResourceStrings.ServiceContainer_InvalidServiceInstance, new object[] { serviceInstance.GetType(), serviceType }), "serviceInstance");
            }
            // A type can be registered only once. Replacing a service requires RemoveService
            // first.
            if (services.ContainsKey(serviceType))
            {
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, ResourceStrings.ServiceContainer_ServiceExists, new object[] { serviceType }), "serviceType");
            }
        }
    }
}
