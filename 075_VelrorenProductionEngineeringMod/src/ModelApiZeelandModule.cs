/*
 * Brings up the Ocean unit modules, and optionally the coordinate modules, that a Model API module
 * depends on, creating only those whose services CoreSystem does not already supply. It then runs
 * an internal module through its initialize, integrate and presentation steps. A lazily created
 * singleton holds that internal module and the Ocean modules it created itself. The internal
 * module is assigned only in InitializeOcean, so Disintegrate and Dispose rely on Initialize
 * having run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Practices.EnterpriseLibrary.Logging;
using Velroren.Ocean.Core;
using Velroren.Ocean.Coordinates;
using Velroren.Ocean.Coordinates.EsriDotNetEngine;
using Velroren.Ocean.Units;
using Velroren.Ocean.Units.Extensible;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;

using UnitSettings = Velroren.Production.Engineering.Model.Infrastructure.OceanServices.UnitSettings;
using Module = Velroren.Ocean.Coordinates.Module;
using ModelApiInternalModule = Velroren.Production.Engineering.Model.StandardDomain.Initialization.ModelApiInternalModule;

namespace Velroren.Production.Engineering.Model.Infrastructure.OceanServices
{
    public class ModelApiZeelandModule
    {
        /// <summary>
        /// Makes Startup a no-op on repeated calls until Disintegrate or Dispose clears it.
        /// </summary>
        private bool initialized;
        private static ModelApiZeelandModule instance;
        public static ModelApiZeelandModule Instance
        {
            get
            {
                // Built on first access; Dispose nulls it, so the next access builds a fresh
                // instance.
                return instance ?? (instance = new ModelApiZeelandModule());
            }
        }

        private ModelApiInternalModule module;

        /// <summary>
        /// Static, so registrations made through the static Add methods are shared by every
        /// instance and outlive Dispose.
        /// </summary>
        private static readonly HashSet<Type> requiredModuleTypes;
        private static readonly HashSet<Type> requiredServiceTypes;

        /// <summary>  was the ocean module's initialisation done by Model API or from outside ?</summary>
        public bool NeedToShutdownOcean { get; set; }

        /// <summary>
        /// Holds only modules created here, not ones already running, so ShutdownOcean touches only
        /// these.
        /// </summary>
        private readonly List<IModule> createdOceanModules = new List<IModule>();

        /// <summary>
        /// Every type in requiredModuleTypes needs an entry here, or the lookup in InitializeOcean
        /// throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<Type, Func<bool>> moduleCreationNeededMap;

        static ModelApiZeelandModule()
        {
            requiredModuleTypes = new HashSet<Type>
            {
                typeof (ExtensibleUnitServiceModule), 
                typeof (UnitServiceModule)
            };
            requiredServiceTypes = new HashSet<Type>
            {
                typeof (IExtensibleUnitService),
                typeof (IUnitService), 
            };

            moduleCreationNeededMap = new Dictionary<Type, Func<bool>>();

            LoadAssembliesHelper.RedirectAssemblies();

            moduleCreationNeededMap[typeof(ExtensibleUnitServiceModule)] = ExtensibleUnitServiceModuleNeeded;
            // Both unit modules share one check: if either unit service is missing, both modules
            // are created.
            moduleCreationNeededMap[typeof(UnitServiceModule)] = ExtensibleUnitServiceModuleNeeded;
            // The coordinate module types get their checks up front, so
            // AddEsriModuleAndCoordinates only has to add them to the sets.
            moduleCreationNeededMap[typeof(ModuleImpl)] = EsriEngineModuleNeeded;
            moduleCreationNeededMap[typeof(Module)] = EsriEngineModuleNeeded;
        }

		public ModelApiZeelandModule(){}

		public void Startup()
        {
            // Initialize must precede Integrate because it creates the internal module that
            // Integrate uses.
            if (!initialized)
            {
                Initialize();
                Integrate();

                IntegratePresentation();

                initialized = true;
            }
        }

        public void Disintegrate()
        {
            module.Disintegrate();

            ShutdownOcean();

            initialized = false;
        }

        public void Initialize()
        {
            InitializeOcean();

            module.Initialize();
        }

        public void Integrate()
        {
            // Maps each required service type to whatever CoreSystem.GetService returns for it.
            var serviceSegments = requiredServiceTypes.ToDictionary(requiredServiceType => requiredServiceType, CoreSystem.GetService);
            module.Integrate(serviceSegments);

            UnitSettings.SetupCustomUnits();
        }

        public void IntegratePresentation()
        {
            module.IntegratePresentation();
        }

        public void Dispose()
        {
            // Leaves the Ocean modules created here running; only Disintegrate shuts them down.
            module.Dispose();
            initialized = false;
            instance = null;
        }

        private static bool ExtensibleUnitServiceModuleNeeded()
        {
            // True when at least one of the two unit services is absent.
            return CoreSystem.GetService<IExtensibleUnitService>() == null || CoreSystem.GetService<IUnitService>() == null;
        }

        private static bool EsriEngineModuleNeeded()
        {
            return CoreSystem.GetService<ICoordinateService>() == null;
        }

        /// <summary>  initialize ocean modules and the module for this api</summary>
        private void InitializeOcean()
        {
            createdOceanModules.Clear();
            foreach (var moduleType in requiredModuleTypes)
            {
                if (moduleCreationNeededMap[moduleType]())
                {
                    createdOceanModules.Add((IModule)Activator.CreateInstance(moduleType));
                }
            }
            // Every created module is initialized before any of them is integrated.
            foreach (var module in createdOceanModules)
            {
                module.Initialize();
            }
            foreach (var module in createdOceanModules)
            {
                module.Integrate();
            }
            // This is the field, not the loop variable above; it replaces any earlier internal
            // module.
            module = new ModelApiInternalModule();
        }

        /// <summary>  discintegrate and shutdown the create ocean modules</summary>
        private void ShutdownOcean()
        {
            // only shutdown if Model Api was the one who started Ocean
            if (NeedToShutdownOcean)
            {
                // NeedToShutdownOcean is set from outside, so if it stays false the created
                // modules keep running. Otherwise all of them are disintegrated before any is
                // disposed.
                foreach (var module in createdOceanModules)
                {
                    module.Disintegrate();
                }
                foreach (var module in createdOceanModules)
                {
                    module.Dispose();
                }
            }
        }

        public static void AddRequiredOceanModule(Type moduleType, Type serviceType)
        {
            requiredModuleTypes.Add(moduleType);
            requiredServiceTypes.Add(serviceType);
            // An existing check is kept, so a type already in the map keeps its own check. The
            // added check reports the module as needed when serviceType has no registered service.
            // Adding the same pair twice has no effect.
            if (!moduleCreationNeededMap.ContainsKey(moduleType))
                moduleCreationNeededMap[moduleType] = () => CoreSystem.GetService(serviceType) == null;
        }

        public static void AddEsriModuleAndCoordinates()
        {
            requiredModuleTypes.Add(typeof (ModuleImpl));
            requiredModuleTypes.Add(typeof(Module));
            requiredServiceTypes.Add(typeof(ICoordinateService));
        }
    }
}
