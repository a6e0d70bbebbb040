using System;
using System.Linq;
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
