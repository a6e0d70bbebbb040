/*
 * Builds four entity definitions for the metamodel and registers each one by key. Every method
 * follows the same order. It constructs an Entity under a parent fetched with base.GetEntity and
 * sets its own attributes together with the parent's. It then defines a primary key, an empty
 * second key list and a foreign key list, passes on the parent's relationships plus any of its
 * own, and ends with base.AddEntity. The steps cannot be reordered, because keys look up
 * attributes by name and relationships read keys that must already be set.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
			    /// <summary>
			    /// Defines the instantiable entity CONST83 under parent CONST81, with one mandatory
			    /// VARCHAR attribute and a three-part primary key.
			    /// </summary>
			    private void DefineInstantiableEntity()
    {
	EntityDefinitionBase entity = new Entity(
		this,
		ConstValueClass.CONST83,
		base.GetEntity(ConstValueClass.CONST81),
		false,
		ConstValueClass.EMPTYSTRING,
		EntityModifier.INSTANTIABLE,
		EntityScope.APPLICATION);

	// The second argument passes on the parent's attributes, so the entity carries CONST77 plus
	// whatever CONST81 defines; the object array for CONST77 has six entries, where every other
	// attribute in this file has four.
	entity.SetAttributes(
		new []{
		new Attribute(
entity,
			ConstValueClass.CONST77,
			QueryDataTypes.VARCHAR,
			Optionality.MANDATORY,
			ConstValueClass.CONST75,
			new object[]
			{
				ConstValueClass.CONST46,
				ConstValueClass.INT0,
				ConstValueClass.CONST52,
				ConstValueClass.CONST31,
				ConstValueClass.CONST63,
				ConstValueClass.CHANGEABLE_TYPE_0})},

		base.GetEntity(ConstValueClass.CONST81).Attributes);
	// GetAttribute depends on SetAttributes having run first. Only CONST77 is declared here, so
	// CONST51, CONST39, CONST50, CONST86 and CONST10 have to resolve from the parent's attributes;
	// CONST51 is used in both the primary key and the first foreign key.
	entity.SetKeys(
		new EntityKey(
			ConstValueClass.CONST51,
			EntityKeyType.PRIMARY,
			new IAttributeDefinition[]{	entity.GetAttribute(ConstValueClass.CONST51),entity.GetAttribute(ConstValueClass.CONST39),entity.GetAttribute(ConstValueClass.CONST50)}),
		new IEntityKey[]{},
		new IEntityKey[]{
			new EntityKey(
				ConstValueClass.CONST23,
				EntityKeyType.FOREIGN,
				new IAttributeDefinition[]{	entity.GetAttribute(ConstValueClass.CONST51),entity.GetAttribute(ConstValueClass.CONST77)}),
			new EntityKey(
				ConstValueClass.CONST48,
				EntityKeyType.FOREIGN,
				new IAttributeDefinition[]{	entity.GetAttribute(ConstValueClass.CONST86),entity.GetAttribute(ConstValueClass.CONST10)})});
	// Adds no relationships of its own and passes on only the parent's.
	entity.SetRelationships(
		new IRelationship[]{},
		base.GetEntity(ConstValueClass.CONST81).Relationships);
	// Registers the entity under the same key that was given to the constructor.
	base.AddEntity(
		ConstValueClass.CONST83,
		entity);
    }
		   /// <summary>
		   /// Defines the final entity CONST60 under CONST55, with two optional DOUBLE and two
		   /// optional NVARCHAR attributes.
		   /// </summary>
		   private void DefineFinalEntityWithAttributes()
    {
	EntityDefinitionBase entity = new Entity(
		this,
		ConstValueClass.CONST60,
		base.GetEntity(ConstValueClass.CONST55),
		false,
		ConstValueClass.EMPTYSTRING,
		EntityModifier.FINAL,
		EntityScope.APPLICATION);

	entity.SetAttributes(
		new []{
		new Attribute(
entity,
			ConstValueClass.CONST17,
			QueryDataTypes.DOUBLE,
			Optionality.OPTIONAL,
			ConstValueClass.CONST16,
			new object[]
			{
				ConstValueClass.CONST46,
				ConstValueClass.INT0,
				ConstValueClass.CONST63,
				ConstValueClass.CHANGEABLE_TYPE_2}),
		new Attribute(
entity,
			ConstValueClass.CONST18,
			QueryDataTypes.DOUBLE,
			Optionality.OPTIONAL,
			ConstValueClass.CONST15,
			new object[]
			{
				ConstValueClass.CONST46,
				ConstValueClass.INT0,
				ConstValueClass.CONST63,
				ConstValueClass.CHANGEABLE_TYPE_2}),
		new Attribute(
entity,
			ConstValueClass.CONST28,
			QueryDataTypes.NVARCHAR,
			Optionality.OPTIONAL,
			ConstValueClass.CONST25,
			new object[]
			{
				ConstValueClass.CONST46,
				ConstValueClass.INT0,
				ConstValueClass.CONST63,
				ConstValueClass.CHANGEABLE_TYPE_2}),
		new Attribute(
entity,
			ConstValueClass.CONST30,
			QueryDataTypes.NVARCHAR,
			Optionality.OPTIONAL,
			ConstValueClass.CONST27,
			new object[]
			{
				ConstValueClass.CONST46,
				ConstValueClass.INT0,
				ConstValueClass.CONST63,
				ConstValueClass.CHANGEABLE_TYPE_2})},

		base.GetEntity(ConstValueClass.CONST55).Attributes);
	// The primary key on CONST3 and the foreign key on CONST90 both use names not declared in this
	// method, so they rely on CONST55 supplying those attributes.
	entity.SetKeys(
		new EntityKey(
			ConstValueClass.CONST3,
			EntityKeyType.PRIMARY,
			new IAttributeDefinition[]{	entity.GetAttribute(ConstValueClass.CONST3)}),
		new IEntityKey[]{},
		new IEntityKey[]{
			new EntityKey(
				ConstValueClass.CONST1,
				EntityKeyType.FOREIGN,
				new IAttributeDefinition[]{	entity.GetAttribute(ConstValueClass.CONST90)})});
	entity.SetRelationships(
		new IRelationship[]{},
		base.GetEntity(ConstValueClass.CONST55).Relationships);
	base.AddEntity(
		ConstValueClass.CONST60,
		entity);
    }
		    /// <summary>
		    /// Defines the final entity CONST88 under CONST69; it is the only method here that adds
		    /// a relationship of its own.
		    /// </summary>
		    private void DefineFinalEntityWithComposition()
    {
	EntityDefinitionBase entity = new Entity(
		this,
		ConstValueClass.CONST88,
		base.GetEntity(ConstValueClass.CONST69),
		false,
		ConstValueClass.EMPTYSTRING,
		EntityModifier.FINAL,
		EntityScope.APPLICATION);

	entity.SetAttributes(
		new []{
		new Attribute(
entity,
			ConstValueClass.CONST19,
			QueryDataTypes.INTEGER,
			Optionality.OPTIONAL,
			ConstValueClass.EMPTYSTRING,
			new object[]
			{
				ConstValueClass.CONST46,
				ConstValueClass.INT0,
				ConstValueClass.CONST63,
				ConstValueClass.CHANGEABLE_TYPE_2})},

		base.GetEntity(ConstValueClass.CONST69).Attributes);
	// Foreign key CONST42 is built on CONST19, the one attribute declared in this method, and it
	// is the only entry in the foreign key list.
	entity.SetKeys(
		new EntityKey(
			ConstValueClass.CONST3,
			EntityKeyType.PRIMARY,
			new IAttributeDefinition[]{	entity.GetAttribute(ConstValueClass.CONST3)}),
		new IEntityKey[]{},
		new IEntityKey[]{
			new EntityKey(
				ConstValueClass.CONST42,
				EntityKeyType.FOREIGN,
				new IAttributeDefinition[]{	entity.GetAttribute(ConstValueClass.CONST19)})});
	// entity.ForeignKeys[0] is the CONST42 foreign key set above, so SetKeys must run first, and
	// placing another foreign key ahead of it in that list would change which key the relationship
	// binds to. The relationship shares the name CONST42 with that key, pairs ZERO_OR_MORE with
	// ZERO_OR_ONE, and is merged with CONST69's relationships.
	entity.SetRelationships(
		new IRelationship[]{
			new Relationship(
				this,
				ConstValueClass.CONST42,
				false,
				ConstValueClass.EMPTYSTRING,
				RelationshipType.COMPOSITION,
				Cardinality.ZERO_OR_MORE,
				entity,
				entity.ForeignKeys[0],
				Cardinality.ZERO_OR_ONE,
				ConstValueClass.CONST43,
				ConstValueClass.CONST3,
				true,
				false)
		},
		base.GetEntity(ConstValueClass.CONST69).Relationships);
	base.AddEntity(
		ConstValueClass.CONST88,
		entity);
    }
	    /// <summary>
	    /// Defines the abstract entity CONST37 under CONST22, with four optional attributes.
	    /// </summary>
	    private void DefineAbstractEntity()
    {
	EntityDefinitionBase entity = new Entity(
		this,
		ConstValueClass.CONST37,
		base.GetEntity(ConstValueClass.CONST22),
		false,
		ConstValueClass.EMPTYSTRING,
		EntityModifier.ABSTRACT,
		EntityScope.APPLICATION);

	// For CONST83 and CONST47 the fifth argument repeats the attribute name, whereas CONST53
	// passes EMPTYSTRING there.
	entity.SetAttributes(
		new []{
		new Attribute(
entity,
			ConstValueClass.CONST83,
			QueryDataTypes.DOUBLE,
			Optionality.OPTIONAL,
			ConstValueClass.CONST83,
			new object[]
			{
				ConstValueClass.CONST46,
				ConstValueClass.INT0,
				ConstValueClass.CONST63,
				ConstValueClass.CHANGEABLE_TYPE_2}),
		new Attribute(
entity,
			ConstValueClass.CONST47,
			QueryDataTypes.DOUBLE,
			Optionality.OPTIONAL,
			ConstValueClass.CONST47,
			new object[]
			{
				ConstValueClass.CONST46,
				ConstValueClass.INT0,
				ConstValueClass.CONST63,
				ConstValueClass.CHANGEABLE_TYPE_2}),
		new Attribute(
entity,
			ConstValueClass.CONST53,
			QueryDataTypes.NVARCHAR,
			Optionality.OPTIONAL,
			ConstValueClass.EMPTYSTRING,
			new object[]
			{
				ConstValueClass.CONST46,
				ConstValueClass.INT0,
				ConstValueClass.CONST63,
				ConstValueClass.CHANGEABLE_TYPE_2}),
		new Attribute(
entity,
			ConstValueClass.CONST66,
			QueryDataTypes.DOUBLE,
			Optionality.OPTIONAL,
			ConstValueClass.CONST78,
			new object[]
			{
				ConstValueClass.CONST46,
				ConstValueClass.INT0,
				ConstValueClass.CONST63,
				ConstValueClass.CHANGEABLE_TYPE_2})},

		base.GetEntity(ConstValueClass.CONST22).Attributes);
	// Both trailing key lists are empty, so only the primary key on CONST3 is declared, and CONST3
	// has to come from CONST22's attributes.
	entity.SetKeys(
		new EntityKey(
			ConstValueClass.CONST3,
			EntityKeyType.PRIMARY,
			new IAttributeDefinition[]{	entity.GetAttribute(ConstValueClass.CONST3)}),
		new IEntityKey[]{},
		new IEntityKey[]{});
	entity.SetRelationships(
		new IRelationship[]{},
		base.GetEntity(ConstValueClass.CONST22).Relationships);
	base.AddEntity(
		ConstValueClass.CONST37,
		entity);
    }
}
}
