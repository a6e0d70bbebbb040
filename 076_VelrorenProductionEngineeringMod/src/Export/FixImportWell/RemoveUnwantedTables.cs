/*
 * Opens a Microsoft Jet OLE DB connection to the database file at the given path, begins a
 * transaction, and empties two known tables before an import. Callers construct it, call
 * PrepareDatabaseForImport, then dispose it; disposal commits the transaction and closes the
 * connection. Only rows are deleted, and the tables themselves remain.
 */
using System;
using System.Data;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.MetaModel;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export.FixImportWell
{
    public class RemoveUnwantedTables: IDisposable
    {
        /// <summary>
        /// The connection and transaction are set up here; a failure to open or begin is logged and
        /// rethrown, so no instance is returned.
        /// </summary>
        public RemoveUnwantedTables([NotNull]string fromPath)
        {
            _databaseService = ServiceDirectory.GetService<IDatabaseService>();
            OleDbConnection = _databaseService.NewConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fromPath + ";User Id=admin;");
            try
            {
                OleDbConnection.Open();
                _transaction = OleDbConnection.BeginTransaction();
            }
            catch (Exception e)
            {
                NuLogger.Error("Problem starting the external charts well file! \n", e);
                throw;
            }
        }

        private IDbConnection OleDbConnection { get; set; }
        private IDbTransaction _transaction;
        private IDatabaseService _databaseService;

        public void PrepareDatabaseForImport()
        {
            // Table names come from the database name mapping for the two entity types, not from
            // literal strings.
            var  tablesToBeRemoved = new[] {
                DatabaseTableNameProvider.GetDatabaseName(typeof(PositionedTubingSection).FullName),
                DatabaseTableNameProvider.GetDatabaseName(typeof(PerforationAnalysisOperation).FullName)
            };

            var databaseService = ServiceDirectory.GetService<IDatabaseService>();
            var tables = databaseService.GetAllTables(OleDbConnection);

            // Tables absent from the file are skipped, so when neither is present no statement
            // runs.
            var stringsToBeExecuted = tablesToBeRemoved.Where(tableName => tables.Contains(tableName)).Select(tableName => "Delete from " + tableName).ToList();
            // One command object is reused for each DELETE statement.
            using (var command = OleDbConnection.CreateCommand())
            {
                command.Connection = OleDbConnection;
                command.CommandType = CommandType.Text;
                foreach (var commandText in stringsToBeExecuted)
                {
                    command.CommandText = commandText;
                    command.ExecuteNonQuery();
                }
            }
        }
                
        public void Dispose()
        {
            // The commit comes before closing because the transaction belongs to the open
            // connection.
            _transaction?.Commit();
            _transaction?.Dispose();
            OleDbConnection?.Close();
            OleDbConnection?.Dispose();
        }
    }
}
