/*
 * Registers one extensible unit service with the core service registry in Initialize and removes
 * that registration in Disintegrate. The module keeps its own reference to the instance it
 * created, so releasing the service is a separate step: Disintegrate only unregisters, and Dispose
 * only disposes. Integrate and IntegratePresentation do nothing.
 */
namespace Velroren.Ocean.Units.Extensible
{
	using System;
	using Velroren.Ocean.Core;
	using Velroren.Ocean.Units;
	using Velroren.Ocean.Units.Extensible.Impl;

    [ModuleAppearance(typeof(ExtensibleUnitServiceModuleAppearance))]
    public class ExtensibleUnitServiceModule : IModule
    {
        public virtual void Initialize()
        {
            // If another module or an earlier Initialize already registered the service, this
            // throws before any instance is created.
            if (CoreSystem.Services.GetService(typeof(IExtensibleUnitService)) != null)
            {
                throw new IncompleteStateException(Resources.UnitServiceCannotLoadService);
            }
            ExtensibleUnitServiceImpl extensibleUnitService = new ExtensibleUnitServiceImpl();
            // Keeping the instance lets Dispose release it later, since RemoveService in
            // Disintegrate does not dispose it.
            this.service_ = extensibleUnitService;
            if (extensibleUnitService == null)
            {
                throw new IncompleteStateException(Resources.UnitServiceCannotLoadService);
            }
            CoreSystem.Services.AddService(typeof(IExtensibleUnitService), extensibleUnitService);
        }

        public virtual void Integrate()
        {
        }

        public virtual void IntegratePresentation()
        {
        }

        public virtual void Disintegrate()
        {
            CoreSystem.Services.RemoveService(typeof(IExtensibleUnitService));

        }

        /// <summary>
        /// Does nothing if Initialize never ran; the field is not cleared, so a second Dispose
        /// calls the service's Dispose again.
        /// </summary>
        private void ReleaseService()
        {
            IExtensibleUnitService _extensibleUnitService = this.service_;
            if (_extensibleUnitService != null)
            {
                _extensibleUnitService.Dispose();
            }
        }


         protected virtual void Dispose(bool disposing)
         {
             if (disposing)
             {
                 this.ReleaseService();
             }
         }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private IExtensibleUnitService service_;
    }
}
