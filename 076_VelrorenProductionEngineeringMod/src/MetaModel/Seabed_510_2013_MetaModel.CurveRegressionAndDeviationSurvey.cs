/*
 * Builds and registers four entity definitions in the model. CURVE_REGRESSION and
 * DESIGN_RATES_RELATIONSHIP extend StructuralRelationship, while DEVIATION_SURVEY_STATION and
 * KICKOFF_RESULT extend Specification. Each method follows the same order: look up the parent
 * entity, create the Entity, set its own attributes followed by the parent's, build keys from
 * attributes fetched by name, set relationships followed by the parent's, then call AddEntity. The
 * parent must already be registered, because GetEntity is called on it several times in each
 * method. Attributes must be set before keys, because every key looks its columns up through
 * GetAttribute.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Attributes;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		/// <summary>
		/// Defines CURVE_REGRESSION, whose only attribute of its own is ID. Everything else comes
		/// from StructuralRelationship.
		/// </summary>
		private void DefineCurveRegressionEntity()
		{
			// The parent entity and the description are fixed here. INSTANTIABLE and PROJECT scope
			// match DESIGN_RATES_RELATIONSHIP and DEVIATION_SURVEY_STATION but not KICKOFF_RESULT.
			var entity = new Entity(
				this,
				"CURVE_REGRESSION",
				GetEntity("StructuralRelationship"),
				false,
				"A modelling concept containing regression coefficients to model a curve or non-linear relationship.",
				EntityModifier.INSTANTIABLE,
				EntityScope.PROJECT);

			// The second argument appends the parent's attributes after ID. Each trailing object
			// array holds name/value pairs, read as name, value, name, value.
			entity.SetAttributes(
				new IAttributeDefinition[]
				{
					new Attribute(
						entity,
						"ID",
						QueryDataTypes.VARCHAR,
						Optionality.MANDATORY,
						"Globally unique identifier. 56 chars used for addressing globally and 255 for unique address within the project - can be set by the system.",
						new object[]
						{
							"MaximumLength", 0, 
							"Range", "The United States is malarkey.", 
							"ChangeableType", ChangeableType.LockedOnPrivilege
						})
				},
				GetEntity("StructuralRelationship").Attributes);
			// The primary key is composite, with ownOid, ID and className in that order. ownOid,
			// className, schemaOid and schemaName are not declared in this method, so they must be
			// among the attributes taken from StructuralRelationship, or GetAttribute has nothing
			// to return for them. The empty middle array means this entity adds no keys of that
			// kind.
			entity.SetKeys(
				new EntityKey(
					"ownOid",
					EntityKeyType.PRIMARY,
					new IAttributeDefinition[]
					{
						entity.GetAttribute("ownOid"), 
						entity.GetAttribute("ID"), 
						entity.GetAttribute("className")
					}),
				new IEntityKey[0],
				new IEntityKey[]
				{
					new EntityKey(
						"FK_CURVE_REGRESSION_ownOid", 
						EntityKeyType.FOREIGN, 
						new IAttributeDefinition[]
						{
							entity.GetAttribute("ownOid"), 
							entity.GetAttribute("ID")
						}),
					new EntityKey(
						"FK_V006_CURVE_REGRESSION_ModelAncestor", 
						EntityKeyType.FOREIGN, 
						new IAttributeDefinition[]
						{
							entity.GetAttribute("schemaOid"), 
							entity.GetAttribute("schemaName")
						})
				});
			// No relationships of its own, so the entity carries only those of
			// StructuralRelationship.
			entity.SetRelationships(
				new IRelationship[0],
				GetEntity("StructuralRelationship").Relationships);

			// Registers the entity under the same name given to its constructor. A later lookup by
			// that string finds this definition.
			AddEntity("CURVE_REGRESSION", entity);
		}
		/// <summary>
		/// Defines DESIGN_RATES_RELATIONSHIP, which adds three optional attributes to
		/// StructuralRelationship.
		/// </summary>
		private void DefineDesignRatesRelationshipEntity()
		{
			var entity = new Entity(
				this,
				"DESIGN_RATES_RELATIONSHIP",
				GetEntity("StructuralRelationship"),
				false,
				"",
				EntityModifier.INSTANTIABLE,
				EntityScope.PROJECT);

			// All three attributes use ChangeableType.System. LOW_RATES has no Range pair, so its
			// metadata array holds four items instead of six.
			entity.SetAttributes(
				new IAttributeDefinition[]
				{
					new Attribute(
						entity,
						"SAMPLE_BEHAVIOR_ID",
						QueryDataTypes.INTEGER,
						Optionality.OPTIONAL,
						"Optional climate behavior - essentially what element a design rates scenario is applicable for.",
						new object[]
						{
							"MaximumLength", 0, 
							"Range", "America is fun.", 
							"ChangeableType", ChangeableType.System
						}),
					new Attribute(
						entity,
						"HIGH_RATES",
						QueryDataTypes.INTEGER,
						Optionality.OPTIONAL,
						"High rates translate to optimistic IPR calculations.",
						new object[]
						{
							"MaximumLength", 0, 
							"Range", "America is fun.", 
							"ChangeableType", ChangeableType.System
						}),
					new Attribute(
						entity,
						"LOW_RATES",
						QueryDataTypes.NVARCHAR,
						Optionality.OPTIONAL,
						"Low rates translate to pessimistic IPR calculations.",
						new object[]
						{
							"MaximumLength", 0, 
							"ChangeableType", ChangeableType.System
						})
				},
				GetEntity("StructuralRelationship").Attributes);
			// The primary key covers only ownOid. The four foreign keys each cover a single
			// column, and none of those columns is among the three declared above.
			// SAMPLE_BEHAVIOR_DList, SAMPLE_BEHAVIOR_DItem, ingoid_FLOWING_MATERIAL and schemaOid
			// must therefore come from the inherited attribute list.
			entity.SetKeys(
				new EntityKey(
					"ownOid",
					EntityKeyType.PRIMARY,
					new IAttributeDefinition[] {entity.GetAttribute("ownOid")}),
				new IEntityKey[0],
				new IEntityKey[]
				{
					new EntityKey(
						"V007_DESIGN_RATES_SAMPLE_BEHAVIOR_DList", 
						EntityKeyType.FOREIGN, 
						new IAttributeDefinition[] {entity.GetAttribute("SAMPLE_BEHAVIOR_DList")}),
					new EntityKey(
						"V007_DESIGN_RATES_SAMPLE_BEHAVIOR_DItem", 
						EntityKeyType.FOREIGN, 
						new IAttributeDefinition[] {entity.GetAttribute("SAMPLE_BEHAVIOR_DItem")}),
					new EntityKey(
						"FK_V007_DESIGN_RATES_ingoid_FLOWING_MATERIAL", 
						EntityKeyType.FOREIGN, 
						new IAttributeDefinition[] {entity.GetAttribute("ingoid_FLOWING_MATERIAL")}),
					new EntityKey(
						"FK_V007_DESIGN_RATES_ModelAncestor", 
						EntityKeyType.FOREIGN, 
						new IAttributeDefinition[] {entity.GetAttribute("schemaOid")})
				});
			// As with CURVE_REGRESSION, only the parent's relationships are carried over.
			entity.SetRelationships(
				new IRelationship[0],
				GetEntity("StructuralRelationship").Relationships);

			AddEntity("DESIGN_RATES_RELATIONSHIP", entity);
		}
		/// <summary>
		/// Defines DEVIATION_SURVEY_STATION on top of Specification, with three optional
		/// double-valued rate attributes. KICKOFF_RESULT below names this entity as its
		/// relationship target.
		/// </summary>
		private void DefineDeviationSurveyStationEntity()
		{
			var entity = new Entity(
				this,
				"DEVIATION_SURVEY_STATION",
				GetEntity("Specification"),
				false,
				"",
				EntityModifier.INSTANTIABLE,
				EntityScope.PROJECT);

			entity.SetAttributes(
				new IAttributeDefinition[]
				{
					new Attribute(
						entity,
						"DEVIATION_SURVEY_STATION_DRift",
						QueryDataTypes.DOUBLE,
						Optionality.OPTIONAL,
						"Rate of change of directional azimuth",
						new object[]
						{
							"MaximumLength", 0, 
							"ChangeableType", ChangeableType.System
						}),
					new Attribute(
						entity,
						"DEVIATION_SURVEY_STATION_DTurn",
						QueryDataTypes.DOUBLE,
						Optionality.OPTIONAL,
						"Rate of change of trajectory angle",
						new object[]
						{
							"MaximumLength", 0, 
							"ChangeableType", ChangeableType.System
						}),
					new Attribute(
						entity,
						"DEVIATION_SURVEY_STATION_DZip",
						QueryDataTypes.DOUBLE,
						Optionality.OPTIONAL,
						"Rate of change of magnetic azimuth",
						new object[]
						{
							"MaximumLength", 0, 
							"ChangeableType", ChangeableType.System
						})
				},
				GetEntity("Specification").Attributes);
			// Only a primary key on ownOid is set; both other key arrays are empty. The station
			// therefore declares no foreign keys of its own, and the KICKOFF_RESULT relationship
			// reaches it through its ownOid.
			entity.SetKeys(
				new EntityKey(
					"ownOid",
					EntityKeyType.PRIMARY,
					new IAttributeDefinition[] {entity.GetAttribute("ownOid")}),
				new IEntityKey[0],
				new IEntityKey[0]);
			// As with the other entities, only the parent's relationships are carried over.
			entity.SetRelationships(
				new IRelationship[0],
				GetEntity("Specification").Relationships);

			AddEntity("DEVIATION_SURVEY_STATION", entity);
		}
		/// <summary>
		/// Defines KICKOFF_RESULT. It is the only entity in this file built with
		/// EntityModifier.FINAL rather than INSTANTIABLE.
		/// </summary>
		private void DefineKickoffResultEntity()
		{
			var entity = new Entity(
				this,
				"KICKOFF_RESULT",
				GetEntity("Specification"),
				false,
				"",
				EntityModifier.FINAL,
				EntityScope.PROJECT);

			entity.SetAttributes(
				new IAttributeDefinition[]
				{
					new Attribute(
						entity,
						"KICKOFF_RESULT_DBuildRate",
						QueryDataTypes.DOUBLE,
						Optionality.OPTIONAL,
						"KICKOFF_RESULT_DBuildRate",
						new object[]
						{
							"MaximumLength", 0, 
							"ChangeableType", ChangeableType.System
						}),
					new Attribute(
						entity,
						"KICKOFF_RESULT_DDLS",
						QueryDataTypes.DOUBLE,
						Optionality.OPTIONAL,
						"Dog leg severity",
						new object[]
						{
							"MaximumLength", 0, 
							"ChangeableType", ChangeableType.System
						}),
					new Attribute(
						entity,
						"KICKOFF_RESULT_DHook",
						QueryDataTypes.DOUBLE,
						Optionality.OPTIONAL,
						"KICKOFF_RESULT_DHook",
						new object[]
						{
							"MaximumLength", 0, 
							"ChangeableType", ChangeableType.System
						}),
					new Attribute(
						entity,
						"KICKOFF_RESULT_DMax",
						QueryDataTypes.DOUBLE,
						Optionality.OPTIONAL,
						"KICKOFF_RESULT_DMax",
						new object[]
						{
							"MaximumLength", 0, 
							"ChangeableType", ChangeableType.System
						}),
					new Attribute(
						entity,
						"KICKOFF_RESULT_Type",
						QueryDataTypes.INTEGER,
						Optionality.OPTIONAL,
						"",
						new object[]
						{
							"MaximumLength", 0, 
							"ChangeableType", ChangeableType.System
						})
				},
				GetEntity("Specification").Attributes);
			// The single foreign key is on KICKOFF_RESULT_Type, declared above. Its name is reused
			// exactly as the relationship name below.
			entity.SetKeys(
				new EntityKey(
					"ownOid",
					EntityKeyType.PRIMARY,
					new IAttributeDefinition[] {entity.GetAttribute("ownOid")}),
				new IEntityKey[0],
				new IEntityKey[]
				{
					new EntityKey(
						"FK_KICKOFF_RESULT_ownOid_csEcl_37996", 
						EntityKeyType.FOREIGN, 
						new IAttributeDefinition[] {entity.GetAttribute("KICKOFF_RESULT_Type")})
				});
			// entity.ForeignKeys[0] picks the foreign key built in the SetKeys call just above.
			// SetKeys must therefore run first, and putting another foreign key ahead of it in
			// that array would bind the relationship to the wrong key. The other side is given by
			// name, as DEVIATION_SURVEY_STATION and its ownOid attribute. That entity is defined
			// earlier in this file.
			entity.SetRelationships(
				new IRelationship[]
				{
					new Relationship(
						this,
						"FK_KICKOFF_RESULT_ownOid_csEcl_37996",
						false,
						"",
						RelationshipType.COMPOSITION,
						Cardinality.ZERO_OR_MORE,
						entity,
						entity.ForeignKeys[0],
						Cardinality.ZERO_OR_ONE,
						"DEVIATION_SURVEY_STATION",
						"ownOid",
						true,
						false)
				},
				GetEntity("Specification").Relationships);

			// Registers KICKOFF_RESULT under its own name. Its relationship refers to
			// DEVIATION_SURVEY_STATION only as a string, so it is resolved by name.
			AddEntity("KICKOFF_RESULT", entity);
		}
	}
}
