using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Velroren.Ocean.Core;
using Velroren.Ocean.Units;
using Velroren.Ocean.Units.Extensible;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Initialization;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Infrastructure.OceanServices
{
    /// <summary>
    /// Ocean module of the production engineering model which control both api and non-api initialization.
    /// </summary>
    [ModuleDependency(typeof(ExtensibleUnitServiceModule))]
    [ModuleDependency(typeof(UnitServiceModule))]
    public class ModelApiOceanModule : IModule, IDisposable
    {
        /// <summary>
        /// Nuvera model internal module.
        /// </summary>
        private readonly ModelApiInternalModule module;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelApiOceanModule"/> class.
        /// </summary>
        public ModelApiOceanModule()
        {
            this.module = new ModelApiInternalModule();
        }

        /// <summary>
        /// Disintegrates this instance.
        /// </summary>
        public void Disintegrate()
        {
            // The internal module is torn down before the system it runs on.
            this.module.Disintegrate();
            NuSystem.Teardown();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {
            var exceptions = new Collection<Exception>();
            // Setup collects exceptions instead of throwing; only the first is rethrown and the
            // rest are dropped.
            NuSystem.Instance.InternalSetupBaseInitialize(new ZeelandSystemFactory(), exceptions);

            if (exceptions.Any())
            {
                throw exceptions.First();
            }

            // The internal module starts only after base setup succeeded.
            this.module.Initialize();
        }

        /// <summary>
        /// Integrates this instance.
        /// </summary>
        public void Integrate()
        {
            // Model.API can no longer obtain some services...so we need to retrieve and send these in.
            var requiredServices = new List<Type>
            {
                typeof(IExtensibleUnitService), 
                typeof(IUnitService)
            };

            // Services are fetched here and passed in, since the model API cannot resolve them
            // itself; a missing service is stored as whatever the lookup returns.
            IDictionary<Type, object> requiredServicesDictionary =
                requiredServices.ToDictionary(requiredServiceType => requiredServiceType, CoreSystem.GetService);

            var exceptions = new Collection<Exception>();
            NuSystem.Instance.InternalSetupBaseIntegrate(exceptions);

            // Insert the workspace manager into NuSystem service directory
            ProductionWorkspace.NuWorkspaceManager = NuSystem.WorkspaceManager;
            // Adds the manager only when none is registered, avoiding a duplicate registration.
            if (ServiceDirectory.GetService<Infrastructure.Workspace.INuWorkspaceManager>() == null)
            {
                NuSystem.Services.AddService(typeof(Infrastructure.Workspace.INuWorkspaceManager), ProductionWorkspace.NuWorkspaceManager);
            }

            if (exceptions.Any())
            {
                throw exceptions.First();
            }

            // Runs only when base integration produced no exceptions.
            this.module.Integrate(requiredServicesDictionary);
        }

        /// <summary>
        /// Integrates the presentation.
        /// </summary>
        public void IntegratePresentation()
        {
            var exceptions = new Collection<Exception>();
            // Presentation setup follows the same collect-then-throw-first rule as the other
            // stages.
            NuSystem.Instance.InternalSetupBaseIntegratePresentation(exceptions);

            if (exceptions.Any())
            {
                throw exceptions.First();
            }

            this.module.IntegratePresentation();
        }

        /// <inheritdoc />
        public void Dispose()
        { }
    }
}
