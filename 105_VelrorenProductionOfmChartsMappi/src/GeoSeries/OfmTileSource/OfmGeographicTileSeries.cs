// Written for this build: the first commit's map-server layer shows WMS imagery with these classes
// but no part holds them. Only the members that its callers use; the tiles are fetched and drawn by
// the chart library's tile series.
using System.Diagnostics.CodeAnalysis;
using Infragistics.Controls.Maps;
using Velroren.Production.Ofm.Charts.Mapping.Wms;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmTileSource
{
    /// <summary>The tile series of a map-server layer whose imagery comes from a WMS server.</summary>
    [ExcludeFromCodeCoverage]
    public class OfmGeographicTileSeries : GeographicTileSeries
    {
    }

    /// <summary>WMS imagery: the server and the GetMap request (without the box and size of a tile).</summary>
    public class GeoWmsImagery : GeographicMapImagery
    {
        public GeoWmsImagery(MapServer server, string getMapRequest)
        {
            Server = server;
            GetMapRequest = getMapRequest;
        }

        public MapServer Server { get; }

        public string GetMapRequest { get; }
    }
}
