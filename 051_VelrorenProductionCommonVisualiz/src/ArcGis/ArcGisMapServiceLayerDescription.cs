/*
 * Data contract for one entry of the service's "layers" array; each JSON key maps to a property by
 * its DataMember name.
 */
using System;
using System.Runtime.Serialization;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis
{
    [Serializable]
    [DataContract]
    internal class ArcGisMapServiceLayerDescription
    {
        /// <summary>
        /// Typed as Object rather than a number, so no numeric type is imposed on the id.
        /// </summary>
        [DataMember(Name = "id")]
        public Object Id { get; set; }

        [DataMember(Name = "name")]
        public String Name { get; set; }

        [DataMember(Name = "parentLayerId")]
        public Int32 ParentLayerId { get; set; }

        [DataMember(Name = "defaultVisibility")]
        public Boolean DefaultVisibility { get; set; }

        [DataMember(Name = "subLayerIds")]
        public Int32[] SubLayerIds { get; set; }

        [DataMember(Name = "legendUrl")]
        public String LegendUrl { get; set; }
    }
}
