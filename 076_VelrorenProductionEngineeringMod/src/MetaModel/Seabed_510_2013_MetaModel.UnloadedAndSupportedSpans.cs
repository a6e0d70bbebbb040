/*
 * Registers three entity definitions in the seabed meta-model, each built on a parent entity that
 * is already in the model. Each Define method follows the same order: construct the entity against
 * its parent, set its own attributes next to the parent's, declare a primary key and any foreign
 * keys over those attributes, declare relationships that pick those foreign keys by position, and
 * then add the entity to the model. Because every method looks up its parent with GetEntity, the
 * parents must be registered before these methods run. Every attribute declared here is optional,
 * and all three entities are created FINAL and REWRITABLE.
 */
using System;
using Velroren.Production.Common.Diagnostics;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Builds an entity with six optional integer attributes, four of which back foreign keys,
        /// and one relationship per foreign key.
        /// </summary>
        private void DefineUnloadedSpanStrappedSeabed()
        {
            // The same parent is looked up again for its attributes and relationships, so it must
            // already be in the model when this method is called.
            EntityDefinitionBase entityDefinitionBase = new Entity(this, dh17u8.mf5ztghr("", 63574), base.GetEntity(dh17u8.mf5ztghr("", 59525)), false, "", EntityModifier.FINAL, EntityScope.REWRITABLE);
            // Only the first two attributes get a non-empty description argument, and only the
            // second carries two extra metadata entries. The last four are the attributes the
            // foreign keys below refer to.
            entityDefinitionBase.SetAttributes(
                new IAttributeDefinition[]
                {
                    new Attribute(entityDefinitionBase, dh17u8.mf5ztghr("", 62279), QueryDataTypes.INTEGER, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 59328), new object[]
                    {
                        dh17u8.mf5ztghr("", 29925),
                        0,
                        dh17u8.mf5ztghr("", 8199),
                        ChangeableType.NO
                    }),
                    new Attribute(entityDefinitionBase, dh17u8.mf5ztghr("", 56372), QueryDataTypes.INTEGER, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 16564), new object[]
                    {
                        dh17u8.mf5ztghr("", 29925),
                        0,
                        dh17u8.mf5ztghr("", 2165),
                        dh17u8.mf5ztghr("", 43434),
                        dh17u8.mf5ztghr("", 8199),
                        ChangeableType.NO
                    }),
                    new Attribute(entityDefinitionBase, dh17u8.mf5ztghr("", 37731), QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                    {
                        dh17u8.mf5ztghr("", 29925),
                        0,
                        dh17u8.mf5ztghr("", 8199),
                        ChangeableType.NO
                    }),
                    new Attribute(entityDefinitionBase, dh17u8.mf5ztghr("", 49987), QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                    {
                        dh17u8.mf5ztghr("", 29925),
                        0,
                        dh17u8.mf5ztghr("", 8199),
                        ChangeableType.NO
                    }),
                    new Attribute(entityDefinitionBase, dh17u8.mf5ztghr("", 49969), QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                    {
                        dh17u8.mf5ztghr("", 29925),
                        0,
                        dh17u8.mf5ztghr("", 8199),
                        ChangeableType.NO
                    }),
                    new Attribute(entityDefinitionBase, dh17u8.mf5ztghr("", 31204), QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                    {
                        dh17u8.mf5ztghr("", 29925),
                        0,
                        dh17u8.mf5ztghr("", 8199),
                        ChangeableType.NO
                    })
                },
                base.GetEntity(dh17u8.mf5ztghr("", 59525)).Attributes);
            // Keys come after SetAttributes because each key resolves its attribute by name
            // through GetAttribute. The primary-key attribute is not among those declared above,
            // so it can only be found through the parent attributes passed to SetAttributes. The
            // second key group is empty. The foreign keys are listed in a fixed order that the
            // relationships below depend on.
            entityDefinitionBase.SetKeys(
                new Seabed_510_2013_MetaModel.EntityKey(dh17u8.mf5ztghr("", 1541), EntityKeyType.PRIMARY, new IAttributeDefinition[]
                {
                    entityDefinitionBase.GetAttribute(dh17u8.mf5ztghr("", 1541))
                }),
                new IEntityKey[0],
                new IEntityKey[]
                {
                    new Seabed_510_2013_MetaModel.EntityKey(dh17u8.mf5ztghr("", 58085), EntityKeyType.FOREIGN, new IAttributeDefinition[]
                    {
                        entityDefinitionBase.GetAttribute(dh17u8.mf5ztghr("", 37731))
                    }),
                    new Seabed_510_2013_MetaModel.EntityKey(dh17u8.mf5ztghr("", 62535), EntityKeyType.FOREIGN, new IAttributeDefinition[]
                    {
                        entityDefinitionBase.GetAttribute(dh17u8.mf5ztghr("", 49987))
                    }),
                    new Seabed_510_2013_MetaModel.EntityKey(dh17u8.mf5ztghr("", 41994), EntityKeyType.FOREIGN, new IAttributeDefinition[]
                    {
                        entityDefinitionBase.GetAttribute(dh17u8.mf5ztghr("", 49969))
                    }),
                    new Seabed_510_2013_MetaModel.EntityKey(dh17u8.mf5ztghr("", 20464), EntityKeyType.FOREIGN, new IAttributeDefinition[]
                    {
                        entityDefinitionBase.GetAttribute(dh17u8.mf5ztghr("", 31204))
                    })
                });
            // Each relationship takes its foreign key by index, so ForeignKeys[0] to [3] must stay
            // aligned with the order in SetKeys, and each relationship reuses its key's name. The
            // fourth is the only COMPOSITION and the only one whose second-to-last flag is true.
            // The second relationship's target uses the same lookup key as the entity registered
            // by DefinePermanentlySupportedSpanRawSeabed.
            entityDefinitionBase.SetRelationships(
                new IRelationship[]
                {
                    new Seabed_510_2013_MetaModel.Relationship(this, dh17u8.mf5ztghr("", 58085), false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, entityDefinitionBase, entityDefinitionBase.ForeignKeys[0], Cardinality.ZERO_OR_ONE, dh17u8.mf5ztghr("", 55040), dh17u8.mf5ztghr("", 1541), false, false),
                    new Seabed_510_2013_MetaModel.Relationship(this, dh17u8.mf5ztghr("", 62535), false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, entityDefinitionBase, entityDefinitionBase.ForeignKeys[1], Cardinality.ZERO_OR_ONE, dh17u8.mf5ztghr("", 17002), dh17u8.mf5ztghr("", 1541), false, false),
                    new Seabed_510_2013_MetaModel.Relationship(this, dh17u8.mf5ztghr("", 41994), false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, entityDefinitionBase, entityDefinitionBase.ForeignKeys[2], Cardinality.ZERO_OR_ONE, dh17u8.mf5ztghr("", 26825), dh17u8.mf5ztghr("", 1541), false, false),
                    new Seabed_510_2013_MetaModel.Relationship(this, dh17u8.mf5ztghr("", 20464), false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entityDefinitionBase, entityDefinitionBase.ForeignKeys[3], Cardinality.ZERO_OR_ONE, dh17u8.mf5ztghr("", 23221), dh17u8.mf5ztghr("", 1541), true, false)
                },
                base.GetEntity(dh17u8.mf5ztghr("", 59525)).Relationships);
            // Registers the entity under the same name passed to its constructor, and only after
            // attributes, keys and relationships are all set.
            base.AddEntity(dh17u8.mf5ztghr("", 63574), entityDefinitionBase);
        }
        /// <summary>
        /// Builds an entity with one optional string attribute and one optional integer attribute.
        /// The integer attribute backs the single foreign key.
        /// </summary>
        private void DefinePermanentlySupportedSpanSeabed()
        {
            // This parent is shared with DefinePermanentlySupportedSpanRawSeabed, so both entities
            // sit under the same base definition.
            EntityDefinitionBase entityDefinitionBase = new Entity(this, dh17u8.mf5ztghr("", 11773), base.GetEntity(dh17u8.mf5ztghr("", 48286)), false, "", EntityModifier.FINAL, EntityScope.REWRITABLE);
            // Only the string attribute has a description argument. The integer attribute exists
            // to carry the foreign key below.
            entityDefinitionBase.SetAttributes(
                new IAttributeDefinition[]
                {
                    new Attribute(entityDefinitionBase, dh17u8.mf5ztghr("", 51221), QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 36726), new object[]
                    {
                        dh17u8.mf5ztghr("", 29925),
                        0,
                        dh17u8.mf5ztghr("", 8199),
                        ChangeableType.NO
                    }),
                    new Attribute(entityDefinitionBase, dh17u8.mf5ztghr("", 21464), QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                    {
                        dh17u8.mf5ztghr("", 29925),
                        0,
                        dh17u8.mf5ztghr("", 8199),
                        ChangeableType.NO
                    })
                },
                base.GetEntity(dh17u8.mf5ztghr("", 48286)).Attributes);
            // Same primary-key pattern as the other entities, with the key attribute taken from
            // the parent set. There is one foreign key, over the integer attribute.
            entityDefinitionBase.SetKeys(new Seabed_510_2013_MetaModel.EntityKey(dh17u8.mf5ztghr("", 1541), EntityKeyType.PRIMARY, new IAttributeDefinition[]
                {
                    entityDefinitionBase.GetAttribute(dh17u8.mf5ztghr("", 1541))
                }),
                new IEntityKey[0],
                new IEntityKey[]
                {
                    new Seabed_510_2013_MetaModel.EntityKey(dh17u8.mf5ztghr("", 35637), EntityKeyType.FOREIGN, new IAttributeDefinition[]
                    {
                        entityDefinitionBase.GetAttribute(dh17u8.mf5ztghr("", 21464))
                    })
                });
            // ForeignKeys[0] is the only foreign key declared above. The relationship reuses that
            // key's name, and the parent's relationships are passed alongside.
            entityDefinitionBase.SetRelationships(
                new IRelationship[]
                {
                    new Seabed_510_2013_MetaModel.Relationship(this, dh17u8.mf5ztghr("", 35637), false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, entityDefinitionBase, entityDefinitionBase.ForeignKeys[0], Cardinality.ZERO_OR_ONE, dh17u8.mf5ztghr("", 62041), dh17u8.mf5ztghr("", 1541), false, false)
                },
                base.GetEntity(dh17u8.mf5ztghr("", 48286)).Relationships);
            // Added last, once the definition is complete, under its constructor name.
            base.AddEntity(dh17u8.mf5ztghr("", 11773), entityDefinitionBase);
        }
        /// <summary>
        /// Builds an entity that adds only one optional string attribute to its parent, with no
        /// foreign keys and no relationships of its own.
        /// </summary>
        private void DefinePermanentlySupportedSpanRawSeabed()
        {
            // Its name key is the one the second relationship in DefineUnloadedSpanStrappedSeabed
            // points to.
            EntityDefinitionBase entityDefinitionBase = new Entity(this, dh17u8.mf5ztghr("", 17002), base.GetEntity(dh17u8.mf5ztghr("", 48286)), false, "", EntityModifier.FINAL, EntityScope.REWRITABLE);
            // The single new attribute has a description argument and the same metadata layout as
            // the others.
            entityDefinitionBase.SetAttributes(
                new IAttributeDefinition[]
                {
                    new Attribute(entityDefinitionBase, dh17u8.mf5ztghr("", 8204), QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 36272), new object[]
                    {
                        dh17u8.mf5ztghr("", 29925),
                        0,
                        dh17u8.mf5ztghr("", 8199),
                        ChangeableType.NO
                    })
                },
                base.GetEntity(dh17u8.mf5ztghr("", 48286)).Attributes);
            // Both secondary key arrays are empty, so the primary key is the only key this entity
            // declares.
            entityDefinitionBase.SetKeys(
                new Seabed_510_2013_MetaModel.EntityKey(dh17u8.mf5ztghr("", 1541), EntityKeyType.PRIMARY, new IAttributeDefinition[]
                {
                    entityDefinitionBase.GetAttribute(dh17u8.mf5ztghr("", 1541))
                }),
                new IEntityKey[0], new IEntityKey[0]);
            // Its own relationship list is empty, but the parent's relationships are still passed,
            // as in the other two methods.
            entityDefinitionBase.SetRelationships(new IRelationship[0],
                base.GetEntity(dh17u8.mf5ztghr("", 48286)).Relationships);
            // Registration comes last, as in the other methods.
            base.AddEntity(dh17u8.mf5ztghr("", 17002),
                entityDefinitionBase);
        }
    }
}
