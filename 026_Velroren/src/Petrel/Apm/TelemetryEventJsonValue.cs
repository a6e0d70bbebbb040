/*
 * Wraps an object so it serializes as a single "JsonPayload" member. Each read of Payload builds a
 * new JObject from the wrapped object and, when Errors has entries, adds them as an "Errors"
 * array. When the conversion throws, as for a null object, the error is logged and the JObject
 * built so far is returned, empty if the object itself failed.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Velroren.AppEvents.Engine;

namespace Velroren.Petrel.Apm
{
    [JsonObject(MemberSerialization.OptIn)]
    public class TelemetryEventJsonValue<T> where T : class
    {
        [JsonProperty("JsonPayload", Order = 1)]
        public object Payload
        {
            get
            {
                var jObject = new JObject();
                try
                {
                    jObject = JObject.FromObject(content);
                    if (Errors != null && Errors.Count > 0)
                    {
                        var jErrors = JArray.FromObject(Errors);
                        jObject["Errors"] = jErrors;
                    }
                }
                catch (Exception ex)
                {
                    TelemetryLogger.LogError($"Failed to convert {content} into a JObject. Exception says {ex.Message}");
                }
                return jObject;
            }
        }

        [JsonIgnore]
        public List<TelemetryEventError> Errors;

        public TelemetryEventJsonValue(T t)
        {
            content = t;
        }
        readonly T content;
    }
}
