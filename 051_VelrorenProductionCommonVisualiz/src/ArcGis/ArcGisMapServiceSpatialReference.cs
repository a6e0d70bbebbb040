/*
 * Data contract for a spatial reference's wkid, which ArcGisServerConfiguration checks against the
 * model coordinate system.
 */
using System;
using System.Runtime.Serialization;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis
{
    [Serializable]
    [DataContract]
    internal class ArcGisMapServiceSpatialReference
    {
        [DataMember(Name = "wkid")]
        public Int32 Wkid { get; set; }
    }
}
