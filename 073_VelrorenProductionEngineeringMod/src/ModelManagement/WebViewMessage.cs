using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement
{
    /// <summary>
    /// One message between the desktop and the model management web view: its kind and its data.
    /// </summary>
    public class WebViewMessage
    {
        public WebViewMessage(MsgType type, object message)
        {
            Type = type;
            Message = message;
        }

        [JsonProperty(PropertyName = "type")]
        [JsonConverter(typeof(StringEnumConverter))]
        public MsgType Type { get; set; }

        [JsonProperty(PropertyName = "message")]
        public object Message { get; set; }
    }
}
