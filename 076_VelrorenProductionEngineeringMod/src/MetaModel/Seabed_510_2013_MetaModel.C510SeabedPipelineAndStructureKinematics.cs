/*
 * Builds three entity definitions in a partial model class and registers each one with AddEntity.
 * Each method runs the same sequence. It constructs an Entity based on the entity returned by
 * GetEntity("C510File") and gives it its own attributes plus that entity's attributes. It declares
 * a primary key over an attribute found by name, sets relationships on top of the base entity's
 * relationships, attaches restricting relationships taken from other entities, and then adds the
 * definition under a resolved name. The third definition also adds a foreign key and a composition
 * relationship whose target is named with the same resolver arguments the first method uses for
 * its registration.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	using System;
	using System.Data;
	using System.Diagnostics.CodeAnalysis;
	using JetBrains.Annotations;
	using Velroren.Production.Common.Radix;
	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;




	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		/// <summary>
		/// Defines an entity with one optional NVARCHAR attribute of its own; all other attributes
		/// and relationships come from the base entity.
		/// </summary>
		private void RegisterTextKeyEntity()
		{
			// The constructor receives the model, a literal name, the base entity, a false flag,
			// an empty string, the FINAL modifier and MODEL scope; this literal name is separate
			// from the key later passed to AddEntity.
			EntityDefinitionBase entity1 = new Entity(
				this,
				"C510SeabedPipeline",
				GetEntity("C510File"),
				false,
				"",
				EntityModifier.FINAL,
				EntityScope.MODEL);
			// The own-attribute array comes first and the base entity's Attributes second, so the
			// definition carries both sets. Each attribute's object array alternates a resolved
			// option name with its value, here 0 and ChangeableType.UNKNOWN.
			entity1.SetAttributes(
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
				{
					new Attribute(
						entity1,
						StringResolver.Resolve("", 51369),
						QueryDataTypes.NVARCHAR,
						Optionality.OPTIONAL,
						"",
						new Object[]
						{
							StringResolver.Resolve("", 29925), 0,
							StringResolver.Resolve("", 8199), ChangeableType.UNKNOWN
						})
				},
				GetEntity("C510File").Attributes);
			// GetAttribute looks the key attribute up on the entity itself, so SetKeys has to
			// follow SetAttributes. The same lookup (argument 1541) supplies the primary key in
			// all three methods. The other two key arrays are left empty.
			entity1.SetKeys(
				new EntityKey(StringResolver.Resolve("", 1541), EntityKeyType.PRIMARY, new IAttributeDefinition[] { entity1.GetAttribute(StringResolver.Resolve("", 1541)) }),
				new IEntityKey[] { },
				new IEntityKey[] { });
			// No relationships of its own are added, so the entity carries only those of the base
			// entity.
			entity1.SetRelationships(new IRelationship[] { }, GetEntity("C510File").Relationships);
			// Nine relationships are fetched from a single other entity, each by a resolved name;
			// if GetEntity returns null, the chained GetRelationship call throws.
			entity1.SetRestrictingRelationships(
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[]
				{
					GetEntity(StringResolver.Resolve("ÈßÖÄüåýàÙæàçýÊèåàëûèýàæç", 137)).GetRelationship(StringResolver.Resolve("", 46103)),
					GetEntity(StringResolver.Resolve("ÈßÖÄüåýàÙæàçýÊèåàëûèýàæç", 137)).GetRelationship(StringResolver.Resolve("", 61350)),
					GetEntity(StringResolver.Resolve("ÈßÖÄüåýàÙæàçýÊèåàëûèýàæç", 137)).GetRelationship(StringResolver.Resolve("", 47270)),
					GetEntity(StringResolver.Resolve("ÈßÖÄüåýàÙæàçýÊèåàëûèýàæç", 137)).GetRelationship(StringResolver.Resolve("", 46958)),
					GetEntity(StringResolver.Resolve("ÈßÖÄüåýàÙæàçýÊèåàëûèýàæç", 137)).GetRelationship(StringResolver.Resolve("", 27624)),
					GetEntity(StringResolver.Resolve("ÈßÖÄüåýàÙæàçýÊèåàëûèýàæç", 137)).GetRelationship(StringResolver.Resolve("", 25993)),
					GetEntity(StringResolver.Resolve("ÈßÖÄüåýàÙæàçýÊèåàëûèýàæç", 137)).GetRelationship(StringResolver.Resolve("", 17899)),
					GetEntity(StringResolver.Resolve("ÈßÖÄüåýàÙæàçýÊèåàëûèýàæç", 137)).GetRelationship(StringResolver.Resolve("", 37662)),
					GetEntity(StringResolver.Resolve("ÈßÖÄüåýàÙæàçýÊèåàëûèýàæç", 137)).GetRelationship(StringResolver.Resolve("", 43806))
				});
			// The composition relationship in RegisterCompositeChildEntity names its target with
			// the same resolver arguments (55627) used for this registration key.
			AddEntity(StringResolver.Resolve("", 55627), entity1);
		}

		/// <summary>
		/// Defines an entity with three optional DOUBLE attributes that share identical option
		/// pairs; the key, relationship and registration steps mirror the first method.
		/// </summary>
		private void RegisterDoubleValuesEntity()
		{
			EntityDefinitionBase entity1 = new Entity(
				this,
				"c510 structure kinematic",
				GetEntity("C510File"),
				false,
				"",
				EntityModifier.FINAL,
				EntityScope.MODEL);
			// As in the first method, the inherited attribute list is passed after the three own
			// attributes.
			entity1.SetAttributes(
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
				{
					new Attribute(
						entity1,
						StringResolver.Resolve("", 26295),
						QueryDataTypes.DOUBLE,
						Optionality.OPTIONAL,
						"",
						new Object[]
						{
							StringResolver.Resolve("", 29925), 0,
							StringResolver.Resolve("", 8199), ChangeableType.UNKNOWN
						}),
					new Attribute(
						entity1,
						StringResolver.Resolve("", 35536),
						QueryDataTypes.DOUBLE,
						Optionality.OPTIONAL,
						"",
						new Object[]
						{
							StringResolver.Resolve("", 29925), 0,
							StringResolver.Resolve("", 8199), ChangeableType.UNKNOWN
						}),
					new Attribute(
						entity1,
						StringResolver.Resolve("", 10148),
						QueryDataTypes.DOUBLE,
						Optionality.OPTIONAL,
						"",
						new Object[]
						{
							StringResolver.Resolve("", 29925), 0,
							StringResolver.Resolve("", 8199), ChangeableType.UNKNOWN
						})
				},
				GetEntity("C510File").Attributes);
			// This is the same single-attribute primary key as the first entity, and it is again
			// resolved only after the attributes are set.
			entity1.SetKeys(
				new EntityKey(StringResolver.Resolve("", 1541), EntityKeyType.PRIMARY, new IAttributeDefinition[] { entity1.GetAttribute(StringResolver.Resolve("", 1541)) }),
				new IEntityKey[] { },
				new IEntityKey[] { });
			// Only the base entity's relationships are carried over; none are declared here.
			entity1.SetRelationships(new IRelationship[] { }, GetEntity("C510File").Relationships);
			// All ten restricting relationships come from the entity named "SoilProperties". Each
			// line repeats the GetEntity lookup instead of reusing one result.
			entity1.SetRestrictingRelationships(
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[]
				{
					GetEntity("SoilProperties").GetRelationship(StringResolver.Resolve("", 22059)),
					GetEntity("SoilProperties").GetRelationship(StringResolver.Resolve("", 17814)),
					GetEntity("SoilProperties").GetRelationship(StringResolver.Resolve("", 1007)),
					GetEntity("SoilProperties").GetRelationship(StringResolver.Resolve("", 45802)),
					GetEntity("SoilProperties").GetRelationship(StringResolver.Resolve("", 40053)),
					GetEntity("SoilProperties").GetRelationship(StringResolver.Resolve("", 55274)),
					GetEntity("SoilProperties").GetRelationship(StringResolver.Resolve("", 57016)),
					GetEntity("SoilProperties").GetRelationship(StringResolver.Resolve("", 61553)),
					GetEntity("SoilProperties").GetRelationship(StringResolver.Resolve("", 4279)),
					GetEntity("SoilProperties").GetRelationship(StringResolver.Resolve("", 15047))
				});
			// The resolved registration key is passed separately from the literal "c510 structure
			// kinematic" given to the constructor.
			AddEntity(StringResolver.Resolve("", 12635), entity1);
		}

		/// <summary>
		/// Defines a child entity with three optional DOUBLE attributes and one optional INTEGER
		/// attribute; a foreign key on the INTEGER attribute ties it to the first method's entity
		/// through a composition relationship.
		/// </summary>
		private void RegisterCompositeChildEntity()
		{
			EntityDefinitionBase entity1 = new Entity(
				this,
				"c510 structure kinematic segment",
				GetEntity("C510File"),
				false,
				"",
				EntityModifier.FINAL,
				EntityScope.MODEL);
			// Here the three DOUBLE attributes pass their resolved name again as the fifth
			// argument, while the INTEGER attribute passes an empty string there, as every
			// attribute in the other methods does.
			entity1.SetAttributes(
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
				{
					new Attribute(
						entity1,
						StringResolver.Resolve("", 6124),
						QueryDataTypes.DOUBLE,
						Optionality.OPTIONAL,
						StringResolver.Resolve("", 6124),
						new Object[]
						{
							StringResolver.Resolve("", 29925), 0,
							StringResolver.Resolve("", 8199), ChangeableType.UNKNOWN
						}),
					new Attribute(
						entity1,
						StringResolver.Resolve("ǹǈǀǝǈǟǌǙǘǟǈ", 429),
						QueryDataTypes.DOUBLE,
						Optionality.OPTIONAL,
						StringResolver.Resolve("ǹǈǀǝǈǟǌǙǘǟǈ", 429),
						new Object[]
						{
							StringResolver.Resolve("", 29925), 0,
							StringResolver.Resolve("", 8199), ChangeableType.UNKNOWN
						}),
					new Attribute(
						entity1,
						StringResolver.Resolve("", 19930),
						QueryDataTypes.DOUBLE,
						Optionality.OPTIONAL,
						StringResolver.Resolve("", 19930),
						new Object[]
						{
							StringResolver.Resolve("", 29925), 0,
							StringResolver.Resolve("", 8199), ChangeableType.UNKNOWN
						}),
					new Attribute(
						entity1,
						StringResolver.Resolve("", 60441),
						QueryDataTypes.INTEGER,
						Optionality.OPTIONAL,
						"",
						new Object[]
						{
							StringResolver.Resolve("", 29925), 0,
							StringResolver.Resolve("", 8199), ChangeableType.UNKNOWN
						})
				},
				GetEntity("C510File").Attributes);
			// The third key array holds one FOREIGN key over the INTEGER attribute (argument
			// 60441). It is named with the same resolver arguments (37939) as the relationship
			// below.
			entity1.SetKeys(
				new EntityKey(StringResolver.Resolve("", 1541), EntityKeyType.PRIMARY, new IAttributeDefinition[] { entity1.GetAttribute(StringResolver.Resolve("", 1541)) }),
				new IEntityKey[] { },
				new IEntityKey[]
				{
					new EntityKey(
						StringResolver.Resolve("", 37939), EntityKeyType.FOREIGN,
						new IAttributeDefinition[] { entity1.GetAttribute(StringResolver.Resolve("", 60441)) })
				});
			// The relationship takes ForeignKeys[0], the only foreign key created in SetKeys, so
			// SetKeys must run first; putting another foreign key ahead of it would change which
			// key this binds. ZERO_OR_MORE is passed before this entity and its key, and
			// ZERO_OR_ONE before the target, which is named by the first method's registration key
			// (55627) and the primary-key attribute name (1541).
			entity1.SetRelationships(
				new IRelationship[]
				{
					new Relationship(
						this,
						StringResolver.Resolve("", 37939),
						false,
						"",
						RelationshipType.COMPOSITION,
						Cardinality.ZERO_OR_MORE,
						entity1,
						entity1.ForeignKeys[0],
						Cardinality.ZERO_OR_ONE,
						StringResolver.Resolve("", 55627),
						StringResolver.Resolve("", 1541),
						true,
						false)
				},
				GetEntity("C510File").Relationships);
			// Ten further restricting relationships come from "SoilProperties", looked up with
			// resolver arguments different from those in the second method's list.
			entity1.SetRestrictingRelationships(
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[]
				{
					GetEntity("SoilProperties").GetRelationship(StringResolver.Resolve("", 52235)),
					GetEntity("SoilProperties").GetRelationship(StringResolver.Resolve("", 55802)),
					GetEntity("SoilProperties").GetRelationship(StringResolver.Resolve("", 24775)),
					GetEntity("SoilProperties").GetRelationship(StringResolver.Resolve("", 57018)),
					GetEntity("SoilProperties").GetRelationship(StringResolver.Resolve("", 11393)),
					GetEntity("SoilProperties").GetRelationship(StringResolver.Resolve("", 63045)),
					GetEntity("SoilProperties").GetRelationship(StringResolver.Resolve("", 24474)),
					GetEntity("SoilProperties").GetRelationship(StringResolver.Resolve("", 46454)),
					GetEntity("SoilProperties").GetRelationship(StringResolver.Resolve("", 65119)),
					GetEntity("SoilProperties").GetRelationship(StringResolver.Resolve("", 63622))
				});
			// The definition is registered under its own resolved key, which none of these three
			// methods refers to again.
			AddEntity(StringResolver.Resolve("", 47504), entity1);
		}
	}
}
