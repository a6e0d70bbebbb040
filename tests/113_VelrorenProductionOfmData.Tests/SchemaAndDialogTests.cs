using System;
using System.IO;
using System.Linq;
using Velroren.Production.Ofm.Data;
using Xunit;

namespace Velroren.Production.Ofm.Data.Tests
{
    public class SchemaAndDialogTests
    {
        [Fact]
        public void Column_definitions_follow_the_target_database()
        {
            var sqlServer = new Schema("", DatabaseType.SQLServer);
            var oracle = new Schema("", DatabaseType.Oracle);
            var access = new Schema("", DatabaseType.Access);

            Assert.Equal("[Oil Rate] FLOAT", sqlServer.AddColumnToDB("Oil Rate", "DOUBLE", 0, false));
            Assert.Equal("[Date] TEXT(1000) NOT NULL", sqlServer.AddColumnToDB("date", "TEXT", -1, true));
            Assert.Equal("NAME VARCHAR2(40)", oracle.AddColumnToDB("NAME", "VARCHAR", 40, false));
            Assert.Equal("\"Spud Date\" DATE", oracle.AddColumnToDB("Spud Date", "DATETIME", 0, false));
            Assert.Equal("[NAME] TEXT(255)", access.AddColumnToDB("NAME", "TEXT", 400, false));
            Assert.Equal("[NOTE] MEMO", access.AddColumnToDB("NOTE", "TEXT", -1, false));
            Assert.Equal("[RATE] SINGLE", access.AddColumnToDB("RATE", "FLOAT", 0, false));
        }

        [Fact]
        public void A_table_is_created_only_through_a_working_ole_db_connection()
        {
            string error = "";
            var schema = new Schema("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=/tmp/none.accdb", DatabaseType.Access);

            Assert.False(schema.CreateTable("WELLS", "WELLS", new[] { "NAME" }, null, new[] { "TEXT" }, new System.Collections.Generic.List<int> { 20 }, ref error));
            Assert.NotEmpty(error);
        }

        [Fact]
        public void Tns_names_are_the_aliases_outside_parentheses()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "# comment\nPROD =\n (DESCRIPTION = (ADDRESS = (HOST = db)))\nDEV=(DESCRIPTION=(HOST=x))\n");
            string broken = Path.GetTempFileName();
            File.WriteAllText(broken, "PROD = (x))\n");

            Assert.Equal(new[] { "DEV", "PROD" }, ConnectionDialogPresenter.ExtractTnsNamesFromTnsNamesOra(file));
            Assert.Null(ConnectionDialogPresenter.ExtractTnsNamesFromTnsNamesOra(broken));
            Assert.Null(ConnectionDialogPresenter.ExtractTnsNamesFromTnsNamesOra("/nonexistent/tnsnames.ora"));
        }

        [Fact]
        public void The_dialog_offers_the_source_types_and_a_new_project_cannot_pick_excel()
        {
            string[] names = Enum.GetNames(typeof(SourceType));
            using (var dialog = new ConnectionDialog())
            {
                dialog.DataSources = names;
                dialog.DataSource = "SQLSERVER";
                dialog.ConnectionName = "Prod";
                dialog.Server = "srv";
                Assert.Equal("SQLSERVER", dialog.DataSource);
                dialog.DataSource = "EXCEL";
                Assert.Equal("EXCEL", dialog.DataSource);
            }
            using (var dialog = new ConnectionDialog { CreatingNewProject = true })
            {
                dialog.DataSources = names;
                dialog.DataSource = "ODBC";
                dialog.DataSource = "EXCEL";
                Assert.NotEqual("EXCEL", dialog.DataSource);
            }
        }
    }
}
