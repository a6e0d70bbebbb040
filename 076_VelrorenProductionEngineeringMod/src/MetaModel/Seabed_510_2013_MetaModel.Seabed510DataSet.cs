/*
 * Builds the query-model metadata for one entity, Seabed_510_Data_Set, and registers it on this
 * model. The entity is created as a FINAL, DOMAIN-scoped child of SimulationItem. Its sixteen
 * optional attributes, its primary and foreign keys and its three composition relationships are
 * then set in that order. The attribute and relationship calls also pass along SimulationItem's
 * own attributes or relationships. Later steps look up attributes and foreign keys on the entity
 * built so far, so the order of the calls matters, and AddEntity runs only once the definition is
 * complete.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ModelBase
	{
		/// <summary>
		/// Order matters here: SetKeys looks up attributes on the entity by name, so it must run
		/// after SetAttributes. SetRelationships reads ForeignKeys by index, so it must run after
		/// SetKeys. The primary key uses Seabed_SurfaceCool_Asset_ID, which is not among the
		/// sixteen attributes declared here. It can only resolve through the SimulationItem
		/// attributes passed with them, so renaming it or dropping that second argument breaks the
		/// lookup. The empty key array between the primary and foreign keys keeps its place in the
		/// call even though nothing goes in it.
		/// </summary>
		private void DefineSeabed510DataSetEntity()
		{
			// The name given here, Seabed_510_Data_Set, must match the name used in AddEntity at
			// the end and the first relationship's target. That relationship points the
			// Environmental_Conditions_Profile foreign key back at this same entity. Each
			// attribute's option array is a flat list of name-value pairs. Every one sets
			// DefaultValue to 0 and modifiable to Always, and the INTEGER attributes add encrypted
			// No. Each relationship takes its foreign key by position, so ForeignKeys[1] is
			// Container_ID_ID and links to PSSimulation, and ForeignKeys[2] is Pipeline_ID_ID and
			// links to PSEquipmentSummary. Reordering the foreign-key array would silently pair
			// relationships with the wrong keys.
			global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase entity = (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase)new Seabed_510_2013_MetaModel.Entity((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel)this, "Seabed_510_Data_Set", base.GetEntity("SimulationItem"), false, "", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.FINAL, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.DOMAIN);
			((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase)entity).SetAttributes(new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[16]
			{
				(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition)new Seabed_510_2013_MetaModel.Attribute((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity, "Operation_Phase", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[6]
				{
					"DefaultValue",
					(object)0,
					"encrypted",
					"No",
					"modifiable",
					(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Always
				}),
				(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition)new Seabed_510_2013_MetaModel.Attribute((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity, "Operation_Process_Type", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[6]
				{
					"DefaultValue",
					(object)0,
					"encrypted",
					"No",
					"modifiable",
					(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Always
				}),
				(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition)new Seabed_510_2013_MetaModel.Attribute((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity, "Description", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					(object)0,
					"modifiable",
					(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Always
				}),
				(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition)new Seabed_510_2013_MetaModel.Attribute((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity, "Operation_Condition", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					(object)0,
					"modifiable",
					(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Always
				}),
				(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition)new Seabed_510_2013_MetaModel.Attribute((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity, "Environmental_Locations", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[6]
				{
					"DefaultValue",
					(object)0,
					"encrypted",
					"No",
					"modifiable",
					(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Always
				}),
				(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition)new Seabed_510_2013_MetaModel.Attribute((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity, "Water_Depth_Operation", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[6]
				{
					"DefaultValue",
					(object)0,
					"encrypted",
					"No",
					"modifiable",
					(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Always
				}),
				(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition)new Seabed_510_2013_MetaModel.Attribute((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity, "Seabed_Condition", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[6]
				{
					"DefaultValue",
					(object)0,
					"encrypted",
					"No",
					"modifiable",
					(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Always
				}),
				(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition)new Seabed_510_2013_MetaModel.Attribute((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity, "Ocean_Seawater_Density", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					(object)0,
					"modifiable",
					(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Always
				}),
				(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition)new Seabed_510_2013_MetaModel.Attribute((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity, "Seabed_Shear_Strength", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					(object)0,
					"modifiable",
					(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Always
				}),
				(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition)new Seabed_510_2013_MetaModel.Attribute((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity, "Seabed_Static_Shear_Strength", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					(object)0,
					"modifiable",
					(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Always
				}),
				(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition)new Seabed_510_2013_MetaModel.Attribute((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity, "Solid_Seabed", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[6]
				{
					"DefaultValue",
					(object)0,
					"encrypted",
					"No",
					"modifiable",
					(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Always
				}),
				(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition)new Seabed_510_2013_MetaModel.Attribute((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity, "Seabed_Nominal_Cell_Size", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					(object)0,
					"modifiable",
					(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Always
				}),
				(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition)new Seabed_510_2013_MetaModel.Attribute((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity, "Seabed_Boundary_Maximum_Load_Factor", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[6]
				{
					"DefaultValue",
					(object)0,
					"encrypted",
					"No",
					"modifiable",
					(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Always
				}),
				(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition)new Seabed_510_2013_MetaModel.Attribute((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity, "Environmental_Conditions_Profile", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					(object)0,
					"modifiable",
					(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Always
				}),
				(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition)new Seabed_510_2013_MetaModel.Attribute((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity, "Container_ID", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					(object)0,
					"modifiable",
					(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Always
				}),
				(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition)new Seabed_510_2013_MetaModel.Attribute((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity, "Pipeline_ID", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[4]
				{
					"DefaultValue",
					(object)0,
					"modifiable",
					(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Always
				})
			}, base.GetEntity("SimulationItem").Attributes);
			((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase)entity).SetKeys((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey)new Seabed_510_2013_MetaModel.EntityKey("Seabed_SurfaceCool_Asset_ID", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.PRIMARY, new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[1]
			{
				((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity).GetAttribute("Seabed_SurfaceCool_Asset_ID")
			}), new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[0]
			{
			}, new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[3]
			{
				(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey)new Seabed_510_2013_MetaModel.EntityKey("Environmental_Conditions_Profile_ID", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN, new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[1]
				{
					((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity).GetAttribute("Environmental_Conditions_Profile")
				}),
				(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey)new Seabed_510_2013_MetaModel.EntityKey("Container_ID_ID", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN, new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[1]
				{
					((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity).GetAttribute("Container_ID")
				}),
				(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey)new Seabed_510_2013_MetaModel.EntityKey("Pipeline_ID_ID", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN, new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[1]
				{
					((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity).GetAttribute("Pipeline_ID")
				})
			});
			((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase)entity).SetRelationships(new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[3]
			{
				(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship)new Seabed_510_2013_MetaModel.Relationship((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel)this, "Environmental_Conditions_Profile_ID", false, "", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.RelationshipType.COMPOSITION, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_MORE, (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity, ((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity).ForeignKeys[0], global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_ONE, "Seabed_510_Data_Set", "Seabed_SurfaceCool_Asset_ID", true, false),
				(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship)new Seabed_510_2013_MetaModel.Relationship((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel)this, "Container_ID_ID", false, "", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.RelationshipType.COMPOSITION, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_MORE, (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity, ((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity).ForeignKeys[1], global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_ONE, "PSSimulation", "Seabed_SurfaceCool_Asset_ID", false, true),
				(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship)new Seabed_510_2013_MetaModel.Relationship((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel)this, "Pipeline_ID_ID", false, "", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.RelationshipType.COMPOSITION, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_MORE, (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity, ((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity).ForeignKeys[2], global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_ONE, "PSEquipmentSummary", "Seabed_SurfaceCool_Asset_ID", true, false)
			}, base.GetEntity("SimulationItem").Relationships);
			((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ModelBase)this).AddEntity("Seabed_510_Data_Set", (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity);
		}
	}
}
