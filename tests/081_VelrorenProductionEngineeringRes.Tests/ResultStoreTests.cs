using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Moq;
using Velroren.Production.Engineering.DatabaseManager;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.ImplBase;
using Velroren.Production.Engineering.Model.StandardDomain.Initialization;
using Xunit;

namespace Velroren.Production.Engineering.ResultsDatabase.Tests
{
    /// <summary>
    /// Starts the model's system as the desktop does and registers 081's factory as the desktop's
    /// App does. A model's data source can't start here (its metamodel is out of the build), so a
    /// stand-in data source takes its place, with accessors registered for the result interfaces
    /// as the domain model registers them for a data source.
    /// </summary>
    public sealed class ResultsProgram : IDisposable
    {
        public readonly INuDataSource DataSource;
        public readonly IImplAccessor Accessor = new Mock<IImplAccessor>().Object;

        public ResultsProgram()
        {
            Assert.Empty(NuSystem.SetupBase(new ZeelandSystemFactory(), new PipesimSystemFactory(), out INuWorkspaceManager workspaceManager));
            DatabaseSelector.StartDatabaseService();
            ModelApiZeelandModule.Instance.Initialize();
            ModelApiZeelandModule.Instance.Integrate();
            ServiceDirectory.AddService(typeof(IImplResultStoreFactory), new DatabaseResultStoreFactory());

            var dataSource = new Mock<INuDataSource>();
            dataSource.Setup(source => source.Id).Returns("study-results");
            DataSource = dataSource.Object;
            var admin = ServiceDirectory.GetService<IDomainObjectHost>().Admin;
            foreach (Type type in new[] { typeof(IImplResult), typeof(IImplScalarDataItem), typeof(IImplTabularDataItem),
                typeof(IImplArrayDimension), typeof(IImplInvolvedEntity), typeof(IImplBinaryDataItem) })
            {
                admin.RegisterImplAccessor(DataSource, type, Accessor);
            }
        }

        public void Dispose()
        {
            ModelApiZeelandModule.Instance.Disintegrate();
            ModelApiZeelandModule.Instance.Dispose();
            NuSystem.Teardown();
        }
    }

    [Collection("NuSystem")]
    public class ResultStoreTests : IClassFixture<ResultsProgram>, IDisposable
    {
        private readonly ResultsProgram program;
        private readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".results.sqlite");
        private readonly IImplTaskExecution task;

        public ResultStoreTests(ResultsProgram program)
        {
            this.program = program;
            var taskExecution = new Mock<IImplTaskExecution>();
            taskExecution.Setup(t => t.Id).Returns(7);
            task = taskExecution.Object;
        }

        public void Dispose()
        {
            File.Delete(file);
        }

        /// <summary>A result as the result service builds it for a finished simulation.</summary>
        private ResultImpl NewResult(string id, string name)
        {
            var source = program.DataSource;
            var accessor = program.Accessor;
            var depth = new ArrayDimensionImpl(accessor, source, id + "-depth", "Depth", "Measured depth", "MD", "Length", new[] { 0.0, 150.0, 300.0 });
            var pressure = new ArrayDimensionImpl(accessor, source, id + "-p", "Pressure", "Pressure", "P", "Pressure", new[] { 2.0e6, 2.4e6, 2.9e6 });
            var profile = new TabularDataItemImpl(accessor, source, id + "-profile", "Profile", "PressureProfile", "Pressure along the well",
                depth, new List<IImplArrayDimension> { depth, pressure });
            var outlet = new ScalarDataItemImpl(accessor, source, id + "-outlet", "Outlet pressure", "Scalar", "At the outlet", "OutletP", "Pressure", 1.5e6);
            var well = new InvolvedEntityImpl(accessor, source, id + "-well", "W-1", "Well");
            return new ResultImpl(accessor, source, id, task, name, "NodalAnalysis", "tag", "Operating point",
                new IImplInvolvedEntity[] { well }, new IImplDataItem[] { outlet, profile }, true, false);
        }

        private IImplResultStore NewStore()
        {
            return ServiceDirectory.GetService<IImplResultStoreFactory>().Create(file, program.DataSource);
        }

        private List<IImplResult> ReadAll(IImplResultStore store, out int count)
        {
            return store.ReadResults(task, null, new ConcurrentDictionary<string, WeakReference>(), null, out count);
        }

        [Fact]
        public void TheRegisteredFactoryStoresSimulationResultsInTheStudyDatabaseAndReadsThemBack()
        {
            Assert.True(ServiceDirectory.GetService<IImplResultStoreFactory>().IsPersisted);
            using (new DisposableStore(NewStore(), out IImplResultStore store))
            {
                Assert.Equal(1, store.WriteResults(task, new IImplResult[] { NewResult("r1", "Case 1") }, () => false));
            }

            // A new store over the same file, as when the study is opened again.
            using (new DisposableStore(NewStore(), out IImplResultStore store))
            {
                var read = ReadAll(store, out int count);

                Assert.Equal(1, count);
                var result = Assert.Single(read);
                Assert.Equal(("Case 1", "NodalAnalysis", "Operating point"), (result.Name, result.ResultType, result.Description));
                Assert.Equal("r1", result.DurableId.Instance);
                var entity = Assert.Single(result.InvolvedEntities);
                Assert.Equal(("W-1", "Well"), (entity.EntityId, entity.EntityType));

                var outlet = Assert.Single(result.ResultItems.OfType<IImplScalarDataItem>());
                Assert.Equal(("Outlet pressure", "OutletP", 1.5e6), (outlet.Name, outlet.DictionaryKey, outlet.DoubleValue));
                Assert.Equal("Pressure", outlet.ItemValueMeasurement);

                var profile = Assert.Single(result.ResultItems.OfType<IImplTabularDataItem>());
                Assert.Equal(("Profile", "PressureProfile"), (profile.Name, profile.ItemType));
                Assert.Equal(new[] { "Depth", "Pressure" }, profile.ValueArrays.Select(a => a.Name));
                Assert.Equal(new[] { 0.0, 150.0, 300.0 }, profile.ValueArrays.First(a => a.Name == "Depth").DoubleValues);
                Assert.Equal(new[] { 2.0e6, 2.4e6, 2.9e6 }, profile.ValueArrays.First(a => a.Name == "Pressure").DoubleValues);
                Assert.Equal("Pressure", profile.ValueArrays.First(a => a.Name == "Pressure").Measurement);
            }
        }

        [Fact]
        public void AResultIsStoredOnceAndDeletingTheTaskResultsEmptiesTheStore()
        {
            var result = NewResult("r2", "Case 2");
            using (new DisposableStore(NewStore(), out IImplResultStore store))
            {
                Assert.Equal(1, store.WriteResults(task, new IImplResult[] { result }, () => false));
                // Written again, it is no new result and its row is not repeated.
                Assert.Equal(0, store.WriteResults(task, new IImplResult[] { result }, () => false));
                Assert.Single(ReadAll(store, out int count));

                store.DeleteResults(task);
                Assert.Empty(ReadAll(store, out count));
                Assert.Equal(0, count);
            }
        }

        private sealed class DisposableStore : IDisposable
        {
            private readonly IImplResultStore store;

            public DisposableStore(IImplResultStore store, out IImplResultStore opened)
            {
                this.store = opened = store;
            }

            public void Dispose()
            {
                store.Dispose();
            }
        }
    }
}
