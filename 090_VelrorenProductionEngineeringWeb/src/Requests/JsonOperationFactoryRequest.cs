/*
 * Holds the body of an operation request: an operation type, a name, a collision policy, an
 * optional nodal point position and two id-and-type references to a study and an involved node.
 * Deserialize builds this object from JSON text, and each property maps to the key held in its
 * matching private constant.
 */
using System;
using Newtonsoft.Json;

#nullable disable

namespace Velroren.Production.Engineering.WebApiCommon.Requests
{
    public class JsonOperationFactoryRequest
    {
        //Json constants
        #region Constants
        [JsonIgnore]
        private const string OPERATIONTYPE = "OperationType";
        [JsonIgnore]
        private const string NODALPOINTPOSITION = "NodalPointPosition";
        [JsonIgnore]
        private const string NAME = "Name";
        [JsonIgnore]
        private const string COLLISIONPOLICY = "CollisionPolicy";
        [JsonIgnore]
        private const string STUDY = "Study";
        [JsonIgnore]
        private const string INVOLVEDNODE = "InvolvedNode";
        #endregion Constants

        [JsonProperty(PropertyName = OPERATIONTYPE)]
        public string OperationType { get; set; }

        /// <summary>
        /// When this is null, the key is left out of serialized JSON, and a null value in input
        /// JSON is skipped.
        /// </summary>
        [JsonProperty(PropertyName = NODALPOINTPOSITION,NullValueHandling = NullValueHandling.Ignore)]
        public string NodalPointPosition { get; set; }

        [JsonProperty(PropertyName = NAME)]
        public string Name { get; set; }

        [JsonProperty(PropertyName = COLLISIONPOLICY)]
        public string CollisionPolicy { get; set; }

        [JsonProperty(PropertyName = STUDY)]
        public JsonIdAndType Study { get; set; }

        [JsonProperty(PropertyName = INVOLVEDNODE)]
        public JsonIdAndType InvolvedNode { get; set; }

        /// <summary>
        /// Any exception during parsing, such as malformed JSON, is printed to the console and
        /// swallowed, so callers get null and must check for it.
        /// </summary>
        public static JsonOperationFactoryRequest Deserialize(string jsonString)
        {
            try
            {
                JsonOperationFactoryRequest response = JsonConvert.DeserializeObject<JsonOperationFactoryRequest>(jsonString);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return null;
        }


    }
}
