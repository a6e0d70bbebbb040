/*
 * Data contract for a JSON point with x and y members; the tile info uses it for its origin.
 */
using System;
using System.Runtime.Serialization;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis
{
    [Serializable]
    [DataContract]
    internal class ArcGisMapServicePoint
    {
        [DataMember(Name = "x")]
        public Double X { get; set; }

        [DataMember(Name = "y")]
        public Double Y { get; set; }
    }
}
