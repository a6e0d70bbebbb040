/*
 * Builds the metadata for entity 10300 and registers it with the model, as one part of the partial
 * Seabed_510_2013_MetaModel class. PopulateEntities creates the entity on top of entity 59525,
 * fills in its attributes, then its keys, then its relationships, and finally adds it under the
 * same id. The steps must stay in that order, because each one looks up what the one before it
 * set. Entity 59525 must already be registered before this runs, since its entity object,
 * attributes and relationships are read at several points.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	using System;
	using System.Diagnostics.CodeAnalysis;

	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

	/// <summary>
	/// Provides all model data for domain Seabed at version 510_2013.
	/// </summary>
	public sealed partial class Seabed_510_2013_MetaModel: ModelBase
	{
		/// <summary>
		/// Each call both reads from and writes to the model: GetEntity(59525) must already
		/// succeed, and AddEntity at the end stores the result, so running this twice would try to
		/// add id 10300 again.
		/// </summary>
		private void PopulateEntities()
		{
			// The entity is built with id 10300, entity 59525 as its base, the FINAL modifier and
			// GLOBAL scope; the empty string and false flag are passed as they stand.
			var diveRun01 = new Entity(this, 10300, this.GetEntity(59525), false, "", EntityModifier.FINAL, EntityScope.GLOBAL);
			// Every attribute listed here is OPTIONAL and marked DERIVED. Some INTEGER entries
			// take two extra numbers before 8199UL, and a few take a number instead of an empty
			// string in the fifth argument; these are separate constructor overloads. The
			// attributes of entity 59525 are passed alongside the new list, and the key lookups
			// below rely on them.
			diveRun01.SetAttributes(
				new IAttributeDefinition[] {
				new Attribute(diveRun01, 15910, QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", 29925, 0, 2165, 43434, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 18390, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 6146, QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", 29925, 0, 2165, 43434, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 35155, QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", 29925, 0, 2165, 43434, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 58511, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 19956, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 44306, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 24502, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 527, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 7135, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 42575, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 22082, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 22211, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 44304, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 52705, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 13539, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 57900, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 17452, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 18150, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 13971, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 63258, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 7833, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 52447, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 42487, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 13964, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 56300, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 38151, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 14637, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 42786, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 6823, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 28567, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 36755, QueryDataTypes.INTEGER, Optionality.OPTIONAL, 59811, 29925, 0, 2165, 43434, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 15552, QueryDataTypes.INTEGER, Optionality.OPTIONAL, 59813, 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 63908, QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", 29925, 0, 2165, 43434, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 27712, QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 8683, QueryDataTypes.VARCHAR, Optionality.OPTIONAL, 1407, 29925, 0, 8199UL, ChangeableType.DERIVED),
				new Attribute(diveRun01, 33369, QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", 29925, 0, 8199UL, ChangeableType.DERIVED)
				},
				this.GetEntity(59525).Attributes
			);
			// This must run after SetAttributes, because GetAttribute resolves ids against what
			// was set there. Id 1541 does not appear in the list above, so it can only be found
			// among the attributes of entity 59525 given with it. The empty array is the second
			// key group. The order of the foreign keys matters: 28841, a composite key over 27712
			// and 8683, is at index 0, and 40097, over 33369, is at index 1.
			diveRun01.SetKeys(
				new EntityKey(1541, EntityKeyType.PRIMARY, diveRun01.GetAttribute(1541)),
				new IEntityKey[0],
				new IEntityKey[] {
				new EntityKey(28841, EntityKeyType.FOREIGN, diveRun01.GetAttribute(27712), diveRun01.GetAttribute(8683)),
				new EntityKey(40097, EntityKeyType.FOREIGN, diveRun01.GetAttribute(33369)) });
			// Each relationship reuses the id of the foreign key it picks by index, so
			// ForeignKeys[0] must stay paired with 28841 and ForeignKeys[1] with 40097. Both are
			// compositions from zero or more of this entity to zero or one, targeting 59525 and
			// 12003 through 1541. The relationships of entity 59525 are passed in the same way as
			// its attributes were.
			diveRun01.SetRelationships(
				new IRelationship[] {
				new Relationship(this, 28841, false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, diveRun01, diveRun01.ForeignKeys[0], Cardinality.ZERO_OR_ONE, 59525, 1541, true, false), 
				new Relationship(this, 40097, false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, diveRun01, diveRun01.ForeignKeys[1], Cardinality.ZERO_OR_ONE, 12003, 1541, true, false) },
				this.GetEntity(59525).Relationships);
			// Registration uses 10300, the same id given to the constructor, so the two must be
			// changed together.
			AddEntity(10300, diveRun01);
		}
	}
}
