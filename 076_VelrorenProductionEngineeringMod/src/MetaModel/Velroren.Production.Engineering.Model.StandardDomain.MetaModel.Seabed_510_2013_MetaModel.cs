/*
 * Defines the Seabed_510_2013 entity in the meta-model as a final, private subtype of Location and
 * registers it under that name. The entity gets five optional attributes, a primary key on the
 * inherited Location attribute, a foreign key on ID and a composition relationship built on that
 * key. Location's attributes and relationships are read through GetEntity, so Location must
 * already be obtainable from the model.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using JetBrains.Annotations;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
	using System.Collections.Immutable;
	
	///<summary>Seabed_510_2013</summary>
	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		
		#region Private fields and methods
	
		private void InitializeEntities()
		{
			EntityDefinitionBase Seabed_510_2013 = new Entity(this, @"Seabed_510_2013", GetEntity(@"Location"), false, @"", EntityModifier.FINAL, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.Private);
			// No attribute named Location is declared here, so the lookup of "Location" below
			// relies on the Location entity's attributes passed as the second argument.
			Seabed_510_2013.SetAttributes(new IAttributeDefinition[] {

				new Attribute(Seabed_510_2013, "UTMX",
					QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 
				"DOT_RESULTS_CTP_DOMAIN", 0, "PlotSettings", ChangeableType.MANUAL)

		, 	new Attribute(Seabed_510_2013, "UTMY",
					QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 
				"DOT_RESULTS_CTP_DOMAIN", 0, "PlotSettings", ChangeableType.MANUAL)

		, 	new Attribute(Seabed_510_2013, "TVDSS",
					QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 
				"DOT_RESULTS_CTP_DOMAIN", 0, "PlotSettings", ChangeableType.MANUAL)

		, 	new Attribute(Seabed_510_2013, "WaterLevel",
					QueryDataTypes.INTEGER, Optionality.OPTIONAL, "WaterLevel", 
				"DOT_RESULTS_CTP_DOMAIN", 0, "PlotSettings", ChangeableType.MANUAL)

		, 	new Attribute(Seabed_510_2013, "ID",
					QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", 
				"DOT_RESULTS_CTP_DOMAIN", 0, "PlotSettings", ChangeableType.MANUAL)
			}, 
			GetEntity(@"Location").Attributes);

			// This must follow SetAttributes, because GetAttribute resolves names from the
			// attribute set installed just above.
			Seabed_510_2013.SetKeys(new EntityKey("Location", EntityKeyType.PRIMARY, Seabed_510_2013.GetAttribute("Location")), new IEntityKey[] {}, 
				new IEntityKey[] { new EntityKey("FK_Seabed_510_2013", EntityKeyType.FOREIGN, Seabed_510_2013.GetAttribute("ID")) });
			// ForeignKeys[0] is FK_Seabed_510_2013, the only foreign key set above, so this must
			// follow SetKeys.
			Seabed_510_2013.SetRelationships(new IRelationship[] {
				new Relationship(this, @"FK_Seabed_510_2013", false, @"", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, Seabed_510_2013, Seabed_510_2013.ForeignKeys[0], Cardinality.ZERO_OR_ONE, @"", @"Location", true, false)
				},
				GetEntity(@"Location").Relationships
				);

			AddEntity(@"Seabed_510_2013", Seabed_510_2013);
		}
		
		#endregion
		
	}
}
