/*
 * Registers three entity definitions in the meta-model, each derived from a base entity looked up
 * by name (CONVERSIONBASE, RISERJOINTBASE, BUOYANCY), so those bases must already be registered
 * when these methods run. Each method follows the same order: construct the entity, set its own
 * attributes merged with the base attributes, declare keys, declare relationships, then add it
 * under the same name it was constructed with. The order matters: keys look up attributes by name,
 * and relationships pick foreign keys by index from ForeignKeys.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
	using System;

	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		/// <summary>
		/// Adds one integer attribute, UNIT_ID, on top of the CONVERSIONBASE attributes. Every
		/// attribute here is optional, has size 0 and is marked NotChangeable.
		/// </summary>
		private void AddUnitConversionEntity()
		{
			EntityDefinitionBase entityDefinitionBase = new Entity(this, "Seabed_510_2012_Unit_Conversion", base.GetEntity("CONVERSIONBASE"), false, "", EntityModifier.FINAL, EntityScope.SUBSYSTEM);
			entityDefinitionBase.SetAttributes(new IAttributeDefinition[]
			{
				new Attribute(entityDefinitionBase, "UNIT_ID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
				{
					"Size",
					0,
					"Changeable",
					ChangeableType.NotChangeable
				})
			}, base.GetEntity("CONVERSIONBASE").Attributes);
			// Neither PRIMARY nor UNIT_CODE_FK is in the local attribute array, so both lookups
			// depend on the attributes passed in from CONVERSIONBASE. The empty array means no
			// unique keys are declared.
			entityDefinitionBase.SetKeys(new EntityKey("PRIMARY", EntityKeyType.PRIMARY, new IAttributeDefinition[]
			{
				entityDefinitionBase.GetAttribute("PRIMARY")
			}), new IEntityKey[0], new IEntityKey[]
			{
				new EntityKey("UNIT_CODE_FKEY", EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					entityDefinitionBase.GetAttribute("UNIT_CODE_FK")
				})
			});
			// No relationships of its own are added. Only the base entity's relationships are
			// passed along.
			entityDefinitionBase.SetRelationships(new IRelationship[0], base.GetEntity("CONVERSIONBASE").Relationships);
			base.AddEntity("Seabed_510_2012_Unit_Conversion", entityDefinitionBase);
		}

		/// <summary>
		/// Adds five optional foreign-key-style attributes to the RISERJOINTBASE set. Only the two
		/// integer stub attributes get foreign keys below; the material and product-type attributes
		/// stay plain columns.
		/// </summary>
		private void AddRiserJointWeightDataEntity()
		{
			EntityDefinitionBase entityDefinitionBase = new Entity(this, "Seabed_510_2013_Riser_Joint_Weight_Data", base.GetEntity("RISERJOINTBASE"), false, "", EntityModifier.FINAL, EntityScope.SUBSYSTEM);
			entityDefinitionBase.SetAttributes(new IAttributeDefinition[]
			{
				new Attribute(entityDefinitionBase, "RISER_JOINT_ID_FK", QueryDataTypes.TINYINT_ARRAY, Optionality.OPTIONAL, "", new object[]
				{
					"Size",
					0,
					"Changeable",
					ChangeableType.NotChangeable
				}),
				new Attribute(entityDefinitionBase, "SEABED_510_2012_MATERIAL_FK", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
				{
					"Size",
					0,
					"Changeable",
					ChangeableType.NotChangeable
				}),
				new Attribute(entityDefinitionBase, "SEABED_510_2012_PRD_TYPE_FK", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
				{
					"Size",
					0,
					"Changeable",
					ChangeableType.NotChangeable
				}),
				new Attribute(entityDefinitionBase, "STUB_ID_FK", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
				{
					"Size",
					0,
					"Changeable",
					ChangeableType.NotChangeable
				}),
				new Attribute(entityDefinitionBase, "SEABED_510_2012_STUB_ID_FK", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
				{
					"Size",
					0,
					"Changeable",
					ChangeableType.NotChangeable
				})
			}, base.GetEntity("RISERJOINTBASE").Attributes);
			// The order of the foreign-key array fixes the indices used later: STUB_ID_FKEY is
			// ForeignKeys[0] and SEABED_510_2012_STUB_ID_FKEY is ForeignKeys[1]. Reordering this
			// array without updating the relationships would bind them to the wrong targets.
			entityDefinitionBase.SetKeys(new EntityKey("PRIMARY", EntityKeyType.PRIMARY, new IAttributeDefinition[]
			{
				entityDefinitionBase.GetAttribute("PRIMARY")
			}), new IEntityKey[0], new IEntityKey[]
			{
				new EntityKey("STUB_ID_FKEY", EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					entityDefinitionBase.GetAttribute("STUB_ID_FK")
				}),
				new EntityKey("SEABED_510_2012_STUB_ID_FKEY", EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					entityDefinitionBase.GetAttribute("SEABED_510_2012_STUB_ID_FK")
				})
			});
			// Each relationship is a composition that pairs ZERO_OR_MORE with ZERO_OR_ONE and
			// reaches the PRIMARY key of a different target entity: RISER for index 0 and
			// SEABED_510_2012_RISER for index 1.
			entityDefinitionBase.SetRelationships(new IRelationship[]
			{
				new Relationship(this, "STUB_ID_FKEY", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entityDefinitionBase, entityDefinitionBase.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "RISER", "PRIMARY", true, false),
				new Relationship(this, "SEABED_510_2012_STUB_ID_FKEY", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entityDefinitionBase, entityDefinitionBase.ForeignKeys[1], Cardinality.ZERO_OR_ONE, "SEABED_510_2012_RISER", "PRIMARY", true, false)
			}, base.GetEntity("RISERJOINTBASE").Relationships);
			base.AddEntity("Seabed_510_2013_Riser_Joint_Weight_Data", entityDefinitionBase);
		}

		/// <summary>
		/// Extends BUOYANCY with four optional double attributes and an integer buoy_id that serves
		/// as the link to a riser joint.
		/// </summary>
		private void AddBuoyancyEntity()
		{
			EntityDefinitionBase entityDefinitionBase = new Entity(this, "Seabed_510_2013_Buoyancy", base.GetEntity("BUOYANCY"), false, "", EntityModifier.FINAL, EntityScope.SUBSYSTEM);
			entityDefinitionBase.SetAttributes(new IAttributeDefinition[]
			{
				new Attribute(entityDefinitionBase, "weight_air_newton_unitv3", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]
				{
					"Size",
					0,
					"Changeable",
					ChangeableType.NotChangeable
				}),
				new Attribute(entityDefinitionBase, "weight_water_newton_unitv6", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]
				{
					"Size",
					0,
					"Changeable",
					ChangeableType.NotChangeable
				}),
				new Attribute(entityDefinitionBase, "unit_weight_air_meterv12", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]
				{
					"Size",
					0,
					"Changeable",
					ChangeableType.NotChangeable
				}),
				new Attribute(entityDefinitionBase, "unit_weight_water_meterv13", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]
				{
					"Size",
					0,
					"Changeable",
					ChangeableType.NotChangeable
				}),
				new Attribute(entityDefinitionBase, "buoy_id", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
				{
					"Size",
					0,
					"Changeable",
					ChangeableType.NotChangeable
				})
			}, base.GetEntity("BUOYANCY").Attributes);
			// The single foreign key, FKey, is built on buoy_id, which is declared above, so
			// SetAttributes must run before this call.
			entityDefinitionBase.SetKeys(new EntityKey("PRIMARY", EntityKeyType.PRIMARY, new IAttributeDefinition[]
			{
				entityDefinitionBase.GetAttribute("PRIMARY")
			}), new IEntityKey[0], new IEntityKey[]
			{
				new EntityKey("FKey", EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					entityDefinitionBase.GetAttribute("buoy_id")
				})
			});
			// ForeignKeys[0] is the FKey built on buoy_id, relating this entity to the PRIMARY key
			// of RISER_JOINT as a composition.
			entityDefinitionBase.SetRelationships(new IRelationship[]
			{
				new Relationship(this, "FKey", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entityDefinitionBase, entityDefinitionBase.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "RISER_JOINT", "PRIMARY", true, false)
			}, base.GetEntity("BUOYANCY").Relationships);
			// Registration uses the same name string as the constructor, so later GetEntity calls
			// must use that exact name.
			base.AddEntity("Seabed_510_2013_Buoyancy", entityDefinitionBase);
		}
	}
}
