/*
 * Registers the metadata for an abstract entity named Seabed_510_2013 that derives from the Asset
 * entity. Its one method builds the entity and then, in this order, gives it its own attributes,
 * its keys and its relationships, each merged with what Asset already defines, before adding it to
 * the model under its name. The keys look attributes up by name, and the relationships pick
 * foreign keys by position. So the order of the steps and the order of the foreign keys both
 * matter.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        #region Entities Definition

/// <summary>
/// Needs the Asset entity to be defined already, because GetEntity("Asset") is read three times:
/// for the base entity, for the inherited attributes and for the inherited relationships. The
/// entity is built as ABSTRACT with ABSOLUTE scope.
/// </summary>
private void DefineSeabed_510_2013Entity()
{
			// Entity Seabed_510_2013
			EntityDefinitionBase entity_Seabed_510_2013 = new Seabed_510_2013_MetaModel.Entity(
				this,
				"Seabed_510_2013", 
				GetEntity("Asset"), 
				false, 
				"", 
				EntityModifier.ABSTRACT, 
				EntityScope.ABSOLUTE );
			
		
			// Declares twelve attributes, all OPTIONAL, and merges them with Asset's attribute
			// list. iOID is NVARCHAR, OperationDataID is VARCHAR and the other ten are INTEGER.
			// Each metadata array is a flat run of name/value pairs, such as "propertyName", 0,
			// "ChangeableWhen". Only SeabedTemperature, SeabedDepthSIValueID and
			// SeabedDepthEnglishValueID add the pair "Category", "Miscellaneous". Renaming an
			// attribute here breaks the GetAttribute lookups in SetKeys below.
			entity_Seabed_510_2013.SetAttributes( new IAttributeDefinition[] {
				new Seabed_510_2013_MetaModel.Attribute( entity_Seabed_510_2013, "iOID", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "iOID", new object[] { "propertyName", 0, "ChangeableWhen", (ChangeableType)2 } ),
				new Seabed_510_2013_MetaModel.Attribute( entity_Seabed_510_2013, "SeabedTemperature", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "Seabed Temperature", new object[] { "propertyName", 0, "Category", "Miscellaneous", "ChangeableWhen", (ChangeableType)2 } ),
				new Seabed_510_2013_MetaModel.Attribute( entity_Seabed_510_2013, "SeabedDepthSIValueID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "SeabedDepthSIValueID", new object[] { "propertyName", 0, "Category", "Miscellaneous", "ChangeableWhen", (ChangeableType)2 } ),
				new Seabed_510_2013_MetaModel.Attribute( entity_Seabed_510_2013, "SeabedDepthEnglishValueID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "SeabedDepthEnglishValueID", new object[] { "propertyName", 0, "Category", "Miscellaneous", "ChangeableWhen", (ChangeableType)2 } ),
				new Seabed_510_2013_MetaModel.Attribute( entity_Seabed_510_2013, "SeabedDepthID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] { "propertyName", 0, "ChangeableWhen", (ChangeableType)2 } ),
				new Seabed_510_2013_MetaModel.Attribute( entity_Seabed_510_2013, "OperationDataID", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "OperationDataID", new object[] { "propertyName", 0, "ChangeableWhen", (ChangeableType)2 } ),
				new Seabed_510_2013_MetaModel.Attribute( entity_Seabed_510_2013, "ModificationInfoID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] { "propertyName", 0, "ChangeableWhen", (ChangeableType)2 } ),
				new Seabed_510_2013_MetaModel.Attribute( entity_Seabed_510_2013, "DefaultOperatingProcedureID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] { "propertyName", 0, "ChangeableWhen", (ChangeableType)2 } ),
				new Seabed_510_2013_MetaModel.Attribute( entity_Seabed_510_2013, "CreationInfoID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] { "propertyName", 0, "ChangeableWhen", (ChangeableType)2 } ),
				new Seabed_510_2013_MetaModel.Attribute( entity_Seabed_510_2013, "SeabedDepthValueID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] { "propertyName", 0, "ChangeableWhen", (ChangeableType)2 } ),
				new Seabed_510_2013_MetaModel.Attribute( entity_Seabed_510_2013, "CalendarID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] { "propertyName", 0, "ChangeableWhen", (ChangeableType)2 } ),
				new Seabed_510_2013_MetaModel.Attribute( entity_Seabed_510_2013, "SnapshotDataID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] { "propertyName", 0, "ChangeableWhen", (ChangeableType)2 } ),
				}, GetEntity("Asset").Attributes );
			
	
			// Has to follow SetAttributes, since every key fetches its attributes back from the
			// entity by name. The primary key uses the attribute Seabed_510_2013PKey, which is not
			// in the list above. The middle key array is empty. The third array holds seven
			// foreign keys, and the relationships below refer to them by index. Inserting or
			// reordering one shifts every index after it. SeabedDepthRelationship is the only
			// composite key: it pairs SeabedDepthID, an INTEGER, with OperationDataID, a VARCHAR.
			entity_Seabed_510_2013.SetKeys(
			new Seabed_510_2013_MetaModel.EntityKey(
					"Seabed_510_2013PKey",
					EntityKeyType.PRIMARY,
					new IAttributeDefinition[] {
						entity_Seabed_510_2013.GetAttribute( "Seabed_510_2013PKey" )
					}
				), new IEntityKey[0], new IEntityKey[] {
				new Seabed_510_2013_MetaModel.EntityKey(
					"Seabed_510_2013.SeabedDepthRelationship",
					EntityKeyType.FOREIGN,
					new IAttributeDefinition[] {
						entity_Seabed_510_2013.GetAttribute( "SeabedDepthID" ),
						entity_Seabed_510_2013.GetAttribute( "OperationDataID" )
					}
				),
				new Seabed_510_2013_MetaModel.EntityKey(
					"Seabed_510_2013.ModificationInfoRelationship",
					EntityKeyType.FOREIGN,
					new IAttributeDefinition[] {
						entity_Seabed_510_2013.GetAttribute( "ModificationInfoID" )
					}
				),
				new Seabed_510_2013_MetaModel.EntityKey(
					"Seabed_510_2013.DefaultOperatingProcedureRelationship",
					EntityKeyType.FOREIGN,
					new IAttributeDefinition[] {
						entity_Seabed_510_2013.GetAttribute( "DefaultOperatingProcedureID" )
					}
				),
				new Seabed_510_2013_MetaModel.EntityKey(
					"Seabed_510_2013.CreationInfoRelationship",
					EntityKeyType.FOREIGN,
					new IAttributeDefinition[] {
						entity_Seabed_510_2013.GetAttribute( "CreationInfoID" )
					}
				),
				new Seabed_510_2013_MetaModel.EntityKey(
					"Seabed_510_2013.SeabedTemperatureRelationship",
					EntityKeyType.FOREIGN,
					new IAttributeDefinition[] {
						entity_Seabed_510_2013.GetAttribute( "SeabedDepthValueID" )
					}
				),
				new Seabed_510_2013_MetaModel.EntityKey(
					"Seabed_510_2013.CalendarRelationship",
					EntityKeyType.FOREIGN,
					new IAttributeDefinition[] {
						entity_Seabed_510_2013.GetAttribute( "CalendarID" )
					}
				),
				new Seabed_510_2013_MetaModel.EntityKey(
					"Seabed_510_2013.SnapshotDataRelationship",
					EntityKeyType.FOREIGN,
					new IAttributeDefinition[] {
						entity_Seabed_510_2013.GetAttribute( "SnapshotDataID" )
					}
				)
			});
	
						
			// Defines eight relationships and merges them with Asset's relationships. Seven of
			// them are COMPOSITIONs, ZERO_OR_MORE to ZERO_OR_ONE, with the role name
			// "_Seabed_510_2013" and the flags true, false. Each picks its key as ForeignKeys[n].
			// The SeabedSection…SnapshotOf association is different: it passes true as its third
			// argument and builds its own foreign key inline with no attributes. That key is not
			// in ForeignKeys, so it uses no index. Because of this, the sixth relationship,
			// SeabedTemperatureRelationship, takes ForeignKeys[4], which is keyed on
			// SeabedDepthValueID. Calendar and SnapshotData then take indexes 5 and 6.
			entity_Seabed_510_2013.SetRelationships( new IRelationship[] {
				new Seabed_510_2013_MetaModel.Relationship(
					this,
					"Seabed_510_2013.SeabedDepthRelationship",
					false,
					"",
					RelationshipType.COMPOSITION,
					Cardinality.ZERO_OR_MORE,
					entity_Seabed_510_2013,
					entity_Seabed_510_2013.ForeignKeys[0],
					Cardinality.ZERO_OR_ONE,
					"_Seabed_510_2013",
					"Seabed_510_2013PKey",
					true,
					false
				),
				new Seabed_510_2013_MetaModel.Relationship(
					this,
					"Seabed_510_2013.ModificationInfoRelationship",
					false,
					"",
					RelationshipType.COMPOSITION,
					Cardinality.ZERO_OR_MORE,
					entity_Seabed_510_2013,
					entity_Seabed_510_2013.ForeignKeys[1],
					Cardinality.ZERO_OR_ONE,
					"_Seabed_510_2013",
					"Seabed_510_2013PKey",
					true,
					false
				),
				new Seabed_510_2013_MetaModel.Relationship(
					this,
					"Seabed_510_2013.DefaultOperatingProcedureRelationship",
					false,
					"",
					RelationshipType.COMPOSITION,
					Cardinality.ZERO_OR_MORE,
					entity_Seabed_510_2013,
					entity_Seabed_510_2013.ForeignKeys[2],
					Cardinality.ZERO_OR_ONE,
					"_Seabed_510_2013",
					"Seabed_510_2013PKey",
					true,
					false
				),
				new Seabed_510_2013_MetaModel.Relationship(
					this,
					"Seabed_510_2013.CreationInfoRelationship",
					false,
					"",
					RelationshipType.COMPOSITION,
					Cardinality.ZERO_OR_MORE,
					entity_Seabed_510_2013,
					entity_Seabed_510_2013.ForeignKeys[3],
					Cardinality.ZERO_OR_ONE,
					"_Seabed_510_2013",
					"Seabed_510_2013PKey",
					true,
					false
				),
				new Seabed_510_2013_MetaModel.Relationship(
					this,
					"Seabed_510_2013.SeabedSection510_2013SnapshotOf_510_2013RelationshipTarget",
					true,
					"",
					RelationshipType.ASSOCIATION,
					Cardinality.ZERO_OR_MORE,
					entity_Seabed_510_2013,
					new Seabed_510_2013_MetaModel.EntityKey(
						"Seabed_510_2013.SeabedSection510_2013SnapshotOf_510_2013RelationshipTarget",
						EntityKeyType.FOREIGN,
						new IAttributeDefinition[0] ),
					Cardinality.ZERO_OR_ONE,
					"Seabed_510_2013",
					"Seabed_510_2013PKey",
					false,
					false
				),
				new Seabed_510_2013_MetaModel.Relationship(
					this,
					"Seabed_510_2013.SeabedTemperatureRelationship",
					false,
					"",
					RelationshipType.COMPOSITION,
					Cardinality.ZERO_OR_MORE,
					entity_Seabed_510_2013,
					entity_Seabed_510_2013.ForeignKeys[4],
					Cardinality.ZERO_OR_ONE,
					"_Seabed_510_2013",
					"Seabed_510_2013PKey",
					true,
					false
				),
				new Seabed_510_2013_MetaModel.Relationship(
					this,
					"Seabed_510_2013.CalendarRelationship",
					false,
					"",
					RelationshipType.COMPOSITION,
					Cardinality.ZERO_OR_MORE,
					entity_Seabed_510_2013,
					entity_Seabed_510_2013.ForeignKeys[5],
					Cardinality.ZERO_OR_ONE,
					"_Seabed_510_2013",
					"Seabed_510_2013PKey",
					true,
					false
				),
				new Seabed_510_2013_MetaModel.Relationship(
					this,
					"Seabed_510_2013.SnapshotDataRelationship",
					false,
					"",
					RelationshipType.COMPOSITION,
					Cardinality.ZERO_OR_MORE,
					entity_Seabed_510_2013,
					entity_Seabed_510_2013.ForeignKeys[6],
					Cardinality.ZERO_OR_ONE,
					"_Seabed_510_2013",
					"Seabed_510_2013PKey",
					true,
					false
				)
			}, GetEntity("Asset").Relationships );
			// Registers the finished entity under the same name that was given to its constructor.
			// Other definitions can find it with GetEntity("Seabed_510_2013") only after this
			// call.
			AddEntity("Seabed_510_2013", entity_Seabed_510_2013);
	
}

        #endregion
    }
}
