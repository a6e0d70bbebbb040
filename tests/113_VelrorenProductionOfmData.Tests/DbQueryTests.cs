using System;
using System.Data;
using System.IO;
using Velroren.Production.Ofm.Data;
using Velroren.Production.Ofm.Data.Config;
using Velroren.Production.Ofm.Data.Utilities;
using Xunit;

// The current application id and the connections are process-wide, so the tests run one by one.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Velroren.Production.Ofm.Data.Tests
{
    /// <summary>
    /// Runs the database layer over ODBC against an SQLite file (unixODBC with the SQLite ODBC
    /// driver), the way the Ofm host runs it: an application id is registered and made current.
    /// </summary>
    public class DbQueryTests
    {
        internal static string RegisterDatabase(string appId)
        {
            string connect = "Driver={SQLite3};Database=" + Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
            ConfigCache.AddAppId(appId, DataProviderName.Odbc, "", SqlSyntax.GetDefaultSqlSyntax(DataProviderName.Odbc), connect, "");
            DataConfig.AppId = appId;
            return connect;
        }

        [Fact]
        public void Records_are_saved_and_queried_through_the_current_application_id()
        {
            RegisterDatabase("QueryJob");
            using (var query = new DBQuery(true))
            {
                query.ExecDMLNoParamsNoTranslate("CREATE TABLE WELLS (NAME VARCHAR(20), RATE FLOAT)");
                var update = new DBUpdateDB("WELLS", DatabaseType.Unknown);
                update.FieldOrder.Add(new Column("RATE", null, false));
                update.FieldOrder.Add(new Column("NAME", null, true));
                update.BeginUpdate("QueryJob", "", true);
                string error = "";

                // A record that is not there is inserted (2), one that is there is updated (1).
                Assert.Equal(2, update.TryUpdateRecord(new object[] { 10.5, "W1" }, ref error));
                Assert.Equal(1, update.TryUpdateRecord(new object[] { 12.5, "W1" }, ref error));
                Assert.Equal(2, update.TryUpdateRecord(new object[] { 3.0, "W2" }, ref error));

                DataTable table = query.ExecDT("SELECT NAME, RATE FROM WELLS WHERE RATE > ? ORDER BY NAME", 1.0);
                Assert.Equal(new object[] { "W1", 12.5 }, table.Rows[0].ItemArray);
                Assert.Equal(2, query.GetRowCount("WELLS"));

                var fromXml = new DataSet();
                fromXml.ReadXml(new StringReader(query.DbIOInstance.GetXml("SELECT NAME FROM WELLS WHERE NAME = ?", "W2")));
                Assert.Equal("W2", fromXml.Tables["Table"].Rows[0]["NAME"]);
            }
        }

        [Fact]
        public void Empty_strings_and_the_minimum_date_are_stored_as_null()
        {
            RegisterDatabase("NullJob");
            using (var query = new DBQuery(true))
            {
                query.ExecDMLNoParamsNoTranslate("CREATE TABLE T (NAME VARCHAR(20), SPUD TIMESTAMP)");
                string error = "";

                Assert.Equal(1, query.DbIOInstance.ExecDML("INSERT INTO T (NAME, SPUD) VALUES (?, ?)", ref error, "", DateTime.MinValue));
                Assert.Equal(1, query.DbIOInstance.ExecDML("INSERT INTO T (NAME, SPUD) VALUES (?, ?)", ref error, "W1", new DateTime(2020, 5, 1)));

                Assert.Equal(1L, Convert.ToInt64(query.ExecuteScalar("SELECT COUNT(*) FROM T WHERE NAME IS NULL AND SPUD IS NULL")));
                Assert.Equal("", error);
            }
        }

        [Fact]
        public void A_cached_command_follows_a_new_connection_and_a_failed_statement_throws()
        {
            RegisterDatabase("ReconnectJob");
            using (var query = new DBQuery(true))
            {
                query.ExecDMLNoParamsNoTranslate("CREATE TABLE R (N INT)");
                query.DbIOInstance.ExecDML("INSERT INTO R (N) VALUES (?)", "1");
                query.DbIOInstance.ManualDisconnectByAppId();
                query.DbIOInstance.ExecDML("INSERT INTO R (N) VALUES (?)", "2");

                Assert.Equal(2, query.GetRowCount("R"));
                Assert.ThrowsAny<Exception>(() => query.ExecDMLNoParamsNoTranslate("INSERT INTO MISSING VALUES (1)"));
            }
        }

        [Fact]
        public void An_unregistered_application_id_or_provider_is_a_configuration_error()
        {
            DataConfig.AppId = "NotRegistered";
            using (var query = new DBQuery(true))
            {
                Assert.Throws<ConfigurationException>(() => query.ExecDT("SELECT 1"));
            }
            Assert.Throws<ConfigurationException>(() => DBFactory.CreateFactory("MYSQL", "", SqlSyntax.SqlServer));
            Assert.Null(DBFactory.CreateFactorySafe("MYSQL", "", SqlSyntax.SqlServer));
            Assert.Throws<UnhandledCaseException>(() => SqlSyntax.GetDefaultSqlSyntax("MYSQL"));
        }

        [Fact]
        public void Markers_become_the_placeholders_of_the_provider()
        {
            RegisterDatabase("MarkerJob");

            CommandInfo sqlServer = DBFactory.CreateFactory("SQLSERVER", "", SqlSyntax.SqlServer).CmdTextToProviderCmdText("A = ? AND B = N?");
            CommandInfo oracle = DBFactory.CreateFactory("ORACLE", "ORACLE", SqlSyntax.Oracle92).CmdTextToProviderCmdText("A = ?");

            Assert.Equal("A =  @v0  AND B =  @v1 ", sqlServer.Sql);
            Assert.Equal(new[] { "", "NVarChar" }, sqlServer.ParamTypeSpecs);
            Assert.Equal("A =  :v0 ", oracle.Sql);
            Assert.IsType<DBFactoryOracle>(DBFactory.CreateFactory("ORACLE", "ORACLE", SqlSyntax.Oracle92));
            Assert.IsType<DBFactoryMicrosoftOracle>(DBFactory.CreateFactory("ORACLE", null, SqlSyntax.Oracle92));
        }
    }
}
