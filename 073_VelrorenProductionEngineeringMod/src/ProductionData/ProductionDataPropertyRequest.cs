/*
 * Describes one requested property of a piece of equipment and the callback to run on its
 * response. Private fields supply the JSON keys id, equipment, type and property. A null equipment
 * or type is left out of the output, while a null property is written as null.
 */
using System;

using System.Linq;
using Newtonsoft.Json;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.Cloud.ProductionData
{
    public class ProductionDataPropertyRequest
    {
        [JsonIgnore]
        public const string ID = "id";

        [JsonIgnore]
        public const string EQUIPMENT = "equipment";

        [JsonIgnore]
        public const string TYPE = "type";

        [JsonIgnore]
        public const string PROPERTY = "property";

        private int _id;

        [JsonProperty(PropertyName = EQUIPMENT, NullValueHandling = NullValueHandling.Ignore)]
        private string _equipment;

        [JsonProperty(PropertyName = TYPE, NullValueHandling = NullValueHandling.Ignore)]
        private string _type;

        [JsonProperty(PropertyName = PROPERTY)]
        private string _property;

        public ProductionDataPropertyRequest(Action<ProductionDataPropertyResponse, INuTransaction> action) { Action = action; }

        [JsonIgnore]
        public Action<ProductionDataPropertyResponse, INuTransaction> Action { get; }

        /// <summary>
        /// The int id travels as a string in JSON; reading a non-numeric id throws from int.Parse.
        /// </summary>
        [JsonProperty(PropertyName = ID)]
        public string RequestId { get => _id.ToString(); set => _id = int.Parse(value); }

        [JsonIgnore]
        public int Id { get => _id; set => _id = value; }

        [JsonIgnore]
        public string Equipment { get => _equipment; set => _equipment = value; }

        [JsonIgnore]
        public string Type { get => _type; set => _type = value; }

        [JsonIgnore]
        public string Property { get => _property; set => _property = value; }

        [JsonIgnore]
        public string DisplayName { get; set; }

        /// <summary>
        /// Example: Id 7, Type "flow", Property "rate" gives "7_FLOW_RATE"; a null Type or Property
        /// throws.
        /// </summary>
        [JsonIgnore]
        public string Key { get => string.Concat(RequestId, "_", Type.ToUpper(), "_", Property.ToUpper()); }

        [JsonIgnore]
        public UpdateStatusTypes UpdateStatus { get; set; }

        /// <summary>
        /// Pairs a response by equipment name, type and property name, ignoring case; the ids are
        /// not compared, and a response with no property data throws.
        /// </summary>
        public bool MatchResponse(ProductionDataPropertyResponse response) =>
            string.Equals(Equipment, response.Name, StringComparison.InvariantCultureIgnoreCase) &&
            string.Equals(Type, response.Type, StringComparison.InvariantCultureIgnoreCase) &&
            string.Equals(Property, response.Property.Name, StringComparison.InvariantCultureIgnoreCase);
    }
}
