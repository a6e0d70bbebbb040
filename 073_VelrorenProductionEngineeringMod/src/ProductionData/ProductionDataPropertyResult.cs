
/*
 * Holds the parsed production data response: an array under "dataResponse" of per-property
 * results. Each result has an id, an equipment name, a type, an optional error, and a nested name,
 * value and unit. Every JSON key is bound to a private field while the serializer ignores the
 * public properties, so the wire names come only from the tag constants. A result's Key is built
 * in the same form as a request's Key, so a result can be looked up against the request it
 * answers.
 */
namespace Velroren.Production.Engineering.Model.Cloud.ProductionData
{
    public class PropertyDataType
    {
        public const string NameTag = "name";
        public const string ValueTag = "value";
        public const string UnitTag = "unit";

        [Newtonsoft.Json.JsonProperty(PropertyName = NameTag)]
        private string _name;
        [Newtonsoft.Json.JsonProperty(PropertyName = ValueTag)]
        private string _value;
        [Newtonsoft.Json.JsonProperty(PropertyName = UnitTag)]
        private string _unit;

        [Newtonsoft.Json.JsonIgnore]
        public string Name
        {
            get => _name;
            set => _name = value;
        }

        [Newtonsoft.Json.JsonIgnore]
        public string Value
        { 
            get => _value;
            set => _value = value;
        }
        [Newtonsoft.Json.JsonIgnore]
        public string Unit
        { 
            get => _unit;
            set => _unit = value;
        }
    }

    public class ProductionDataPropertyResponse
    {
        public const string IdTag = "id";
        public const string NameTag = "name";
        public const string TypeTag = "type";
        public const string PropertyTag = "property";
        
        [Newtonsoft.Json.JsonProperty(PropertyName = IdTag)]
        private string _id;
        [Newtonsoft.Json.JsonProperty(PropertyName = NameTag)]
        private string _name;
        [Newtonsoft.Json.JsonProperty(PropertyName = TypeTag)]
        private string _type;
        [Newtonsoft.Json.JsonProperty(PropertyName = PropertyTag)]
        private PropertyDataType _propertyData;
        [Newtonsoft.Json.JsonProperty(PropertyName = "error")]
        private string _error;

        [Newtonsoft.Json.JsonIgnore]
        public string Id
        {
            get => _id;
            set => _id = value;
        }

        [Newtonsoft.Json.JsonIgnore]
        public string Name
        {
            get => _name;
            set => _name = value;
        }

        [Newtonsoft.Json.JsonIgnore]
        public string Type
        { 
            get => _type;
            set => _type = value;
        }

        [Newtonsoft.Json.JsonIgnore]
        public PropertyDataType Property
        {
            get => _propertyData;
            set => _propertyData = value;
        }

        /// <summary>
        /// Unit and Value read through the nested property data and throw when it is null; Value
        /// returns the string as an object.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string Unit => Property.Unit;

        [Newtonsoft.Json.JsonIgnore]
        public object Value => Property.Value;

        [Newtonsoft.Json.JsonIgnore]
        public string Error
        {
            get => _error;
            set => _error = value;
        }

        [Newtonsoft.Json.JsonIgnore]
        public UpdateStatusTypes UpdatedStatus { get; set; }

        /// <summary>
        /// With Id "7", Type "flow" and property name "rate" this yields "7_FLOW_RATE"; a null type
        /// or property name throws.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string Key => Id + "_" + Type.ToUpper() + "_" + Property.Name.ToUpper();

        /// <summary>
        /// True only when Id is null or whitespace and the name, type and property name are all
        /// non-blank; for example, an Id of "7" makes it false even if the rest is filled.
        /// </summary>
        public bool IsValidWithoutId => !string.IsNullOrWhiteSpace(Id) == false && !string.IsNullOrWhiteSpace(Name) && !string.IsNullOrWhiteSpace(Type) && Property != null && !string.IsNullOrWhiteSpace(Property.Name);
    }

    public class ProductionDataResponse
    {
        public const string DataResponseTag = "dataResponse";
        [Newtonsoft.Json.JsonProperty(PropertyName = DataResponseTag)]
        private ProductionDataPropertyResponse[] _properties;
        [Newtonsoft.Json.JsonIgnore]
        public ProductionDataPropertyResponse[] Properties { get => _properties; set => _properties = value; }

    }
}
