namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    #region Using directives.
	using System;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
    #endregion

	/// <summary>
    /// [AS-GENERATED] Model meta-model.
    /// </summary>
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		#region Private Methods.
		 
		/// <summary>
		/// Creates the SeabedSubsurfaceOutSource entity.
		/// </summary>		
		private void CreateSeabedSubsurfaceOutSourceEntity()
		{
			// Create the SeabedSubsurfaceOutSource entity.
			EntityDefinitionBase lSeabedSubsurfaceOutSource = new Entity(this, "5dea8c70-9c2f-4ba9-abfb-7c5e1b2d35ae", GetEntity("ClassSkeletal"), false, "", EntityModifier.ABSTRACT, EntityScope.PUBLIC);
			// Add the attributes to the SeabedSubsurfaceOutSource entity.
            lSeabedSubsurfaceOutSource.SetAttributes(new[]
			{
				new Attribute(lSeabedSubsurfaceOutSource, "EqXrefID", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]{"UsedAsAlternateKey",0,"AttributeSetName",ChangeableType.CALCULATED}),
				new Attribute(lSeabedSubsurfaceOutSource, "SeabedUpliftUser", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]{"UsedAsAlternateKey",0,"AttributeSetName",ChangeableType.CALCULATED}),
				new Attribute(lSeabedSubsurfaceOutSource, "ChristmasTreeTopElevUser", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]{"UsedAsAlternateKey",0,"AttributeSetName",ChangeableType.CALCULATED}),
				new Attribute(lSeabedSubsurfaceOutSource, "SeabedSubsiDynaUser", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]{"UsedAsAlternateKey",0,"AttributeSetName",ChangeableType.CALCULATED}),
				new Attribute(lSeabedSubsurfaceOutSource, "CalculatedOutputs", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]{"UsedAsAlternateKey",0,"AttributeSetName",ChangeableType.CALCULATED}),
				new Attribute(lSeabedSubsurfaceOutSource, "SeabedUplift", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]{"UsedAsAlternateKey",0,"AttributeSetName",ChangeableType.CALCULATED}),
				new Attribute(lSeabedSubsurfaceOutSource, "SeabedSubsi", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]{"UsedAsAlternateKey",0,"AttributeSetName",ChangeableType.CALCULATED}),
				new Attribute(lSeabedSubsurfaceOutSource, "LateralMotion", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]{"UsedAsAlternateKey",0,"EnumName","LateralMotionEnum","AttributeSetName",ChangeableType.CALCULATED}),
				new Attribute(lSeabedSubsurfaceOutSource, "ChristmasTreeTopElev", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]{"UsedAsAlternateKey",0,"AttributeSetName",ChangeableType.CALCULATED}),
				new Attribute(lSeabedSubsurfaceOutSource, "PhysicsBasedLateral", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]{"UsedAsAlternateKey",0,"AttributeSetName",ChangeableType.CALCULATED}),
				new Attribute(lSeabedSubsurfaceOutSource, "SeabedMotionStatus", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]{"UsedAsAlternateKey",0,"EnumName","LateralMotionEnum","AttributeSetName",ChangeableType.CALCULATED}),
				new Attribute(lSeabedSubsurfaceOutSource, "SubsiDynaPondKey", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]{"UsedAsAlternateKey",0,"EnumName","LateralMotionEnum","AttributeSetName",ChangeableType.CALCULATED}),
				new Attribute(lSeabedSubsurfaceOutSource, "LatMotionMessage", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]{"UsedAsAlternateKey",0,"AttributeSetName",ChangeableType.CALCULATED}),
				new Attribute(lSeabedSubsurfaceOutSource, "SeabedSubsiStatus", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]{"UsedAsAlternateKey",0,"EnumName","LateralMotionEnum","AttributeSetName",ChangeableType.CALCULATED}),
				new Attribute(lSeabedSubsurfaceOutSource, "CentralizerDetCodeALConfigID", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]{"UsedAsAlternateKey",0,"AttributeSetName",ChangeableType.CALCULATED}),
				new Attribute(lSeabedSubsurfaceOutSource, "AgroBasedLateral", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]{"UsedAsAlternateKey",0,"AttributeSetName",ChangeableType.CALCULATED}),
				new Attribute(lSeabedSubsurfaceOutSource, "CentralizerDet", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]{"UsedAsAlternateKey",0,"AttributeSetName",ChangeableType.CALCULATED}),
				new Attribute(lSeabedSubsurfaceOutSource, "ALModelInputsHashCode", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]{"UsedAsAlternateKey",0,"AttributeSetName",ChangeableType.CALCULATED}),
				new Attribute(lSeabedSubsurfaceOutSource, "ALModelOutputsHashCode", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]{"UsedAsAlternateKey",0,"AttributeSetName",ChangeableType.CALCULATED}),
				new Attribute(lSeabedSubsurfaceOutSource, "CentralizerClass", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]{"UsedAsAlternateKey",0,"AttributeSetName",ChangeableType.CALCULATED}),
				new Attribute(lSeabedSubsurfaceOutSource, "CentralizerClaSpe", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]{"UsedAsAlternateKey",0,"AttributeSetName",ChangeableType.CALCULATED})
            }, GetEntity("ClassSkeletal").Attributes
			);
			// Set the entity keys for the SeabedSubsurfaceOutSource entity.
			lSeabedSubsurfaceOutSource.SetKeys(new EntityKey("PK_SeabedSubsurfaceOutSource", EntityKeyType.PRIMARY, new [] { lSeabedSubsurfaceOutSource.GetAttribute("EqXrefID") }),
				new EntityKey[]{},
				new [] {
				new EntityKey("FK_SeabedSubsurfaceOutSource_0", EntityKeyType.FOREIGN, new [] { lSeabedSubsurfaceOutSource.GetAttribute("ALModelInputsHashCode") }),
				new EntityKey("FK_SeabedSubsurfaceOutSource_1", EntityKeyType.FOREIGN, new [] { lSeabedSubsurfaceOutSource.GetAttribute("ALModelOutputsHashCode") }),
				new EntityKey("FK_SeabedSubsurfaceOutSource_2", EntityKeyType.FOREIGN, new [] { lSeabedSubsurfaceOutSource.GetAttribute("CentralizerClass") }),
				new EntityKey("FK_SeabedSubsurfaceOutSource_3", EntityKeyType.FOREIGN, new [] { lSeabedSubsurfaceOutSource.GetAttribute("CentralizerClaSpe") }),
				new EntityKey("FK_SeabedSubsurfaceOutSource_4", EntityKeyType.FOREIGN, new [] { lSeabedSubsurfaceOutSource.GetAttribute("CentralizerDet") }),
				new EntityKey("FK_SeabedSubsurfaceOutSource_5", EntityKeyType.FOREIGN, new [] { lSeabedSubsurfaceOutSource.GetAttribute("SubsiDynaPondKey") }),
				new EntityKey("FK_SeabedSubsurfaceOutSource_6", EntityKeyType.FOREIGN, new [] { lSeabedSubsurfaceOutSource.GetAttribute("LateralMotionKey") })});
			// Set the relationships for the SeabedSubsurfaceOutSource entity.
			lSeabedSubsurfaceOutSource.SetRelationships(new [] {
				new Relationship(this, "FK_SeabedSubsurfaceOutSource_0", false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, lSeabedSubsurfaceOutSource, lSeabedSubsurfaceOutSource.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "ALModelInputsHashCodeNav", "EqXrefID", false, false),
				new Relationship(this, "FK_SeabedSubsurfaceOutSource_1", false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, lSeabedSubsurfaceOutSource, lSeabedSubsurfaceOutSource.ForeignKeys[1], Cardinality.ZERO_OR_ONE, "ALModelOutputsHashCodeNav", "EqXrefID", false, false),
				new Relationship(this, "FK_SeabedSubsurfaceOutSource_2", false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, lSeabedSubsurfaceOutSource, lSeabedSubsurfaceOutSource.ForeignKeys[2], Cardinality.ZERO_OR_ONE, "CentralizerClassNav", "EqXrefID", false, false),
				new Relationship(this, "FK_SeabedSubsurfaceOutSource_Association_0", true, "", RelationshipType.ASSOCIATION, Cardinality.ZERO_OR_MORE, lSeabedSubsurfaceOutSource, new EntityKey("FK_SeabedSubsurfaceOutSource_Association_0", EntityKeyType.FOREIGN, new IAttributeDefinition[0]), Cardinality.ZERO_OR_ONE, "EqXref", "EqXrefID", false, false),
				new Relationship(this, "FK_SeabedSubsurfaceOutSource_3", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, lSeabedSubsurfaceOutSource, lSeabedSubsurfaceOutSource.ForeignKeys[3], Cardinality.ZERO_OR_ONE, "CentralizerClaSpeNav", "EqXrefID", false, true)
			}, GetEntity("ClassSkeletal").Relationships
			);
            // Add the entity to the model
            AddEntity("5dea8c70-9c2f-4ba9-abfb-7c5e1b2d35ae", lSeabedSubsurfaceOutSource);
		}

		#endregion
	}
}
