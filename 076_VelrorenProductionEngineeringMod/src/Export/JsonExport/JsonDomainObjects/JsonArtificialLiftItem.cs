/*
 * Copies an artificial-lift item's active flag and the top measured depth of its downhole location
 * into a JSON-serializable shape. The pump, gas-lift and user-equipment items build on these two
 * fields.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport.JsonDomainObjects
{
    public class JsonArtificialLiftItem:jsonNamedItem
    {
        public JsonArtificialLiftItem()
        {

        }
        public JsonArtificialLiftItem(IOdtDictionary odtDictionary)
            : base(odtDictionary)
        {
            if(odtDictionary==null)
                return;

            IsActive = odtDictionary["IsActive"];
            DownholeLocation dl = odtDictionary["DownholeLocation"] as DownholeLocation;

            // When the entry is absent or is not a DownholeLocation, Md stays null even though
            // IsActive has already been set.
            if (dl == null)
                return;

            Md = JsonValueAndMeasurement.Create(dl.TopMeasuredDepth);
        }

        [JsonProperty(PropertyName = "isActive")]
        public object IsActive { get; set; }
        [JsonProperty(PropertyName = "md")]
        public JsonValueAndMeasurement Md { get; set; }
    }
}
