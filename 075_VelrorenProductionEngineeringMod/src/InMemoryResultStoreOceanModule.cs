/*
 * Registers an InMemoryResultStoreFactory as the IImplResultStoreFactory service during Initialize
 * and removes that service in Disintegrate. The other lifecycle steps do nothing.
 */
using System;
using Velroren.Ocean.Core;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.Infrastructure.OceanServices
{
    /// <summary>
    /// Declares ModelApiOceanModule as a module this one depends on.
    /// </summary>
    [ModuleDependency(typeof(ModelApiOceanModule))]
    public class InMemoryResultStoreOceanModule : IModule, IDisposable
    {
        /// <inheritdoc />
        void IModule.Disintegrate()
        {
            ServiceDirectory.RemoveService(typeof(IImplResultStoreFactory));
        }

        /// <inheritdoc />
        void IModule.Initialize()
        {
            ServiceManager.AddService(typeof(IImplResultStoreFactory), new InMemoryResultStoreFactory());
        }

        /// <inheritdoc />
        void IModule.Integrate()
        {
        }

        /// <inheritdoc />
        void IModule.IntegratePresentation()
        {
        }

        void IDisposable.Dispose() { }
    }
}
