/*
 * Wraps a single value in a JSON object with one value property, so lengths, coordinates and
 * elevations all serialize as {"value": ...}.
 */
using Newtonsoft.Json;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport.JsonDomainObjects
{
    public class JsonValueAndMeasurement
    {
        public static JsonValueAndMeasurement Create(object value)
        {
            var result = new JsonValueAndMeasurement();
            result.Value = value;

            return result;
        }

        [JsonProperty(PropertyName = "value")]
        public object Value { get; set; }
    }
}
