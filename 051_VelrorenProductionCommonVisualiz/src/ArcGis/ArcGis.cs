/*
 * Holds the default imagery tile server address and the composite format strings for the service
 * info query and the single-tile query, each with a variant that appends an access token.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis
{
    public static class ArcGis
    {
        public static readonly string TileServerUrl = "http://server.arcgisonline.com/ArcGIS/rest/services/World_Imagery/MapServer";

        internal const string InitQueryFormat = "{0}?f=json";
        internal const string InitQueryTokenFormat = "{0}?f=json&token={1}";
        internal const string TileQueryFormat = "{0}/tile/{1}/{2}/{3}";
        internal const string TileQueryTokenFormat = "{0}/tile/{1}/{2}/{3}?token={4}";
    }
}
