using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using Xunit;

namespace ESRI.ArcGIS.PE.Tests
{
    public class ProjectionEngineTests
    {
        private const string SphereTm =
            "PROJCS[\"Sphere_TM\",GEOGCS[\"GCS_Sphere\",DATUM[\"D_Sphere\",SPHEROID[\"Sphere\",6371000.0,0.0]],PRIMEM[\"Greenwich\",0.0]," +
            "UNIT[\"Degree\",0.0174532925199433]],PROJECTION[\"Gauss_Kruger\"],PARAMETER[\"False_Easting\",0.0],PARAMETER[\"False_Northing\",0.0]," +
            "PARAMETER[\"Central_Meridian\",0.0],PARAMETER[\"Scale_Factor\",1.0],PARAMETER[\"Latitude_Of_Origin\",0.0],UNIT[\"Kilometer\",1000.0]]";

        [Fact]
        public void TheFactoryBuildsTheUtmZonesOfItsDatabase()
        {
            int[] projected = PeFactoryCodelist.projcs(null);
            Assert.Equal(120, projected.Length);
            Assert.Equal(new[] { 4326 }, PeFactoryCodelist.geogcs(null));

            PeProjcs utm = PeFactory.projcs(32733);
            Assert.Equal("WGS_1984_UTM_Zone_33S", utm.getName());
            Assert.Equal("EPSG", utm.getAuth().getName());
            Assert.Equal("GCS_WGS_1984", utm.getGeogcs().getName());
            Assert.Equal(15.0, utm.getParameters()[PeDefs.PE_PARM_LAM0].getValue());
            Assert.Equal(10000000.0, utm.getParameters()[PeDefs.PE_PARM_Y0].getValue());
            Assert.Null(PeFactory.projcs(4326));
            Assert.Null(PeFactory.geogcs(4267));
        }

        [Fact]
        public void WrittenTextReadsBackAsTheSameSystemAndFindsItsCode()
        {
            PeProjcs utm = PeFactory.projcs(32617);
            PeProjcs parsed = PeProjcs.fromString(utm.toString());
            Assert.True(parsed.isEqual(utm));
            Assert.Equal(-1, parsed.getCode());
            Assert.Equal(32617, PeFactory.getCode(parsed));

            // A system that only shares its name with a factory one gets no code.
            PeProjcs renamed = PeProjcs.fromString(utm.toString().Replace("-81.0", "-80.0"));
            Assert.Equal(0, PeFactory.getCode(renamed));
        }

        [Fact]
        public void ParametersFarFromOneAreWrittenAsNumbers()
        {
            PeProjcs sphere = PeProjcs.fromString(SphereTm.Replace("\"False_Easting\",0.0", "\"False_Easting\",1e22")
                .Replace("\"False_Northing\",0.0", "\"False_Northing\",2.5e-20"));
            PeProjcs parsed = PeProjcs.fromString(sphere.toString());
            Assert.NotNull(parsed);
            Assert.Equal(1e22, parsed.getParameters()[PeDefs.PE_PARM_X0].getValue());
            Assert.Equal(2.5e-20, parsed.getParameters()[PeDefs.PE_PARM_Y0].getValue());
        }

        [Fact]
        public void TextWrittenUnderATurkishCultureHasPlainKeywordsAndReadsBack()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
                PeProjcs utm = PeFactory.projcs(32617);
                string text = utm.toString(PeString.PE_STR_AUTH_TAB);
                // No keyword takes the dotted capital I of Turkish.
                Assert.DoesNotContain("\u0130", text);
                Assert.Contains("UNIT[\"Meter\",1.0,AUTHORITY[\"EPSG\",9001]]", text);
                PeProjcs parsed = PeProjcs.fromString(text);
                Assert.True(parsed.isEqual(utm));
                Assert.Equal("EPSG", parsed.getAuth().getName());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void TextThatIsNotTheKindAskedForIsRefused()
        {
            string gcs = PeFactory.geogcs(4326).toString();
            Assert.NotNull(PeGeogcs.fromString(gcs));
            Assert.Null(PeVertcs.fromString(gcs));
            Assert.Null(PeGeogcs.fromString(gcs + "]"));
            Assert.Null(PeGeogcs.fromString(gcs.Replace("DATUM", "DATUMX")));
            Assert.Null(PeProjcs.fromString(SphereTm.Replace("Scale_Factor", "Scale_Ratio")));

            // A projection the engine does not know reads, but projects nothing.
            double[] point = { 10.0, 50.0 };
            Assert.Equal(0, PeCSTransformations.geogToProj(PeProjcs.fromString(SphereTm.Replace("Gauss_Kruger", "No_Such_Projection")), 1, point));
        }

        [Fact]
        public void OnASphereTheProjectionFollowsTheClosedForm()
        {
            PeProjcs sphere = PeProjcs.fromString(SphereTm);
            // x = R atanh(cos(lat) sin(lon)), y = R atan(tan(lat) / cos(lon)), here in kilometres.
            double lon = 10.0 * Math.PI / 180.0, lat = 50.0 * Math.PI / 180.0;
            double x = 6371.0 * 0.5 * Math.Log((1 + Math.Cos(lat) * Math.Sin(lon)) / (1 - Math.Cos(lat) * Math.Sin(lon)));
            double y = 6371.0 * Math.Atan(Math.Tan(lat) / Math.Cos(lon));
            double[] point = { 10.0, 50.0 };
            Assert.Equal(1, PeCSTransformations.geogToProj(sphere, 1, point));
            Assert.Equal(x, point[0], 9);
            Assert.Equal(y, point[1], 9);
            Assert.Equal(1, PeCSTransformations.projToGeog(sphere, 1, point));
            Assert.Equal(10.0, point[0], 9);
            Assert.Equal(50.0, point[1], 9);
        }

        [Fact]
        public void TheInverseLongitudeRotationUndoesTheForward()
        {
            string gcs = PeFactory.geogcs(4326).toString();
            PeGeogtran rotation = PeGeogtran.fromString("GEOGTRAN[\"Rotated\"," + gcs + "," + gcs +
                ",METHOD[\"Longitude_Rotation\"],PARAMETER[\"Longitude_Offset\",10.0]]");
            double[,] point = { { 5.0, 50.0 } };
            Assert.Equal(1, PeGTTransformations.geog1ToGeog2(rotation, 1, point, null));
            Assert.Equal(15.0, point[0, 0], 9);
            Assert.Equal(1, PeGTTransformations.geog2ToGeog1(rotation, 1, point, null));
            Assert.Equal(5.0, point[0, 0], 9);
            Assert.Equal(50.0, point[0, 1], 9);
        }

        [Fact]
        public void AVerticalSystemTakesANewUnitWithItsShiftConverted()
        {
            PeParameter[] parameters = new PeParameter[16];
            parameters[PeDefs.PE_PARM_Z0] = PeParameter.fromArgs("Vertical_Shift", 3.048);
            PeVertcs depth = PeVertcs.fromArgs("Depth", PeVDatum.fromArgs("Mean_Sea_Level"), parameters, PeLinunit.fromArgs("Meter", 1.0));
            PeVertcs inFeet = depth.cloneAlterUnit(PeLinunit.fromArgs("Foot", 0.3048));
            Assert.Equal("Foot", inFeet.getUnit().getName());
            Assert.Equal(10.0, inFeet.getParameters()[PeDefs.PE_PARM_Z0].getValue(), 9);
        }

        [Fact]
        public void LongitudesWrapAroundTheAntimeridian()
        {
            // 183 degrees east is 177 west, the central meridian of zone 1.
            double[] point = { 183.0, 0.0, double.NaN, 0.0 };
            Assert.Equal(1, PeCSTransformations.geogToProj(PeFactory.projcs(32601), 2, point));
            Assert.Equal(500000.0, point[0], 6);
            Assert.True(double.IsNaN(point[2]) && double.IsNaN(point[3]));
        }
    }
}
