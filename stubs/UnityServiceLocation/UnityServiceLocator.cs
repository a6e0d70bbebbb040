// Stand-in for Unity's service locator adapter (package Unity.ServiceLocation, not served here):
// the common service locator over a Unity container, as the web API host (091) uses it. Each
// request is handed to the container.
using System;
using System.Collections.Generic;
using CommonServiceLocator;

namespace Unity
{
    public class UnityServiceLocator : ServiceLocatorImplBase
    {
        private readonly IUnityContainer _container;

        public UnityServiceLocator(IUnityContainer container)
        {
            _container = container;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            return _container.Resolve(serviceType, key);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return _container.ResolveAll(serviceType);
        }
    }
}
