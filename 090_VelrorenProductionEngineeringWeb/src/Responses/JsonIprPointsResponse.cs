/*
 * Models an IPR response: a sequence of points that pair pressure, rate and index, a gas-model
 * flag, and message strings. Deserialize builds it from JSON text with Newtonsoft.Json, and each
 * property maps to the key held in its public constant.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

#nullable disable

namespace Velroren.Production.Engineering.WebApiCommon.Responses
{
    public class JsonIprPoint
    {
        //Json constants
        [JsonIgnore]public const string RATE = "Rate";
        [JsonIgnore]public const string PRESSURE = "Pressure";
        [JsonIgnore]public const string INDEX = "Index";

        [JsonProperty(PropertyName = PRESSURE)]
        public double Pressure { get; set; }

        [JsonProperty(PropertyName = RATE)]
        public double Rate { get; set; }

        [JsonProperty(PropertyName = INDEX)]
        public int Index { get; set; }
    }

    public class JsonIprPointsResponse
    {
        //Json constants
        [JsonIgnore]public const string VALUES = "Values";
        [JsonIgnore]public const string ISGASMODEL = "IsGasModel";
        [JsonIgnore] public const string MESSAGES = "Messages";

        /// <summary>
        /// Values and Messages stay null when their keys are absent from the JSON.
        /// </summary>
        [JsonProperty(PropertyName = VALUES)]
        public IEnumerable<JsonIprPoint> Values { get; set; }

        [JsonProperty(PropertyName = ISGASMODEL)]
        public bool IsGasModel { get; set; }

        [JsonProperty(PropertyName = MESSAGES)]
        public IEnumerable<string> Messages { get; set; }

        /// <summary>
        /// As in the request type, a parse failure is written to the console and null is returned
        /// instead of an exception.
        /// </summary>
        public static JsonIprPointsResponse Deserialize(string jsonString)
        {
            try
            {
                JsonIprPointsResponse response = JsonConvert.DeserializeObject<JsonIprPointsResponse>(jsonString);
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
