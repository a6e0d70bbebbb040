using System.IO;
using Velroren.Ocean.Coordinates.Standalone;
using Velroren.Ocean.Units.Standalone;
using Velroren.Production.Engineering.GISNetwork.Data;
using Velroren.Production.Engineering.GISNetwork.Map;
using Velroren.Production.Engineering.GISNetwork.Services;
using Velroren.Production.Engineering.GISNetwork.Shape;
using Velroren.Production.Engineering.GISNetwork.Utilities;
using Xunit;

namespace Velroren.Production.Engineering.GISNetwork.Tests
{
    /// <summary>
    /// The map's own model: coordinate systems, the typed values of geographic entities and the
    /// ribbon's bookmarks.
    /// </summary>
    public class MapModelTests
    {
        [Fact]
        public void CoordinateSystemsWithoutACodeAreEqualOnlyWhenTheirWktIs()
        {
            Assert.False(CoordinateSystem.AreEqual(new CoordinateSystem(0, "PROJCS[\"Field A\"]"), new CoordinateSystem(0, "PROJCS[\"Field B\"]")));
            Assert.True(CoordinateSystem.AreEqual(new CoordinateSystem(0, "PROJCS[\"Field A\"]"), new CoordinateSystem(0, "PROJCS[\"Field A\"]")));
        }

        [Fact]
        public void AnEnumPropertyValueIsReadBackAsItWasSet()
        {
            var property = new GeographicProperty<MapServiceClass>("Class");
            Assert.Equal(MapServiceClass.KML, property.GetAs(property.SetAs(MapServiceClass.KML)));
        }

        [Fact]
        public void ABookmarkIsSelectedWhileNoMapListensToTheExtent()
        {
            // The map's conversions take the coordinate service the desktop starts; here the standalone one.
            MapUtilities._crsService = MapUtilities._crsService ?? CoordinateServiceFactory.CreateCoordinateServiceHandle(
                UnitServiceFactory.CreateUnitServiceHandle().UnitService.GetCatalog("OSDD"), Path.GetTempPath()).CoordinateService;
            var settings = new SettingsModel();
            settings.SelectBookmark(new Bookmark("Field", new Extent(CoordinateSystem.GetWgs84(), 1, 2, 3, 4)));
        }
    }
}
