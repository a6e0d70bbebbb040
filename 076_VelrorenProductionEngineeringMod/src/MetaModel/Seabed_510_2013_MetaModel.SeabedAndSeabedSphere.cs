/*
 * Registers two entity definitions, a seabed and a seabed sphere, in this partial metamodel class.
 * Each loader builds the entity on a parent fetched with GetEntity, merges new attributes with the
 * parent's attributes, declares keys by looking up attribute names, then sets relationships and
 * registers the entity with AddEntity. Keys are set after attributes because they look attributes
 * up by name, and relationships come after keys because they read entity.ForeignKeys by index. The
 * parent entities must already be reachable through GetEntity when these loaders run.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
using System;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	#region MetaModel Definition

    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
				#region Load Metamodel

		/// <summary>
		/// Adds a seabed entity that extends the engineering entity with one mandatory upper-case
		/// text attribute.
		/// </summary>
		private void LoadSeabed()
		{
			// The same parent name is fetched again for its attributes and relationships, so all
			// three lookups must keep the same string.
			EntityDefinitionBase entity = new Entity(this, "SEABED_50F66FFF_76B4_4F90_87A3_4FCD6D794CFF", GetEntity("ENGINEERINGENTITY_3090A6E2_1FC6_406B_B1BB_C325E9FCAFFF"), false, "NONE", EntityModifier.INSTANTIABLE, EntityScope.GLOBAL);
			// The option array reads as alternating names and values, so DESIGNONLY gets a default
			// of 0 and upper-case handling.
			entity.SetAttributes(new IAttributeDefinition[] 
			{
				new Attribute(
					entity, 
					"DESIGNONLY", 
					QueryDataTypes.VARCHAR, 
					Optionality.MANDATORY, 
					@"Code to handle design status, this is used to ensure that only one  valid design can exist at one time. It is based on the results of the tasks that make up the process.", 
					new object[]
					{
						"DEFAULT",
						0,
						"character_case",
						"Upper",
						"conditional_validation",
						ChangeableType.CHANGEABLE_AT_CONSTRUCTION					}),

			}, GetEntity("ENGINEERINGENTITY_3090A6E2_1FC6_406B_B1BB_C325E9FCAFFF").Attributes);
			
			// PARENTENTITYID, ORDERINGINDEX, PROCESSFLAG, REPORTEDBY and APPROVEDBY are not
			// declared in this method, so they are expected among the parent's attributes merged
			// in above.
			entity.SetKeys(
				new EntityKey( 
					"PARENTENTITYID",
					EntityKeyType.PRIMARY,
					entity.GetAttribute("PARENTENTITYID"),
					entity.GetAttribute("ORDERINGINDEX"),
					entity.GetAttribute("PROCESSFLAG")
				),
				new EntityKey[] { },
				new EntityKey[] { 
					new EntityKey("SFFK_SEABE_INGEN_097", EntityKeyType.FOREIGN, 
						entity.GetAttribute("PARENTENTITYID"),
						entity.GetAttribute("DESIGNONLY")),
					new EntityKey("SYSUSEREFFK01", EntityKeyType.FOREIGN, 
						entity.GetAttribute("REPORTEDBY"),
						entity.GetAttribute("APPROVEDBY")),
				}
			);
			
			// No relationships of its own are added; only the parent's relationships are passed
			// on.
			entity.SetRelationships(new IRelationship[] { }, GetEntity("ENGINEERINGENTITY_3090A6E2_1FC6_406B_B1BB_C325E9FCAFFF").Relationships);

			// Registered under the same name given to the constructor, which lets later GetEntity
			// calls find it.
			AddEntity("SEABED_50F66FFF_76B4_4F90_87A3_4FCD6D794CFF", entity);
		}
		
		/// <summary>
		/// Adds a seabed sphere entity on the equipment entity with one optional double and three
		/// optional integer attributes, all changeable at any time.
		/// </summary>
		private void LoadSeabedSphere()
		{
			EntityDefinitionBase entity = new Entity(this, "SEABEDSPHERE_2E22A9C5_53E5_4F61_ADFD_9A91AB190792", GetEntity("EQUIPMENTENTITY_7A1EA9F0_EA10_49B9_9DE7_CD846E5E96DC"), false, @"", EntityModifier.FINAL, EntityScope.GLOBAL);
			entity.SetAttributes(new IAttributeDefinition[] 
			{
				new Attribute(
					entity, 
					@"WATERDENSITY", 
					QueryDataTypes.DOUBLE, 
					Optionality.OPTIONAL, 
					@"", 
					new object[]
					{
						"DEFAULT",
						0,
						"conditional_validation",
						ChangeableType.CHANGEABLE_ANYTIME
					}),
				new Attribute(
					entity, 
					@"CHANNELSIZEREFNOID", 
					QueryDataTypes.INTEGER, 
					Optionality.OPTIONAL, 
					@"", 
					new object[]
					{
						"DEFAULT",
						0,
						"conditional_validation",
						ChangeableType.CHANGEABLE_ANYTIME
					}),
				new Attribute(
					entity, 
					@"DESIGNSPACINGCHECKCODEID", 
					QueryDataTypes.INTEGER, 
					Optionality.OPTIONAL, 
					@"", 
					new object[]
					{
						"DEFAULT",
						0,
						"conditional_validation",
						ChangeableType.CHANGEABLE_ANYTIME
					}),
				new Attribute(
					entity, 
					@"CALCULATIONFREQUENCYCODEID", 
					QueryDataTypes.INTEGER, 
					Optionality.OPTIONAL, 
					@"", 
					new object[]
					{
						"DEFAULT",
						0,
						"conditional_validation",
						ChangeableType.CHANGEABLE_ANYTIME
					}),

			}, GetEntity("EQUIPMENTENTITY_7A1EA9F0_EA10_49B9_9DE7_CD846E5E96DC").Attributes);
			
			// The foreign keys are listed in an order that the relationships below depend on:
			// index 0 is CHANNELSIZEREFNOID, 1 is DESIGNSPACINGCHECKCODEID and 2 is
			// CALCULATIONFREQUENCYCODEID.
			entity.SetKeys(
				new EntityKey( 
					"SEABEDSPHEREKEY",
					EntityKeyType.PRIMARY,
					entity.GetAttribute("SEABEDSPHEREKEY")
				),
				new EntityKey[] { },
				new EntityKey[] { 
					new EntityKey("SFFK_SPHER_CALCU_095", EntityKeyType.FOREIGN, 
						entity.GetAttribute("CHANNELSIZEREFNOID")),
					new EntityKey("SFFK_SPHER_DESIG_096", EntityKeyType.FOREIGN, 
						entity.GetAttribute("DESIGNSPACINGCHECKCODEID")),
					new EntityKey("SFFK_SPHER_CHANN_098", EntityKeyType.FOREIGN, 
						entity.GetAttribute("CALCULATIONFREQUENCYCODEID")),
				}
			);
			
			// Each relationship takes the same name as the foreign key at its index, so reordering
			// or removing a key in SetKeys must be matched here.
			entity.SetRelationships(
				new IRelationship[] 
				{
					new Relationship(
						this,
						@"SFFK_SPHER_CALCU_095", 
						false,
						"",
						RelationshipType.COMPOSITION,
						Cardinality.ZERO_OR_MORE,
						entity,
						entity.ForeignKeys[0],
						Cardinality.ZERO_OR_ONE,
						@"SEABEDSPHEREDESIGN",
						@"SEABEDSPHEREKEY",
						true,
						false
					),
					new Relationship(
						this,
						@"SFFK_SPHER_DESIG_096", 
						false,
						"",
						RelationshipType.COMPOSITION,
						Cardinality.ZERO_OR_MORE,
						entity,
						entity.ForeignKeys[1],
						Cardinality.ZERO_OR_ONE,
						@"SEABEDSPHEREDESIGN",
						@"SEABEDSPHEREKEY",
						true,
						false
					),
					new Relationship(
						this,
						@"SFFK_SPHER_CHANN_098", 
						false,
						"",
						RelationshipType.COMPOSITION,
						Cardinality.ZERO_OR_MORE,
						entity,
						entity.ForeignKeys[2],
						Cardinality.ZERO_OR_ONE,
						@"SEABEDSPHEREDESIGN",
						@"SEABEDSPHEREKEY",
						true,
						false
					),
				}, 
				GetEntity("EQUIPMENTENTITY_7A1EA9F0_EA10_49B9_9DE7_CD846E5E96DC").Relationships
			);
			
			// Registration comes last, after attributes, keys and relationships are all set on the
			// entity.
			AddEntity("SEABEDSPHERE_2E22A9C5_53E5_4F61_ADFD_9A91AB190792", entity);
		}
		#endregion
	}

	#endregion
}
