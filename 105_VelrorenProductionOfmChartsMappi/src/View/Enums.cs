/*
 * Defines three enumerations for the map view: the imagery provider, a style choice for one
 * provider, and how coordinates are shown.
 */
namespace Velroren.Production.Ofm.Charts.Mapping.View
{
    public enum GeoImagerySource
    {
        BingMapsImagery=0,
        MapQuestImagery = 1,
        OpenStreetMapImagery = 2,
        CloudMadeImagery = 3,
        EsriMapImagery = 4,
        NoMapImagery =5
    }
    
    public enum CloudMadeImageryStyle
    {
        /// <summary>
        /// Members carry explicit, unordered integer values; casting an integer that matches none
        /// of them gives an unnamed enum value, not an error.
        /// </summary>
        RedAlert = 8,
        Tourist = 7,
        FineLine = 2,
        Fresh = 997,
        DarkGray = 31408,
        LightGray = 15434,
        LightBlue = 9203,
        Midnight = 18564,
        MarcoPolo = 54747,
        Nederland = 54403,
        DarkVoyager = 54185,
        BlueLand = 55815,
        NightTime = 55573,
        DarkMono = 44893,
        GoldenNight = 44175,
        DeepBlue = 4512,

    }

    public enum MapCoordinateDisplayMode
    {
        GeoDegreeMinuteSeconds = 1,
        GeoDecimalDegrees = 2,
        MapWindowCoordinates = 3,
        MapMouseCoordinates = 4
    }
}
