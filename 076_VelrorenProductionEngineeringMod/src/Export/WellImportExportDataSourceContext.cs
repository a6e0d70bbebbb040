/*
 * Opens a connection to a well import/export database and registers a data source over it with the
 * global data source manager. The source stays registered until Dispose is called. The static
 * factories differ only in the user id they pass to BuildConnectionString, while the constructor
 * that takes a connection string uses it as given. Dispose releases the connection, then closes,
 * unregisters and disposes the data source.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System;
using System.Data.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export
{
    internal class WellImportExportDataSourceContext : IWellImportExportDataSourceContext, IDisposable
    {
        private SqlDbConnection   _connection;
        private SeabedDataSource _dataSource;

        /// <summary>
        /// Builds the connection string with OdtDomainObjectBase.EmptyObjectUUID as the user id.
        /// </summary>
        public static WellImportExportDataSourceContext ReadWriteInstance(string target, bool useShallowCopy = false)
        {
            string connectionString = BuildReadWriteConnectionString(target);
            return new WellImportExportDataSourceContext(target, connectionString, useShallowCopy);
        }

        /// <summary>
        /// Builds the connection string with an empty user id, so for SQLite pooling is on and for
        /// other databases no User ID is set.
        /// </summary>
        public static WellImportExportDataSourceContext ReadInstance(string target, bool useShallowCopy = false)
        {
            string connectionString = BuildReadConnectionString(target);
            return new WellImportExportDataSourceContext(target, connectionString, useShallowCopy);
        }

        public WellImportExportDataSourceContext(string target, bool useShallowCopy = false)
        {
            string connectionString = BuildReadWriteConnectionString(target);
            Initialize(connectionString, useShallowCopy);
        }

        public WellImportExportDataSourceContext(string target, string connectionString, bool useShallowCopy = false)
        {
            Initialize(connectionString, useShallowCopy);
        }

        /// <summary>
        /// Shared by both public constructors: each context gets its own connection and a freshly
        /// registered data source.
        /// </summary>
        private void Initialize(string connectionString, bool useShallowCopy)
        {
            _connection = CreateConnection(connectionString);
            // A new GUID in braced form gives each context's data source a distinct name.
            string text = Guid.NewGuid().ToString("B");
            DataSource = new SeabedDataSource(text, _connection, "ReadWriteHelper")
            {
                IsForWellExportOnly = true
            };
            // Set after construction from the caller's flag; IsForWellExportOnly is always true
            // for these sources.
            DataSource.IsShallowWellExport = useShallowCopy;
            NuDataManager.DataSourceManager.AddSource(DataSource);
        }

        public SeabedDataSource DataSource { get => _dataSource; private set => _dataSource = value; }

        private static SqlDbConnection CreateConnection(string connectionString) => new SqlDbConnection(connectionString, new ConnectionSpecification(connectionString, connectionString, null), ProductionWorkspace.GetProviderFactory())
        {
            CommandTimeout = 0
        };

        private static string BuildConnectionString(string dataSource, string userId)
        {
            DbConnectionStringBuilder dbConnectionStringBuilder = new DbConnectionStringBuilder();
            dbConnectionStringBuilder["Data Source"] = dataSource;
            IDatabaseService service = ServiceDirectory.GetService<IDatabaseService>();
            // SQLite connection strings carry only Data Source and Pooling, and return before User
            // ID and Temp Path are considered.
            if (service.IsSqLiteDatabase)
            {
                // Pooling is true only when no user id is given; for example, ReadInstance passes
                // an empty string and so gets Pooling=true.
                dbConnectionStringBuilder["Pooling"] = string.IsNullOrEmpty(userId);
                return dbConnectionStringBuilder.ConnectionString;
            }

            if (!string.IsNullOrEmpty(userId))
                dbConnectionStringBuilder["User ID"] = userId;

            // Non-SQLite connections always get a Temp Path from TempRandomFile.
            dbConnectionStringBuilder["Temp Path"] = TempRandomFile.GetTempPath();
            return dbConnectionStringBuilder.ConnectionString;
        }

        private static string BuildReadWriteConnectionString(string target) => BuildConnectionString(target, OdtDomainObjectBase.EmptyObjectUUID);

        private static string BuildReadConnectionString(string target) => BuildConnectionString(target, string.Empty);

        public void Dispose()
        {
            // The connection is disposed first, before the data source is closed, unregistered and
            // disposed.
            _connection.Dispose();
            DataSource.Close(-1);
            NuDataManager.DataSourceManager.RemoveSource(DataSource);

            DataSource.Dispose();
        }
    }
}
