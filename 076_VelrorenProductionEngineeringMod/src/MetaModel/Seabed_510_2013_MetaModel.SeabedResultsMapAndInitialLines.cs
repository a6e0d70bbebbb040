/*
 * Builds two entity definitions for Seabed_510_2013_MetaModel and registers each with the model
 * under its own name. Each method creates an Entity whose parent is the already registered
 * "EntityDomainObject". It then sets its own attributes together with that parent's attributes,
 * sets a primary key and one foreign key, adds one composition relationship built on that foreign
 * key, and finally calls AddEntity. Keys are built from attributes fetched by name, so attributes
 * are set first, and the relationship reads ForeignKeys[0], so keys are set before it. Warning
 * 0618, which flags use of obsolete members, is silenced for the class body.
 */
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
#pragma warning disable 0618
	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		/// <summary>
		/// Defines EntitySeabedResultsMap as abstract, holding only Id (integer) and LegString
		/// (text), both optional, hidden and with ChangeableType.NONE. The primary key names an
		/// attribute "Primary" that this method does not declare among its own attributes.
		/// ForeignKeyStable combines Id then LegString and is passed after an empty key array. As
		/// the only foreign key given to SetKeys, it is the ForeignKeys[0] that the composition
		/// relationship binds, so adding another foreign key ahead of it would change which key
		/// that relationship uses.
		/// </summary>
		private void SetEntitySeabedResultsMap()
		{
			// ENTITY: EntitySeabedResultsMap

			EntityDefinitionBase entity = new Entity(
				this,
				"EntitySeabedResultsMap",
				GetEntity("EntityDomainObject"),
				false,
				"",
				EntityModifier.ABSTRACT,
				EntityScope.DEPLOYMENT);

			// ATTRIBUTES

			entity.SetAttributes(new IAttributeDefinition[] {
				// Id
				new Attribute(
					entity,
					"Id",
					QueryDataTypes.INTEGER,
					Optionality.OPTIONAL,"",
					"UserVisibility",
					UserVisibilityType.HIDDEN,
					"ChangeableInAnyState",
					ChangeableType.NONE),
				
				// LegString
				new Attribute(
					entity,
					"LegString",
					QueryDataTypes.VARCHAR,
					Optionality.OPTIONAL,
					"description",
					"UserVisibility",
					UserVisibilityType.HIDDEN,
					"ChangeableInAnyState",
					ChangeableType.NONE) }
			,GetEntity("EntityDomainObject").Attributes);

			// KEYS
			entity.SetKeys(
				new EntityKey(
					"Primary", EntityKeyType.PRIMARY,
					entity.GetAttribute("Primary")),
				new IEntityKey[0],
				new EntityKey(
					"ForeignKeyStable", EntityKeyType.FOREIGN,
					entity.GetAttribute("Id"),
		entity.GetAttribute("LegString")));

			// RELATIONSHIPS
			entity.SetRelationships(new IRelationship[] {
				new Relationship(
					this, "ForeignKeyStable", false, "",
					RelationshipType.COMPOSITION,
					Cardinality.ZERO_OR_MORE,
					entity,
					entity.ForeignKeys[0],
					Cardinality.ZERO_OR_ONE, "ParentAssociation", "Primary", isMandatory: true, defaultIdLookup: false) }
			,GetEntity("EntityDomainObject").Relationships);

			// Add the initialized entity to model's entity list
			AddEntity("EntitySeabedResultsMap", entity);
		}
		/// <summary>
		/// Defines EntitySeabedInitialLines the same way, but as FINAL rather than abstract. Ahead
		/// of the shared Id and LegString it adds four optional, hidden double attributes:
		/// RadialDisplacement, Tension, TenDotRef and Ten3StdRef. Its keys and composition
		/// relationship repeat those of EntitySeabedResultsMap exactly, with ForeignKeyStable again
		/// built from Id and LegString and again read through ForeignKeys[0].
		/// </summary>
		private void SetEntitySeabedInitialLines()
		{
			// ENTITY: EntitySeabedInitialLines

			EntityDefinitionBase entity = new Entity(
				this,
				"EntitySeabedInitialLines",
				GetEntity("EntityDomainObject"),
				false,
				"",
				EntityModifier.FINAL,
				EntityScope.DEPLOYMENT);

			// ATTRIBUTES

			entity.SetAttributes(new IAttributeDefinition[] {
				// RadialDisplacement
				new Attribute(
					entity,
					"RadialDisplacement",
					QueryDataTypes.DOUBLE,
					Optionality.OPTIONAL,
					"DisplayFormat",
					"UserVisibility",
					UserVisibilityType.HIDDEN,
					"ChangeableInAnyState",
					ChangeableType.NONE),
				
				// Tension
				new Attribute(
					entity,
					"Tension",
					QueryDataTypes.DOUBLE,
					Optionality.OPTIONAL,
					"description",
					"UserVisibility",
					UserVisibilityType.HIDDEN,
					"ChangeableInAnyState",
					ChangeableType.NONE),
				
				// TenDotRef
				new Attribute(
					entity,
					"TenDotRef",
					QueryDataTypes.DOUBLE,
					Optionality.OPTIONAL,
					"description",
					"UserVisibility",
					UserVisibilityType.HIDDEN,
					"ChangeableInAnyState",
					ChangeableType.NONE),
				
				// Ten3StdRef
				new Attribute(
					entity,
					"Ten3StdRef",
					QueryDataTypes.DOUBLE,
					Optionality.OPTIONAL,
					"description",
					"UserVisibility",
					UserVisibilityType.HIDDEN,
					"ChangeableInAnyState",
					ChangeableType.NONE),
				
				// Id
				new Attribute(
					entity,
					"Id",
					QueryDataTypes.INTEGER,
					Optionality.OPTIONAL,"",
					"UserVisibility",
					UserVisibilityType.HIDDEN,
					"ChangeableInAnyState",
					ChangeableType.NONE),
				
				// LegString
				new Attribute(
					entity,
					"LegString",
					QueryDataTypes.VARCHAR,
					Optionality.OPTIONAL,
					"description",
					"UserVisibility",
					UserVisibilityType.HIDDEN,
					"ChangeableInAnyState",
					ChangeableType.NONE) }
			,GetEntity("EntityDomainObject").Attributes);

			// KEYS
			entity.SetKeys(
				new EntityKey(
					"Primary", EntityKeyType.PRIMARY,
					entity.GetAttribute("Primary")),
				new IEntityKey[0],
				new EntityKey(
					"ForeignKeyStable", EntityKeyType.FOREIGN,
					entity.GetAttribute("Id"),
		entity.GetAttribute("LegString")));

			// RELATIONSHIPS
			entity.SetRelationships(new IRelationship[] {
				new Relationship(
					this, "ForeignKeyStable", false, "",
					RelationshipType.COMPOSITION,
					Cardinality.ZERO_OR_MORE,
					entity,
					entity.ForeignKeys[0],
					Cardinality.ZERO_OR_ONE, "ParentAssociation", "Primary", isMandatory: true, defaultIdLookup: false) }
			,GetEntity("EntityDomainObject").Relationships);

			// Add the initialized entity to model's entity list
			AddEntity("EntitySeabedInitialLines", entity);
		}
	}
}
