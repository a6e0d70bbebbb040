/*
 * Builds one entity definition for Seabed_510_2013_MetaModel and registers it with the model, as
 * one staged part of the model's initialization. InitializeModelPart71 first creates the Entity
 * from another entity fetched through GetEntity. It then sets the entity's ten attributes, its
 * keys and its nine relationships, in that order, and finally adds the entity under the same name
 * call used to construct it. The order matters. Keys fetch their columns with GetAttribute, so
 * SetAttributes must run first. Relationships read ForeignKeys by index, so SetKeys must run
 * before SetRelationships. Each of those two setters also receives the matching list from the
 * entity found by the 54416 call.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel {
    public sealed partial class Seabed_510_2013_MetaModel : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ModelBase {
        #region Constructors

        /// <summary>
        /// Initialize Seabed_510_2013_MetaModel model.
        /// </summary>
        private void InitializeModelPart71()
        {
            // Creates the entity. Its arguments are this model as owner, the name from the
            // mf5ztghr call with 137, the entity GetEntity returns for the 54416 call, false, an
            // empty literal, and the INSTANTIABLE modifier with GLOBAL scope. That same 54416
            // lookup is repeated below to read its Attributes and Relationships. So the referenced
            // entity has to be available in the model when this part runs. All three lookups use
            // the same call, so changing one without the others would mix attributes and
            // relationships from different entities.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase entityDefinition1 = new Seabed_510_2013_MetaModel.Entity(
                this,
                JetBrains.Annotations.dh17u8.mf5ztghr("ÈßÖÄüåýàÙæàçýÊèåàëûèýàæç", 137),
                this.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 54416)),
                false,
                "",
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.INSTANTIABLE,
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.GLOBAL);
            // Gives the entity ten attributes, each built with entityDefinition1 as owner and
            // marked OPTIONAL. The first is NVARCHAR and is named by the 32964 call. It is the
            // only one whose fifth argument is a call, with 13880; the other nine are INTEGER and
            // pass an empty literal there. Every attribute gets the same four-item object array:
            // the 29925 call, the integer 0, the 8199 call and ChangeableType.ALWAYS. A change to
            // that shared setup must therefore be repeated in all ten places. The second argument
            // passes the Attributes of the entity found by the 54416 call.
            entityDefinition1.SetAttributes(
                new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
                {
                    new Seabed_510_2013_MetaModel.Attribute(
                        entityDefinition1,
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 32964),
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR,
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 13880),
						new object[]
                        {
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 29925),
                            (int)0,
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 8199),
                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS
                        }),
                    new Seabed_510_2013_MetaModel.Attribute(
                        entityDefinition1,
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 15207),
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
                        "",
                        new object[]
                        {
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 29925),
                            (int)0,
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 8199),
                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS
                        }),
                    new Seabed_510_2013_MetaModel.Attribute(
                        entityDefinition1,
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 46103),
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
                        "",
                        new object[]
                        {
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 29925),
                            (int)0,
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 8199),
                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS
                        }),
                    new Seabed_510_2013_MetaModel.Attribute(
                        entityDefinition1,
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 36013),
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
                        "",
                        new object[]
                        {
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 29925),
                            (int)0,
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 8199),
                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS
                        }),
                    new Seabed_510_2013_MetaModel.Attribute(
                        entityDefinition1,
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 23229),
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
                        "",
                        new object[]
                        {
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 29925),
                            (int)0,
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 8199),
                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS
                        }),
                    new Seabed_510_2013_MetaModel.Attribute(
                        entityDefinition1,
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 41827),
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
                        "",
                        new object[]
                        {
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 29925),
                            (int)0,
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 8199),
                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS
                        }),
                    new Seabed_510_2013_MetaModel.Attribute(
                        entityDefinition1,
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 8334),
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
                        "",
                        new object[]
                        {
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 29925),
                            (int)0,
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 8199),
                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS
                        }),
                    new Seabed_510_2013_MetaModel.Attribute(
                        entityDefinition1,
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 6235),
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
                        "",
                        new object[]
                        {
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 29925),
                            (int)0,
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 8199),
                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS
                        }),
                    new Seabed_510_2013_MetaModel.Attribute(
                        entityDefinition1,
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 38399),
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
                        "",
                        new object[]
                        {
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 29925),
                            (int)0,
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 8199),
                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS
                        }),
                    new Seabed_510_2013_MetaModel.Attribute(
                        entityDefinition1,
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 55602),
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
                        "",
						new object[]
                        {
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 29925),
                            (int)0,
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 8199),
                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS
                        })
                    },
                this.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 54416)).Attributes);
            // Sets the keys after SetAttributes, because each key column is fetched by name
            // through GetAttribute. The first argument is a PRIMARY key named by the 1541 call,
            // over the single attribute looked up with that same call. The second argument is an
            // empty key array, so no keys of that kind are declared for this entity. The third
            // holds nine single-column FOREIGN keys. Name and column calls pair as 46103 over
            // 15207, 61350 over 46103, 47270 over 36013, 46958 over 23229, 27624 over 41827, 25993
            // over 8334, 17899 over 6235, 37662 over 38399, and 43806 over 55602. The NVARCHAR
            // attribute from the 32964 call is in no key.
            entityDefinition1.SetKeys(
                new Seabed_510_2013_MetaModel.EntityKey(
                    JetBrains.Annotations.dh17u8.mf5ztghr("", 1541),
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.PRIMARY,
                    new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
                    {
                        entityDefinition1.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541))
                    }),
                new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[0],
                new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]
                {
                    new Seabed_510_2013_MetaModel.EntityKey(
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 46103),
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN,
                        new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
                        {
                            entityDefinition1.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 15207))
                        }),
                    new Seabed_510_2013_MetaModel.EntityKey(
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 61350),
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN,
                        new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
                        {
                            entityDefinition1.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 46103))
                        }),
                    new Seabed_510_2013_MetaModel.EntityKey(
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 47270),
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN,
                        new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
                        {
                            entityDefinition1.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 36013))
                        }),
                    new Seabed_510_2013_MetaModel.EntityKey(
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 46958),
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN,
                        new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
                        {
                            entityDefinition1.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 23229))
                        }),
                    new Seabed_510_2013_MetaModel.EntityKey(
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 27624),
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN,
                        new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
                        {
                            entityDefinition1.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 41827))
                        }),
                    new Seabed_510_2013_MetaModel.EntityKey(
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 25993),
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN,
                        new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
                        {
                            entityDefinition1.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 8334))
                        }),
                    new Seabed_510_2013_MetaModel.EntityKey(
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 17899),
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN,
                        new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
                        {
                            entityDefinition1.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 6235))
                        }),
                    new Seabed_510_2013_MetaModel.EntityKey(
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 37662),
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN,
                        new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
                        {
                            entityDefinition1.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 38399))
                        }),
                    new Seabed_510_2013_MetaModel.EntityKey(
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 43806),
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN,
                        new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
                        {
                            entityDefinition1.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 55602))
                        })
                    });
            // Adds nine relationships, one per foreign key, listed in the same order as the
            // foreign-key array. The relationship named by the 46103 call takes ForeignKeys[0],
            // the 61350 one takes ForeignKeys[1], and so on up to the 43806 one with
            // ForeignKeys[8]. Because keys are picked by position, reordering or inserting a
            // foreign key above without matching this list would attach relationships to the wrong
            // key. Every relationship is a COMPOSITION with ZERO_OR_MORE on one side and
            // ZERO_OR_ONE on the other. Each passes entityDefinition1, the 55627 and 1541 calls,
            // false and true. The Relationships of the entity found by the 54416 call are passed
            // alongside.
            entityDefinition1.SetRelationships(
                new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[]
                {
                    new Seabed_510_2013_MetaModel.Relationship(
                        this,
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 46103),
                        false,
                        "",
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.RelationshipType.COMPOSITION,
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_MORE,
                        entityDefinition1,
                        entityDefinition1.ForeignKeys[0],
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_ONE, 
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 55627),
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 1541),
                        false,
                        true),
                    new Seabed_510_2013_MetaModel.Relationship(
                        this,
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 61350),
                        false,
                        "",
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.RelationshipType.COMPOSITION,
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_MORE,
                        entityDefinition1,
                        entityDefinition1.ForeignKeys[1],
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_ONE, 
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 55627),
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 1541),
                        false,
                        true),
                    new Seabed_510_2013_MetaModel.Relationship(
                        this,
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 47270),
                        false,
                        "",
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.RelationshipType.COMPOSITION,
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_MORE,
                        entityDefinition1,
                        entityDefinition1.ForeignKeys[2],
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_ONE, 
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 55627),
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 1541),
                        false,
                        true),
                    new Seabed_510_2013_MetaModel.Relationship(
                        this,
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 46958),
                        false,
                        "",
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.RelationshipType.COMPOSITION,
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_MORE,
                        entityDefinition1,
                        entityDefinition1.ForeignKeys[3],
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_ONE, 
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 55627),
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 1541),
                        false,
                        true),
                    new Seabed_510_2013_MetaModel.Relationship(
                        this,
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 27624),
                        false,
                        "",
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.RelationshipType.COMPOSITION,
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_MORE,
                        entityDefinition1,
                        entityDefinition1.ForeignKeys[4],
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_ONE, 
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 55627),
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 1541),
                        false,
                        true),
                    new Seabed_510_2013_MetaModel.Relationship(
                        this,
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 25993),
                        false,
                        "",
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.RelationshipType.COMPOSITION,
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_MORE,
                        entityDefinition1,
                        entityDefinition1.ForeignKeys[5],
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_ONE, 
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 55627),
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 1541),
                        false,
                        true),
                    new Seabed_510_2013_MetaModel.Relationship(
                        this,
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 17899),
                        false,
                        "",
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.RelationshipType.COMPOSITION,
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_MORE,
                        entityDefinition1,
                        entityDefinition1.ForeignKeys[6],
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_ONE, 
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 55627),
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 1541),
                        false,
                        true),
                    new Seabed_510_2013_MetaModel.Relationship(
                        this,
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 37662),
                        false,
                        "",
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.RelationshipType.COMPOSITION,
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_MORE,
                        entityDefinition1,
                        entityDefinition1.ForeignKeys[7],
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_ONE, 
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 55627),
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 1541),
                        false,
                        true),
                    new Seabed_510_2013_MetaModel.Relationship(
                        this,
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 43806),
                        false,
                        "",
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.RelationshipType.COMPOSITION,
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_MORE,
                        entityDefinition1,
                        entityDefinition1.ForeignKeys[8],
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_ONE, 
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 55627),
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 1541),
                        false,
                        true)
                },
                this.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 54416)).Relationships);

            // Registers the entity under the name from the 137 call, exactly the call given to the
            // constructor, so it is stored under the same name it was created with. If one of the
            // two arguments is changed, the other must change too. This runs after attributes,
            // keys and relationships have been set, so AddEntity receives the completed
            // definition.
            this.AddEntity(JetBrains.Annotations.dh17u8.mf5ztghr("ÈßÖÄüåýàÙæàçýÊèåàëûèýàæç", 137), entityDefinition1);
        }
        #endregion Constructors
    }
}
