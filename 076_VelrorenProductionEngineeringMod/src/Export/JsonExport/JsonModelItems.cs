using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport.JsonDomainObjects;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport
{
	public class JsonModelItems
	{
        [JsonIgnore]
        private Model model;
        [JsonIgnore]
        private IEnumerable<Equipment> surfaceEquipment;
        [JsonIgnore]
        private IEnumerable<Equipment> downholeEquipment;
        [JsonIgnore]
        private IEnumerable<TubingSection> tubingSections;
        [JsonIgnore]
        private IEnumerable<WellHead> wellHeads;
        [JsonIgnore]
        private IEnumerable<Flowline> flowlines;
        [JsonIgnore]
        private IEnumerable<Connection> connections;
        [JsonIgnore]
        private IEnumerable<Borehole> boreholes;
        [JsonIgnore]
        private IEnumerable<WellString> wellStrings;
        [JsonIgnore]
        private IEnumerable<EquipmentLocation> equipmentLocations;
        [JsonIgnore]
        public const string ITEMS = "modelItems";
        [JsonIgnore]
        public const string METADATA = "metadata";

        private IEnumerable<JsonDomainObjects.jsonIdItem> nodes;

        private JsonModelMetadata metadata;

        public static JsonModelItems Create()
        {
            var jsonModelItems = new JsonModelItems();
            jsonModelItems.Initialize();
            return jsonModelItems;
        }

        private void Initialize()
        {
            Metadata = new JsonModelMetadata();
            model = JsonExportManager.CurrentModel;
            if (model == null)
            {
                return;
            }

            using (JsonExportManager.StartWatch("PrimeToolkitModelItems"))
            {
                var wellHeadParameters = new WellHeadAccessor.QueryCriteria()
                {
                    Network = model.DefaultNetwork
                };
                wellHeads = FacadeAccessor.Query<WellHead>(model.DataSource, wellHeadParameters);
                flowlines = model.DefaultNetwork.Flowlines;
                connections = from Connection c in model.DefaultNetwork.Connections
                    where c.IsLink && c.StartEquipment != null && c.EndEquipment != null
                    select c;
                var allEquipment = NetworkAccessor.PrimeEquipment(model.Networks).ToList();

                surfaceEquipment = from Equipment e in allEquipment.Except(wellHeads).Except(flowlines)
                    where e.IsGood
                    select e;
                boreholes = WellHeadAccessor.PrimeBoreholes(wellHeads, null);
                wellStrings = BoreholeAccessor.PrimeWellStrings(boreholes);
                downholeEquipment = WellStringAccessor.PrimeDownholeEquipment(wellStrings);
                equipmentLocations = EquipmentAccessor.PrimeLocation(surfaceEquipment.Concat(downholeEquipment));
                tubingSections = WellStringAccessor.PrimeSections(wellStrings);
            }

            using (JsonExportManager.StartWatch("GenerateJsonModelItems"))
            {
                Nodes = CreateWellHeadItems()
                    .Concat(CreateSurfaceEquipmentItems().Concat(CreateFlowlineItems()))
                    .Concat<jsonIdItem>(CreateConnectionItems())
                    .Concat(CreateModelItems());
            }
        }

        private IEnumerable<jsonNamedItem> CreateModelItems()
        {
            yield return new JsonModel(model);
        }

        /// <summary>
        /// Create the Well Head Items
        /// </summary>
        /// <returns>Enumeration of Json Well Heads</returns>
        private IEnumerable<jsonNamedItem> CreateWellHeadItems()
        {
            using (JsonExportManager.StartWatch("Well_WellHeads"))
            {
                return wellHeads.Where(w => !w.IsTemplate).Select(w => new JsonWellHead(w));
            }
        }

        /// <summary>
        /// Create the Flowline Items
        /// </summary>
        /// <returns>Enumeration of Json Flowlines</returns>
        private IEnumerable<jsonNamedItem> CreateFlowlineItems()
        {
            using (JsonExportManager.StartWatch("Well_ConnectionsFlowline"))
            {
                foreach (Flowline f in flowlines)
                {
                    if (f.ShowAsRiser)
                    {
                        yield return new JsonRiser(f);
                    }
                    else
                    {
                        yield return new JsonFlowline(f);
                    }
                }
            }
        }

        /// <summary>
        /// Create the Connection Items
        /// </summary>
        /// <returns>Enumeration of Json Connections</returns>
        private IEnumerable<jsonIdItem> CreateConnectionItems()
        {
            using (JsonExportManager.StartWatch("Well_Equipment"))
            {
                return connections.Select(connection => new JsonConnection(connection));
            }
        }

        /// <summary>
        /// Create the Surface Equipment Items
        /// </summary>
        /// <returns>Enumeration of Json Surface Equipment</returns>
        private IEnumerable<jsonNamedItem> CreateSurfaceEquipmentItems()
        {
            using (JsonExportManager.StartWatch("Well_Boreholes"))
            {
                foreach (Equipment e in surfaceEquipment)
                {
                    yield return (e.GetType() == typeof(UserEquipment)
                        ? (jsonNamedItem)new JsonSurfaceUserEquipment(e)
                        : new JsonLocation(e));
                }
            }
        }

        /// <summary>
        /// Create a collection of Nodes for serialization
        /// </summary>
        [JsonProperty(PropertyName = ITEMS)]
        public IEnumerable<JsonDomainObjects.jsonIdItem> Nodes
        {
            set => nodes = value;
            get => nodes;
        }

        /// <summary>
        /// Create the metadata for serialization
        /// </summary>
        [JsonProperty(PropertyName = METADATA)]
        public JsonModelMetadata Metadata
        {
            set => metadata = value;
            get => metadata;
        }

        /// <summary>
        /// Deserialize the Model Items Object
        /// </summary>
        /// <param name="jsonString">Json formatted string</param>
        /// <returns>JsonModelItems object</returns>
        public static JsonModelItems Deserialize(string jsonString)
        {
            return JsonConvert.DeserializeObject<JsonModelItems>(jsonString, new jsonIdItemConverter());
        }
    }

	/// <summary>
	/// This class will deserialize the model items of the Json Model 
	/// and will return a list of objects of the base abstract JsonIdItem class.
	/// It will re-cast the generic object to its actual type via the property TypeX,
	/// allowing the C# deserializer to populate the appropriate properties in the object.
	/// </summary>
	public class jsonIdItemConverter : CustomCreationConverter<JsonDomainObjects.jsonIdItem>
	{
		/// <summary>
		/// Creates an instance of the "generic object" to be deserialized from json
		/// </summary>
		/// <param name="objectType">Type object represents the base abstract jsonIdItem class</param>
		/// <returns>The base class instance created for deserialization</returns>
		public override jsonIdItem Create(Type objectType)
		{
			return Activator.CreateInstance(objectType) as jsonIdItem;
		}

		/// <summary>
		/// Custom implementation of the JsonConvert.ReadJson method. If we didn't do this we would end up
		/// with a list of <see cref="Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport.JsonDomainObjects.jsonIdItem"/>  objects which when serialized out would
		/// have null items instead of populated items for the serialization.
		/// </summary>
		/// <param name="reader">Defined for us by the json.net deserializer</param>
		/// <param name="objectType">Defined for us by the json.net deserializer</param>
		/// <param name="existingValue">Defined for us by the json.net deserializer</param>
		/// <param name="serializer">Defined for us by the json.net deserializer</param>
		/// <returns>object</returns>
		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			if (reader.TokenType == JsonToken.Null)
				return null;

			if (reader.TokenType == JsonToken.StartObject)
			{
				var obj = JObject.Load(reader);

				JToken token = obj[jsonIdItem.TYPEX];
				string value = token.Value<string>();
				if (!string.IsNullOrEmpty(value))
				{
					objectType = JsonExportManager.GetTypeFromTypeName(value);

					// Handle type conversions here. e.g. wellPort needs to return gaslift port or gasliftvalve based on a defined property
					if (objectType == typeof(JsonGasliftPortItem))
					{
						var operatingModeNode = obj["operatingMode"];
						if (operatingModeNode != null && 
							((operatingModeNode.Value<string>() == JsonGasliftPortItem.OperatingModeValues.Open) ||
							(operatingModeNode.Value<string>() == JsonGasliftPortItem.OperatingModeValues.Closed)))
						{
							objectType = typeof(JsonGasliftValveItem);
						}
					}

					if (objectType == typeof(JsonFlowline))
					{
						var showAsRiserNode = obj["showAsRiser"];
						if (showAsRiserNode != null && showAsRiserNode.Value<bool>())
						{
							objectType = typeof (JsonRiser);
						}
					}

					if (objectType == typeof(JsonDownholeUserEquipmentItem))
					{
						var depthMdNode = obj["depthMd"];
						if (depthMdNode == null)
						{
							objectType = typeof(JsonSurfaceUserEquipment);
						}
					}

					var newObjectItem = Create(objectType);
					serializer.Populate(obj.CreateReader(), newObjectItem);

					return newObjectItem;
				}
				else
				{
					NuLogger.Error($"Could not deserialize json item because of missing TypeX property. {obj}");
					return null;
				}
			}
			
			var jsonItem = Create(objectType);

			if (jsonItem == null)					//type was not in the type list
				throw new JsonSerializationException("No object created.");

			serializer.Populate(reader, jsonItem);

			return jsonItem;
		}
	}

	/// <summary>
	/// Defines the unit system and coordinate reference system of the serialized json object.
	/// Might be needed in a browser client to translate into a client system.
	/// </summary>
	public class JsonModelMetadata
	{
        [JsonIgnore]
        private const string CRS = "crs";
        [JsonIgnore]
        private const string UNIT_SYSTEM = "unitSystem";

        [JsonProperty(PropertyName = CRS)]
		private object crs;

		[JsonProperty(PropertyName = UNIT_SYSTEM)]
		private object unitSystem;

		public JsonModelMetadata()
		{
			crs = "EPSG:4326";
			unitSystem = "SI";
		}
	}
}
