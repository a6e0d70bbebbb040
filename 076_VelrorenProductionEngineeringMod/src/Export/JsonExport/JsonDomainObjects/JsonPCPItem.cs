/*
 * Extends the artificial-lift export with the pump's manufacturer and model, in the same shape as
 * JsonEspItem.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport.JsonDomainObjects
{
    public class JsonPcpItem:JsonArtificialLiftItem
    {
        public JsonPcpItem()
        {
            
        }

        public JsonPcpItem(IOdtDictionary odtDictionary)
            : base(odtDictionary)
        {
            if (odtDictionary == null)
                return;

            // The manufacturer comes from the ManufacturerEspModel key, the same key JsonEspItem
            // reads, so both pump exports depend on it.
            Manufacturer = odtDictionary["ManufacturerEspModel"];
            Model = odtDictionary["PumpModel"];
        }

        [JsonProperty(PropertyName = "manufacturer")]
        public object Manufacturer { get; set; }
        [JsonProperty(PropertyName = "model")]
        public object Model { get; set; }
    }
}
