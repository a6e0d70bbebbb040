/*
 * Read-only view of the tiling geometry. Origin, dimensions and tiling origin are typed
 * EsriMetersCT and tile pixel dimensions are typed ScreenCT, so the type parameters keep the two
 * units apart.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis
{
    /// <summary>
    ///     An immutable abstraction of server info.
    /// </summary>
    internal interface IArcGisInfo
    {
        Coordinates2D<EsriMetersCT> Origin { get; } 
        Coordinates2D<EsriMetersCT> Dimensions { get; } 
        Coordinates2D<ScreenCT> TilePixelDimensions { get; }
        Coordinates2D<EsriMetersCT> TilingOrigin { get; } 
    }
}
