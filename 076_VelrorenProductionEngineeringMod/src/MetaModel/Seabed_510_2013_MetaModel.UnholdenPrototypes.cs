/*
 * Builds entity definitions and registers each one in the metamodel. Each method follows the same
 * steps: it creates an entity under a parent fetched by name, sets the entity's own attributes
 * together with the parent's, and declares a primary key on "Unholden_Name" plus any foreign keys.
 * It then sets the entity's relationships merged with the parent's, in some cases adds restricting
 * relationships, and finally calls AddEntity. The state shared by all methods is the model's
 * entity registry read through base.GetEntity, so any entity named there must already be
 * registered. RelationshipPrototypeSeabed_510_2013_MetaModel_1, for example, has to run before
 * CreateFirstPhasePrototypeSeabed_510_2013_MetaModel.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	public sealed partial class Seabed_510_2013_MetaModel : global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ModelBase
	{
		/// <summary>
		/// Defines the final entity "Unholden_Well" on top of the abstract "Unholden_Model". It
		/// reads that parent from the registry, so it only works after
		/// RelationshipPrototypeSeabed_510_2013_MetaModel_1 has added it.
		/// </summary>
		private void CreateFirstPhasePrototypeSeabed_510_2013_MetaModel()
		{
			// The parent definition is passed in, and the same parent is read again in the calls
			// below to copy its attributes and relationships. Passing false and an empty string
			// matches what every other entity in this file passes.
			global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase entity = new Entity(this, "Unholden_Well", (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)base.GetEntity("Unholden_Model"), false, "", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.FINAL, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.PUBLIC);
			// The entity declares no attributes of its own. Its whole attribute set is the list
			// inherited from "Unholden_Model".
			entity.SetAttributes(new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
			{
			}, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)base.GetEntity("Unholden_Model")).Attributes);
			// The keys repeat those of "Unholden_Model". A primary key on "Unholden_Name" is
			// followed by an empty second key array and one foreign key over
			// "Unholden_WellboreReference". Both attributes must be found among the inherited
			// attributes set above, which is why SetAttributes runs first.
			entity.SetKeys((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey)(new EntityKey("Unholden_Name", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.PRIMARY, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]{entity.GetAttribute("Unholden_Name")})), new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]
			{
			}, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]
			{
				(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey)(new EntityKey("Unholden_WELLBORE_NAME", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]{entity.GetAttribute("Unholden_WellboreReference")}))
			});
			// No new relationships are added. The entity carries over exactly the parent's
			// relationships.
			entity.SetRelationships(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[]
			{
			}, base.GetEntity("Unholden_Model").Relationships);
			// Registering under the same name passed to the constructor lets later GetEntity
			// lookups find this definition.
			base.AddEntity("Unholden_Well", entity);
		}
		/// <summary>
		/// Defines the abstract entity "Unholden_Model", derived from "Model". Other methods in
		/// this file read it as a parent, so this method must run before them.
		/// </summary>
		private void RelationshipPrototypeSeabed_510_2013_MetaModel_1()
		{
			// ABSTRACT is the only such modifier in this file. The other entities use FINAL or
			// INSTANTIABLE, and "Unholden_Well" is built on top of this abstract one.
			global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase entity = new Entity(this, "Unholden_Model", (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)base.GetEntity("Model"), false, "", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.ABSTRACT, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.PUBLIC);
			// The one attribute added is an optional DOUBLE with an empty description. The
			// trailing object array holds name/value pairs: a default value of 0 and a changeable
			// type of IF_WELLBORE_NOT_READY. Every attribute in this file uses the same pair
			// layout.
			entity.SetAttributes(new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
			{
				(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition)(new Attribute(entity, "Unholden_WaterDepth", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[]
				{
					"Unholden_DefaultValue", 0, "Unholden_ChangeableType", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.IF_WELLBORE_NOT_READY
				}))
			}, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)base.GetEntity("Model")).Attributes);
			// "Unholden_Name" and "Unholden_WellboreReference" are not among the attributes
			// declared just above. GetAttribute has to resolve them from the attributes inherited
			// from "Model", which were passed as the second argument to SetAttributes.
			entity.SetKeys((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey)(new EntityKey("Unholden_Name", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.PRIMARY, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]{entity.GetAttribute("Unholden_Name")})), new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]
			{
			}, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]
			{
				(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey)(new EntityKey("Unholden_WELLBORE_NAME", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]{entity.GetAttribute("Unholden_WellboreReference")}))
			});
			// No relationships of its own are added. Those of "Model" are inherited, and
			// "Unholden_Well" inherits them in turn.
			entity.SetRelationships(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[]
			{
			}, base.GetEntity("Model").Relationships);
			// From here on, GetEntity("Unholden_Model") returns this definition, including the
			// entity it is used for in CreateFirstPhasePrototypeSeabed_510_2013_MetaModel.
			base.AddEntity("Unholden_Model", entity);
		}
		/// <summary>
		/// Defines the final entity "Unholden_SeabedNodePoint" under "Unholden_Unholden_Model". It
		/// adds a composition link to "Unholden_SeabedNodePointSet" that is carried by a foreign
		/// key.
		/// </summary>
		private void RelationshipPrototypeSeabed_510_2013_MetaModel_2()
		{
			// The parent "Unholden_Unholden_Model" is fetched from the registry here and again in
			// the SetAttributes and SetRelationships calls, so it must already be registered.
			global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase entity = new Entity(this, "Unholden_SeabedNodePoint", (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)base.GetEntity("Unholden_Unholden_Model"), false, "", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.FINAL, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.PUBLIC);
			// Two optional attributes are added: a DOUBLE water depth whose description is its own
			// name, and an INTEGER "Unholden_RiserRoughness". The foreign key below is declared
			// over that INTEGER attribute.
			entity.SetAttributes(new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
			{
				(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition)(new Attribute(entity, "Unholden_WaterDepth", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Unholden_WaterDepth", new object[]
				{
					"Unholden_DefaultValue", 0, "Unholden_ChangeableType", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.IF_WELLBORE_NOT_READY
				})),
				new Attribute(entity, "Unholden_RiserRoughness", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[]
				{
					"Unholden_DefaultValue", 0, "Unholden_ChangeableType", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.IF_WELLBORE_NOT_READY
				})
			}, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)base.GetEntity("Unholden_Unholden_Model")).Attributes);
			// The single foreign key "Unholden_SeabedNodePointSetLink" uses
			// "Unholden_RiserRoughness". It only resolves because that attribute was set in the
			// previous step.
			entity.SetKeys((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey)(new EntityKey("Unholden_Name", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.PRIMARY, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]{entity.GetAttribute("Unholden_Name")})), new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]
			{
			}, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]
			{
				(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey)(new EntityKey("Unholden_SeabedNodePointSetLink", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]{entity.GetAttribute("Unholden_RiserRoughness")}))
			});
			// The relationship picks up its key through entity.ForeignKeys[0]. That index refers
			// to the one foreign key declared above, so SetKeys must run first, and adding a
			// foreign key ahead of it would change which key this link uses. The related entity,
			// "Unholden_SeabedNodePointSet", and its "Unholden_Name" attribute are given as names
			// rather than looked up here. The two cardinalities are ZERO_OR_MORE and ZERO_OR_ONE.
			entity.SetRelationships(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[]
			{
				new Relationship((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel)this, "Unholden_SeabedNodePointSetLink", false, "", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.RelationshipType.COMPOSITION, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[0], global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_ONE, "Unholden_SeabedNodePointSet", "Unholden_Name", true, false)
			}, base.GetEntity("Unholden_Unholden_Model").Relationships);
			// The registry name equals both the constructor name and the entity name used later,
			// which keeps lookups consistent.
			base.AddEntity("Unholden_SeabedNodePoint", entity);
		}
		/// <summary>
		/// Defines the instantiable entity "Unholden_TopographyModel" under "Unholden_CommonModel".
		/// It also ties the entity to relationships already owned by two other entities.
		/// </summary>
		private void ZIndependentSeabed_510_2013_MetaModel_1()
		{
			// INSTANTIABLE sets this entity apart from the FINAL and ABSTRACT ones built elsewhere
			// in this file.
			global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase entity = new Entity(this, "Unholden_TopographyModel", (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)base.GetEntity("Unholden_CommonModel"), false, "", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.INSTANTIABLE, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.PUBLIC);
			// Two optional DOUBLE attributes are added. Each gets a description key instead of an
			// empty string and the same default/changeable-type pairs as the rest of the file.
			entity.SetAttributes(new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
			{
				(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition)(new Attribute(entity, "Unholden_SeabedDepth", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Unholden_SeabedDepthDescription", new object[]
				{
					"Unholden_DefaultValue", 0, "Unholden_ChangeableType", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.IF_WELLBORE_NOT_READY
				})),
				new Attribute(entity, "Unholden_SeabedOceanCurrent", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Unholden_SeabedOceanCurrentDescription", new object[]
				{
					"Unholden_DefaultValue", 0, "Unholden_ChangeableType", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.IF_WELLBORE_NOT_READY
				})
			}, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)base.GetEntity("Unholden_CommonModel")).Attributes);
			// The primary key sits on the inherited "Unholden_Name". Both other key arrays are
			// empty, so this entity declares no foreign keys of its own.
			entity.SetKeys((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey)(new EntityKey("Unholden_Name", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.PRIMARY, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]{entity.GetAttribute("Unholden_Name")})), new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]
			{
			}, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]
			{
			});
			entity.SetRelationships(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[]
			{
			}, base.GetEntity("Unholden_CommonModel").Relationships);
			// Each restricting relationship is looked up by name on another registered entity.
			// Both "Unholden_XXXXX" and "Unholden_SeabedViscosityCorrelation" must already exist
			// and own a relationship named "Unholden_RockTemperatureCorrelation" before this runs.
			// This is the reason the step comes after the entity's own relationships are set and
			// before registration.
			entity.SetRestrictingRelationships(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[]
			{
				base.GetEntity("Unholden_XXXXX").GetRelationship("Unholden_RockTemperatureCorrelation"),
				base.GetEntity("Unholden_SeabedViscosityCorrelation").GetRelationship("Unholden_RockTemperatureCorrelation")
			});
			// Registers the finished definition under "Unholden_TopographyModel".
			base.AddEntity("Unholden_TopographyModel", entity);
		}
		/// <summary>
		/// Defines the final entity "Unholden_EccentricSeabedNodePointSet", which declares no
		/// attributes, keys or relationships beyond what it inherits. It is tied to three
		/// relationships that belong to other entities.
		/// </summary>
		private void ZIndependentSeabed_510_2013_MetaModel_2()
		{
			// The parent "Unholden_Unholden_Model" is the same one used by both node-point
			// entities. It must be registered before this method runs.
			global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase entity = new Entity(this, "Unholden_EccentricSeabedNodePointSet", (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)base.GetEntity("Unholden_Unholden_Model"), false, "", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.FINAL, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.PUBLIC);
			// A zero-length array works the same as the empty initializers used elsewhere: only
			// the parent's attributes apply.
			entity.SetAttributes(new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[0], ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)base.GetEntity("Unholden_Unholden_Model")).Attributes);
			// Only a primary key on the inherited "Unholden_Name" is declared. No foreign key
			// exists, so nothing here depends on ForeignKeys[0].
			entity.SetKeys((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey)(new EntityKey("Unholden_Name", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.PRIMARY, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]{entity.GetAttribute("Unholden_Name")})), new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]
			{
			}, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]
			{
			});
			entity.SetRelationships(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[]
			{
			}, base.GetEntity("Unholden_Unholden_Model").Relationships);
			// Three entities must already be registered, each owning a relationship named
			// "Unholden_NodePointSetLink". Each lookup reads from the registry, so this method has
			// to run after all three have been added.
			entity.SetRestrictingRelationships(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[]
			{
				base.GetEntity("Unholden_Mean_Safe_Working_Load").GetRelationship("Unholden_NodePointSetLink"),
				base.GetEntity("Unholden_Mooring_and_Anti_Torque_Properties").GetRelationship("Unholden_NodePointSetLink"),
				base.GetEntity("Unholden_Start").GetRelationship("Unholden_NodePointSetLink")
			});
			// Registering under this name makes it the entity named by the composition link in
			// ZIndependentSeabed_510_2013_MetaModel_3.
			base.AddEntity("Unholden_EccentricSeabedNodePointSet", entity);
		}
		/// <summary>
		/// Defines the final entity "Unholden_EccentricSeabedNodePoint" using the same pattern as
		/// "Unholden_SeabedNodePoint". The difference is that its foreign key sits on a dedicated
		/// INTEGER id attribute.
		/// </summary>
		private void ZIndependentSeabed_510_2013_MetaModel_3()
		{
			// As with the other node-point entities, the parent "Unholden_Unholden_Model" must
			// already be in the registry.
			global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase entity = new Entity(this, "Unholden_EccentricSeabedNodePoint", (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)base.GetEntity("Unholden_Unholden_Model"), false, "", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.FINAL, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.PUBLIC);
			// Of the three optional attributes, the two DOUBLE ones have description keys. The
			// INTEGER "Unholden_EccentricSeabedNodePointSetId" has an empty description and exists
			// to carry the foreign key declared next.
			entity.SetAttributes(new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
			{
				(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition)(new Attribute(entity, "Unholden_SeabedWaterDepth", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Unholden_SeabedWaterDepthDescription", new object[]
				{
					"Unholden_DefaultValue", 0, "Unholden_ChangeableType", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.IF_WELLBORE_NOT_READY
				})),
				new Attribute(entity, "Unholden_EccentricRiserRoughness", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Unholden_EccentricRiserRoughnessDescription", new object[]
				{
					"Unholden_DefaultValue", 0, "Unholden_ChangeableType", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.IF_WELLBORE_NOT_READY
				}),
				new Attribute(entity, "Unholden_EccentricSeabedNodePointSetId", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[]
				{
					"Unholden_DefaultValue", 0, "Unholden_ChangeableType", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.IF_WELLBORE_NOT_READY
				})
			}, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)base.GetEntity("Unholden_Unholden_Model")).Attributes);
			// The foreign key "Unholden_EccentricSeabedNodePointSetLink" is built over the id
			// attribute, which GetAttribute can find only because SetAttributes has already run.
			entity.SetKeys((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey)(new EntityKey("Unholden_Name", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.PRIMARY, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]{entity.GetAttribute("Unholden_Name")})), new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]
			{
			}, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]
			{
				(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey)(new EntityKey("Unholden_EccentricSeabedNodePointSetLink", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]{entity.GetAttribute("Unholden_EccentricSeabedNodePointSetId")}))
			});
			// ForeignKeys[0] is the id-based key from the step above. The link points by name to
			// "Unholden_EccentricSeabedNodePointSet" and its "Unholden_Name", with cardinalities
			// ZERO_OR_MORE and ZERO_OR_ONE. The relationship name matches the foreign key name,
			// just as in the plain node-point entity.
			entity.SetRelationships(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[]
			{
				new Relationship((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel)this, "Unholden_EccentricSeabedNodePointSetLink", false, "", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.RelationshipType.COMPOSITION, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[0], global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_ONE, "Unholden_EccentricSeabedNodePointSet", "Unholden_Name", true, false)
			}, base.GetEntity("Unholden_Unholden_Model").Relationships);
			// Adds the last definition built in this file. It is registered under the same name
			// used in its constructor.
			base.AddEntity("Unholden_EccentricSeabedNodePoint", entity);
		}
	}
}
