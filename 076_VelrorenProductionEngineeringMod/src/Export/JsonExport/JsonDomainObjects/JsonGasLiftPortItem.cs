/*
 * Exports gas-lift injection through a port: port size, injection basis, gas rate, GLR and GLR
 * increase, with the option fixed to Port.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport.JsonDomainObjects
{
    public partial class JsonGasliftPortItem : JsonArtificialLiftItem
    {
        public JsonGasliftPortItem()
        {
           
        }
        public JsonGasliftPortItem(IOdtDictionary odtDictionary)
            :base(odtDictionary)
        {
            // There is no explicit null check here. A null dictionary also fails this cast, so the
            // item keeps only the base fields.
            var gasLiftInjection = odtDictionary as GasLiftInjection;

            if (gasLiftInjection == null)
                return;
            PortSize =JsonValueAndMeasurement.Create( gasLiftInjection.PortSize);
            // The basis is the GasLiftType value's name as text, so renaming an enum member
            // changes the exported value.
            InjectionBasis = gasLiftInjection.GasLiftType.ToString();
            GasRate =JsonValueAndMeasurement.Create( gasLiftInjection.GasRate);
            GLR = JsonValueAndMeasurement.Create(gasLiftInjection.GLR);
            GLRIncrease =JsonValueAndMeasurement.Create( gasLiftInjection.GLRIncrease);
        }

        [JsonProperty(PropertyName = "gasLiftOption")]
        public object GasliftOption { get; set; } = "Port";
        [JsonProperty(PropertyName = "injectionBasis")]
        public object InjectionBasis { get; set; }
        [JsonProperty(PropertyName = "gasRate")]
        public JsonValueAndMeasurement GasRate { get; set; }
        [JsonProperty(PropertyName = "glr")]
        public JsonValueAndMeasurement GLR { get; set; }
        [JsonProperty(PropertyName = "glrIncrease")]
        public JsonValueAndMeasurement GLRIncrease { get; set; }
        [JsonProperty(PropertyName = "portSize")]
        public JsonValueAndMeasurement PortSize { get; set; }
    }
}
