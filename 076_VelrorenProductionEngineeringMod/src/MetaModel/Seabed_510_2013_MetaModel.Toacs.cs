/*
 * Registers two entity definitions, TOACS and TOAC, in this metamodel, each built on the
 * Seabed_Base entity and scoped to a scenario. Each method creates an Entity, gives it its own
 * optional attributes merged with those of Seabed_Base, declares a primary key on pk_toacs and one
 * foreign key per lookup column, and then wires relationships that pick those foreign keys by
 * position before registering the entity with AddEntity. Both methods fetch Seabed_Base through
 * GetEntity, so they depend on that entity being available when they run. The two definitions
 * point at each other by name: TOACS has a composition relationship naming TOAC, and TOAC has an
 * aggregation naming TOACS.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
	using System;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		/// <summary>
		/// Builds and registers the TOACS entity, whose lookup columns reference four other tables
		/// through foreign keys.
		/// </summary>
		private void tfxrqcq6ex3fyhh50mhhf()
		{
			// The entity derives from Seabed_Base, is marked FINAL and belongs to the scenario
			// scope, so each instance lives within one scenario.
			EntityDefinitionBase item = new Entity(this, "TOACS", GetEntity("Seabed_Base"), false, "", EntityModifier.FINAL, EntityScope.SCENARIO_ENTITY);
			// Every attribute declared here is optional, defaults to 0 and may be changed at any
			// time. The Seabed_Base attribute collection is passed alongside them, which is where
			// pk_toacs has to come from, since it is not among the nine attributes listed here.
			item.SetAttributes(new IAttributeDefinition[]
			{
				new Attribute(item, "Acs_Allowable_Tension_kFnLbfBuckling", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "M260783", new object[]
				{
					"defaultValue", 
					0, 
					"changeable", 
					ChangeableType.ALWAYS
				}),
				new Attribute(item, "Acs_Allowable_Tension_kFnLbfStrength", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "M261073", new object[]
				{
					"defaultValue", 
					0, 
					"changeable", 
					ChangeableType.ALWAYS
				}),
				new Attribute(item, "Acs_Description", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "M260836", new object[]
				{
					"defaultValue", 
					0, 
					"changeable", 
					ChangeableType.ALWAYS
				}),
				new Attribute(item, "Acs_Diameter_cmQ125", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Acs_Diameter_cmQ125", new object[]
				{
					"defaultValue", 
					0, 
					"changeable", 
					ChangeableType.ALWAYS
				}),
				new Attribute(item, "Acs_Diameter_cmQ136", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Acs_Diameter_cmQ136", new object[]
				{
					"defaultValue", 
					0, 
					"changeable", 
					ChangeableType.ALWAYS
				}),
				new Attribute(item, "Lookup_AcsType_AcsTypeId", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[]
				{
					"defaultValue", 
					0, 
					"changeable", 
					ChangeableType.ALWAYS
				}),
				new Attribute(item, "Lookup_AcsMaterialGroup_AcsMaterialGroupId", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[]
				{
					"defaultValue", 
					0, 
					"changeable", 
					ChangeableType.ALWAYS
				}),
				new Attribute(item, "Lookup_AcsCatalog_AcsId", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[]
				{
					"defaultValue", 
					0, 
					"changeable", 
					ChangeableType.ALWAYS
				}),
				new Attribute(item, "Lookup_Coating_CoatingId", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[]
				{
					"defaultValue", 
					0, 
					"changeable", 
					ChangeableType.ALWAYS
				})
			}, GetEntity("Seabed_Base").Attributes);
			// The primary key uses the pk_toacs attribute, the second key group is left empty, and
			// the foreign keys follow. Their order matters because the relationships below read
			// ForeignKeys by index: for example, index 3 is Coating_TOACS_FK1 on
			// Lookup_Coating_CoatingId, so reordering this array would attach a relationship to
			// the wrong column.
			item.SetKeys(new EntityKey("pk_toacs", EntityKeyType.PRIMARY, new IAttributeDefinition[]
			{
				item.GetAttribute("pk_toacs")
			}), new IEntityKey[0], new IEntityKey[]
			{
				new EntityKey("AcsType_TOACS_FK1", EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					item.GetAttribute("Lookup_AcsType_AcsTypeId")
				}),
				new EntityKey("AcsMaterial_TOACS_FK1", EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					item.GetAttribute("Lookup_AcsMaterialGroup_AcsMaterialGroupId")
				}),
				new EntityKey("AcsCatalog_TOACS_FK1", EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					item.GetAttribute("Lookup_AcsCatalog_AcsId")
				}),
				new EntityKey("Coating_TOACS_FK1", EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					item.GetAttribute("Lookup_Coating_CoatingId")
				})
			});
			// Each relationship reuses the name of its foreign key and pairs ZERO_OR_MORE on this
			// side with ZERO_OR_ONE on the other. The first three are aggregations, while the
			// Coating link is a composition naming TOAC and is the only one here whose first
			// trailing flag is true. The base entity's relationships are supplied as the second
			// argument, as with the attributes.
			item.SetRelationships(new IRelationship[]
			{
				new Relationship(this, "AcsType_TOACS_FK1", false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, item, item.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "Anchor_System_Capacity", "pk_toacs", false, false),
				new Relationship(this, "AcsMaterial_TOACS_FK1", false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, item, item.ForeignKeys[1], Cardinality.ZERO_OR_ONE, "Anchor_System_Capacity2", "pk_toacs", false, false),
				new Relationship(this, "AcsCatalog_TOACS_FK1", false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, item, item.ForeignKeys[2], Cardinality.ZERO_OR_ONE, "Anchor_System_Capacity7", "pk_toacs", false, false),
				new Relationship(this, "Coating_TOACS_FK1", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, item, item.ForeignKeys[3], Cardinality.ZERO_OR_ONE, "TOAC", "pk_toacs", true, false)
			}, GetEntity("Seabed_Base").Relationships);
			// Registration uses the same name as the entity, so lookups by "TOACS" return this
			// definition.
			base.AddEntity("TOACS", item);
		}

		/// <summary>
		/// Builds and registers the TOAC entity, which carries coating thickness values and
		/// references TOACS and a coating material by foreign key.
		/// </summary>
		private void eqldutxsuelo929e4gwv3c_j4()
		{
			// Same base, modifier and scope as TOACS, so both entities share the Seabed_Base
			// attribute and relationship sets.
			EntityDefinitionBase item = new Entity(this, "TOAC", GetEntity("Seabed_Base"), false, "", EntityModifier.FINAL, EntityScope.SCENARIO_ENTITY);
			// These four attributes are also optional, default to 0 and are always changeable.
			// Lookup_Coating_CoatingId has the same name as the column in TOACS, and its key is
			// the target of the TOACS relationship below.
			item.SetAttributes(new IAttributeDefinition[]
			{
				new Attribute(item, "Coating_Inner_Topcoat_DryFilm_Thickness_cmQ125", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "M260576", new object[]
				{
					"defaultValue", 
					0, 
					"changeable", 
					ChangeableType.ALWAYS
				}),
				new Attribute(item, "Coating_Outer_Topcoat_DryFilm_Thickness_cmQ125", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Coating_Outer_Topcoat_DryFilm_Thickness_cmQ125", new object[]
				{
					"defaultValue", 
					0, 
					"changeable", 
					ChangeableType.ALWAYS
				}),
				new Attribute(item, "Lookup_Coating_CoatingId", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[]
				{
					"defaultValue", 
					0, 
					"changeable", 
					ChangeableType.ALWAYS
				}),
				new Attribute(item, "Lookup_Coating_Inner_Topcoat_CoatMatId", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[]
				{
					"defaultValue", 
					0, 
					"changeable", 
					ChangeableType.ALWAYS
				})
			}, GetEntity("Seabed_Base").Attributes);
			// The primary key reuses the name pk_toacs and the pk_toacs attribute inherited from
			// Seabed_Base. ForeignKeys[0] is Coating_TOAC_FK1 and ForeignKeys[1] is
			// CoatingMaterial_TOAC_FK1, and the relationship array relies on that order.
			item.SetKeys(new EntityKey("pk_toacs", EntityKeyType.PRIMARY, new IAttributeDefinition[]
			{
				item.GetAttribute("pk_toacs")
			}), new IEntityKey[0], new IEntityKey[]
			{
				new EntityKey("Coating_TOAC_FK1", EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					item.GetAttribute("Lookup_Coating_CoatingId")
				}),
				new EntityKey("CoatingMaterial_TOAC_FK1", EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					item.GetAttribute("Lookup_Coating_Inner_Topcoat_CoatMatId")
				})
			});
			// Index 0 is an aggregation naming TOACS, and index 1 is a composition naming Coating
			// with its first trailing flag set to true, mirroring the composition TOACS declares
			// for its coating link.
			item.SetRelationships(new IRelationship[]
			{
				new Relationship(this, "Coating_TOAC_FK1", false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, item, item.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "TOACS", "pk_toacs", false, false),
				new Relationship(this, "CoatingMaterial_TOAC_FK1", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, item, item.ForeignKeys[1], Cardinality.ZERO_OR_ONE, "Coating", "pk_toacs", true, false)
			}, GetEntity("Seabed_Base").Relationships);
			// The entity is added under "TOAC", the name that the TOACS composition relationship
			// refers to.
			base.AddEntity("TOAC", item);
		}
	}
}
