/*
 * Registers two entity definitions in the metamodel, Pipe_Deflections and Scenarios, each derived
 * from a Well_Parameter_Sets_ entity looked up by name. Each method follows the same order: create
 * the entity over its parent, set attributes, then keys, then relationships, and finally add it
 * under its name. Both parent entities must already be registered before these methods run,
 * because every step reads them through GetEntity.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
	using System;

	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		private void DefinePipeDeflectionsEntity()
		{
			// The parent entity is passed to the constructor and its attribute list and
			// relationships are reused below, so this entity extends the parent rather than
			// copying it.
			EntityDefinitionBase entityDefinitionBase = new Entity(this, "Pipe_Deflections", base.GetEntity("Well_Parameter_Sets_Pipe_Deflections"), false, "", EntityModifier.FINAL, EntityScope.INTERNAL);
			// Adds one optional PipeRow attribute typed as a tinyint array; the object array holds
			// property/value pairs, here marking it read-only and non-editable.
			entityDefinitionBase.SetAttributes(new IAttributeDefinition[]
			{
				new Seabed_510_2013_MetaModel.Attribute(entityDefinitionBase, "PipeRow", QueryDataTypes.TINYINT_ARRAY, Optionality.OPTIONAL, "", new object[]
				{
					MetaDataProperty.NOT_ELEMENT_IN_LINK_TABLE,
					0,
					EntityUserDataProperty.CHANGEABLE_TYPE,
					ChangeableType.READ_ONLY_NON_EDITABLE
				})
			}, base.GetEntity("Well_Parameter_Sets_Pipe_Deflections").Attributes);
			// SCENARIO_ID and XMLSerializationData are not declared in this method, so these
			// lookups only succeed because SetAttributes above already merged in the parent's
			// attributes; keys must therefore be set after attributes.
			entityDefinitionBase.SetKeys(new Seabed_510_2013_MetaModel.EntityKey("SCENARIO_ID", EntityKeyType.PRIMARY, new IAttributeDefinition[]
			{
				entityDefinitionBase.GetAttribute("SCENARIO_ID")
			}), new IEntityKey[0], new IEntityKey[]
			{
				new Seabed_510_2013_MetaModel.EntityKey("ENTITY_KEY_FOREIGN", EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					entityDefinitionBase.GetAttribute("XMLSerializationData")
				})
			});
			// No relationships of its own are added; only the parent's relationships apply.
			entityDefinitionBase.SetRelationships(new IRelationship[0], base.GetEntity("Well_Parameter_Sets_Pipe_Deflections").Relationships);
			// Registering the entity last means it is added only once its attributes, keys and
			// relationships are complete.
			base.AddEntity("Pipe_Deflections", entityDefinitionBase);
		}

		private void DefineScenariosEntity()
		{
			EntityDefinitionBase entityDefinitionBase = new Entity(this, "Scenarios", base.GetEntity("Well_Parameter_Sets_Scenarios"), false, "", EntityModifier.FINAL, EntityScope.INTERNAL);
			// Five NVARCHAR attributes are read-only and non-editable; SimulationType differs,
			// being VARCHAR and marked only NON_EDITABLE.
			entityDefinitionBase.SetAttributes(new IAttributeDefinition[]
			{
				new Seabed_510_2013_MetaModel.Attribute(entityDefinitionBase, "Activity", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
				{
					MetaDataProperty.NOT_ELEMENT_IN_LINK_TABLE,
					0,
					EntityUserDataProperty.CHANGEABLE_TYPE,
					ChangeableType.READ_ONLY_NON_EDITABLE
				}),
				new Seabed_510_2013_MetaModel.Attribute(entityDefinitionBase, "AnnularityName", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
				{
					MetaDataProperty.NOT_ELEMENT_IN_LINK_TABLE,
					0,
					EntityUserDataProperty.CHANGEABLE_TYPE,
					ChangeableType.READ_ONLY_NON_EDITABLE
				}),
				new Seabed_510_2013_MetaModel.Attribute(entityDefinitionBase, "WellName", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
				{
					MetaDataProperty.NOT_ELEMENT_IN_LINK_TABLE,
					0,
					EntityUserDataProperty.CHANGEABLE_TYPE,
					ChangeableType.READ_ONLY_NON_EDITABLE
				}),
				new Seabed_510_2013_MetaModel.Attribute(entityDefinitionBase, "FormationName", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
				{
					MetaDataProperty.NOT_ELEMENT_IN_LINK_TABLE,
					0,
					EntityUserDataProperty.CHANGEABLE_TYPE,
					ChangeableType.READ_ONLY_NON_EDITABLE
				}),
				new Seabed_510_2013_MetaModel.Attribute(entityDefinitionBase, "Location", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
				{
					MetaDataProperty.NOT_ELEMENT_IN_LINK_TABLE,
					0,
					EntityUserDataProperty.CHANGEABLE_TYPE,
					ChangeableType.READ_ONLY_NON_EDITABLE
				}),
				new Seabed_510_2013_MetaModel.Attribute(entityDefinitionBase, "SimulationType", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "", new object[]
				{
					MetaDataProperty.NOT_ELEMENT_IN_LINK_TABLE,
					0,
					EntityUserDataProperty.CHANGEABLE_TYPE,
					ChangeableType.NON_EDITABLE
				})
			}, base.GetEntity("Well_Parameter_Sets_Scenarios").Attributes);
			// Unlike Pipe_Deflections, Scenarios has only the SCENARIO_ID primary key and no
			// foreign key.
			entityDefinitionBase.SetKeys(new Seabed_510_2013_MetaModel.EntityKey("SCENARIO_ID", EntityKeyType.PRIMARY, new IAttributeDefinition[]
			{
				entityDefinitionBase.GetAttribute("SCENARIO_ID")
			}), new IEntityKey[0], new IEntityKey[0]);
			entityDefinitionBase.SetRelationships(new IRelationship[0], base.GetEntity("Well_Parameter_Sets_Scenarios").Relationships);
			base.AddEntity("Scenarios", entityDefinitionBase);
		}
	}
}
