// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Maps.XamGeographicMap), which can't be had
// here: map imagery (tiles from a server) and the series that shows tiles inside shapes. They keep
// their settings; no tile is fetched or drawn.
using Infragistics.Controls.Charts;

namespace Infragistics.Controls.Maps
{
    public enum BingMapsImageryStyle
    {
        Aerial,
        AerialWithLabels,
        Road
    }

    public enum CloudMadeImageryStyle
    {
        Standard,
        DarkGray
    }

    public abstract partial class GeographicMapImagery
    {
    }

    public partial class ArcGISOnlineMapImagery : GeographicMapImagery
    {
        public string MapServerUri { get; set; }

        public string TokenGenerationEndPoint { get; set; }

        public bool IsMapPublic { get; set; } = true;

        public string UserName { get; set; }

        public string Password { get; set; }

        public int DefaultTokenTimeout { get; set; }

        public string RefererUri { get; set; }
    }

    public partial class GeographicTileSeries : Series
    {
        public string ShapeMemberPath { get; set; }

        public GeographicMapImagery TileImagery { get; set; }

        public override bool IsGeographic => true;
    }
}
