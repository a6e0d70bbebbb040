/*
 * Creates and registers the unit service in Initialize, then, if app settings name a type under
 * "unitServiceSettingsType", creates an instance of that type and registers it as the unit
 * settings service. Disintegrate removes both registrations, settings first, the reverse of the
 * order they were added. Dispose separately disposes the unit service the module created; the
 * settings object is not kept by the module and is not disposed here.
 */
namespace Velroren.Ocean.Units
{
	using System;
	using System.Configuration;
	using Velroren.Ocean.Core;
	using Velroren.Ocean.Units;
	using Velroren.Ocean.Units.Impl;

    [ModuleAppearance(typeof(UnitServiceModuleAppearance))]
    public class UnitServiceModule : IModule
    {
        public virtual void Initialize()
        {
            // A second Initialize, or another module that already registered the service, throws
            // here before anything is created.
            if (CoreSystem.Services.GetService(typeof(IUnitService)) != null)
            {
                throw new IncompleteStateException(Resources.UnitServiceCannotLoadService);
            }
            UnitServiceImpl impl = new UnitServiceImpl();
            this.unitService = impl;
            if (impl == null)
            {
                throw new IncompleteStateException(Resources.UnitServiceCannotLoadService);
            }
            // The service is registered before the settings are read, so a failure in the settings
            // steps below leaves IUnitService registered.
            CoreSystem.Services.AddService(typeof(IUnitService), impl);
            IUnitServiceSettings settings;
            Type unitSettingsType;
            object unitSettingsValue = ConfigurationManager.AppSettings["unitServiceSettingsType"];
            // Without this key no settings service is registered at all.
            if (unitSettingsValue != null)
            {
                // Type.GetType returns null when the type is not found; a name that is not
                // assembly-qualified is looked up only in the calling assembly and mscorlib.
                unitSettingsType = Type.GetType(unitSettingsValue.ToString());
                if (unitSettingsType == null)
                {
                    throw new IncompleteStateException(Resources.UnitServiceCannotReadunitSettings);
                }
                // The type needs a public parameterless constructor, and the cast throws
                // InvalidCastException if it does not implement IUnitServiceSettings.
                settings = (IUnitServiceSettings)Activator.CreateInstance(unitSettingsType);
                if (settings == null)
                {
                    throw new IncompleteStateException(Resources.UnitServiceCannotLoadSettings);
                }
                CoreSystem.Services.AddService(typeof(IUnitServiceSettings), settings);
            }
        }

        public virtual void Integrate()
        {
        }

        public virtual void IntegratePresentation()
        {
        }

        public virtual void Disintegrate()
        {
            CoreSystem.Services.RemoveService(typeof(IUnitServiceSettings));
            CoreSystem.Services.RemoveService(typeof(IUnitService));

        }

        /// <summary>
        /// Disposes the same instance registered in Initialize; the field is not cleared, so a
        /// second Dispose disposes it again.
        /// </summary>
        private void ReleaseUnitService()
        {
            IUnitService _unitService = this.unitService;
            if (_unitService != null)
            {
                _unitService.Dispose();
            }
        }


         protected virtual void Dispose(bool disposing)
         {
             if (disposing)
             {
                 this.ReleaseUnitService();
             }
         }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private IUnitService unitService;
    }
}
