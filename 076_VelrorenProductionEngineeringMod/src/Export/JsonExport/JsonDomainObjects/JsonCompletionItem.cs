/*
 * Maps a completion's active flag and the top and bottom measured depths of its downhole location
 * into JSON fields, with the same null guards as the artificial-lift item.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport.JsonDomainObjects
{
    public class JsonCompletionItem:jsonNamedItem
    {
        public JsonCompletionItem()
        {
            
        }
        public JsonCompletionItem(IOdtDictionary odtDictionary)
            : base(odtDictionary)
        {
            if(odtDictionary==null)
                return;

            IsActive = odtDictionary["IsActive"];
            DownholeLocation dl = odtDictionary["DownholeLocation"] as DownholeLocation;

            // A missing or non-DownholeLocation entry leaves both depths null, so consumers see an
            // active flag without any interval.
            if (dl == null)
                return;

            TopMeasuredDepth = JsonValueAndMeasurement.Create(dl.TopMeasuredDepth);
            BottomMeasuredDepth=JsonValueAndMeasurement.Create(dl.BottomMeasuredDepth);
        }

        [JsonProperty(PropertyName = "isActive")]
        public object IsActive { get; set; }
        /// <summary>
        /// Only the top depth is read from the location, although the JSON name also allows a mid
        /// depth.
        /// </summary>
        [JsonProperty(PropertyName = "topOrMidMD")]
        public JsonValueAndMeasurement TopMeasuredDepth { get; set; }
        [JsonProperty(PropertyName = "bottomMD")]
        public JsonValueAndMeasurement BottomMeasuredDepth { get; set; }
    }
}
