/*
 * Interfaces for looking up services by a pair of source type and service type; the container form
 * also adds and removes such registrations.
 */
using System;
using System.ComponentModel.Design;

namespace Velroren.Production.Engineering.Model.Infrastructure.Zeeland
{
    internal interface IPerTypeServiceProvider
    {
        object GetService(Type sourceType, Type serviceType);
        object GetService(object source, Type serviceType);
    }

    internal interface IPerTypeServiceContainer : IPerTypeServiceProvider
    {
        void RemoveService(Type sourceType, Type serviceType);
        /// <summary>
        /// Takes a ServiceCreatorCallback in place of a ready service instance.
        /// </summary>
        void AddService(Type sourceType, Type serviceType, ServiceCreatorCallback callback);
        void AddService(Type sourceType, Type serviceType, object serviceInstance);
    }
}
