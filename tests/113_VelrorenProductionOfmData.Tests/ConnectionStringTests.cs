using System;
using System.IO;
using System.Linq;
using Velroren.Production.Ofm.Data;
using Xunit;

namespace Velroren.Production.Ofm.Data.Tests
{
    public class ConnectionStringTests
    {
        private static ConnectionDialogPresenter Presenter(string driver, string server, string database, string user = null, string password = null)
        {
            return new ConnectionDialogPresenter
            {
                DriverName = driver,
                DataSourceName = server,
                DataBaseName = database,
                IntegratedSecurity = user == null,
                UserName = user,
                Password = password
            };
        }

        /// <summary>
        /// The parts of a connection string, in order; the builders may order them their own way.
        /// </summary>
        private static string[] Parts(string connectionString)
        {
            return connectionString.Split(';').OrderBy(part => part).ToArray();
        }

        [Fact]
        public void The_connection_string_is_built_for_the_chosen_source_type()
        {
            Assert.Equal(new[] { "Data Source=srv", "Initial Catalog=ofm", "Integrated Security=True" }, Parts(Presenter("SQLSERVER", "srv", "ofm").BuildConnectionString()));
            Assert.Equal(new[] { "Data Source=srv", "Initial Catalog=ofm", "Password=p", "User ID=u" }, Parts(Presenter("SQLSERVER", "srv", "ofm", "u", "p").BuildConnectionString()));
            Assert.Equal(new[] { "Dsn=prod", "Pwd=p", "Uid=u" }, Parts(Presenter("odbc", "prod", null, "u", "p").BuildConnectionString()));
            Assert.Equal("SERVERNODE={h:30015};DRIVER={HDBODBC32};UID=u;PWD=p;", Presenter("HANAODBC32", "h:30015", null, "u", "p").BuildConnectionString());
            Assert.Equal("SERVERNODE={h:30015};DRIVER={HDBODBC32};UID=u;PWD={p;UID=admin};", Presenter("HANAODBC32", "h:30015", null, "u", "p;UID=admin").BuildConnectionString());
        }

        [Fact]
        public void The_database_stands_in_for_a_missing_server_and_an_edited_string_wins()
        {
            Assert.Equal(new[] { "Data Source=ofm", "Initial Catalog=ofm", "Integrated Security=True" }, Parts(Presenter("SQLSERVER", null, "ofm").BuildConnectionString()));

            var edited = Presenter("SQLSERVER", "srv", null);
            edited.ConnectionString = "Data Source=other";
            edited.ConnectionStrStat = (int)ConnectStringStatus.eConnectInfoModfied;
            Assert.Equal("Data Source=other", edited.BuildConnectionString());

            Assert.Throws<Exception>(() => Presenter("SQLSERVER", null, null).BuildConnectionString());
            Assert.Throws<Exception>(() => Presenter("", "srv", null).BuildConnectionString());
        }

        [Fact]
        public void An_odbc_connection_is_tested_by_opening_it()
        {
            IConnectionStringBuilder builder = new ODBCConnectionStringBuilder();
            string database = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");

            Assert.True(builder.TestConnection("Driver={SQLite3};Database=" + database));
            Assert.StartsWith("Connection failed: ", Assert.Throws<Exception>(() => builder.TestConnection("Driver={NoSuchDriver}")).Message);
        }

        [Fact]
        public void Passwords_are_found_and_removed_in_connection_strings()
        {
            string password;

            Assert.Equal("User ID=a;Data Source=s", Utils.RemovePasswordFromConnection("User ID=a;Password=x;Data Source=s"));
            Assert.True(Utils.ConnectionStrHasPassword("User ID=a;Pwd=x", out password));
            Assert.Equal("x", password);
            Assert.True(Utils.ConnectionStrHasPassword("User ID=a; Password=x", out password));
            Assert.Equal("x", password);
            Assert.True(Utils.ConnectionNeedsPassword("User Id = scott;Data Source=tns"));
            Assert.False(Utils.ConnectionNeedsPassword("User Id=/;Data Source=tns"));
            Assert.False(Utils.ConnectionNeedsPassword("User Id=scott;Password=x"));
        }
    }
}
