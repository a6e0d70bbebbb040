namespace Velroren.Production.Engineering.Model.Infrastructure.Zeeland
{
    using global::System;

    /// <summary>
    /// The service added or removed; the service locator sends it empty when its set of services changed.
    /// </summary>
    public sealed class ServiceEventArgs : EventArgs
    {
        internal ServiceEventArgs()
        {
        }

        public ServiceEventArgs(Type serviceType, object serviceInstance)
        {
            ServiceType = serviceType;
            ServiceInstance = serviceInstance;
        }

        public Type ServiceType { get; }

        public object ServiceInstance { get; }
    }
}
