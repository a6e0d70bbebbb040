using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
    /// <summary>
    /// Remove-then-add means a second registration of the same type silently replaces the first,
    /// for every context that resolves it.
    /// </summary>
    public static class ServiceManager
    {
        /// <summary>
        /// Registers a service. Using this will cause previously registered services with the same type to stop working, since this potentially affects multiple contexts.
        /// </summary>
        public static void AddService(Type serviceType, object serviceInstance)
        {
            ServiceDirectory.RemoveService(serviceType);
            ServiceDirectory.AddService(serviceType, serviceInstance);
        }
    }
}
