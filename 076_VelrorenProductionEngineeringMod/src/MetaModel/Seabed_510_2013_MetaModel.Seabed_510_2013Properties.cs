/*
 * Builds the metadata for the Seabed_510_2013_Properties entity and registers it with the model.
 * DefineSeabed510Entity creates the entity on top of the Component entity. It then attaches
 * attributes, primary and foreign keys, relationships and restricting relationships, and finally
 * adds the entity to the model under its name. Each step reads what an earlier step set: keys look
 * up attributes, and relationships pick foreign keys by position. Several steps also fetch other
 * entities by name, so those entities have to be in the model before this runs.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		/// <summary>
		/// Has no return value and works only through the entity object and the model's AddEntity.
		/// Component, Side_Scan_Type, Longitude_Decimal_Degrees_Info and Validation_Type are all
		/// fetched by name, so they must be defined in the model before this method is called.
		/// </summary>
		private void DefineSeabed510Entity() {
			// The entity's name here matches the name given to AddEntity at the end, and the
			// constructor gets Component as its base entity. The modifier is FINAL and the scope
			// is PUBLIC.
			EntityDefinitionBase item = new Entity(this, "Seabed_510_2013_Properties", base.GetEntity("Component"), false, "", EntityModifier.FINAL, EntityScope.PUBLIC);
			// The array size of 23 has to equal the number of initializers, or the code will not
			// compile. Every attribute is OPTIONAL. Each options array is a flat list of
			// name/value pairs: four entries hold DefaultValue 0 and the ChangeableType, and six
			// entries add MetricDecimalPlaces "3". That third pair appears only on the INTEGER
			// attributes DepthOfLowestAstroTide, LatDecDegrees and LongDecDegrees. The fourth
			// argument is empty except on DepthOfPipe and FreespanID, which pass their own names.
			// Component's attributes go in as the second argument.
			item.SetAttributes(new IAttributeDefinition[23]
			{
				new Attribute(item, "ActualRepairDepthFromAccess", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.CHANGEABLE_AND_THROUGH_DIRECT_MODIFICATION
				}),
				new Attribute(item, "ActualRepairDepthFromGround", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.CHANGEABLE_AND_THROUGH_DIRECT_MODIFICATION
				}),
				new Attribute(item, "ApproxDistanceToKmpFromAccess", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.CHANGEABLE_AND_THROUGH_DIRECT_MODIFICATION
				}),
				new Attribute(item, "ApproxDistanceToKmpFromGround", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.CHANGEABLE_AND_THROUGH_DIRECT_MODIFICATION
				}),
				new Attribute(item, "ApproxDistanceToPerimeter", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.CHANGEABLE_AND_THROUGH_DIRECT_MODIFICATION
				}),
				new Attribute(item, "ApproxLengthBurial", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.CHANGEABLE_AND_THROUGH_DIRECT_MODIFICATION
				}),
				new Attribute(item, "ApproxLengthProtectStruct", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.CHANGEABLE_AND_THROUGH_DIRECT_MODIFICATION
				}),
				new Attribute(item, "ApproxLengthRock", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.CHANGEABLE_AND_THROUGH_DIRECT_MODIFICATION
				}),
				new Attribute(item, "DepthOfLowestAstroTide", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[6]
				{
					"DefaultValue",
					0,
					"MetricDecimalPlaces",
					"3",
					"ChangeableType",
					ChangeableType.CHANGEABLE_AND_THROUGH_DIRECT_MODIFICATION
				}),
				new Attribute(item, "DepthOfPipe", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "DepthOfPipe", new object[4]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.CHANGEABLE_AND_THROUGH_DIRECT_MODIFICATION
				}),
				new Attribute(item, "DocType", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.CHANGEABLE_AND_THROUGH_DIRECT_MODIFICATION
				}),
				new Attribute(item, "FreespanID", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "FreespanID", new object[4]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.CHANGEABLE_AND_THROUGH_DIRECT_MODIFICATION
				}),
				new Attribute(item, "LatDecDegrees", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[6]
				{
					"DefaultValue",
					0,
					"MetricDecimalPlaces",
					"3",
					"ChangeableType",
					ChangeableType.CHANGEABLE_AND_THROUGH_DIRECT_MODIFICATION
				}),
				new Attribute(item, "LatDegMinSec", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.CHANGEABLE_AND_THROUGH_DIRECT_MODIFICATION
				}),
				new Attribute(item, "LongDecDegrees", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[6]
				{
					"DefaultValue",
					0,
					"MetricDecimalPlaces",
					"3",
					"ChangeableType",
					ChangeableType.CHANGEABLE_AND_THROUGH_DIRECT_MODIFICATION
				}),
				new Attribute(item, "LongDegMinSec", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.CHANGEABLE_AND_THROUGH_DIRECT_MODIFICATION
				}),
				new Attribute(item, "MaxFreeSpanLength", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.CHANGEABLE_AND_THROUGH_DIRECT_MODIFICATION
				}),
				new Attribute(item, "NumberOfRepairs", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.CHANGEABLE_AND_THROUGH_DIRECT_MODIFICATION
				}),
				new Attribute(item, "ReportReferenceID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.CHANGEABLE_AND_THROUGH_DIRECT_MODIFICATION
				}),
				new Attribute(item, "RepairID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.CHANGEABLE_AND_THROUGH_DIRECT_MODIFICATION
				}),
				new Attribute(item, "RouteID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.CHANGEABLE_AND_THROUGH_DIRECT_MODIFICATION
				}),
				new Attribute(item, "SidescanID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.CHANGEABLE_AND_THROUGH_DIRECT_MODIFICATION
				}),
				new Attribute(item, "SurveyID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.CHANGEABLE_AND_THROUGH_DIRECT_MODIFICATION
				})
			}, base.GetEntity("Component").Attributes);
			// This has to come after SetAttributes, because every key is built from
			// item.GetAttribute. The primary key uses the Key attribute, no second set of keys is
			// given, and eight foreign keys follow. Key, ValidationID and VesselID are not among
			// the 23 attributes declared above, so they have to be found through the attributes
			// passed from Component. The position of each foreign key in this array matters to
			// SetRelationships below.
			item.SetKeys(new EntityKey("Key", EntityKeyType.PRIMARY, item.GetAttribute("Key")), new IEntityKey[0], new IEntityKey[8]
			{
				new EntityKey("GX", EntityKeyType.FOREIGN, item.GetAttribute("ReportReferenceID")),
				new EntityKey("GY", EntityKeyType.FOREIGN, item.GetAttribute("RepairID")),
				new EntityKey("GZ", EntityKeyType.FOREIGN, item.GetAttribute("RouteID")),
				new EntityKey("X1", EntityKeyType.FOREIGN, item.GetAttribute("ValidationID")),
				new EntityKey("aL", EntityKeyType.FOREIGN, item.GetAttribute("LongDecDegrees")),
				new EntityKey("gb", EntityKeyType.FOREIGN, item.GetAttribute("SidescanID")),
				new EntityKey("gd", EntityKeyType.FOREIGN, item.GetAttribute("SurveyID")),
				new EntityKey("gf", EntityKeyType.FOREIGN, item.GetAttribute("VesselID"))
			});
			// Each relationship picks its foreign key by position, using indexes 0, 1, 2, 5 and 6.
			// If ForeignKeys keeps the order of the array above, then reordering that array
			// changes which key each relationship uses. For example, index 5 is the key built on
			// SidescanID. Every relationship is ZERO_OR_MORE on this side and ZERO_OR_ONE on the
			// target entity's Key, and each one takes the name of a key. Four are AGGREGATION. The
			// one to Repair_Type is COMPOSITION and is the only one with the final flag set to
			// true.
			item.SetRelationships(new IRelationship[5]
			{
				new Relationship(this, "GX", optional: false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, item, item.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "Side_Scan_Type", "Key", false, false),
				new Relationship(this, "GY", optional: false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, item, item.ForeignKeys[1], Cardinality.ZERO_OR_ONE, "Survey_Type", "Key", false, false),
				new Relationship(this, "GZ", optional: false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, item, item.ForeignKeys[2], Cardinality.ZERO_OR_ONE, "Validation_Type", "Key", false, false),
				new Relationship(this, "gb", optional: false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, item, item.ForeignKeys[5], Cardinality.ZERO_OR_ONE, "Longitude_Decimal_Degrees_Info", "Key", false, false),
				new Relationship(this, "gd", optional: false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, item, item.ForeignKeys[6], Cardinality.ZERO_OR_ONE, "Repair_Type", "Key", false, true)
			}, base.GetEntity("Component").Relationships);
			// The restricting relationships are looked up by name on three other entities, so
			// those entities and these named relationships must already exist when this line runs.
			item.SetRestrictingRelationships(GetEntity("Side_Scan_Type").GetRelationship("sidescan_from_side_scan"), GetEntity("Longitude_Decimal_Degrees_Info").GetRelationship("ActualRepair_Depth_From_Access_from_Longitude_Decimal_Degrees_Info"), GetEntity("Validation_Type").GetRelationship("Validation_from_Validation"));
			// This runs last, so the entity is fully set up before other code can fetch it by this
			// name through GetEntity.
			AddEntity("Seabed_510_2013_Properties", item);
		}
	}
}
