using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Velroren.Production.Ofm.SecurityProviderInterfaces;
using Velroren.Production.Ofm.SecurityProviderShim;
using Xunit;

namespace SecurityProviderShim.Tests
{
    [Serializable]
    public class OtherSettings
    {
        public static bool Built;

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context) => Built = true;
    }

    public class PasswordSerializationTests
    {
        private const string Workspace =
            "<Workspace><DataSources><Properties>" +
            "<Property Name=\"ConnectionName\">Prod</Property><Property Name=\"ConnectionType\">SqlServer</Property>" +
            "<Property Name=\"Name\">SqlServer</Property><Property Name=\"ServerName\">db01</Property><Property Name=\"UserName\">ofm</Property>" +
            "</Properties><Properties>" +
            "<Property Name=\"ConnectionName\">Legacy</Property><Property Name=\"ConnectionType\">Oracle</Property>" +
            "</Properties></DataSources></Workspace>";

        private static string NewWorkspaceFile()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, Workspace);
            return path;
        }

        [Fact]
        public void Secure_connections_written_to_an_ofm_file_read_back_with_their_password()
        {
            string path = NewWorkspaceFile();
            var details = new List<IConnectionDetail>
            {
                new OfmConnectionDetail { ConnectionName = "Prod", ConnectionType = "SqlServer", ServerName = "db01", UserName = "ofm",
                    Password = new SerializableSecureString("s3cret!".ToSecureString()) }
            };

            Assert.True(OfmPasswordSerializationHelper.WriteSecureConnectionToOfmFile(path, details));
            Assert.True(OfmPasswordSerializationHelper.WriteSecureConnectionToOfmFile(path, details));
            var read = OfmPasswordSerializationHelper.ReadSecurityPasswordFromOfmFile(path);

            Assert.DoesNotContain("s3cret", File.ReadAllText(path));
            Assert.Single(System.Xml.Linq.XElement.Load(path).Elements("SecurityConnection"));
            var detail = Assert.Single(read);
            Assert.Equal(details[0], detail);
            Assert.Equal("s3cret!", detail.Password.ToUnSecureString());
        }

        [Fact]
        public void Only_named_sql_server_connections_are_read_from_the_data_sources()
        {
            var details = OfmPasswordSerializationHelper.ReadConnectionFromOfmFile(NewWorkspaceFile());

            var detail = Assert.Single(details);
            Assert.Equal(new[] { "Prod", "SqlServer", "db01", "ofm" }, new[] { detail.ConnectionName, detail.ConnectionType, detail.ServerName, detail.UserName });
        }

        [Fact]
        public void A_file_without_secure_connections_or_a_missing_file_reads_as_none()
        {
            Assert.Null(OfmPasswordSerializationHelper.ReadSecurityPasswordFromOfmFile(NewWorkspaceFile()));
            Assert.Null(OfmPasswordSerializationHelper.ReadSecurityPasswordFromOfmFile("/nonexistent/x.ofm"));
            Assert.False(OfmPasswordSerializationHelper.WriteSecureConnectionToOfmFile("/nonexistent/x.ofm", new List<IConnectionDetail>()));
        }

        [Fact]
        public void A_security_connection_holding_another_type_is_not_built()
        {
            string path = NewWorkspaceFile();
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, new OtherSettings());
                var root = System.Xml.Linq.XElement.Load(path);
                root.Add(new System.Xml.Linq.XElement("SecurityConnection", Convert.ToBase64String(stream.ToArray())));
                root.Save(path);
            }

            Assert.Null(OfmPasswordSerializationHelper.ReadSecurityPasswordFromOfmFile(path));
            Assert.False(OtherSettings.Built);
        }
    }
}
