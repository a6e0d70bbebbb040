/*
 * Registers two entity definitions in the meta model, one for pipeline input and one for pipeline
 * output, each derived from the entity registered under EntitySeabedPipeline. Each method follows
 * the same order: build the entity against its parent, attach its own attributes merged with the
 * parent's, declare keys, attach the parent's relationships, then register it with AddEntity. Both
 * look the parent up with GetEntity, so the parent entity has to be registered before either
 * method runs. The two methods share no state beyond the model they add to.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	/// <summary>
	/// Meta model for Seabed Pipeline Design model component
	/// </summary>
	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		/// <summary>
		/// Builds the input entity as a FINAL child of the pipeline entity and adds twenty input
		/// attributes, all optional and all SIMPLY_VIRTUAL.
		/// </summary>
		private void populateSeabedPipelineInputSeabedPipeline_1()
		{
			// The parent entity is passed here and again to SetAttributes and SetRelationships;
			// GetEntity is called each time rather than cached in a local.
			var newEntity = new Entity(this, EntitySeabedPipelineInputSeabedPipeline, GetEntity(EntitySeabedPipeline), false, string.Empty, EntityModifier.FINAL, EntityScope.GLOBAL_VIRTUAL);
			// The new attributes are passed together with the parent's attribute set, so the
			// entity ends up with both; only the last attribute in this list carries a comparison
			// (EQUALS) and a value ("true").
			newEntity.SetAttributes(
				new IAttributeDefinition[]
				{
					new Attribute(newEntity, AttributeJacketType, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, AttributeJacketTypeDisplayName, EntityChangeableState, 0, ChangeableType.SIMPLY_VIRTUAL),
					new Attribute(newEntity, AttributeJacketOD, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, AttributeJacketODDisplayName, EntityChangeableState, 0, ChangeableType.SIMPLY_VIRTUAL),
					new Attribute(newEntity, AttributeJacketWT, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, AttributeJacketWTDisplayName, EntityChangeableState, 0, ChangeableType.SIMPLY_VIRTUAL),
					new Attribute(newEntity, AttributeJacketInsulationThickness, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, AttributeJacketInsulationThicknessDisplayName, EntityChangeableState, 0, ChangeableType.SIMPLY_VIRTUAL),
					new Attribute(newEntity, AttributeJacketMOE, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, AttributeJacketMOEDisplayName, EntityChangeableState, 0, ChangeableType.SIMPLY_VIRTUAL),
					new Attribute(newEntity, AttributePublicSpecification, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, AttributePublicSpecificationDisplayName, EntityChangeableState, 0, ChangeableType.SIMPLY_VIRTUAL),
					new Attribute(newEntity, AttributePublicCarbonSteelGrade, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, AttributePublicCarbonSteelGradeDisplayName, EntityChangeableState, 0, ChangeableType.SIMPLY_VIRTUAL),
					new Attribute(newEntity, AttributeExpansionTemperatureRangeFromMin, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, AttributeExpansionTemperatureRangeFromMinDisplayName, EntityChangeableState, 0, ChangeableType.SIMPLY_VIRTUAL),
					new Attribute(newEntity, AttributeExpansionTemperatureRangeToMax, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, AttributeExpansionTemperatureRangeToMaxDisplayName, EntityChangeableState, 0, ChangeableType.SIMPLY_VIRTUAL),
					new Attribute(newEntity, AttributePublicCarbonSteelPOToPressure, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, AttributePublicCarbonSteelPOToPressureDisplayName, EntityChangeableState, 0, ChangeableType.SIMPLY_VIRTUAL),
					new Attribute(newEntity, AttributePublicCoatingSpecification, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, AttributePublicCoatingSpecificationDisplayName, EntityChangeableState, 0, ChangeableType.SIMPLY_VIRTUAL),
					new Attribute(newEntity, AttributePublicLowTempSteelGrade, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, AttributePublicLowTempSteelGradeDisplayName, EntityChangeableState, 0, ChangeableType.SIMPLY_VIRTUAL),
					new Attribute(newEntity, AttributePublicLTSteelMinTemp, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, AttributePublicLTSteelMinTempDisplayName, EntityChangeableState, 0, ChangeableType.SIMPLY_VIRTUAL),
					new Attribute(newEntity, AttributePublicManufacturingSMYS, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, AttributePublicManufacturingSMYSDisplayName, EntityChangeableState, 0, ChangeableType.SIMPLY_VIRTUAL),
					new Attribute(newEntity, AttributePublicManufacturingSMYSMax, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, AttributePublicManufacturingSMYSMaxDisplayName, EntityChangeableState, 0, ChangeableType.SIMPLY_VIRTUAL),
					new Attribute(newEntity, AttributePublicManufacturingSMYSMin, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, AttributePublicManufacturingSMYSMinDisplayName, EntityChangeableState, 0, ChangeableType.SIMPLY_VIRTUAL),
					new Attribute(newEntity, AttributePublicProcessingSpecMinTemp, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, AttributePublicProcessingSpecMinTempDisplayName, EntityChangeableState, 0, ChangeableType.SIMPLY_VIRTUAL),
					new Attribute(newEntity, AttributePublicProcessdingSpecMaxTemp, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, AttributePublicProcessdingSpecMaxTempDisplayName, EntityChangeableState, 0, ChangeableType.SIMPLY_VIRTUAL),
					new Attribute(newEntity, AttributeMaxWorkingPressure, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, AttributeMaxWorkingPressureDisplayName, EntityChangeableState, 0, ChangeableType.SIMPLY_VIRTUAL),
					new Attribute(newEntity, AttributePublicSpecApplicabilityLimits, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, AttributePublicSpecApplicabilityLimitsDisplayName, EntityChangeableState, 0, ChangeableType.SIMPLY_VIRTUAL, QueryComparisons.EQUALS, "true"),
				}, GetEntity(EntitySeabedPipeline).Attributes);

			// SetKeys takes the primary key, then an empty key array, then the foreign keys. Every
			// attribute named in these keys, such as AttributeSeabedPipelineInputId, is absent
			// from the list declared above, so GetAttribute is called only after SetAttributes has
			// received the parent's attributes.
			newEntity.SetKeys(
				new EntityKey(KeyPrimaryKey, EntityKeyType.PRIMARY, newEntity.GetAttribute(AttributeSeabedPipelineInputId)),
				new IEntityKey[] { },
				new EntityKey(KeyHasMTTechnicalLimitChanges, EntityKeyType.FOREIGN, newEntity.GetAttribute(AttributeHasMTTechnicalLimitChangesId)),
				new EntityKey(KeyJacketMaterial, EntityKeyType.FOREIGN, newEntity.GetAttribute(AttributeJacketMaterialId)), 
				new EntityKey(KeyPolicyDesignValue, EntityKeyType.FOREIGN, newEntity.GetAttribute(AttributeJacketMaterialDataModePolicyDesignValue)),
				new EntityKey(KeyPressureTestApprovalPolicy, EntityKeyType.FOREIGN, newEntity.GetAttribute(AttributePressureTestApprovalPolicyId)),
				new EntityKey(KeyPublicCarbonSteelGrade, EntityKeyType.FOREIGN, newEntity.GetAttribute(AttributePublicCarbonSteelGradeId)),
				new EntityKey(KeyPublicLowTempCarbonSteelGrade, EntityKeyType.FOREIGN, newEntity.GetAttribute(AttributePublicLowTempSteelGradeId)),
				new EntityKey(KeySeabedPipeline, EntityKeyType.FOREIGN, newEntity.GetAttribute(AttributeSeabedPipelineId)));

			// No relationships of its own are declared; the entity takes the parent's
			// relationships as they are.
			newEntity.SetRelationships(new IRelationship[]{}, GetEntity(EntitySeabedPipeline).Relationships);
			// Registration comes last, so the entity is stored only after its attributes, keys and
			// relationships are set.
			AddEntity(EntitySeabedPipelineInputSeabedPipeline, newEntity);
		}

		/// <summary>
		/// Builds the output entity from the same parent but as INSTANTIABLE, with a single
		/// mandatory STANDARD attribute of its own.
		/// </summary>
		private void populateSeabedPipelineOutputSeabedPipeline_2()
		{
			// Apart from the name, the only constructor argument that differs from the input
			// entity is the modifier, INSTANTIABLE instead of FINAL.
			var newEntity = new Entity(this, EntitySeabedPipelineOutputSeabedPipeline, GetEntity(EntitySeabedPipeline), false, string.Empty, EntityModifier.INSTANTIABLE, EntityScope.GLOBAL_VIRTUAL);
			// The one declared attribute is a mandatory VARCHAR; the remaining attributes come
			// from the parent's set passed as the second argument.
			newEntity.SetAttributes(
				new IAttributeDefinition[]
				{
					new Attribute(newEntity, AttributeCalculationResult, QueryDataTypes.VARCHAR, Optionality.MANDATORY, AttributeCalculationResultDisplayName, EntityChangeableState, 0, ChangeableType.STANDARD),
				}, GetEntity(EntitySeabedPipeline).Attributes);

			// The primary key is composite, built from three attributes: the declared result
			// attribute plus two not declared in this method. Each of the two foreign keys pairs
			// one of these attributes with AttributeSeabedPipelineOutputId, so that attribute
			// appears in every key of this entity.
			newEntity.SetKeys(
				new EntityKey(KeyPrimaryKey3, EntityKeyType.PRIMARY, newEntity.GetAttribute(AttributeCalculationResult), newEntity.GetAttribute(AttributeSeabedPipelineOutputId), newEntity.GetAttribute(AttributeSHLCCheckResult)),
				new IEntityKey[] { },
				new EntityKey(KeyOutputSeabedPipeline, EntityKeyType.FOREIGN, newEntity.GetAttribute(AttributeCalculationResult), newEntity.GetAttribute(AttributeSeabedPipelineOutputId)),
				new EntityKey(KeyOutputSHLCCheckResult, EntityKeyType.FOREIGN, newEntity.GetAttribute(AttributeSHLCCheckResult), newEntity.GetAttribute(AttributeSeabedPipelineOutputId)));

			// As with the input entity, only the parent's relationships are attached.
			newEntity.SetRelationships(new IRelationship[]{}, GetEntity(EntitySeabedPipeline).Relationships);
			// Registers the finished output entity under its own name, again as the final step.
			AddEntity(
				EntitySeabedPipelineOutputSeabedPipeline, newEntity);
		}
	}
}
