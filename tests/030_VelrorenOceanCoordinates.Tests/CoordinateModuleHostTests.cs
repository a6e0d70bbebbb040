using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Velroren.Ocean.Coordinates.EsriDotNetEngine;
using Velroren.Ocean.Coordinates.Metadata;
using Velroren.Ocean.Core;
using Velroren.Ocean.Geometry;
using Velroren.Ocean.Units;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Velroren.Ocean.Coordinates.Tests
{
    /// <summary>
    /// Starts the unit module, the coordinate module and the engine module on the Ocean core, as a
    /// host does, and stops them afterwards.
    /// </summary>
    public class CoordinateModuleHostTests : IDisposable
    {
        public CoordinateModuleHostTests()
        {
            CoreSystem.Setup(new Factory(typeof(UnitServiceModule), typeof(Module), typeof(ModuleImpl)));
        }

        public void Dispose()
        {
            CoreSystem.Teardown();
        }

        [Fact]
        public void TheModulesGiveACoordinateServiceWithTheEsriEngine()
        {
            ICoordinateService service = CoreSystem.GetService<ICoordinateService>();
            IEngine engine = CoreSystem.GetService<IEngineService>().DefaultEngine;
            Assert.Equal(WellKnownEngineNames.Esri, engine.Name);

            ICoordinateReferenceSystem wgs84, utm33;
            Assert.True(service.GetCoordinateReferenceSystem("EPSG:4326", out wgs84).IsOk());
            Assert.True(service.GetCoordinateReferenceSystem("WGS_1984_UTM_Zone_33N", out utm33).IsOk());
            Assert.Same(engine, CoreSystem.GetService<IEngineService>().GetEngine(utm33));

            // The text the service writes for a system reads back as that system.
            string text;
            ICoordinateReferenceSystem again;
            Assert.True(service.GetTextualRepresentation(utm33, out text).IsOk());
            Assert.StartsWith(engine.Name, text);
            Assert.True(service.GetCoordinateReferenceSystem(text, out again).IsOk());
            Assert.True(again.EqualsInBehavior(utm33));

            ICoordinateOperation operation;
            Assert.True(service.CreateOperation(utm33, wgs84, PrePostUnitConversions.None, out operation).IsOk());
            // The false easting on the equator is the zone's central meridian, 15 degrees east.
            double[,] points = { { 500000.0, 0.0 } };
            Assert.True(operation.Convert(ref points).IsOk());
            Assert.Equal(15.0, points[0, 0], 9);
            Assert.Equal(0.0, points[0, 1], 9);
        }

        [Fact]
        public void ACodeInBracketsOrQuotesFindsItsSystem()
        {
            ICoordinateService service = CoreSystem.GetService<ICoordinateService>();
            ICoordinateReferenceSystem crs;

            Assert.True(service.GetCoordinateReferenceSystem("[EPSG:32631]", out crs).IsOk());
            Assert.Equal("32631", crs.AuthorityCode.Code);
            Assert.True(service.GetCoordinateReferenceSystem("\"EPSG:4326\"", out crs).IsOk());
            Assert.Equal("4326", crs.AuthorityCode.Code);
        }

        [Fact]
        public void ACatalogWithoutAServiceGivesTheAreaItHoldsForASystem()
        {
            ICoordinateReferenceSystem wgs84;
            Assert.True(CoreSystem.GetService<ICoordinateService>().GetCoordinateReferenceSystem("EPSG:4326", out wgs84).IsOk());
            IArea area = new Internal.AreaImpl("World", string.Empty, new AuthorityCode("EPSG", "1262"), null, null, null);
            var catalog = new Internal.CatalogImpl("Local", null);
            catalog.Add(area);
            catalog.Add(new CoordinateReferenceSystemAreaAssociation(wgs84, area));

            Assert.Same(area, catalog.GetArea(wgs84));
        }

        [Fact]
        public void ALocalTransformToSiGivesMetres()
        {
            IUnit foot = CoreSystem.GetService<IUnitService>().GetCatalog("OSDD").GetUnit("ft");
            var local = new LocalTransform { SurfaceUnit = foot, VerticalUnit = foot };

            Point3 point = new Point3(10.0, 20.0, 30.0);
            Assert.True(local.ForwardConverter(PrePostUnitConversions.ToSI).Convert(ref point).IsOk());
            Assert.Equal(3.048, point.X, 9);
            Assert.Equal(6.096, point.Y, 9);
            Assert.Equal(9.144, point.Z, 9);
        }

        [Fact]
        public void ACompanionFileKeepsItsExamplePoints()
        {
            ICoordinateReferenceSystem wgs84;
            Assert.True(CoreSystem.GetService<ICoordinateService>().GetCoordinateReferenceSystem("EPSG:4326", out wgs84).IsOk());

            // Coordinates this small are written in exponent form, and read back as written.
            var dataFile = new FileInfo(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".las"));
            CompanionInfo written = CompanionSpatialUtilities.CreateCompanionInfo(wgs84, new[] { new Point3(0.00001, -0.00002, 0.0) });
            try
            {
                Assert.True(CompanionSpatialUtilities.Write(dataFile, written).IsOk());
                CompanionInfo read;
                Assert.True(CompanionSpatialUtilities.Read(dataFile, out read).IsOk());
                Point3 point = read.CompanionExampleConversions.Single().CompanionPoints.Single().Point;
                Assert.Equal(0.00001, point.X);
                Assert.Equal(-0.00002, point.Y);
            }
            finally
            {
                File.Delete(dataFile.FullName + "." + CompanionSpatialUtilities.CompanionFilenameExtension);
            }
        }

        [Fact]
        public void TheServicesLeaveWithTheModules()
        {
            IEngineService engines = CoreSystem.GetService<IEngineService>();
            Assert.Throws<ArgumentException>(() => engines.Add(engines.DefaultEngine));

            CoreSystem.Teardown();
            Assert.Null(CoreSystem.GetService<ICoordinateService>());
            CoreSystem.Setup(new Factory(typeof(UnitServiceModule), typeof(Module), typeof(ModuleImpl)));
        }

        private class Factory : SystemFactory
        {
            private readonly Type[] modules;

            public Factory(params Type[] modules)
            {
                this.modules = modules;
            }

            protected override Logger CreateLogger() => new NoLogger();

            protected override IEnumerable<ModuleTrust> InitialModuleTrusts => new[] { new ModuleTrust("Test") };

            protected override IDictionary<ModuleReferenceCollection, string> InitialModuleCollections =>
                new Dictionary<ModuleReferenceCollection, string> { { new ModuleReferenceCollection(this.modules), "Test" } };
        }

        private class NoLogger : Logger
        {
            public override void Write(string message, string category, TraceEventType severity)
            {
            }
        }
    }
}
