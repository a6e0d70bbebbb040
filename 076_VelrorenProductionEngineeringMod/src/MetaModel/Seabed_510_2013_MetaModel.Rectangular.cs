#pragma warning disable 728

using System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	
	
	/// <summary>
    /// Represents the specification for the data model 'Seabed_510_2013_MetaModel'
    /// </summary>
    
	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
				
		/// <summary>
		/// Configures the entity 'Rectangular'
		/// </summary>
		private void dudmim954d694p2eohvbh0mz6gdnyedce()
		{
EntityDefinitionBase modelEntity = new Entity(this, @"Rectangular", base.GetEntity(@"Integrity"), false, @"", EntityModifier.FINAL, EntityScope.PROJECT);
modelEntity.SetAttributes(
	new IAttributeDefinition[]{
				new Attribute(modelEntity, @"INTEGRITY_ID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, @"Do not edit this value. It is modified by the engine.", new object[]{"IGNORED", 0, @"UNREADABLE_KEY", @"UNREADABLE_VALUE", "ChangeableType", ChangeableType.SYSTEM}),
				new Attribute(modelEntity, @"NODE_GUID", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, @"Use 'Visual Edit' to populate this value.\r\n\r\n", new object[]{"IGNORED", 0, "ChangeableType", ChangeableType.CONFIGURATION}),
				new Attribute(modelEntity, @"CROWN_CORROSION_ID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, @"", new object[]{"IGNORED", 0, "ChangeableType", ChangeableType.SYSTEM}),
				new Attribute(modelEntity, @"BUCKLE_ID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, @"", new object[]{"IGNORED", 0, "ChangeableType", ChangeableType.SYSTEM}),
				new Attribute(modelEntity, @"DENT_ID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, @"", new object[]{"IGNORED", 0, "ChangeableType", ChangeableType.SYSTEM})
		},
		base.GetEntity(@"Integrity").Attributes);
modelEntity.SetKeys(
	new EntityKey(@"primary", EntityKeyType.PRIMARY, new IAttributeDefinition[]{
				modelEntity.GetAttribute(@"primary")}),
	new IEntityKey[0],
	new IEntityKey[]{
			new EntityKey(@"FKRectangular_Integrity_CrownCorrosion", EntityKeyType.FOREIGN, new IAttributeDefinition[]{
				modelEntity.GetAttribute(@"CROWN_CORROSION_ID")}),
			new EntityKey(@"FKRectangular_Integrity_Buckle", EntityKeyType.FOREIGN, new IAttributeDefinition[]{
				modelEntity.GetAttribute(@"BUCKLE_ID")}),
			new EntityKey(@"FKRectangular_Integrity_Dent", EntityKeyType.FOREIGN, new IAttributeDefinition[]{
				modelEntity.GetAttribute(@"DENT_ID")})
});
modelEntity.SetRelationships(
	new IRelationship[]{
	new Relationship(this, @"FKRectangular_Integrity_CrownCorrosion", false, @"", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, modelEntity, modelEntity.ForeignKeys[0], Cardinality.ZERO_OR_ONE, @"Describes the crown corrosion damage on the Seabed 510 2013 re" +
		@"ctangular shape.", @"primary", true, false),
	new Relationship(this, @"FKRectangular_Integrity_Buckle", false, @"", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, modelEntity, modelEntity.ForeignKeys[1], Cardinality.ZERO_OR_ONE, @"Describes the buckle damage on the Seabed 510 2013 rectangular sha" +
		@"pe.", @"primary", false, true),
	new Relationship(this, @"FKRectangular_Integrity_Dent", false, @"", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, modelEntity, modelEntity.ForeignKeys[2], Cardinality.ZERO_OR_ONE, @"Describes the dent damage on the Seabed 510 2013 rectangular shape.", @"primary", true, false)
		},
		base.GetEntity(@"Integrity").Relationships);
AddEntity(@"Rectangular", modelEntity);
		}
	}
}
