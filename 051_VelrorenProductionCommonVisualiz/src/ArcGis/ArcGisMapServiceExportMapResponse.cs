using System;
using System.Runtime.Serialization;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis
{
    /// <summary>
    /// The JSON object returned by the ArcGIS Service's ExportMap URL endpoint describing the Map Image.
    /// This class represents the subset of the properties of that JSON object we are interested in. 
    /// </summary>
    [Serializable]
    [DataContract]
    internal class ArcGisMapServiceExportMapResponse
    {
        /// <summary>
        /// The JSON names are matched exactly and are case-sensitive, so the property names are
        /// free.
        /// </summary>
        [DataMember(Name = "href")]
        public string Url { get; set; }
        [DataMember(Name = "width")]
        public int Width { get; set; }
        [DataMember(Name = "height")]
        public int Height { get; set; }
        /// <summary>
        /// The extent of the image as returned by the service. Its spatial reference says which
        /// units it uses.
        /// </summary>
        [DataMember(Name = "extent")]
        public ArcGisMapServiceExtent Extent { get; set; }
        [DataMember(Name = "scale")]
        public double Scale { get; set; }
    }
}
