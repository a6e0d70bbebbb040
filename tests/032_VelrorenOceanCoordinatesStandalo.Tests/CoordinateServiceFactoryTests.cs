using System;
using System.IO;
using Velroren.Ocean.Units;
using Velroren.Ocean.Units.Standalone;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Velroren.Ocean.Coordinates.Standalone.Tests
{
    public class CoordinateServiceFactoryTests
    {
        private static IUnitCatalog Units()
        {
            return UnitServiceFactory.CreateUnitServiceHandle().UnitService.GetCatalog("OSDD");
        }

        [Fact]
        public void AHandleConvertsGeographicPointsToUtmWithoutAnOceanHost()
        {
            using (CoordinateServiceHandle handle = CoordinateServiceFactory.CreateCoordinateServiceHandle(Units(), Path.GetTempPath()))
            {
                ICoordinateService service = handle.CoordinateService;
                ICoordinateReferenceSystem wgs84, utm31;
                Assert.True(service.GetCoordinateReferenceSystem("EPSG:4326", out wgs84).IsOk());
                Assert.True(service.GetCoordinateReferenceSystem("EPSG:32631", out utm31).IsOk());
                Assert.Equal("WGS_1984_UTM_Zone_31N", utm31.Name);

                ICoordinateOperation operation;
                Assert.True(service.CreateOperation(wgs84, utm31, PrePostUnitConversions.None, out operation).IsOk());
                // On its central meridian (3 degrees east) the zone's easting is the false easting,
                // and the northing is 0.9996 times the meridian arc from the equator.
                double[,] points = { { 3.0, 45.0 } };
                ReturnStatus status = operation.Convert(ref points);
                Assert.True(status.IsOk(), status.Message);
                Assert.Equal(500000.0, points[0, 0], 3);
                Assert.Equal(4982950.400, points[0, 1], 3);
            }
        }

        [Fact]
        public void TheFactoryChecksTheCatalogFolderBeforeTheUnits()
        {
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Assert.Equal("esriCatalog", Assert.Throws<ArgumentNullException>(() => CoordinateServiceFactory.CreateCoordinateServiceHandle(null, (string)null)).ParamName);
            Assert.Throws<DirectoryNotFoundException>(() => CoordinateServiceFactory.CreateCoordinateServiceHandle(null, missing));
            Assert.Throws<DirectoryNotFoundException>(() => new CoordinateServiceHandleSettings(missing));
            Assert.Equal("unitCatalog", Assert.Throws<ArgumentNullException>(() => CoordinateServiceFactory.CreateCoordinateServiceHandle(null, Path.GetTempPath())).ParamName);
            Assert.Throws<ArgumentNullException>(() => CoordinateServiceFactory.CreateCoordinateServiceHandle(new CoordinateServiceHandleSettings(Path.GetTempPath())));
        }

        [Fact]
        public void SettingsBuildAHandleThatRefusesUseOnceDisposed()
        {
            CoordinateServiceHandle handle = CoordinateServiceFactory.CreateCoordinateServiceHandle(new CoordinateServiceHandleSettings(Path.GetTempPath()) { UnitCatalog = Units() });
            ICoordinateReferenceSystem crs;
            Assert.True(handle.CoordinateService.GetCoordinateReferenceSystem("WGS_1984_UTM_Zone_60S", out crs).IsOk());
            Assert.Equal("32760", crs.AuthorityCode.Code);

            handle.Dispose();
            Assert.Throws<ObjectDisposedException>(() => handle.CoordinateService);
        }
    }
}
