using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.DatabaseManager;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Initialization;
using Moq;
using Xunit;

namespace Velroren.Production.Engineering.Model.StandardDomain.Tests
{
    /// <summary>The system factory a program hands to NuSystem.SetupBase (as the model converter 078 does).</summary>
    internal sealed class ProgramSystemFactory : NuSystemFactory
    {
        protected override INuDataSourceManager CreateDataSourceManager()
        {
            return new OdtDataSourceManager();
        }

        protected override INuDataSourceManager CreateDataSourceManager(INuWorkspace workspace)
        {
            return CreateDataSourceManager();
        }

        protected override INuTransactionManager CreateTransactionManager()
        {
            return new OdtTransactionManager();
        }
    }

    /// <summary>The unit and logger factory a program hands in (078 and 091 hand in 075's, which is not built); its unit converter converts nothing.</summary>
    internal sealed class ProgramUnitsFactory : ISystemFactory
    {
        public IEnumerable<ILogger> CreateLoggers()
        {
            return Enumerable.Empty<ILogger>();
        }

        public IModelUnitConverter CreateUnitConverter()
        {
            return Mock.Of<IModelUnitConverter>();
        }

        public ICurrentUnitSystem CreateCurrentUnitSystem()
        {
            return null;
        }
    }

    /// <summary>
    /// Starts the model as 078's ModelConverterBootstrap and 091's ApplicationBootstrap do: NuSystem.SetupBase,
    /// the database service, then 076's own module (what 075's ModelApiZeelandModule runs) through
    /// Initialize, Integrate and IntegratePresentation; tears it all down after each test.
    /// </summary>
    public abstract class ModelHost : IDisposable
    {
        protected readonly INuWorkspaceManager WorkspaceManager;
        private readonly ModelApiInternalModule _module = new ModelApiInternalModule();

        protected ModelHost()
        {
            NuSystem.SetupBase(new ProgramSystemFactory(), new ProgramUnitsFactory(), out WorkspaceManager);
            DatabaseSelector.StartDatabaseService();
            _module.Initialize();
            _module.Integrate(new Dictionary<Type, object>());
            _module.IntegratePresentation();
            ProductionWorkspace.NuWorkspaceManager = WorkspaceManager;
        }

        public void Dispose()
        {
            _module.Disintegrate();
            _module.Dispose();
            NuSystem.Teardown();
        }
    }
}
