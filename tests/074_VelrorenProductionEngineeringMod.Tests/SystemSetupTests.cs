using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
using Moq;
using Xunit;

namespace Velroren.Production.Engineering.Model.Infrastructure.Tests
{
    /// <summary>The system factory a program hands to NuSystem.SetupBase (as the model converter does).</summary>
    internal sealed class ProgramSystemFactory : NuSystemFactory
    {
        protected internal override INuDataSourceManager CreateDataSourceManager()
        {
            return new OdtDataSourceManager();
        }

        protected internal override INuDataSourceManager CreateDataSourceManager(INuWorkspace workspace)
        {
            return CreateDataSourceManager();
        }

        protected internal override INuTransactionManager CreateTransactionManager()
        {
            return new OdtTransactionManager();
        }
    }

    /// <summary>The unit and logger factory a program hands in; its unit converter converts nothing.</summary>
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

    /// <summary>Runs each test on a freshly set up system and tears it down afterwards.</summary>
    public abstract class SystemFixture : IDisposable
    {
        protected INuWorkspaceManager WorkspaceManager;

        protected SystemFixture()
        {
            Assert.Empty(NuSystem.SetupBase(new ProgramSystemFactory(), new ProgramUnitsFactory(), out WorkspaceManager));
        }

        public void Dispose()
        {
            NuSystem.Teardown();
        }
    }

    [Collection("NuSystem")]
    public class SystemSetupTests : SystemFixture
    {
        private interface IGreeting
        {
        }

        private sealed class Greeting : IGreeting
        {
        }

        [Fact]
        public void SetupBaseStartsTheSystemAndServicesCanBeAddedFoundAndRemoved()
        {
            Assert.Equal(NuSystemState.IntegratingPresentation, NuSystem.State);
            Assert.NotNull(WorkspaceManager);
            Assert.IsType<OdtTransactionManager>(NuDataManager.TransactionManager);

            var greeting = new Greeting();
            ServiceDirectory.AddService(typeof(IGreeting), greeting);
            Assert.Same(greeting, ServiceDirectory.GetService<IGreeting>());
            Assert.Equal(new object[] { greeting }, ServiceDirectory.GetServices<IGreeting>().Cast<object>());

            ServiceDirectory.RemoveService(typeof(IGreeting));
            Assert.Null(ServiceDirectory.GetService<IGreeting>());
        }
    }
}
