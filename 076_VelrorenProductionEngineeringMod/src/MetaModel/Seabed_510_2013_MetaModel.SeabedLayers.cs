/*
 * Registers three entity definitions for a seabed meta-model: a multi-layer element, a seabed
 * layer item and a seabed layered property, each derived from a parent entity fetched by name.
 * Each Populate method follows the same sequence: build the Entity, attach its own attributes
 * merged with the parent's, declare keys that look up those attributes by name, attach
 * relationships merged with the parent's, then register the result with AddEntity. Keys resolve
 * attributes through GetAttribute, so attributes must be set before keys.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
        #region MultiLayerElement
        private void PopulateMultiLayerElement()
		{
			// Unlike the other two entities here, this one is INSTANTIABLE rather than FINAL; all
			// three use module scope.
			EntityDefinitionBase _definition = new Entity(this, "MultiLayerElement", GetEntity("RootObject"), false, "", EntityModifier.INSTANTIABLE, EntityScope.MODULE);
			// The trailing object array is a flat list of option name and value pairs read two at
			// a time, e.g. "defaultValue" then 0, and "changeable" then READ_ONLY.
			_definition.SetAttributes(new IAttributeDefinition[] {
				new Attribute(_definition, "descriptiveName", QueryDataTypes.VARCHAR, Optionality.MANDATORY, "A descriptive name used as an descriptive identifier or name for the object. It is typically used to display as lists or summaries.", new object[] { "defaultValue", 0, "description", "Number of layers", "changeable", ChangeableType.READ_ONLY})
			}, GetEntity("RootObject").Attributes);
			// The primary key is composite over three attributes, followed by an empty key array
			// and then two foreign keys.
			_definition.SetKeys(new EntityKey("multiLayerElementId", EntityKeyType.PRIMARY, new [] { _definition.GetAttribute("multiLayerElementId"), _definition.GetAttribute("domainObjectId"), _definition.GetAttribute("moduleInstanceId") }), new IEntityKey[0], new IEntityKey[] { new EntityKey("ModuleInstanceKey", EntityKeyType.FOREIGN, new [] { _definition.GetAttribute("multiLayerElementId"), _definition.GetAttribute("descriptiveName") }),  new EntityKey("HostDomainObjectKey", EntityKeyType.FOREIGN, new [] { _definition.GetAttribute("hostDomainObjectId"), _definition.GetAttribute("hostDefiningAttributeId") }) });
			// No relationships of its own, so only those inherited from RootObject apply.
			_definition.SetRelationships(new IRelationship[0], GetEntity("RootObject").Relationships);
			AddEntity("MultiLayerElement", _definition);
		}
        #endregion
        #region SeabedLayerItem
        private void PopulateSeabedLayerItem()
		{
			// Derived from MultiLayerItem, so its attribute and relationship lists below are
			// merged with that parent's.
			EntityDefinitionBase _definition = new Entity(this, "SeabedLayerItem", GetEntity("MultiLayerItem"), false, "", EntityModifier.FINAL, EntityScope.MODULE);
			// All six attributes are optional, CALCULATED and default to 0; the two soil property
			// integers serve as the columns of the foreign keys declared next.
			_definition.SetAttributes(new IAttributeDefinition[] {
				new Attribute(_definition, "layerNumber", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] { "defaultValue", 0, "description", "A name given for this item that can be used as a descriptive name.", "changeable", ChangeableType.CALCULATED}), 
				new Attribute(_definition, "soilCode", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "soilCode", new object[] { "defaultValue", 0, "changeable", ChangeableType.CALCULATED}),
				new Attribute(_definition, "scourDepth", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] { "defaultValue", 0, "changeable", ChangeableType.CALCULATED}),
				new Attribute(_definition, "soilDiameter", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] { "defaultValue", 0, "changeable", ChangeableType.CALCULATED}),
				new Attribute(_definition, "defaultSoilProperties", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] { "defaultValue", 0, "changeable", ChangeableType.CALCULATED}),
				new Attribute(_definition, "userSoilProperties", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] { "defaultValue", 0, "changeable", ChangeableType.CALCULATED}),
			}, GetEntity("MultiLayerItem").Attributes);
			// Order matters here: DefaultSoilPropertiesKey becomes ForeignKeys[0] and
			// UserSoilPropertiesKey ForeignKeys[1], and the relationships below select them by
			// those positions, so reordering would bind each relationship to the other key.
			_definition.SetKeys(new EntityKey("PrimaryKey", EntityKeyType.PRIMARY, new [] { _definition.GetAttribute("PrimaryKey")}), new IEntityKey[0], new IEntityKey[] 
			{ 
				new EntityKey("DefaultSoilPropertiesKey", EntityKeyType.FOREIGN, new [] { _definition.GetAttribute("defaultSoilProperties") }), 
				new EntityKey("UserSoilPropertiesKey", EntityKeyType.FOREIGN, new [] { _definition.GetAttribute("userSoilProperties") }) 
			});
			// The first relationship composes zero or one SoilPropertiesProperty matched on
			// PrimaryKey; the second aggregates zero or one SeabedLayerItem, so an item can point
			// at another item of its own type.
			_definition.SetRelationships(new IRelationship[] {
				new Relationship(this, "DefaultSoilPropertiesKey", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, _definition, _definition.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "SoilPropertiesProperty", "PrimaryKey", true, false),
				new Relationship(this, "UserSoilPropertiesKey", false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, _definition, _definition.ForeignKeys[1], Cardinality.ZERO_OR_ONE, "SeabedLayerItem", "PrimaryKey", false, false), }, GetEntity("MultiLayerItem").Relationships);
			AddEntity("SeabedLayerItem", _definition);
		}
        #endregion
        #region SeabedLayeredProperty
        private void PopulateSeabedLayeredProperty()
		{
			EntityDefinitionBase _definition = new Entity(this, "SeabedLayeredProperty", GetEntity("LayeredProperty"), false, "", EntityModifier.FINAL, EntityScope.MODULE);
			// Both shear strength values are optional calculated doubles defaulting to 0.
			_definition.SetAttributes(new IAttributeDefinition[] {
				new Attribute(_definition, "shearStrengthGradient", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] { "defaultValue", 0, "changeable", ChangeableType.CALCULATED}),
				new Attribute(_definition, "shearStrengthReductionAtMudlineForSLG", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] { "defaultValue", 0, "changeable", ChangeableType.CALCULATED})
			}, GetEntity("LayeredProperty").Attributes);
			// The single foreign key pairs layeredPropertyId with layeredPropertyAttributeId.
			_definition.SetKeys(new EntityKey("PrimaryKey", EntityKeyType.PRIMARY, new [] { _definition.GetAttribute("PrimaryKey") }), new IEntityKey[0], new IEntityKey[]
			{
				new EntityKey("LayeredPropertyKey", EntityKeyType.FOREIGN, new [] { _definition.GetAttribute("layeredPropertyId"), _definition.GetAttribute("layeredPropertyAttributeId") })
			});
			// No relationship is built on that foreign key; only LayeredProperty's relationships
			// carry over.
			_definition.SetRelationships(new IRelationship[0], GetEntity("LayeredProperty").Relationships);
			AddEntity("SeabedLayeredProperty", _definition);
		}
        #endregion
	}
}
