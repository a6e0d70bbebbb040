using System;
using System.Data;
using System.IO;
using System.Linq;
using NORVOTOR.Data.SQLite;
using NORVOTOR.Data.Storage;
using NORVOTOR.Utilities.Numerics;
using Xunit;

namespace NORVOTOR.Data.Tests
{
    /// <summary>
    /// A results database file (.kdb, SQLite) opened writable. The tables are the few columns the
    /// storage classes read; the full schema is not part of the repository.
    /// </summary>
    public sealed class SqliteDatabaseTests : IDisposable
    {
        readonly string _file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".kdb");
        readonly PSDbConnection _db;

        public SqliteDatabaseTests()
        {
            // The checksum functions register when their assembly is loaded before SQLite starts.
            GC.KeepAlive(typeof(BinaryChecksum));
            File.WriteAllBytes(_file, new byte[0]);
            var info = DbConnectionInfo.Parse(_file);
            info.Writable = true;
            _db = new PSDbConnection(info);
            Assert.True(_db.Connected, _db.ConnectionErrorString);
        }

        public void Dispose()
        {
            _db.Dispose();
            File.Delete(_file);
        }

        long CheckSum(string table, params string[] columns)
        {
            // The query PSDbConnection.GetCheckSum runs on SQL Server and SQLite.
            return _db.ExecuteScalar<long>("SELECT CHECKSUM_AGG(BINARY_CHECKSUM(" + string.Join(", ", columns) + ")) FROM " + table);
        }

        [Fact]
        public void ARoleTypeMatchesItsOwnNameExactly()
        {
            Assert.True(DbRoleType.Writer.EqualsRoleName("Writer"));
            Assert.False(DbRoleType.Writer.EqualsRoleName("writer"));
        }

        [Fact]
        public void TheDatabaseChecksumOfATableIsTheOneComputedLocally()
        {
            _db.ExecuteNonQuery("CREATE TABLE Cases (CollectionID INTEGER, Name TEXT, SampleDate TEXT)");
            _db.ExecuteNonQuery("INSERT INTO Cases VALUES (1, 'Design', '2024-01-01'), (2, 'Test run', NULL)");

            var rows = _db.Execute("SELECT CollectionID, Name, SampleDate FROM Cases").GetDataTable().AsEnumerable();
            long local = Checksum.ComputeAggregate(rows.Select(r => Checksum.ComputeCrc32(r.ItemArray)));
            long before = CheckSum("Cases", "CollectionID", "Name", "SampleDate");
            Assert.Equal(local, before);
            Assert.NotEqual(0L, before);

            _db.ExecuteNonQuery("UPDATE Cases SET Name = 'Test run 2' WHERE CollectionID = 2");
            Assert.NotEqual(before, CheckSum("Cases", "CollectionID", "Name", "SampleDate"));

            // Equal rows cancel out.
            _db.ExecuteNonQuery("INSERT INTO Cases VALUES (3, 'X', NULL), (3, 'X', NULL)");
            _db.ExecuteNonQuery("UPDATE Cases SET Name = 'Test run' WHERE CollectionID = 2");
            Assert.Equal(before, CheckSum("Cases", "CollectionID", "Name", "SampleDate"));
        }

        const string StoredCollection = @"CREATE TABLE PetroSIM_Collections (CollectionID INTEGER, ParentCollectionID INTEGER, Name TEXT, Revision INTEGER, CollectionType TEXT,
  Description TEXT, BuildType TEXT, Author TEXT, GenerationDate TEXT, BuildNumber TEXT, SampleDate TEXT, CollectionStatus INTEGER);
CREATE TABLE PetroSIM_CollectionData (CollectionID INTEGER, Attribute TEXT, AttributeType TEXT, AttributeValue REAL,
  AttributeTextValue TEXT, AttributeUOM TEXT, AttributeStatus TEXT);
CREATE TABLE PetroSIM_Objects (ObjectID INTEGER, CollectionID INTEGER, ParentObject INTEGER, OwnerObject INTEGER, ObjectName TEXT,
  TaggedName TEXT, DBSourceTaggedName TEXT, Type TEXT, Revision INTEGER, Description TEXT, ObjectStatus INTEGER);
CREATE TABLE PetroSIM_ObjectData (CollectionID INTEGER, ObjectID INTEGER, Attribute TEXT, AttributeType TEXT, AttributeValue REAL,
  AttributeTextValue TEXT, AttributeUOM TEXT, AttributeStatus TEXT, OwnerObject INTEGER, AttachmentName TEXT, AttachmentType TEXT);
CREATE TABLE PetroSIM_BLOB (CollectionID INTEGER, BLOBID INTEGER, BLOBType TEXT, BLOBName TEXT, TheBLOB BLOB);
INSERT INTO PetroSIM_Collections VALUES (7, 0, 'Unit1 2024-01-01', 2, 'Petro-SIM Full SimCase', '', 'Petro-SIM', 'jo', '2024-01-02 10:00:00', '512', '2024-01-01 00:00:00', 0);
INSERT INTO PetroSIM_CollectionData VALUES (7, 'CaseTimeStamp', 'String', -32767, '2024-01-01 00:00:00', '', 'Specified');
INSERT INTO PetroSIM_CollectionData VALUES (7, 'Throughput', 'MassFlow', 1000, NULL, 'kg/h', 'Calculated');
INSERT INTO PetroSIM_Objects VALUES (10, 7, NULL, 0, 'E-100', 'E-100', 'E-100', 'HeatExchangerObject', 1, '', 0);
INSERT INTO PetroSIM_Objects VALUES (12, 7, 10, 10, 'Shell', 'Shell', 'Shell', 'ShellSide', 1, '', 0);
INSERT INTO PetroSIM_Objects VALUES (11, 7, 10, 10, 'Tube', 'Tube', 'Tube', 'TubeSide', 1, '', 0);
INSERT INTO PetroSIM_Objects VALUES (20, 7, NULL, 0, 'Data Reconciliation', 'DRU', 'DRU', 'DataReconObject', 1, '', 0);
INSERT INTO PetroSIM_ObjectData VALUES (7, 10, 'Duty', 'HeatFlow', 3600, NULL, 'kJ/h', 'Calculated', 10, NULL, NULL);
INSERT INTO PetroSIM_ObjectData VALUES (7, 11, 'Fouling', 'Fouling', 0.0002, NULL, 'C-h-m2/kJ', 'Specified', 10, NULL, NULL);
INSERT INTO PetroSIM_BLOB VALUES (7, 0, 'Full SimCase', 'Unit1.psm', X'010203');";

        [Fact]
        public void AStoredCollectionIsReadWithItsDataObjectsAndBlob()
        {
            _db.ExecuteNonQuery(StoredCollection);

            var coll = _db.ReadCollection(7);

            Assert.Equal("Unit1 2024-01-01", coll.Name);
            Assert.Equal(2, coll.Revision);
            Assert.Equal(512, coll.BuildSavedBy);
            Assert.Equal(new DateTime(2024, 1, 1, 0, 0, 0, DateTimeKind.Utc), coll.SampleDate.Value.ToUniversalTime());
            var throughput = coll.CollectionData.Single(d => d.Attribute == "Throughput");
            Assert.Equal(1000, throughput.Value);
            Assert.Equal(AttributeStatus.Calculated, throughput.Status);
            Assert.Equal(new[] { "E-100", "Data Reconciliation" }, coll.Objects.Select(o => o.Name));
            var exchanger = coll.Objects[0];
            Assert.Equal(new[] { "Tube", "Shell" }, exchanger.Objects.Select(o => o.Name));
            Assert.Same(exchanger, exchanger.Objects[0].Parent);
            Assert.Equal(3600, exchanger.Variables.Single().Value);
            Assert.Equal(new byte[] { 1, 2, 3 }, coll.Blob.BinaryData);

            Assert.Throws<CollectionNotFoundException>(() => _db.ReadCollection(8));
        }

        [Fact]
        public void ObjectsWhosePartsShareANameAcrossTypesAreCompared()
        {
            _db.ExecuteNonQuery(StoredCollection + "INSERT INTO PetroSIM_Objects VALUES (13, 7, 10, 10, 'Tube', 'Tube', 'Tube', 'TubeNozzle', 1, '', 0);");

            var exchanger = _db.ReadCollection(7).Objects[0];

            Assert.Equal(new[] { "TubeSide", "ShellSide", "TubeNozzle" }, exchanger.Objects.Select(o => o.ObjectType));
            Assert.True(exchanger.IsEquivalentTo(_db.ReadCollection(7).Objects[0]));
        }

        /// <summary>
        /// The marker each provider gives the parameter at the place: ? over ODBC, :pN for Oracle,
        /// @pN elsewhere.
        /// </summary>
        static string Marker(string provider, int place)
        {
            return provider == "ODBC" ? "?" : (provider == "Oracle" ? ":p" : "@p") + place;
        }

        [Theory]
        [InlineData("SQLite")]
        [InlineData("ODBC")]
        [InlineData("Oracle")]
        public void AnObjectIsReadWithTheObjectsBelowItAndAParameterForEachPlaceOfAValue(string provider)
        {
            _db.ExecuteNonQuery(StoredCollection);

            using (var db = ProviderConnection.Open(provider, _file))
            {
                // One object is read with the objects below it only; each place of a value in the
                // text has a parameter of its own, in order, marked as the provider marks it.
                var tube = new DbObject(db, 11);
                Assert.Equal("TubeSide", tube.ObjectType);
                Assert.Null(tube.Parent);
                Assert.Equal(0.0002, tube.Variables.Single().Value);
                Func<int, string> p = i => Marker(provider, i);
                string owned = "CollectionID = " + p(0) + " AND (ObjectID = " + p(1) + " OR OwnerObject = " + p(2) + ")";
                string ownedInData = "CollectionID = " + p(1) + " AND (ObjectID = " + p(2) + " OR OwnerObject = " + p(3) + ")";
                Assert.Equal(new[]
                {
                    "SELECT * FROM PetroSIM_Objects WHERE ObjectID = " + p(0),
                    "SELECT * FROM PetroSIM_Objects WHERE " + owned,
                    "SELECT * FROM PetroSIM_ObjectData WHERE CollectionID = " + p(0) + " AND ObjectID IN (SELECT ObjectID FROM PetroSIM_Objects WHERE " + ownedInData + ")"
                }, db.Queries.Select(q => q.Item1));
                Assert.Equal(new[] { new object[] { 11L }, new object[] { 7L, 10L, 10L }, new object[] { 7L, 7L, 10L, 10L } }, db.Queries.Select(q => q.Item2));

                Assert.Null(new DbObject(db, 99).ObjectType);
            }
        }

        [Theory]
        [InlineData("SQLite")]
        [InlineData("Oracle")]
        public void TheViewsAreFoundUnderTheColumnTheProviderNamesThem(string provider)
        {
            _db.ExecuteNonQuery("CREATE TABLE PetroSIM_Objects (ObjectID INTEGER); CREATE VIEW PetroSIM_Hierarchy AS SELECT ObjectID FROM PetroSIM_Objects;");

            using (var db = ProviderConnection.Open(provider, _file))
            {
                Assert.True(db.ViewsInstalled("PetroSIM_Hierarchy"));
                Assert.False(db.ViewsInstalled("PetroSIM_Hierarchy", "PetroSIM_ObjectDataDisplay"));
                Assert.False(db.ViewsInstalled("PetroSIM_Objects"));
            }
        }

        [Theory]
        [InlineData("SQLite")]
        [InlineData("ODBC")]
        [InlineData("Oracle")]
        public void TheUnitsOfAUnitSetAreInsertedAsTheDatabaseUnitSet(string provider)
        {
            _db.ExecuteNonQuery("CREATE TABLE PetroSIM_Units (UnitSetID INTEGER, VariableType TEXT, UnitString TEXT)");
            _db.ExecuteNonQuery("INSERT INTO PetroSIM_Units VALUES (1, 'Length', 'm'), (1, 'Pressure', 'kPa'), (2, 'Length', 'ft')");

            // As InstallUnits inserts the chosen unit set's units under the database unit set.
            var units = _db.Execute("SELECT * FROM PetroSIM_Units WHERE UnitSetID = 1").GetDataTable();
            foreach (DataRow row in units.Rows)
                row["UnitSetID"] = 0;
            using (var db = ProviderConnection.Open(provider, _file))
            using (var bulkInsert = new DbBulkInsert(db, "PetroSIM_Units"))
                bulkInsert.Insert(units);

            Assert.Equal(new[] { new object[] { 0L, "Length", "m" }, new object[] { 0L, "Pressure", "kPa" } },
                _db.Execute("SELECT * FROM PetroSIM_Units WHERE UnitSetID = 0").GetDataTable().AsEnumerable().Select(r => r.ItemArray));
        }

        [Fact]
        public void TheInsertCommandOfATableNamesItsOwnColumns()
        {
            _db.ExecuteNonQuery("CREATE TABLE PetroSIM_Units (UnitSetID INTEGER, VariableType TEXT, UnitString TEXT)");

            // As InstallUnits copies a table read in another column order than this database's.
            var units = new DataTable();
            units.Columns.Add("UnitString", typeof(string));
            units.Columns.Add("VariableType", typeof(string));
            units.Columns.Add("UnitSetID", typeof(long));
            units.Rows.Add("kPa", "Pressure", 0L);
            _db.ExecuteNonQuery(units.GetInsertCommand(_db, "PetroSIM_Units"));

            Assert.Equal(new object[] { 0L, "Pressure", "kPa" }, _db.Execute("SELECT * FROM PetroSIM_Units").GetDataTable().Rows[0].ItemArray);
        }
    }
}
