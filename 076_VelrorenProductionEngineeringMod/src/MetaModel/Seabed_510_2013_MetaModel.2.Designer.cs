using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	[ExcludeFromCodeCoverage]
	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		private void ___________cg__metaDataVoMethod______1()
		{
			EntityDefinitionBase entity = new Entity(this, @"Seabed_Tool_Results_AnnexB_510_2013", null, false, @"THIS IS THE ENTITY TOP LEVEL RESULTS ENTITY THAT EXISTS FOR SEABED 5-10", EntityModifier.INSTANTIABLE, EntityScope.CASE);
			entity.SetAttributes(new IAttributeDefinition[] { new Attribute(entity, @"ToolResultId", QueryDataTypes.VARCHAR, Optionality.MANDATORY, @"ToolResultId for this set of seabed results", new object[] { @"@(AggregationStrategy)", 0, @"@(EntityChangeTrackingType)", ChangeableType.CONSTANT }), new Attribute(entity, @"t_3_10B_Ecr", QueryDataTypes.INTEGER, Optionality.OPTIONAL, @"t_3_10_Ecr", new object[] { @"@(AggregationStrategy)", 0, @"@(EntityChangeTrackingType)", ChangeableType.CONSTANT }), new Attribute(entity, @"i_12_13_EPR", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, @"i_12_13_EPR In force use factor", new object[] { @"@(AggregationStrategy)", 0, @"@(EntityChangeTrackingType)", ChangeableType.CONSTANT }), new Attribute(entity, @"EvaluationDate", QueryDataTypes.DATE, Optionality.OPTIONAL, @"EvaluationDate since we are a stateless for seabed", new object[] { @"@(AggregationStrategy)", 0, @"@(EntityChangeTrackingType)", ChangeableType.CONSTANT }), new Attribute(entity, @"FileName", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, @"FileName of the item in a collection of Seabed results", new object[] { @"@(AggregationStrategy)", 0, @"@(EntityChangeTrackingType)", ChangeableType.CONSTANT }), new Attribute(entity, @"SECTION", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, @"SECTION which is section X Y or Z that reflects which previous term we are computing", new object[] { @"@(AggregationStrategy)", 0, @"@(EntityChangeTrackingType)", ChangeableType.CONSTANT }), new Attribute(entity, @"description", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, @"string for description", new object[] { @"@(AggregationStrategy)", 0, @"@(EntityChangeTrackingType)", ChangeableType.CONSTANT }), new Attribute(entity, @"fileDate", QueryDataTypes.DATE, Optionality.OPTIONAL, @"Date of the item in a collection of Seabed results", new object[] { @"@(AggregationStrategy)", 0, @"@(EntityChangeTrackingType)", ChangeableType.CONSTANT }), new Attribute(entity, @"filepath", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, @"File path where this Title 21 CFR Part 11 is stored", new object[] { @"@(AggregationStrategy)", 0, @"@(EntityChangeTrackingType)", ChangeableType.CONSTANT }), new Attribute(entity, @"filetype", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, @"String for filetype", new object[] { @"@(AggregationStrategy)", 0, @"@(EntityChangeTrackingType)", ChangeableType.CONSTANT }), new Attribute(entity, @"fv_mass_A_8", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, @"fv_mass_A_8 Flow velocity computed using mass", new object[] { @"@(AggregationStrategy)", 0, @"@(EntityChangeTrackingType)", ChangeableType.CONSTANT }), new Attribute(entity, @"i_10_prod", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, @"i_10_prod Production integrity value", new object[] { @"@(AggregationStrategy)", 0, @"@(EntityChangeTrackingType)", ChangeableType.CONSTANT }), new Attribute(entity, @"i_13_epr_selected", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, @"i_13_epr_selected In use factor", new object[] { @"@(AggregationStrategy)", 0, @"@(EntityChangeTrackingType)", ChangeableType.CONSTANT }), new Attribute(entity, @"title", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, @"Title of the item in a collection of Seabed results", new object[] { @"@(AggregationStrategy)", 0, @"@(EntityChangeTrackingType)", ChangeableType.CONSTANT }), new Attribute(entity, @"v_mass_A_9", QueryDataTypes.VARCHAR, Optionality.MANDATORY, @"v_mass_A_9 The recommended velocity limit for mass", new object[] { @"@(AggregationStrategy)", 0, @"@(EntityChangeTrackingType)", ChangeableType.CONSTANT }), new Attribute(entity, @"v_mass_A_9_margin", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, @"A9Mass v_mass_A_9_margin", new object[] { @"@(AggregationStrategy)", 0, @"@(EntityChangeTrackingType)", ChangeableType.CONSTANT }), new Attribute(entity, @"A_8_sec12_10", QueryDataTypes.INTEGER, Optionality.OPTIONAL, @"A_8_sec12_10 Section 12 of the Fluid Section", new object[] { @"@(AggregationStrategy)", 0, @"@(EntityChangeTrackingType)", ChangeableType.CONSTANT }), new Attribute(entity, @"i_10_prod_selected", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, @"i_10_prod_selected production integrity", new object[] { @"@(AggregationStrategy)", 0, @"@(EntityChangeTrackingType)", ChangeableType.CONSTANT }) }, new IAttributeDefinition[0]);
			entity.SetKeys(new EntityKey(@"ToolResultId", EntityKeyType.PRIMARY, new IAttributeDefinition[] { entity.GetAttribute(@"ToolResultId")}), new IEntityKey[0], new IEntityKey[0]);
			entity.SetRelationships(new IRelationship[0], new IRelationship[0]);

			AddEntity(@"Seabed_Tool_Results_AnnexB_510_2013", entity);
		}
		private void ___________cg__metaDataVoMethod______2()
		{
			EntityDefinitionBase entity = new Entity(this, @"ToolResults", null, false, @"Top level results for seabed toolin 504 Liquid mode", EntityModifier.INSTANTIABLE, EntityScope.STUDY);
			entity.SetAttributes(new IAttributeDefinition[] { new Attribute(entity, @"LiquidResultsId", QueryDataTypes.INTEGER, Optionality.OPTIONAL, @"LiquidResultsId which is a index on this collection", new object[] { @"@(AggregationStrategy)", 0, @"@(EntityChangeTrackingType)", ChangeableType.CONSTANT }), new Attribute(entity, @"ResultsId", QueryDataTypes.INTEGER, Optionality.OPTIONAL, @"ResultsId which is a index on this collection", new object[] { @"@(AggregationStrategy)", 0, @"@(EntityChangeTrackingType)", ChangeableType.CONSTANT }) }, new IAttributeDefinition[0]);
			entity.SetKeys(null, new IEntityKey[0], new IEntityKey[0]);
			entity.SetRelationships(new IRelationship[0], new IRelationship[0]);

			AddEntity(@"ToolResults", entity);
		}
	}
}
