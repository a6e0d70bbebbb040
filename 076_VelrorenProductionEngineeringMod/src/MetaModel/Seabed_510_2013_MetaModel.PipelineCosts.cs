/*
 * Declares three entity definitions for the metadata model, one per private initializer. Each
 * initializer follows the same sequence: it builds an Entity under a parent found through
 * GetEntity, sets its own attributes next to the parent's, sets primary and foreign keys, sets
 * relationships next to the parent's, and registers the entity with AddEntity. The steps depend on
 * that order, because keys fetch attributes by name through GetAttribute and relationships pick
 * foreign keys by their position in ForeignKeys. The parents "Model.Entity" and
 * "Model.ProjectBaseCost" must already be registered when these run, since their Attributes and
 * Relationships are read here.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
using System;


namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	public sealed partial class  Seabed_510_2013_MetaModel
		: ModelBase
	{
		/// <summary>
		/// Defines "Model.InvalidPipelineCost" under "Model.Entity". Its only own attribute, the
		/// optional integer InvalidCost_ent_id, ties each row to at most one "Model.PipelineCost".
		/// </summary>
		private void initialize_metadatainvalid_Pipeline_Model_Entity_Model_InvalidPipelineCost()
		{
			
			// Arguments are the owning model, the entity name, the parent definition, a flag, an
			// empty description, the FINAL modifier and LOCAL scope; the same name string is
			// repeated at AddEntity below.
			EntityDefinitionBase entityInvalid_Pipeline_Model_Entity_Model_InvalidPipelineCost = new Entity
			(	this,
				"Model.InvalidPipelineCost",
				GetEntity("Model.Entity"),
				false,
				"",
				EntityModifier.FINAL,
				EntityScope.LOCAL);
			
			// The second argument passes in the parent's attribute set. That set is where the
			// "ent_id" used by the primary key below comes from, since ent_id is not declared in
			// this method.
			entityInvalid_Pipeline_Model_Entity_Model_InvalidPipelineCost.SetAttributes
			(	new[] 
				{ 
					(IAttributeDefinition) new Attribute
					(	entityInvalid_Pipeline_Model_Entity_Model_InvalidPipelineCost,
						"InvalidCost_ent_id", QueryDataTypes.INTEGER,
						Optionality.OPTIONAL,
						"",
						"desc", 0, "changeable", ChangeableType.STATIC)
					
					
				},
				GetEntity("Model.Entity").Attributes);
			
			// Builds a primary key on ent_id, an empty second key array and one foreign key. Being
			// the only entry, that foreign key is what ForeignKeys[0] returns below, and its name
			// is reused word for word as the relationship name.
			entityInvalid_Pipeline_Model_Entity_Model_InvalidPipelineCost.SetKeys
			(	new EntityKey
					("ent_id",
						EntityKeyType.PRIMARY,
						entityInvalid_Pipeline_Model_Entity_Model_InvalidPipelineCost.GetAttribute("ent_id")),
				new IEntityKey[0],
				new [] { new EntityKey("Pipeline_Model_Entity_Model_PipelineCost_InvalidCosts",
					EntityKeyType.FOREIGN,
					entityInvalid_Pipeline_Model_Entity_Model_InvalidPipelineCost.GetAttribute("InvalidCost_ent_id")) }
			);
			
			// Declares a single composition: zero or more of these rows point through
			// InvalidCost_ent_id to zero or one PipelineCost, matched on that entity's ent_id.
			// Relationships inherited from Model.Entity come in through the second argument.
			entityInvalid_Pipeline_Model_Entity_Model_InvalidPipelineCost.SetRelationships
			(	new IRelationship[] 
					{ 
						new Relationship(this,"Pipeline_Model_Entity_Model_PipelineCost_InvalidCosts",
							false,
							"",
							RelationshipType.COMPOSITION,
							Cardinality.ZERO_OR_MORE,
							entityInvalid_Pipeline_Model_Entity_Model_InvalidPipelineCost,
							entityInvalid_Pipeline_Model_Entity_Model_InvalidPipelineCost.ForeignKeys[0],
							Cardinality.ZERO_OR_ONE,
							"Model.PipelineCost",
							"ent_id",
							true,
							false)
					},
				GetEntity("Model.Entity").Relationships);
			// Registers the entity under the same string given to the constructor; other
			// definitions that name "Model.InvalidPipelineCost" rely on this exact spelling.
			AddEntity("Model.InvalidPipelineCost",entityInvalid_Pipeline_Model_Entity_Model_InvalidPipelineCost);
		}



		/// <summary>
		/// Defines the abstract "Model.PipelineCost". It derives from "Model.ProjectBaseCost"
		/// rather than Model.Entity, so it builds on that entity's attributes and relationships.
		/// </summary>
		private void initialize_metadataIndexed_Pipeline_Model_Entity_Model_PipelineCost()
		{
			
			EntityDefinitionBase entityIndexed_Pipeline_Model_Entity_Model_PipelineCost = new Entity
			(	this,
				"Model.PipelineCost",
				GetEntity("Model.ProjectBaseCost"),
				false,
				"",
				EntityModifier.ABSTRACT,
				EntityScope.LOCAL);
			
			// Adds five own attributes: four optional integer *_ent_id columns that back the
			// composition foreign keys, and PipelineRatesCBA_ent_id, an NVARCHAR carrying a
			// free-text description.
			entityIndexed_Pipeline_Model_Entity_Model_PipelineCost.SetAttributes
			(	new[] 
				{ 
					(IAttributeDefinition) new Attribute
					(	entityIndexed_Pipeline_Model_Entity_Model_PipelineCost,
						"PipelineRatesCBA_ent_id", QueryDataTypes.NVARCHAR,
						Optionality.OPTIONAL,
						"Free form text description to distinguish this cost from others.",
						"desc", 0, "changeable", ChangeableType.STATIC),
					new Attribute
					(	entityIndexed_Pipeline_Model_Entity_Model_PipelineCost,
						"InstallCosts_ent_id", QueryDataTypes.INTEGER,
						Optionality.OPTIONAL,
						"",
						"desc", 0, "changeable", ChangeableType.STATIC),
					new Attribute
					(	entityIndexed_Pipeline_Model_Entity_Model_PipelineCost,
						"EquipmentBaseCost_ent_id", QueryDataTypes.INTEGER,
						Optionality.OPTIONAL,
						"",
						"desc", 0, "changeable", ChangeableType.STATIC),
					new Attribute
					(	entityIndexed_Pipeline_Model_Entity_Model_PipelineCost,
						"PipelineDesignBasisAndProjectCaseStudies_ent_id", QueryDataTypes.INTEGER,
						Optionality.OPTIONAL,
						"",
						"desc", 0, "changeable", ChangeableType.STATIC),
					new Attribute
					(	entityIndexed_Pipeline_Model_Entity_Model_PipelineCost,
						"PipelineInspectionMaintenanceAndProduction_ent_id", QueryDataTypes.INTEGER,
						Optionality.OPTIONAL,
						"",
						"desc", 0, "changeable", ChangeableType.STATIC)
					
					
				},
				GetEntity("Model.ProjectBaseCost").Attributes);
			
			// Declares seven foreign keys whose order matters, because the relationships below
			// take ForeignKeys[0] to [3] by index. Those slots map in turn to InstallCosts,
			// EquipmentBaseCost, PipelineDesignBasisAndProjectCaseStudies and
			// PipelineInspectionMaintenanceAndProduction, so inserting or reordering an entry
			// changes which attribute each composition uses. The last three keys
			// (SubSeaEngineering, LaunchingAndPipelineTesting and ProjectBaseCost) are not
			// referenced by index below.
			entityIndexed_Pipeline_Model_Entity_Model_PipelineCost.SetKeys
			(	new EntityKey
					("ent_id",
						EntityKeyType.PRIMARY,
						entityIndexed_Pipeline_Model_Entity_Model_PipelineCost.GetAttribute("ent_id")),
				new IEntityKey[0],
				new [] { new EntityKey("Pipeline_Model_Entity_Model_PipelineCost_InstallCosts",
					EntityKeyType.FOREIGN,
					entityIndexed_Pipeline_Model_Entity_Model_PipelineCost.GetAttribute("InstallCosts_ent_id")), 
					new EntityKey("Pipeline_Model_Entity_Model_PipelineCost_EquipmentBaseCost",
						EntityKeyType.FOREIGN,
						entityIndexed_Pipeline_Model_Entity_Model_PipelineCost.GetAttribute("EquipmentBaseCost_ent_id")), 
					new EntityKey("Pipeline_Model_Entity_Model_PipelineCost_PipelineDesignBasisAndProjectCaseStudies",
						EntityKeyType.FOREIGN,
						entityIndexed_Pipeline_Model_Entity_Model_PipelineCost.GetAttribute("PipelineDesignBasisAndProjectCaseStudies_ent_id")), 
					new EntityKey("Pipeline_Model_Entity_Model_PipelineCost_PipelineInspectionMaintenanceAndProduction",
						EntityKeyType.FOREIGN,
						entityIndexed_Pipeline_Model_Entity_Model_PipelineCost.GetAttribute("PipelineInspectionMaintenanceAndProduction_ent_id")), 
					new EntityKey("Pipeline_Model_Entity_Model_PipelineCost_SubSeaEngineering",
						EntityKeyType.FOREIGN,
						entityIndexed_Pipeline_Model_Entity_Model_PipelineCost.GetAttribute("SubSeaEngineering_ent_id")), 
					new EntityKey("Pipeline_Model_Entity_Model_PipelineCost_LaunchingAndPipelineTesting",
						EntityKeyType.FOREIGN,
						entityIndexed_Pipeline_Model_Entity_Model_PipelineCost.GetAttribute("LaunchingAndPipelineTesting_ent_id")), 
					new EntityKey("Pipeline_Model_Entity_Model_PipelineCost_ProjectBaseCost",
						EntityKeyType.FOREIGN,
						entityIndexed_Pipeline_Model_Entity_Model_PipelineCost.GetAttribute("ProjectBaseCost_ent_id")) }
			);
			
			// Declares six relationships: four compositions that reuse the foreign keys by index,
			// and two associations, flagged true in the third argument, that build a new EntityKey
			// holding only a name instead of reading ForeignKeys. Each one links zero or more
			// PipelineCost rows on this side to zero or one target row matched on ent_id.
			entityIndexed_Pipeline_Model_Entity_Model_PipelineCost.SetRelationships
			(	new IRelationship[] 
					{ 
						new Relationship(this,"Pipeline_Model_Entity_Model_PipelineCost_ProjectBaseCost",
							true,
							"",
							RelationshipType.ASSOCIATION,
							Cardinality.ZERO_OR_MORE,
							entityIndexed_Pipeline_Model_Entity_Model_PipelineCost,
							new EntityKey("Pipeline_Model_Entity_Model_PipelineCost_ProjectBaseCost", EntityKeyType.FOREIGN),
							Cardinality.ZERO_OR_ONE,
							"Model.ProjectBaseCost",
							"ent_id",
							false,
							false), 
						new Relationship(this,"Pipeline_Model_Entity_Model_PipelineCost_InstallCosts",
							false,
							"",
							RelationshipType.COMPOSITION,
							Cardinality.ZERO_OR_MORE,
							entityIndexed_Pipeline_Model_Entity_Model_PipelineCost,
							entityIndexed_Pipeline_Model_Entity_Model_PipelineCost.ForeignKeys[0],
							Cardinality.ZERO_OR_ONE,
							"Model.InstallCosts",
							"ent_id",
							false,
							true), 
						new Relationship(this,"Pipeline_Model_Entity_Model_PipelineCost_EquipmentBaseCost",
							false,
							"",
							RelationshipType.COMPOSITION,
							Cardinality.ZERO_OR_MORE,
							entityIndexed_Pipeline_Model_Entity_Model_PipelineCost,
							entityIndexed_Pipeline_Model_Entity_Model_PipelineCost.ForeignKeys[1],
							Cardinality.ZERO_OR_ONE,
							"Model.EquipmentBaseCost",
							"ent_id",
							false,
							true), 
						new Relationship(this,"Pipeline_Model_Entity_Model_PipelineCost_PipelineDesignBasisAndProjectCaseStudies",
							false,
							"",
							RelationshipType.COMPOSITION,
							Cardinality.ZERO_OR_MORE,
							entityIndexed_Pipeline_Model_Entity_Model_PipelineCost,
							entityIndexed_Pipeline_Model_Entity_Model_PipelineCost.ForeignKeys[2],
							Cardinality.ZERO_OR_ONE,
							"Model.EquipmentBaseCost",
							"ent_id",
							false,
							true), 
						new Relationship(this,"Pipeline_Model_Entity_Model_PipelineCost_PipelineInspectionMaintenanceAndProduction",
							false,
							"",
							RelationshipType.COMPOSITION,
							Cardinality.ZERO_OR_MORE,
							entityIndexed_Pipeline_Model_Entity_Model_PipelineCost,
							entityIndexed_Pipeline_Model_Entity_Model_PipelineCost.ForeignKeys[3],
							Cardinality.ZERO_OR_ONE,
							"Model.EquipmentBaseCost",
							"ent_id",
							false,
							true), 
						new Relationship(this,"Pipeline_Model_Entity_Model_PipelineCost_PipelineDesignBasisAndProjectCaseStudies",
							true,
							"",
							RelationshipType.ASSOCIATION,
							Cardinality.ZERO_OR_MORE,
							entityIndexed_Pipeline_Model_Entity_Model_PipelineCost,
							new EntityKey("Pipeline_Model_Entity_Model_PipelineCost_PipelineDesignBasisAndProjectCaseStudies", EntityKeyType.FOREIGN),
							Cardinality.ZERO_OR_ONE,
							"Model.ProjectBaseCost",
							"ent_id",
							false,
							false)
					},
				GetEntity("Model.ProjectBaseCost").Relationships);
			// Registers the entity under "Model.PipelineCost", the target name that the
			// InvalidPipelineCost composition refers to as a string.
			AddEntity("Model.PipelineCost",entityIndexed_Pipeline_Model_Entity_Model_PipelineCost);
		}



		/// <summary>
		/// Defines the instantiable "Entity.ModelPipelineIndependentCost" under Model.Entity, with
		/// composite keys and no relationships of its own.
		/// </summary>
		private void initialize_metadatainvalidCost()
		{
			
			// Unlike the two entities above, this one has a non-empty description, and it is
			// INSTANTIABLE instead of FINAL or ABSTRACT.
			EntityDefinitionBase entityinvalidCost = new Entity
			(	this,
				"Entity.ModelPipelineIndependentCost",
				GetEntity("Model.Entity"),
				false,
				"Intermediate entity to store an invalid cost",
				EntityModifier.INSTANTIABLE,
				EntityScope.LOCAL);
			
			// ModelName is the only attribute added. It is mandatory and NOT_CHANGEABLE, and its
			// extra arguments include "category" followed by "Model.PipelineCost" alongside
			// "desc".
			entityinvalidCost.SetAttributes
			(	new[] 
				{ 
					(IAttributeDefinition) new Attribute
					(	entityinvalidCost,
						"ModelName", QueryDataTypes.VARCHAR,
						Optionality.MANDATORY,
						"Denormalization of \"Fully qualified identifier\" of class in which entity is defined.",
						"desc", 0, "category", "Model.PipelineCost",
						"changeable", ChangeableType.NOT_CHANGEABLE)
					
					
				},
				GetEntity("Model.Entity").Attributes);
			
			// The primary key combines Cost_ent_id, ModelName and Type, so (5, "A", "X") and (5,
			// "A", "Y") count as distinct keys even though Cost_ent_id repeats. Both foreign keys
			// are composite as well: Cost_ent_id with ModelName, and Entity_ent_id with Type. Only
			// ModelName is declared in this method; the other attributes have to resolve from the
			// inherited set.
			entityinvalidCost.SetKeys
			(	new EntityKey
					("Cost_ent_id",
						EntityKeyType.PRIMARY,
						entityinvalidCost.GetAttribute("Cost_ent_id"), 
						entityinvalidCost.GetAttribute("ModelName"), 
						entityinvalidCost.GetAttribute("Type")),
				new IEntityKey[0],
				new [] { new EntityKey("Entity_ModelPipelineIndependentCost_Model_Entity_Model_Cost",
					EntityKeyType.FOREIGN,
					entityinvalidCost.GetAttribute("Cost_ent_id"), 
					entityinvalidCost.GetAttribute("ModelName")), 
					new EntityKey("Entity_ModelPipelineIndependentCost_Model_Entity",
						EntityKeyType.FOREIGN,
						entityinvalidCost.GetAttribute("Entity_ent_id"), 
						entityinvalidCost.GetAttribute("Type")) }
			);
			
			// Passes an empty own array, so the only relationships are those inherited from
			// Model.Entity, and neither foreign key above is bound to a relationship here.
			entityinvalidCost.SetRelationships
			(	new IRelationship[0],
				GetEntity("Model.Entity").Relationships);
			// Registers the entity under the same name string passed to the constructor.
			AddEntity("Entity.ModelPipelineIndependentCost",entityinvalidCost);
		}
	}
}
