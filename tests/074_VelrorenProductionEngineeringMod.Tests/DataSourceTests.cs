using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.DatabaseManager;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Internals;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
using Moq;
using Xunit;

namespace Velroren.Production.Engineering.Model.Infrastructure.Tests
{
    /// <summary>
    /// Data objects on a SQLite model file, joined as a program joins them: the system set up,
    /// the database service started, a data source of the configured data model added.
    /// </summary>
    [Collection("NuSystem")]
    public class DataSourceTests : SystemFixture, IDisposable
    {
        private static readonly StringDataModelType Well = new StringDataModelType("Well");
        private readonly string _file = Path.Combine(Path.GetTempPath(), "wells-" + Guid.NewGuid().ToString("N") + ".pips");
        private readonly IDatabaseService _service;
        private readonly SeabedDataSource _source;
        private readonly ILegacyModule _module = new DataSourceServiceModule();

        public DataSourceTests()
        {
            DatabaseSelector.StartDatabaseService();
            // The model's start-up registers the data source service providers.
            _module.Initialize();
            _service = ServiceDirectory.GetService<IDatabaseService>();
            _service.CreateDatabase(_file);
            var connectionString = "Data Source=" + _file;
            using (var connection = _service.NewConnection(connectionString))
            {
                connection.Open();
                _service.CreateTablePrimaryId("Well", connection, new[] { "Id INTEGER NOT NULL", "Name NVARCHAR(100)", "Depth FLOAT", "Log BLOB" }, "Id");
                _service.CreateTablePrimaryId("Assoc_", connection, new[] { "Entity_Id INTEGER NOT NULL", "Entity_Type NVARCHAR(100)", "Property_Code NVARCHAR(100) NOT NULL",
                    "Property_Type NVARCHAR(100)", "Property_Id INTEGER NOT NULL", "Rank INTEGER" }, "Entity_Id, Property_Code, Property_Id");
            }

            var dataConnection = new SqlDbConnection("", new ConnectionSpecification("", connectionString, (string)null), _service.GetFactory());
            _source = new SeabedDataSource("Model", dataConnection, "Wells");
            NuDataManager.DataSourceManager.AddSource(_source);
        }

        public new void Dispose()
        {
            NuDataManager.DataSourceManager.RemoveSource(_source);
            _source.Dispose();
            _module.Disintegrate();
            base.Dispose();
            File.Delete(_file);
        }

        private List<object[]> Rows()
        {
            var rows = new List<object[]>();
            using (var connection = _service.NewConnection("Data Source=" + _file))
            {
                connection.Open();
                using (var command = _service.NewCommand("SELECT Id, Name, Depth FROM Well ORDER BY Id", connection))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var values = new object[3];
                        reader.GetValues(values);
                        rows.Add(values);
                    }
                }
            }
            return rows;
        }

        private DataObject CreateWell()
        {
            using (var transaction = NuDataManager.NewTransaction())
            {
                var well = (DataObject)_source.Cache.CreateObject(Well, _source, new object[] { "Id", 7, "Name", "W1", "Depth", 2500.5 });
                Assert.True(well.IsNew);
                transaction.Commit();
                return well;
            }
        }

        [Fact]
        public void ObjectIsCreatedChangedAndDeletedInTransactions()
        {
            var well = CreateWell();
            Assert.Equal(DataObjectStates.Created, well.State);
            Assert.Equal(new object[] { 7L, "W1", 2500.5 }, Rows().Single());

            var states = new List<DataObjectStates>();
            var changes = new List<DictionaryObjectEventArgs>();
            well.StateChanged += (s, e) => states.Add(((DataObject)s).State);
            well.ValueChanged += (s, e) => changes.Add(e);
            using (var transaction = NuDataManager.NewTransaction())
            {
                well.Set("Name", "W2");
                Assert.Equal("W2", well.Get("Name"));
                Assert.Equal("W1", Rows().Single()[1]);
                transaction.Commit();
            }
            Assert.Equal("W2", well.Get("Name"));
            Assert.Equal("W2", Rows().Single()[1]);
            var change = Assert.Single(changes);
            Assert.Equal("Name", change.Field);
            Assert.Equal(DataChangeReason.Set, change.Reason);

            using (var transaction = NuDataManager.NewTransaction())
            {
                Assert.True(_source.Cache.RemoveObject(well));
                Assert.False(well.IsGood);
                transaction.Commit();
            }
            Assert.Equal(new[] { DataObjectStates.Created | DataObjectStates.DeletePending }, states.ToArray());
            Assert.Equal(DataObjectStates.Created | DataObjectStates.DataStoreDeleted, well.State);
            Assert.Empty(Rows());
        }

        [Fact]
        public void StreamSetTwiceInATransactionIsStoredAsTheSecondValue()
        {
            var well = CreateWell();
            using (var transaction = NuDataManager.NewTransaction())
            {
                well.Set("Log", new MemoryStream(Encoding.ASCII.GetBytes("first log")));
                well.Set("Log", new MemoryStream(Encoding.ASCII.GetBytes("second")));
                transaction.Commit();
            }
            using (var connection = _service.NewConnection("Data Source=" + _file))
            {
                connection.Open();
                using (var command = _service.NewCommand("SELECT Log FROM Well", connection))
                {
                    Assert.Equal("second", Encoding.ASCII.GetString((byte[])command.ExecuteScalar()));
                }
            }
        }

        [Fact]
        public void ConnectionKeptByATransactionGoesBackToThePoolOnce()
        {
            var pool = new SqlDbConnection("", new ConnectionSpecification("", "Data Source=" + _file, (string)null), _service.GetFactory()).ConnectionPool;
            var context = new object();
            pool.BeginTransaction(context, TransactionOptions.Default);
            var inTransaction = pool.GetConnection(context, null);
            pool.CommitTransaction(context);
            // Disposed after the commit, which has already given the connection back.
            inTransaction.Dispose();

            using (var first = pool.GetConnection(context, null))
            using (var second = pool.GetConnection(context, null))
            {
                Assert.NotSame(first.Connection, second.Connection);
            }
            pool.Dispose();
        }

        [Fact]
        public void WorkspaceOpenedWithTwoSourcesGivesEachSourceItsFacadeCache()
        {
            // No domain model is registered, as before the model's start registers one.
            ILegacyModule objects = new DomainObjectHostingModule();
            ILegacyModule hosting = new OdtObjectHostingModule();
            objects.Initialize();
            hosting.Initialize();
            var results = new SeabedDataSource("Results", new SqlDbConnection("", new ConnectionSpecification("", "Data Source=" + _file, (string)null), _service.GetFactory()), "Wells");
            NuDataManager.DataSourceManager.AddSource(results);
            var workspace = Mock.Of<INuWorkspace>(w => w.DefaultSource == _source);
            var opened = new NuWorkspaceEventArgs(workspace, NuDataManager.DataSourceManager);
            try
            {
                Assert.Empty(NuDataManager.WorkspaceEvents.RaiseOpened(workspace, opened));
                var admin = ServiceDirectory.GetService<IDomainObjectHost>().Admin;
                Assert.NotNull(admin.GetFacadeCache(_source));
                Assert.NotNull(admin.GetFacadeCache(results));

                // A source removed while the workspace is open takes its cache along.
                NuDataManager.DataSourceManager.RemoveSource(results);
                Assert.Null(admin.GetFacadeCache(results));
            }
            finally
            {
                NuDataManager.WorkspaceEvents.RaiseClosed(workspace, opened);
                hosting.Dispose();
                objects.Dispose();
                results.Dispose();
            }
        }

        private sealed class WellsFacade : AbstractDomainModel
        {
            protected override void RegisterFacadeAccessors(IDomainObjectHost host)
            {
            }

            protected override void UnregisterFacadeAccessors(IDomainObjectHost host)
            {
            }
        }

        private sealed class WellsImplementation : AbstractDomainModelImplementation
        {
            public readonly List<OdtDataSource> Registered = new List<OdtDataSource>();

            protected override Type FacadeModuleType => typeof(WellsFacade);

            public override void RegisterImplAccessors(OdtDataSource dataSource)
            {
                Registered.Add(dataSource);
            }

            public override void UnregisterImplAccessors(OdtDataSource dataSource)
            {
            }
        }

        [Fact]
        public void ImplementationModuleServesEachWorkspaceOpenedUntilItIsDisintegrated()
        {
            ILegacyModule objects = new DomainObjectHostingModule();
            ILegacyModule hosting = new OdtObjectHostingModule();
            var facade = new WellsFacade();
            var implementation = new WellsImplementation();
            objects.Initialize();
            OdtObjectHostingModule.RegisterDomainModelAndImplementation(typeof(WellsFacade), typeof(WellsImplementation));
            LegacyModules.Add(facade);
            LegacyModules.Add(implementation);
            hosting.Initialize();
            facade.Integrate();
            implementation.Integrate();
            var sources = new List<SeabedDataSource>();
            Action openAndClose = () =>
            {
                var source = new SeabedDataSource("Model" + sources.Count, new SqlDbConnection("", new ConnectionSpecification("", "Data Source=" + _file, (string)null), _service.GetFactory()), "Wells");
                sources.Add(source);
                var workspace = Mock.Of<INuWorkspace>(w => w.DefaultSource == source);
                var args = new NuWorkspaceEventArgs(workspace, new OdtDataSourceManager());
                Assert.Empty(NuDataManager.WorkspaceEvents.RaiseOpened(workspace, args));
                // Closing disposes the implementation module; the next workspace uses it again.
                Assert.Empty(NuDataManager.WorkspaceEvents.RaiseClosed(workspace, args));
            };
            try
            {
                openAndClose();
                openAndClose();
                Assert.Equal(sources, implementation.Registered);

                implementation.Disintegrate();
                openAndClose();
                Assert.Equal(2, implementation.Registered.Count);
            }
            finally
            {
                OdtObjectHostingModule.RegisterDomainModelAndImplementation(null, null);
                hosting.Dispose();
                objects.Dispose();
                sources.ForEach(source => source.Dispose());
            }
        }

        [Fact]
        public void DataSourceOfAnUndefinedDataModelIsRefusedWithTheModelsName()
        {
            var connection = new SqlDbConnection("", new ConnectionSpecification("", "Data Source=" + _file, (string)null), _service.GetFactory());
            var error = Assert.Throws<ConfigurationErrorsException>(() => new SeabedDataSource("Other", connection, "Network"));
            Assert.Contains("Data model Network is not defined.", error.Message);
        }

        [Fact]
        public void ReadWithANullCriterionGivesTheRowsWithoutAValue()
        {
            var named = CreateWell();
            var accessor = (OdtDataAccessor)_source.DataAccessor;
            IDictionaryObject unnamed;
            using (var transaction = NuDataManager.NewTransaction())
            {
                unnamed = _source.Cache.CreateObject(Well, _source, new object[] { "Id", 8 });
                transaction.Commit();
            }
            // A name the cache has not loaded is no null name.
            named.Uncache();
            Assert.Same(unnamed, Assert.Single(accessor.Read(Well, _source, null, "Name", ObjectFilter.FilterOperator.Equal, null)));
            Assert.Same(named, Assert.Single(accessor.Read(Well, _source, null, "Name", ObjectFilter.FilterOperator.NotEqual, null)));
        }

        [Fact]
        public void TransactionErrorReadsBackWithItsObject()
        {
            var well = CreateWell();
            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, new OdtTransactionError(well, TransactionErrorTypes.ConcurrencyViolation, null));
            stream.Position = 0;
            var error = (OdtTransactionError)new BinaryFormatter().Deserialize(stream);
            Assert.Same(well, error.DataObject);
            Assert.True(error.IsConcurrencyViolation);
        }

        [Fact]
        public void TransactionLeftUncommittedIsRolledBack()
        {
            var well = CreateWell();
            using (NuDataManager.NewTransaction())
            {
                well.Set("Name", "W2");
            }
            // The change is dropped and the value read again from the file.
            Assert.False(well.HasCachedField("Name"));
            Assert.Equal("W1", well.Get("Name"));

            DataObject other;
            using (NuDataManager.NewTransaction())
            {
                other = (DataObject)_source.Cache.CreateObject(Well, _source, new object[] { "Id", 8 });
            }
            Assert.Equal(DataObjectStates.DataStoreDeleted, other.State);
            Assert.Single(Rows());
            Assert.Throws<InvalidOperationException>(() => _source.Cache.CreateObject(Well, _source, new object[] { "Id", 9 }));
        }
    }
}
