using System;
using System.Runtime.Serialization;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis
{
    /// <summary>
    /// The Extent JSON object returned by the ArcGIS Map Service end-point describing its Full Extent.
    /// This class represents the subset of the properties of that JSON object we are interested in. 
    /// </summary>
    [Serializable]
    [DataContract]
    internal class ArcGisMapServiceExtent
    {
        /// <summary>
        /// Bounds of the service's full extent in the units of its spatial reference. ArcGisInfo
        /// uses them to find the centre and size.
        /// </summary>
        [DataMember(Name = "xmin")]
        public double XMin { get; set; }

        [DataMember(Name = "ymin")]
        public double YMin { get; set; }

        [DataMember(Name = "xmax")]
        public double XMax { get; set; }

        [DataMember(Name = "ymax")]
        public double YMax { get; set; }

        /// <summary>
        /// This is deserialized but is never read by ArcGisInfo, so the extent values are assumed
        /// to match the tiling units.
        /// </summary>
        [DataMember(Name = "spatialReference")]
        public ArcGisMapServiceSpatialReference SpatialReference { get; set; }
    }
}
