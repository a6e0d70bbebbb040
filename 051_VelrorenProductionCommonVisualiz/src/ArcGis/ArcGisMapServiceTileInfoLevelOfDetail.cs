/*
 * Data contract for one level of detail in the tile scheme. Its interface exposes only Level and
 * Resolution, so Scale can be read only through the concrete type.
 */
using System;
using System.Runtime.Serialization;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis
{
    [Serializable]
    [DataContract]
    internal class ArcGisMapServiceTileInfoLevelOfDetail : IArcGisMapServiceTileInfoLevelOfDetail
    {
        [DataMember(Name = "level")]
        public Int32 Level { get; set; }

        [DataMember(Name = "resolution")]
        public Double Resolution { get; set; }

        [DataMember(Name = "scale")]
        public Double Scale { get; set; }
    }
}
