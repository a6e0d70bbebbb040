/*
 * Defines three entities of the Seabed_510_2013 meta model, TABLE_1003, TABLE_1010 and TABLE_1099,
 * and registers each in the model's entity registry by name. Each initializer follows the same
 * sequence: create the entity on top of a named base entity, build its own attribute list, merge
 * it with the base attributes, declare keys, merge relationships with the base relationships, and
 * finally call AddEntity. The sequence matters, because key lookups resolve attributes that exist
 * only after SetAttributes, and relationships read foreign keys that exist only after SetKeys.
 * Each base entity named in a GetEntity call must already be retrievable when its initializer
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	/// <summary>
	/// This class represents the set of entities in the Seabed_510_2013 meta model.
	/// </summary>
	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		// entityDefinition = TABLE_1003
		private void InitializeTable1003()
		{
			// variables for setting keys and relationships
			IEntityKey primaryKey;
			// Only TABLE_1003 and TABLE_1099 declare this variable, because TABLE_1010 passes an
			// inline empty array to SetRelationships instead.
			IRelationship[] outRelationships;
			
			// The base entity "VISAGEEntity" is fetched here and fetched again for its attributes
			// and relationships. The code relies on it being available through GetEntity before
			// this method runs.
			EntityDefinitionBase entityDefinition = new Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel.Entity(this, "TABLE_1003", this.GetEntity("VISAGEEntity"), false, "", EntityModifier.FINAL, EntityScope.INTERNAL);
			// Of the six own attributes, only id and NORMAL_EQUIPMENT_CODE pass their own full
			// name as the fourth argument. The rest pass an empty string. None of them declares
			// Visage_id, so that attribute has to come from the base entity.
			List<IAttributeDefinition> attributes = new List<IAttributeDefinition>(new IAttributeDefinition[] {
						new Seabed_510_2013_MetaModel.Attribute(entityDefinition, "TABLE_1003.PIPELINE", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] {"Unit", 0, "MemberwiseClonable", ChangeableType.NON_CHANGEABLE}),
						new Seabed_510_2013_MetaModel.Attribute(entityDefinition, "TABLE_1003.CASE_NAME", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] {"Unit", 0, "MemberwiseClonable", ChangeableType.NON_CHANGEABLE}),
						new Seabed_510_2013_MetaModel.Attribute(entityDefinition, "TABLE_1003.id", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "TABLE_1003.id", new object[] {"Unit", 0, "MemberwiseClonable", ChangeableType.NON_CHANGEABLE}),
						new Seabed_510_2013_MetaModel.Attribute(entityDefinition, "TABLE_1003.NORMAL_EQUIPMENT_GROUP", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] {"Unit", 0, "MemberwiseClonable", ChangeableType.NON_CHANGEABLE}),
						new Seabed_510_2013_MetaModel.Attribute(entityDefinition, "TABLE_1003.NORMAL_EQUIPMENT_CODE", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "TABLE_1003.NORMAL_EQUIPMENT_CODE", new object[] {"Unit", 0, "MemberwiseClonable", ChangeableType.NON_CHANGEABLE}),
						new Seabed_510_2013_MetaModel.Attribute(entityDefinition, "TABLE_1003.updated_table1003", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] {"Unit", 0, "MemberwiseClonable", ChangeableType.NON_CHANGEABLE})
					});
			
			// set own and inherited attributes
			entityDefinition.SetAttributes(attributes.ToArray(), this.GetEntity("VISAGEEntity").Attributes);
			
			// primary key = Visage_id
			primaryKey = new Seabed_510_2013_MetaModel.EntityKey("Visage_id", EntityKeyType.PRIMARY, new IAttributeDefinition[] {
				entityDefinition.GetAttribute("Visage_id")});
			// The primary key looks up Visage_id in the merged attribute set, which is why
			// SetAttributes must run first. The second array, with no entries, gives no further
			// keys. The third array gives one single-column foreign key on the integer attribute
			// updated_table1003.
			entityDefinition.SetKeys(primaryKey, new IEntityKey[0], new IEntityKey[] {
					// foreign key = TABLE_1003.updated_table1003
					new Seabed_510_2013_MetaModel.EntityKey("TABLE_1003.updated_table1003", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
						entityDefinition.GetAttribute("TABLE_1003.updated_table1003")})});
			
			// set relationships for this entity
			outRelationships = new Relationship[] {
				new Seabed_510_2013_MetaModel.Relationship(this, "TABLE_1003.updated_table1003", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entityDefinition, entityDefinition.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "Seabed_128_1997", "Visage_id", true, false)};
			// The relationship above reads entityDefinition.ForeignKeys[0], which holds something
			// only after SetKeys has run. It is a composition from this entity to Seabed_128_1997
			// through Visage_id, with ZERO_OR_MORE on one end and ZERO_OR_ONE on the other. It is
			// combined here with the relationships inherited from VISAGEEntity.
			entityDefinition.SetRelationships(outRelationships, this.GetEntity("VISAGEEntity").Relationships);
			// Among the three entities, only this one sets restricting relationships. It borrows
			// the "Proximity_constraint" relationship from Seabed_128_1997, so that entity and its
			// relationship must be available before this line runs.
			entityDefinition.SetRestrictingRelationships(new IRelationship[] {this.GetEntity("Seabed_128_1997").GetRelationship("Proximity_constraint")});
			
			// add entity to this model
			this.AddEntity("TABLE_1003", entityDefinition);
		}
		
		// entityDefinition = TABLE_1010
		private void InitializeTable1010()
		{
			// variables for setting keys
			IEntityKey primaryKey;
			
			// TABLE_1010 is built on "PropTable" rather than VISAGEEntity. As a result, its
			// inherited attributes, such as Visage_id and the node columns used below, come from
			// that base.
			EntityDefinitionBase entityDefinition = new Seabed_510_2013_MetaModel.Entity(this, "TABLE_1010", this.GetEntity("PropTable"), false, "", EntityModifier.FINAL, EntityScope.INTERNAL);
			// Only two own attributes are declared, and both are DOUBLE.
			List<IAttributeDefinition> attributes = new List<IAttributeDefinition>(new IAttributeDefinition[] {
						new Seabed_510_2013_MetaModel.Attribute(entityDefinition, "TABLE_1010.FWSD", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] {"Unit", 0, "MemberwiseClonable", ChangeableType.NON_CHANGEABLE}),
						new Seabed_510_2013_MetaModel.Attribute(entityDefinition, "TABLE_1010.FWSFL", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] {"Unit", 0, "MemberwiseClonable", ChangeableType.NON_CHANGEABLE})
					});
			
			// set own and inherited attributes
			entityDefinition.SetAttributes(attributes.ToArray(), this.GetEntity("PropTable").Attributes);
			
			// primary key = Visage_id
			primaryKey = new Seabed_510_2013_MetaModel.EntityKey("Visage_id", EntityKeyType.PRIMARY, new IAttributeDefinition[] {
				entityDefinition.GetAttribute("Visage_id")});
			// The foreign key "TABLE_1010.1" is composite and spans NODE1ID and NODE2ID in that
			// order. Neither attribute is among the two declared above, so both lookups depend on
			// attributes inherited from PropTable. No own relationship is built on this key, since
			// the relationship array passed below is empty.
			entityDefinition.SetKeys(primaryKey, new IEntityKey[0], new IEntityKey[] {
					// foreign key = NODE1ID,NODE2ID
					new Seabed_510_2013_MetaModel.EntityKey("TABLE_1010.1", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
						entityDefinition.GetAttribute("TABLE_1010.NODE1ID"),
						entityDefinition.GetAttribute("TABLE_1010.NODE2ID")})});
			
			// set relationships for this entity
			entityDefinition.SetRelationships(new IRelationship[0], this.GetEntity("PropTable").Relationships);
			
			// add entity to this model
			this.AddEntity("TABLE_1010", entityDefinition);
		}
		
		// entityDefinition = TABLE_1099
		private void InitializeTable1099()
		{
			// variables for setting keys and relationships
			IEntityKey primaryKey;
			// This variable ends up holding only an empty array, so the entity gets just the
			// relationships inherited from MetaDataTable.
			IRelationship[] outRelationships;
			
			// TABLE_1099 derives from "MetaDataTable", and that entity's attributes and
			// relationships are merged in below.
			EntityDefinitionBase entityDefinition = new Seabed_510_2013_MetaModel.Entity(this, "TABLE_1099", this.GetEntity("MetaDataTable"), false, "", EntityModifier.FINAL, EntityScope.INTERNAL);
			// Two attributes differ from the usual pattern. The id attribute carries the extra
			// entries "Name" and "PrimaryKey" in its option array. DESCRIPTION uses VARCHAR
			// instead of NVARCHAR and ChangeableType.None instead of NON_CHANGEABLE.
			List<IAttributeDefinition> attributes = new List<IAttributeDefinition>(new IAttributeDefinition[] {
						new Seabed_510_2013_MetaModel.Attribute(entityDefinition, "TABLE_1099.TOTAL_NFIELD", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] {"Unit", 0, "MemberwiseClonable", ChangeableType.NON_CHANGEABLE}),
						new Seabed_510_2013_MetaModel.Attribute(entityDefinition, "TABLE_1099.SENSITIVITY_CASE", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "TABLE_1099.SENSITIVITY_CASE", new object[] {"Unit", 0, "MemberwiseClonable", ChangeableType.NON_CHANGEABLE}),
						new Seabed_510_2013_MetaModel.Attribute(entityDefinition, "TABLE_1099.BACKBONE_P", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "TABLE_1099.BACKBONE_P", new object[] {"Unit", 0, "MemberwiseClonable", ChangeableType.NON_CHANGEABLE}),
						new Seabed_510_2013_MetaModel.Attribute(entityDefinition, "TABLE_1099.MAX_BUILD_CAPACITY", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] {"Unit", 0, "MemberwiseClonable", ChangeableType.NON_CHANGEABLE}),
						new Seabed_510_2013_MetaModel.Attribute(entityDefinition, "TABLE_1099.id", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "TABLE_1099.id", new object[] {"Unit", 0, "Name", "PrimaryKey", "MemberwiseClonable", ChangeableType.NON_CHANGEABLE}),
						new Seabed_510_2013_MetaModel.Attribute(entityDefinition, "TABLE_1099.DESCRIPTION", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "", new object[] {"Unit", 0, "MemberwiseClonable", ChangeableType.None})
					});
			
			// set own and inherited attributes
			entityDefinition.SetAttributes(attributes.ToArray(), this.GetEntity("MetaDataTable").Attributes);
			
			// primary key = Visage_id
			primaryKey = new Seabed_510_2013_MetaModel.EntityKey("Visage_id", EntityKeyType.PRIMARY, new IAttributeDefinition[] {
				entityDefinition.GetAttribute("Visage_id")});
			// Only the primary key on Visage_id is declared here. Both the second key array and
			// the foreign key array are empty.
			entityDefinition.SetKeys(primaryKey, new IEntityKey[0], new IEntityKey[0]);
			
			// set relationships for this entity
			outRelationships = new Relationship[0];
			// With no own relationships, the merged relationship set consists solely of the ones
			// inherited from MetaDataTable.
			entityDefinition.SetRelationships(outRelationships, this.GetEntity("MetaDataTable").Relationships);
			
			// add entity to this model
			this.AddEntity("TABLE_1099", entityDefinition);
		}
	}
}
