/*
 * Data contract for the "tileInfo" block: tile size in rows and columns, image settings, tiling
 * origin, spatial reference and the list of levels of detail.
 */
using System;
using System.Runtime.Serialization;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis
{
    [Serializable]
    [DataContract]
    internal class ArcGisMapServiceTileInfo
    {
        [DataMember(Name = "rows")]
        public Int32 Rows { get; set; }

        [DataMember(Name = "cols")]
        public Int32 Columns { get; set; }

        [DataMember(Name = "dpi")]
        public Int32 Dpi { get; set; }

        [DataMember(Name = "format")]
        public String Format { get; set; }

        [DataMember(Name = "compressionQuality")]
        public Int32 CompressionQuality { get; set; }

        [DataMember(Name = "origin")]
        public ArcGisMapServicePoint Origin { get; set; }

        [DataMember(Name = "spatialReference")]
        public ArcGisMapServiceSpatialReference SpatialReference { get; set; }

        /// <summary>
        /// ArcGisServerConfiguration hands this array to the layer definition provider, which makes
        /// one layer definition per entry.
        /// </summary>
        [DataMember(Name = "lods")]
        public ArcGisMapServiceTileInfoLevelOfDetail[] LevelsOfDetail { get; set; }
    }
}
