using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using Velroren.Ocean.Coordinates.Standalone;
using Velroren.Ocean.Geometry;
using Velroren.Ocean.Units;
using Velroren.Ocean.Units.Standalone;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Velroren.Ocean.Coordinates.EsriDotNetEngine.Tests
{
    /// <summary>
    /// The engine behind a coordinate service handle. Expected figures are computed independently
    /// with Snyder's Transverse Mercator series (USGS Professional Paper 1395) on WGS 84.
    /// </summary>
    public class EsriEngineTests : IDisposable
    {
        private const string Utm31Wkt =
            "PROJCS[\"WGS_1984_UTM_Zone_31N\",GEOGCS[\"GCS_WGS_1984\",DATUM[\"D_WGS_1984\",SPHEROID[\"WGS_1984\",6378137.0,298.257223563]]," +
            "PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]],PROJECTION[\"Transverse_Mercator\"],PARAMETER[\"False_Easting\",500000.0]," +
            "PARAMETER[\"False_Northing\",0.0],PARAMETER[\"Central_Meridian\",3.0],PARAMETER[\"Scale_Factor\",0.9996],PARAMETER[\"Latitude_Of_Origin\",0.0],UNIT[\"Meter\",1.0]]";

        private readonly CoordinateServiceHandle handle;
        private readonly ICoordinateService service;

        public EsriEngineTests()
        {
            IUnitCatalog units = UnitServiceFactory.CreateUnitServiceHandle().UnitService.GetCatalog("OSDD");
            handle = CoordinateServiceFactory.CreateCoordinateServiceHandle(units, Path.GetTempPath());
            service = handle.CoordinateService;
        }

        public void Dispose()
        {
            handle.Dispose();
        }

        private ICoordinateReferenceSystem Crs(string magic)
        {
            ICoordinateReferenceSystem crs;
            ReturnStatus status = service.GetCoordinateReferenceSystem(magic, out crs);
            Assert.True(status.IsOk(), status.Message);
            return crs;
        }

        private ICoordinateOperation Operation(ICoordinateReferenceSystem from, ICoordinateReferenceSystem to, PrePostUnitConversions prePost)
        {
            ICoordinateOperation operation;
            ReturnStatus status = service.CreateOperation(from, to, prePost, out operation);
            Assert.True(status.IsOk(), status.Message);
            return operation;
        }

        [Fact]
        public void AWktSystemIsTheFactorySystemOfItsNameAndConvertsBothWays()
        {
            ICoordinateReferenceSystem fromWkt = Crs(Utm31Wkt);
            ICoordinateReferenceSystem wgs84 = Crs("4326");
            Assert.Equal("32631", fromWkt.AuthorityCode.Code);
            Assert.True(fromWkt.EqualsInBehavior(Crs("EPSG:32631")));
            Assert.True(fromWkt.ReferenceCoordSys.EqualsInBehavior(wgs84));
            Assert.Equal(CoordinateReferenceSystemTypes.Projected, fromWkt.CoordinateReferenceSystemType);

            // Paris, and the point where the equator meets the Greenwich meridian.
            double[,] points = { { 2.3522, 48.8566 }, { 0.0, 0.0 } };
            Assert.True(Operation(wgs84, fromWkt, PrePostUnitConversions.None).Convert(ref points).IsOk());
            Assert.Equal(452482.533, points[0, 0], 3);
            Assert.Equal(5411717.177, points[0, 1], 3);
            Assert.Equal(166021.443, points[1, 0], 3);
            Assert.Equal(0.0, points[1, 1], 6);

            Assert.True(Operation(fromWkt, wgs84, PrePostUnitConversions.None).Convert(ref points).IsOk());
            Assert.Equal(2.3522, points[0, 0], 9);
            Assert.Equal(48.8566, points[0, 1], 9);
            Assert.Equal(0.0, points[1, 0], 9);
        }

        [Fact]
        public void SouthernZonesAddTheFalseNorthing()
        {
            // Sydney in zone 56 south.
            Point3 sydney = new Point3(151.2093, -33.8688, 0.0);
            Assert.True(Operation(Crs("EPSG:4326"), Crs("EPSG:32756"), PrePostUnitConversions.None).Convert(ref sydney).IsOk());
            Assert.Equal(334368.634, sydney.X, 3);
            Assert.Equal(6250948.345, sydney.Y, 3);
        }

        [Fact]
        public void SiUnitConversionsTakeRadiansIn()
        {
            double[,] degrees = { { 2.3522, 48.8566 } };
            double[,] radians = { { 2.3522 * Math.PI / 180.0, 48.8566 * Math.PI / 180.0 } };
            Operation(Crs("4326"), Crs("32631"), PrePostUnitConversions.None).Convert(ref degrees);
            Operation(Crs("4326"), Crs("32631"), PrePostUnitConversions.FromSIToSI).Convert(ref radians);
            Assert.Equal(degrees[0, 0], radians[0, 0], 6);
            Assert.Equal(degrees[0, 1], radians[0, 1], 6);
        }

        [Fact]
        public void GeographicToGeocentricUsesTheSpheroid()
        {
            // On the equator and the Greenwich meridian the geocentric X is the semi-major axis; at
            // the north pole Z is the semi-minor axis.
            double[,] points = { { 0.0, 0.0, 0.0 }, { 0.0, 90.0, 0.0 } };
            Assert.True(Operation(Crs("4326"), Crs("4978"), PrePostUnitConversions.None).Convert(ref points).IsOk());
            Assert.Equal(6378137.0, points[0, 0], 3);
            Assert.Equal(0.0, points[0, 2], 3);
            Assert.Equal(6356752.314, points[1, 2], 3);
        }

        [Fact]
        public void AnAreaWrittenUnderACommaCultureReadsBack()
        {
            IEngine engine = handle.EngineService.DefaultEngine;
            IArea area;
            Assert.True(service.CreateArea("Dutch sector", "", new AuthorityCode("EPSG", "1630"), new SphericalBox2(2.5, 51.25, 6.75, 55.75), Crs("4326"), out area).IsOk());

            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                XmlElement element;
                Assert.True(engine.ToXml(area, new XmlDocument(), out element).IsOk());
                IArea again;
                ReturnStatus status = engine.FromXml(element, out again);
                Assert.True(status.IsOk(), status.Id.ToString());
                Assert.Equal(area.BoundingBox, again.BoundingBox);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void LookupsReportWhatTheyCannotFind()
        {
            ICoordinateReferenceSystem crs;
            Assert.Equal(ReturnStatusCode.BadArguments, handle.EngineService.DefaultEngine.GetCoordinateReferenceSystem("", out crs).Id);
            Assert.Equal(ReturnStatusCode.CoordinateSystemInstanceNotFound, service.GetCoordinateReferenceSystem("EPSG:99999", out crs).Id);
            Assert.Null(crs);
            Assert.Equal(ReturnStatusCode.peObjectInvalid, service.GetCoordinateReferenceSystem("PROJCS[\"No_Projection\",UNIT[\"Meter\",1.0]]", out crs).Id);
            Assert.Equal(ReturnStatusCode.FeatureNotSupported, service.GetCoordinateReferenceSystem("COMPD_CS[\"x\"," + Utm31Wkt + "]", out crs).Id);
        }

        [Fact]
        public void PointsTheProjectionCannotReachFail()
        {
            // 100 degrees of longitude from the central meridian is beyond a transverse projection.
            double[,] points = { { 103.0, 10.0 } };
            ReturnStatus status = Operation(Crs("4326"), Crs("32631"), PrePostUnitConversions.None).Convert(ref points);
            Assert.Equal(ReturnStatusCode.TransformFailed, status.Id);

            double[,] oneAxis = { { 3.0 } };
            Assert.Equal(ReturnStatusCode.CannotConvertFallback, Operation(Crs("4326"), Crs("32631"), PrePostUnitConversions.None).Convert(ref oneAxis).Id);
        }
    }
}
