/*
 * Data contract for the JSON description of an ArcGIS map service; the deserializer matches each
 * DataMember name to a JSON key. ArcGisServerConfiguration reads the spatial reference, full
 * extent and tile info through the IArcGisMapServiceInfo interface.
 */
using System;
using System.Runtime.Serialization;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis
{
    [Serializable]
    [DataContract]
    internal class ArcGisMapServiceInfo : IArcGisMapServiceInfo
    {
        [DataMember(Name = "serviceDescription")]
        public String ServiceDescription { get; set; }

        [DataMember(Name = "mapName")]
        public String MapName { get; set; }

        [DataMember(Name = "description")]
        public String Description { get; set; }

        [DataMember(Name = "copyrightText")]
        public String CopyrightText { get; set; }

        /// <summary>
        /// The element type is the concrete layer description, so deserialization builds those
        /// objects directly.
        /// </summary>
        [DataMember(Name = "layers")]
        public ArcGisMapServiceLayerDescription[] LayerDescriptions { get; set; }

        [DataMember(Name = "spatialReference")]
        public ArcGisMapServiceSpatialReference SpatialReference { get; set; }

        /// <summary>
        /// This is a bool, so a response that omits the key leaves it false.
        /// </summary>
        [DataMember(Name = "singleFusedMapCache")]
        public bool SingleFusedMapCache { get; set; }

        [DataMember(Name = "tileInfo")]
        public ArcGisMapServiceTileInfo TileInfo { get; set; }

        [DataMember(Name = "initialExtent")]
        public ArcGisMapServiceExtent InitialExtent { get; set; }

        [DataMember(Name = "fullExtent")]
        public ArcGisMapServiceExtent FullExtent { get; set; }

        [DataMember(Name = "units")]
        public String Units { get; set; }

        /// <summary>
        /// The formats are held as one string and are not split into separate names.
        /// </summary>
        [DataMember(Name = "supportedImageFormatTypes")]
        public String SupportedImageFormatTypes { get; set; }

        [DataMember(Name = "documentInfo")]
        public ArcGisMapServiceDocumentInfo DocumentInfo { get; set; }
    }
}
