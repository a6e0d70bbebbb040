/*
 * Parses an open-model message in stages. A base64 string is decoded to UTF-8 text and read as a
 * web view message. Its inner message object is then bound to this class, and the converter builds
 * the API and model parts as their concrete types.
 */
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Velroren.Production.Engineering.Model.Cloud.ModelManagement;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using System;
using System.Text;

namespace Velroren.Production.Engineering.Model.Cloud.Model
{
    public class OpenModelMessage : IOpenModelMessage
    {
        // Defines APIs with respect to the model.
        [JsonProperty(PropertyName = "api")]
        [JsonConverter(typeof(ConcreteConverter<ModelApi>))]
        public IModelApi Api { get; set; }

        [JsonProperty(PropertyName = "dataPartition")]
        public string DataPartition { get; set; }

        // Contains model details.
        [JsonProperty(PropertyName = "model")]
        [JsonConverter(typeof(ConcreteConverter<ModelMessage>))]
        public IModelMessage Model { get; set; }

        public static IOpenModelMessage FromBase64(string x64String)
        {
            try
            {
                var data = Convert.FromBase64String(x64String);
                var str = Encoding.UTF8.GetString(data);
                return FromString(str);
            }
            catch (Exception ex)
            {
                // Any decode or parse failure is logged with the full exception, then rethrown as
                // a plain Exception carrying only the message text.
                NuLogger.Error("Convert base 64 to message failed", ex);
                throw new Exception(ex.Message);
            }
        }

        public static IOpenModelMessage FromString(string str)
        {
            var web = JsonConvert.DeserializeObject<WebViewMessage>(str);
            // Message must already be a JSON token after the first pass; the cast throws
            // otherwise.
            var authMessage = ((JToken)web.Message).ToObject<OpenModelMessage>();
            return authMessage;
        }
    }
}
