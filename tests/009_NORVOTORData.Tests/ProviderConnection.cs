using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.SQLite;
using System.Linq;

namespace NORVOTOR.Data.Tests
{
    /// <summary>
    /// The test's results database file reached through the provider that the connection string
    /// names. ODBC is the real one (unixODBC with its SQLite driver); Oracle's client library, which
    /// can't be had here, is played by System.Data.SQLite, with the views' schema under Oracle's
    /// column name. Every query filled into a data set is recorded with its values.
    /// </summary>
    sealed class ProviderConnection : PSDbConnection
    {
        readonly Library _library;

        ProviderConnection(string cxnString, Library library) : base(new DbConnectionInfo(cxnString))
        {
            _library = library;
        }

        public static ProviderConnection Open(string provider, string file)
        {
            switch (provider)
            {
                case "ODBC": return new ProviderConnection("Driver={SQLite3};Database=" + file, new Library(OdbcFactory.Instance, false));
                case "Oracle": return new ProviderConnection("Provider=OraOLEDB.Oracle;Data Source=" + file, new Library(SQLiteFactory.Instance, true));
                default: return new ProviderConnection("Provider=System.Data.SQLite;Data Source=" + file, new Library(SQLiteFactory.Instance, false));
            }
        }

        /// <summary>
        /// The text and values of each query filled into a data set.
        /// </summary>
        public List<Tuple<string, object[]>> Queries { get { return _library.Queries; } }

        // Until the constructor has run, the provider's own library is tried.
        protected override DbProviderFactory Factory { get { return _library ?? base.Factory; } }

        sealed class Library : DbProviderFactory
        {
            readonly DbProviderFactory _provider;
            readonly bool _oracleViews;
            public readonly List<Tuple<string, object[]>> Queries = new List<Tuple<string, object[]>>();

            public Library(DbProviderFactory provider, bool oracleViews)
            {
                _provider = provider;
                _oracleViews = oracleViews;
            }

            public override DbConnection CreateConnection() { return _oracleViews ? new OracleViews(_provider.CreateConnection()) : _provider.CreateConnection(); }
            public override DbParameter CreateParameter() { return _provider.CreateParameter(); }
            public override DbDataAdapter CreateDataAdapter() { return new Adapter(Queries); }
        }

        sealed class Adapter : DbDataAdapter
        {
            readonly List<Tuple<string, object[]>> _queries;

            public Adapter(List<Tuple<string, object[]>> queries) { _queries = queries; }

            public override int Fill(DataSet dataSet)
            {
                _queries.Add(Tuple.Create(SelectCommand.CommandText, SelectCommand.Parameters.Cast<DbParameter>().Select(p => p.Value).ToArray()));
                return base.Fill(dataSet);
            }
        }

        /// <summary>
        /// A connection whose Views schema names the view's column VIEW_NAME, as Oracle's does.
        /// </summary>
        sealed class OracleViews : DbConnection
        {
            readonly DbConnection _db;

            public OracleViews(DbConnection db) { _db = db; }

            public override string ConnectionString { get { return _db.ConnectionString; } set { _db.ConnectionString = value; } }
            public override string Database { get { return _db.Database; } }
            public override string DataSource { get { return _db.DataSource; } }
            public override string ServerVersion { get { return _db.ServerVersion; } }
            public override ConnectionState State { get { return _db.State; } }
            public override void ChangeDatabase(string databaseName) { _db.ChangeDatabase(databaseName); }
            public override void Close() { _db.Close(); }
            public override void Open() { _db.Open(); }
            protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return _db.BeginTransaction(isolationLevel); }
            protected override DbCommand CreateDbCommand() { return _db.CreateCommand(); }

            public override DataTable GetSchema(string collectionName)
            {
                var schema = _db.GetSchema(collectionName);
                if (collectionName == "Views")
                    schema.Columns["TABLE_NAME"].ColumnName = "VIEW_NAME";
                return schema;
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                    _db.Dispose();
                base.Dispose(disposing);
            }
        }
    }
}
