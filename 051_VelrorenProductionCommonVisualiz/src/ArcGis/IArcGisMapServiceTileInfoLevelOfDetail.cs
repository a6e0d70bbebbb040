/*
 * Read-only view of one level of detail, giving its level number and resolution.
 */
using System;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis
{
    internal interface IArcGisMapServiceTileInfoLevelOfDetail
    {
        Int32 Level { get; }
        Double Resolution { get; }
    }
}
