/*
 * Adds two entity definitions to the Seabed_510_2013_MetaModel, one per private method, and builds
 * each one on top of an entity that GetEntity returns from the model. Both methods follow the same
 * order: they construct the Entity, attach its attributes, then its keys, then its relationships,
 * and register it with AddEntity only after all of that is set. Names for entities, attributes,
 * keys and option entries come from dh17u8.mf5ztghr calls with numeric arguments rather than from
 * literals. The entities looked up with GetEntity must already be in the model before either
 * method runs, because their Attributes and Relationships are dereferenced directly.
 */
extern alias ImportedQueryModel;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    using System;
    using System.Collections.Immutable;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    using System.ServiceModel;

    using JetBrains.Annotations;
    
    using ImportedQueryModel::Velroren.Production.Engineering.Model.Infrastructure;
    using ImportedQueryModel::Velroren.Production.Engineering.Model.Infrastructure.SimulationEngine;
    using ImportedQueryModel::Velroren.Production.Engineering.Model.Infrastructure.Bindings;
    using ImportedQueryModel::Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using ImportedQueryModel::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Linq;
    using ImportedQueryModel::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using ImportedQueryModel::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
    using ImportedQueryModel::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Utils;
    using ImportedQueryModel::Velroren.Production.Engineering.Model.Infrastructure.Config;
    using ImportedQueryModel::Velroren.Production.Engineering.Model.Infrastructure.Metadata;
    using ImportedQueryModel::Velroren.Production.Engineering.Model.Infrastructure.Metadata.Bindings;    
    using ImportedQueryModel::Velroren.Production.Engineering.Model.Infrastructure.Data.Provider;
    using ImportedQueryModel::Velroren.Production.Engineering.Model.Infrastructure.Metadata.Convertors;
    using ImportedQueryModel::Velroren.Production.Engineering.Model.Infrastructure.Metadata.Managers;
    using ImportedQueryModel::Velroren.Production.Engineering.Model.StandardDomain;
    
    using EntityModifier = ImportedQueryModel::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier;
    using Attribute = ImportedQueryModel::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.Attribute;
    using Relationship = ImportedQueryModel::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.Relationship;
    using EntityKey = ImportedQueryModel::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityKey;
    using RelationshipKey = ImportedQueryModel::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.RelationshipKey;
    using Validator = ImportedQueryModel::Velroren.Production.Engineering.Model.Infrastructure.Metadata.Validator;
    using EntityScope = ImportedQueryModel::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope;


    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Builds an entity marked EntityModifier.FINAL with EXTERNAL scope. It declares five
        /// optional attributes, a primary key, one foreign key over two columns and an empty array
        /// of its own relationships.
        /// </summary>
        private void id6ddthmusxqdi7xizgek7l7()
        {
            // The third argument is the entity returned by GetEntity for the call with 11666, cast
            // to IEntityDefinition. The same lookup argument is used again below to supply
            // Attributes and Relationships.
            EntityDefinitionBase entity = new Entity(this, JetBrains.Annotations.dh17u8.mf5ztghr("", 29386), (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)this.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 11666)), false, JetBrains.Annotations.dh17u8.mf5ztghr("", 4), EntityModifier.FINAL, EntityScope.EXTERNAL);
            // Each option array is laid out as pairs, a mf5ztghr result followed by a value. Every
            // array starts with a pair holding default(int), which is 0, and ends with a pair
            // holding ChangeableType.WHOLE_SESSION. The three INTEGER attributes carry one extra
            // pair, built from the calls with 2165 and 43434, between those two. The looked-up
            // entity's Attributes go in as the second argument to SetAttributes.
            entity.SetAttributes(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
            {
                new Attribute(entity, JetBrains.Annotations.dh17u8.mf5ztghr("", 46937), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, JetBrains.Annotations.dh17u8.mf5ztghr("", 58884),
                               new object[]
                                   {
                                       JetBrains.Annotations.dh17u8.mf5ztghr("", 29925), default(int),
                                       JetBrains.Annotations.dh17u8.mf5ztghr("", 8199), ChangeableType.WHOLE_SESSION
                                   }),
                new Attribute(entity, JetBrains.Annotations.dh17u8.mf5ztghr("", 55398), QueryDataTypes.INTEGER, Optionality.OPTIONAL, JetBrains.Annotations.dh17u8.mf5ztghr("", 34212),
                               new object[]
                                   {
                                       JetBrains.Annotations.dh17u8.mf5ztghr("", 29925), default(int),
                                       JetBrains.Annotations.dh17u8.mf5ztghr("", 2165), JetBrains.Annotations.dh17u8.mf5ztghr("", 43434),
                                       JetBrains.Annotations.dh17u8.mf5ztghr("", 8199), ChangeableType.WHOLE_SESSION
                                   }),
                new Attribute(entity, JetBrains.Annotations.dh17u8.mf5ztghr("", 9900), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, JetBrains.Annotations.dh17u8.mf5ztghr("", 38017),
                               new object[]
                                   {
                                       JetBrains.Annotations.dh17u8.mf5ztghr("", 29925), default(int),
                                       JetBrains.Annotations.dh17u8.mf5ztghr("", 8199), ChangeableType.WHOLE_SESSION
                                   }),
                new Attribute(entity, JetBrains.Annotations.dh17u8.mf5ztghr("", 34105), QueryDataTypes.INTEGER, Optionality.OPTIONAL, JetBrains.Annotations.dh17u8.mf5ztghr("", 63015),
                               new object[]
                                   {
                                       JetBrains.Annotations.dh17u8.mf5ztghr("", 29925), default(int),
                                       JetBrains.Annotations.dh17u8.mf5ztghr("", 2165), JetBrains.Annotations.dh17u8.mf5ztghr("", 43434),
                                       JetBrains.Annotations.dh17u8.mf5ztghr("", 8199), ChangeableType.WHOLE_SESSION
                                   }),
                new Attribute(entity, JetBrains.Annotations.dh17u8.mf5ztghr("", 31517), QueryDataTypes.INTEGER, Optionality.OPTIONAL, JetBrains.Annotations.dh17u8.mf5ztghr("", 20192),
                               new object[]
                                   {
                                       JetBrains.Annotations.dh17u8.mf5ztghr("", 29925), default(int),
                                       JetBrains.Annotations.dh17u8.mf5ztghr("", 2165), JetBrains.Annotations.dh17u8.mf5ztghr("", 43434),
                                       JetBrains.Annotations.dh17u8.mf5ztghr("", 8199), ChangeableType.WHOLE_SESSION
                                   })
            }, this.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 11666)).Attributes);
            // Keys must come after SetAttributes because every key resolves its columns through
            // entity.GetAttribute. The primary key and its single column use the same name
            // argument, 1541. The empty EntityKey array sits between the primary key and the
            // foreign key, and the foreign key spans two columns, from the calls with 23687 and
            // 45923.
            entity.SetKeys(
               new EntityKey(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541), EntityKeyType.PRIMARY, new[] { entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)) }),
               new EntityKey[] { },
               new EntityKey(JetBrains.Annotations.dh17u8.mf5ztghr("", 60588), EntityKeyType.FOREIGN, new[] { entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 23687)), entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 45923)) }));
            // No relationships are declared here. The empty array is passed together with the
            // Relationships of the entity looked up with 11666.
            entity.SetRelationships(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[] { }, this.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 11666)).Relationships);
            // Registration uses the same name argument, 29386, as the Entity constructor, so the
            // model key and the entity's own name come from identical calls.
            AddEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 29386), entity);
        }

        /// <summary>
        /// Builds an instantiable entity with two optional INTEGER attributes, two foreign keys,
        /// one composition relationship, and a restricting relationship taken from a third entity.
        /// </summary>
        private void ylk80hlm470qvaqzwalvl()
        {
            // Same constructor shape as above, but with EntityModifier.INSTANTIABLE and the entity
            // looked up with 25096 as the third argument.
            EntityDefinitionBase entity = new Entity(this, JetBrains.Annotations.dh17u8.mf5ztghr("", 4491),
                                                    (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
                                                            .IEntityDefinition)
                                                        this.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 25096))
                                                   , false, JetBrains.Annotations.dh17u8.mf5ztghr("", 4),
                                                    EntityModifier.INSTANTIABLE, EntityScope.EXTERNAL);
            // Unlike the other attributes, the one named by the call with 35141 passes an empty
            // string literal as its fifth argument and carries only the two-pair option array.
            // That attribute is also the single column of the second foreign key below.
            entity.SetAttributes(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
            {
                new Attribute(entity, JetBrains.Annotations.dh17u8.mf5ztghr("", 11821), QueryDataTypes.INTEGER, Optionality.OPTIONAL, JetBrains.Annotations.dh17u8.mf5ztghr("", 22633),
                               new object[]
                                   {
                                       JetBrains.Annotations.dh17u8.mf5ztghr("", 29925), default(int),
                                       JetBrains.Annotations.dh17u8.mf5ztghr("", 2165), JetBrains.Annotations.dh17u8.mf5ztghr("", 43434),
                                       JetBrains.Annotations.dh17u8.mf5ztghr("", 8199), ChangeableType.WHOLE_SESSION
                                   }),
                new Attribute(entity, JetBrains.Annotations.dh17u8.mf5ztghr("", 35141), QueryDataTypes.INTEGER, Optionality.OPTIONAL, "",
                               new object[]
                                   {
                                       JetBrains.Annotations.dh17u8.mf5ztghr("", 29925), default(int),
                                       JetBrains.Annotations.dh17u8.mf5ztghr("", 8199), ChangeableType.WHOLE_SESSION
                                   })
            }, this.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 25096)).Attributes);
            // After the empty array, the foreign key from the call with 33560 comes first and the
            // one from 62833 second. The relationship below reads this set by position.
            entity.SetKeys(
               new EntityKey(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541), EntityKeyType.PRIMARY, new[] { entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)) }),
               new EntityKey[] { },
               new EntityKey(JetBrains.Annotations.dh17u8.mf5ztghr("", 33560), EntityKeyType.FOREIGN, new[] { entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 47992)) }),
               new EntityKey(JetBrains.Annotations.dh17u8.mf5ztghr("", 62833), EntityKeyType.FOREIGN, new[] { entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 35141)) }));
            // ForeignKeys[1] needs at least two foreign keys in place, so SetKeys has to run
            // first. The relationship's name call, 62833, matches the second foreign key passed to
            // SetKeys, whose column is the attribute from 35141. It pairs COMPOSITION with
            // ZERO_OR_MORE on one side and ZERO_OR_ONE on the other. It also passes 1541, the
            // argument that names the primary key.
            entity.SetRelationships(
                new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[]
                {
                    new Relationship(
                        this, JetBrains.Annotations.dh17u8.mf5ztghr("", 62833), false, JetBrains.Annotations.dh17u8.mf5ztghr("", 4),
                        RelationshipType.COMPOSITION,
                        Cardinality.ZERO_OR_MORE,
                        entity,
                        entity.ForeignKeys[1],
                        Cardinality.ZERO_OR_ONE,
                        JetBrains.Annotations.dh17u8.mf5ztghr("ǝǊǃǒǹǨǫǳǮǷ", 412), JetBrains.Annotations.dh17u8.mf5ztghr("", 1541), true, false)
                }, this.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 25096)).Relationships);
            // The entity looked up with 4359 must already be in the model, since GetRelationship
            // is called on the lookup result directly to fetch the relationship named by the call
            // with 52584.
            entity.SetRestrictingRelationships(
                this.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 4359)).GetRelationship(JetBrains.Annotations.dh17u8.mf5ztghr("", 52584))
                );
            // The entity is registered last, once its attributes, keys and both kinds of
            // relationships are set. It uses the same name argument, 4491, as in its constructor.
            AddEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 4491), entity);
        }
    }
}
