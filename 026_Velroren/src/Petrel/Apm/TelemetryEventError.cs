/*
 * An error entry for telemetry JSON, written in the order Code, Message, Description. A null Code
 * or Description is left out, while Message is written even when null under default settings; the
 * shorter constructors pass empty strings, so those fields are written empty.
 */
using Newtonsoft.Json;

namespace Velroren.Petrel.Apm
{
    public class TelemetryEventError
    {
        [JsonProperty(Order = 1, NullValueHandling = NullValueHandling.Ignore)]
        public string Code;

        [JsonProperty(Order = 2)]
        public string Message;

        [JsonProperty(Order = 3, NullValueHandling = NullValueHandling.Ignore)]
        public string Description;

        public TelemetryEventError()
        { }

        public TelemetryEventError(string msg) : this("", msg, "")
        { }
        public TelemetryEventError(string msg, string desc) : this("", msg, desc)
        { }


        public TelemetryEventError(string code, string msg, string desc)
        {
            Code = code;
            Message = msg;
            Description = desc;
        }
    }
}
