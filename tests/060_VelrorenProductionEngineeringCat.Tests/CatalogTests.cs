using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.DatabaseManager;
using Velroren.Production.Engineering.Catalogs.SPAN;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.StandardDomain;
using Xunit;

namespace Velroren.Production.Engineering.Catalogs.Tests
{
    /// <summary>
    /// The tests act as the desktop's start-up (063 AppBootstrapper): the SQLite database service
    /// is started and the catalog service is registered as ICatalogDataService. Catalogs are SQLite
    /// files of the current version that the tests make from catalog.sql (gun catalogs from
    /// spancatalog.sql).
    /// </summary>
    public class CatalogTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "catalogs-" + Guid.NewGuid().ToString("N"));
        private readonly IDatabaseService _dbService;

        public CatalogTests()
        {
            Directory.CreateDirectory(_folder);
            DatabaseSelector.StartDatabaseService();
            _dbService = ServiceDirectory.GetService<IDatabaseService>();
        }

        public void Dispose()
        {
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        [Fact]
        public void ListsTheEspPumpsOfACatalogWithTheirCurvesAndStages()
        {
            var catalog = RegisterCatalog(MakeCatalog("main.db",
                "INSERT INTO ESPPumps(Manufacturer, Name, Series, Diameter, MinFlowrate, MaxFlowrate, Frequency, BaseStage, UserDefined) VALUES ('Acme', 'A-100', '400', 0.1, 0.001, 0.004, 60, 1, 0)",
                "INSERT INTO ESPPumps(Manufacturer, Name, Series, UserDefined) VALUES ('Borr', 'B-7', '538', 1)",
                "INSERT INTO ESPCurves(PumpID, Flowrate, Head, Efficiency, Power) VALUES (1, 0.003, 4, 0.6, 90), (1, 0.001, 7, 0.4, 60), (1, 0.002, 6, 0.55, 75)",
                "INSERT INTO ESPStages(PumpID, Stage) VALUES (1, 20), (1, 10)"));

            var pumps = catalog.Get<IImplESPPump>().OrderBy(p => p.Name).ToList();

            Assert.Equal(new[] { "A-100", "B-7" }, pumps.Select(p => p.Name));
            Assert.Equal(new[] { "Acme", "Borr" }, pumps.Select(p => p.ManufacturerName));
            Assert.Equal(60, pumps[0].Frequency);
            Assert.Equal(new double?[] { 0.001, 0.002, 0.003 }, pumps[0].GetCurvePoints().Select(c => c.Flowrate));
            Assert.Equal(new int?[] { 10, 20 }, pumps[0].GetStages().Select(s => s.Stage));
            Assert.Empty(pumps[1].GetCurvePoints());

            var borr = catalog.Get<IImplESPPump>(p => p.PumpID == 2).Single();
            Assert.Equal("538", borr.Series);
        }

        [Fact]
        public void AnyFindsCablesAndMotorsThroughTheirInterfaces()
        {
            var catalog = RegisterCatalog(MakeCatalog("main.db",
                "INSERT INTO Cables(Name, VoltageDrop, MaxAmp) VALUES ('No. 4 Cu', 0.3, 115)",
                "INSERT INTO ESPMotors(ManufacturerName, Series, Model, Configuration) VALUES ('Acme', '456', 'M-1', 'Single')"));

            Assert.True(catalog.Any<ICable>(c => c.Name == "No. 4 Cu"));
            Assert.False(catalog.Any<ICable>(c => c.Name == "No. 2 Cu"));
            Assert.True(catalog.Any<IImplEspMotor>(m => m.ManufacturerName == "Acme" && m.Series == "456"));
        }

        [Fact]
        public void ImportsTheUserDefinedEntriesOfOneCatalogIntoAnother()
        {
            var source = new CatalogDataService(MakeCatalog("source.db",
                "INSERT INTO ESPPumps(Manufacturer, Name, UserDefined) VALUES ('Acme', 'Mine', 1), ('Acme', 'Builtin', 0)",
                "INSERT INTO ESPCurves(PumpID, Flowrate, Head) VALUES (1, 0.001, 7), (1, 0.002, 6)",
                "INSERT INTO ESPStages(PumpID, Stage) VALUES (1, 30)",
                "INSERT INTO Compressors(Manufacturer, Name, Speed, UserDefined) VALUES ('Cmp', 'C1', 3000, 1)",
                "INSERT INTO CompressorCurves(CompressorID, Flowrate, Head) VALUES (1, 2, 300)",
                "INSERT INTO SurveyData(Name, GUID, DateAndTime, Type, Phase) VALUES ('Survey 1', 'guid-1', '2020-01-02 00:00:00', 'Well', 'ThreePhase')",
                "INSERT INTO SurveyProfileData(SurveyID, Distance, Pressure) VALUES (1, 100, 2e6), (1, 200, 3e6)"));
            var target = RegisterCatalog(MakeCatalog("target.db",
                "INSERT INTO ESPPumps(Manufacturer, Name, UserDefined) VALUES ('Acme', 'Mine', 1)",
                "INSERT INTO ESPCurves(PumpID, Flowrate, Head) VALUES (1, 0.005, 1)"));
            var changes = new List<ICatalogEntity>();
            target.CatalogChanged += (s, e) => changes.AddRange(e.AffectedEntities);

            Assert.True(ESPPumpCatalogImporter.Instance.AnyUserDefinedData(source));
            // The importers the desktop's catalog options run, in their order.
            CompressorCatalogImporter.Instance.Execute(source, target, false);
            RPCompressorCatalogImporter.Instance.Execute(source, target, false);
            PumpCatalogImporter.Instance.Execute(source, target, false);
            ESPPumpCatalogImporter.Instance.Execute(source, target, false);
            PCPPumpCatalogImporter.Instance.Execute(source, target, false);
            SurveyDataCatalogImporter.Instance.Execute(source, target, false);
            GasLiftValveCatalogImporter.Instance.Execute(source, target, false);
            EspMotorCatalogImporter.Instance.Execute(source, target, false);
            FcvCatalogImporter.Instance.Execute(source, target, false);

            var pump = target.Get<ESPPump>(true).Single();
            Assert.Equal("Mine", pump.Name);
            Assert.Equal(1, pump.UserDefined);
            Assert.Equal(new double?[] { 0.001, 0.002 }, pump.ESPCurves.OrderBy(c => c.Flowrate).Select(c => c.Flowrate));
            Assert.Equal(30, pump.ESPStages.Single().Stage);
            Assert.Equal(3000, target.Get<Compressor>(true).Single().Speed);
            var survey = target.Get<SurveyData>(true).Single();
            Assert.Equal("guid-1", survey.GUID);
            Assert.Equal(SurveyFluidPhaseOptions.ThreePhase, survey.FluidPhase);
            Assert.Equal(new[] { 100.0, 200.0 }, survey.SurveyProfileDatas.Select(p => p.Distance).OrderBy(d => d));
            // The replaced pump is reported as deleted, then its copy as saved.
            Assert.Equal(new[] { "Compressor", "ESPPump", "ESPPump", "SurveyData" }, changes.Select(c => c.GetType().Name));
        }

        [Fact]
        public void ImportKeepsTheTargetsEntryWhenDuplicatesAreIgnored()
        {
            var source = new CatalogDataService(MakeCatalog("source.db",
                "INSERT INTO ESPPumps(Manufacturer, Name, Frequency, UserDefined) VALUES ('Acme', 'Mine', 50, 1), ('Acme', 'New', 50, 1)"));
            var target = RegisterCatalog(MakeCatalog("target.db",
                "INSERT INTO ESPPumps(Manufacturer, Name, Frequency, UserDefined) VALUES ('Acme', 'Mine', 60, 1)"));

            ESPPumpCatalogImporter.Instance.Execute(source, target, true);

            var pumps = target.Get<ESPPump>().OrderBy(p => p.Name).ToList();
            Assert.Equal(new[] { "Mine", "New" }, pumps.Select(p => p.Name));
            Assert.Equal(60, pumps[0].Frequency);
        }

        [Fact]
        public void SavingAnEditedEntryReplacesItsCurvesAndDeletingRemovesThem()
        {
            var catalog = RegisterCatalog(MakeCatalog("main.db",
                "INSERT INTO Compressors(Manufacturer, Name, UserDefined) VALUES ('Cmp', 'C1', 1)",
                "INSERT INTO CompressorCurves(CompressorID, Flowrate, Head) VALUES (1, 1, 100), (1, 2, 200)"));
            var compressor = catalog.Get<Compressor>(true).Single();
            var kept = compressor.CompressorCurves.Single(c => c.Flowrate == 1);

            compressor.Speed = 1500;
            kept.Head = 110;
            compressor.CompressorCurves = new List<CompressorCurve> { kept, new CompressorCurve { CompressorID = compressor.ID, Flowrate = 3, Head = 300 } };
            catalog.Save(compressor);

            var saved = catalog.Get<Compressor>(true).Single();
            Assert.Equal(1500, saved.Speed);
            Assert.Equal(new double?[] { 110, 300 }, saved.CompressorCurves.OrderBy(c => c.Flowrate).Select(c => c.Head));

            catalog.Delete(saved);
            Assert.Empty(catalog.Get<Compressor>());
            Assert.Empty(catalog.Get<CompressorCurve>());
        }

        [Fact]
        public void ACopyGetsAFreeNameAndANewGuid()
        {
            var catalog = RegisterCatalog(MakeCatalog("main.db",
                "INSERT INTO ESPPumps(Manufacturer, Name, UserDefined) VALUES ('Acme', 'P', 0), ('Acme', 'Pc', 1)",
                "INSERT INTO ESPCurves(PumpID, Flowrate, Head) VALUES (1, 0.001, 7)"));
            var pump = catalog.Get<ESPPump>(p => p.Name == "P").Single();

            var copy = (ESPPump)pump.Copy();

            Assert.Equal("Pcc", copy.Name);
            Assert.Equal(1, copy.UserDefined);
            Assert.NotNull(copy.GUID);
            Assert.Equal(0.001, copy.ESPCurves.Single().Flowrate);
        }

        [Fact]
        public void TheUpgradeServiceTellsCurrentOldAndNewerCatalogsApart()
        {
            var upgrade = new CatalogUpgradeService();
            var current = MakeCatalog("current.db");
            var old = MakeCatalog("old.db", "DELETE FROM VersionInfo", "INSERT INTO VersionInfo(VersionMajor, VersionMinor, VersionBuild, VersionRevision) VALUES (1, 8, 0, 0)");
            var newer = MakeCatalog("newer.db", "INSERT INTO VersionInfo(VersionMajor, VersionMinor, VersionBuild, VersionRevision) VALUES (1, 13, 0, 0)");

            Assert.False(upgrade.IsUpgradeRequired(current));
            Assert.True(upgrade.IsUpgradeRequired(old));
            Assert.True(upgrade.IsUpgradeableOrValid(old, out _));
            // The upgrade steps' SQL fails on SQLite (README); the catalog is left as it was.
            Assert.ThrowsAny<Exception>(() => upgrade.UpgradeToLatest(old));
            Assert.True(upgrade.IsUpgradeRequired(old));
            Assert.False(upgrade.IsUpgradeableOrValid(newer, out _));
            Assert.False(upgrade.IsUpgradeableOrValid("Data Source=" + Path.Combine(_folder, "none.db") + ";FailIfMissing=True", out var message));
            Assert.NotEmpty(message);
        }

        [Fact]
        public void ImportsANewerGunCatalogAndListsItsGunSystems()
        {
            var current = MakeCatalogFrom("spancatalog.sql", "span.db",
                "INSERT INTO VersionInfo(VersionMajor, VersionMinor, VersionBuild, VersionRevision) VALUES (2, 0, 0, 0)",
                "INSERT INTO Carriers(CarrierShortName, GunOD) VALUES ('Old', 2)",
                "INSERT INTO GunSystems(SPANIndex, CarrierId) VALUES (1, 1)");
            MakeCatalogFrom("spancatalog.sql", "span-new.db",
                "INSERT INTO VersionInfo(VersionMajor, VersionMinor, VersionBuild, VersionRevision) VALUES (2, 1, 0, 0)",
                "INSERT INTO Carriers(CarrierShortName, GunOD) VALUES ('HSD 4.5', 4.5)",
                "INSERT INTO Charges(ChargeShortName, ChargeDiameter, ExplosiveMass) VALUES ('Deep', 40, 25)",
                "INSERT INTO API(LongName, EntranceHole, DepthOfPerforation) VALUES ('API 19B', 0.4, 36)",
                "INSERT INTO GunSystems(SPANIndex, CarrierId, ChargeId, APIId) VALUES (7, 1, 1, 1), (8, 1, NULL, NULL)");
            var upgrade = new CatalogUpgradeService();
            var log = new LogEntryItem();
            string currentPath = Path.Combine(_folder, "span.db"), newPath = Path.Combine(_folder, "span-new.db");

            // As the desktop's gun catalog import does: a newer catalog replaces the current one.
            Assert.False(upgrade.IsSpanCatalogUpgradeRequired(currentPath, newPath, log));
            Assert.True(upgrade.IsSpanCatalogUpgradeRequired(newPath, currentPath, log));
            upgrade.CopyEntireTables(newPath, currentPath);

            Assert.Equal(new Version(2, 1, 0, 0), upgrade.GetVersion(currentPath));
            var guns = new SPANCatalogDataService("SPAN Catalog", current).Get<GunSystem>(true, true).OrderBy(g => g.SPANIndex).ToList();
            Assert.Equal(new int?[] { 7, 8 }, guns.Select(g => g.SPANIndex));
            Assert.Equal(4.5 * 0.0254, guns[0].GunOD_SI.Value, 9);
            Assert.Equal(0.025, guns[0].ChargeExplosiveMass_SI.Value, 9);
            Assert.Equal("API 19B", guns[0].API.LongName);
            Assert.Null(guns[1].Charge);
        }

        /// <summary>
        /// Registers the catalog as the desktop does, behind the catalog proxy.
        /// </summary>
        private static ICatalogDataService RegisterCatalog(string connectionString)
        {
            var proxy = new CatalogDataServiceProxy();
            proxy.RegisterProvider(new CatalogDataService("Main Catalog", connectionString));
            ServiceDirectory.AddService(typeof(ICatalogDataService), proxy);
            return proxy;
        }

        private string MakeCatalog(string name, params string[] rows)
        {
            return MakeCatalogFrom("catalog.sql", name, rows);
        }

        private string MakeCatalogFrom(string schemaFile, string name, params string[] rows)
        {
            var connectionString = string.Format(CoreResourceStrings.CatalogConnectionStringStub, Path.Combine(_folder, name));
            using (var connection = _dbService.NewConnection(connectionString))
            {
                connection.Open();
                var schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, schemaFile));
                foreach (var sql in new[] { schema }.Concat(rows))
                {
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = sql;
                        command.ExecuteNonQuery();
                    }
                }
            }
            return connectionString;
        }
    }
}
