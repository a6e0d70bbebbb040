/*
 * Registers four entity definitions in the Seabed_510_2013_MetaModel, one per private method, and
 * each method follows the same sequence. It constructs an Entity under a parent fetched from the
 * model, sets its own attributes alongside the parent's, sets a primary key and foreign keys,
 * passes on the parent's relationships, and then adds the entity to the model under its id. Each
 * parent must already be registered when its method runs, because base.GetEntity is called for it
 * at construction and again for its attributes and relationships. Key attributes are resolved
 * through entity.GetAttribute, so attributes have to be set before keys.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    using JetBrains.Annotations;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;

    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        ///Define Entity : '3431= e:'
        ///        </summary>
        private void DefineEntity3431()
        {
            // The entity is built under p:e:17374 as its parent, with the model itself as owner,
            // global scope and the INSTANTIABLE modifier; the false and empty-string arguments are
            // the same in all four definitions.
            EntityDefinitionBase entity = new Entity(
                this,
                "p:e:3431",
                base.GetEntity("p:e:17374"),
                false,
                "",
                EntityModifier.INSTANTIABLE,
                EntityScope.GLOBAL);
            // Only one attribute, an optional NVARCHAR, is declared here, and the parent's
            // attribute list is passed as the second argument. The options array holds name-value
            // pairs, so CaseSensitive goes with 0 and Changeable with CHANGEABLE. The fifth
            // argument repeats the id without its p: prefix, so p:a:3431:10:1551 becomes
            // a:3431:10:1551.
            entity.SetAttributes(
                new IAttributeDefinition[1]
                    {
                        new Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel.Attribute(
                            entity,
                            "p:a:3431:10:1551",
                            QueryDataTypes.NVARCHAR,
                            Optionality.OPTIONAL,
                            "a:3431:10:1551",
                            new object[4]
                                {
                                    "CaseSensitive", 
                                    0, 
                                    "Changeable", 
                                    ChangeableType.CHANGEABLE, 
                                }),
                    },
                base.GetEntity("p:e:17374").Attributes);
            // The primary key uses p:a:7971:7971:1541 both as its key id and as its single
            // attribute, and the API_RP_520_v1 and BuildUp_C definitions use the same primary key.
            // The second argument is an empty key array, and the third holds four single-attribute
            // foreign keys. None of their attributes, such as p:a:3431:15:2231, is the one
            // declared above, so each lookup relies on what the parent's attribute list supplies.
            entity.SetKeys(
                new EntityKey(
                    "p:a:7971:7971:1541",
                    EntityKeyType.PRIMARY,
                    new IAttributeDefinition[1]
                        {
                            entity.GetAttribute("p:a:7971:7971:1541"),
                        }),
                new IEntityKey[0],
                new IEntityKey[4]
                    {
                        new EntityKey(
                            "p:k:3431:20:2528",
                            EntityKeyType.FOREIGN,
                            new IAttributeDefinition[1]
                                {
                                    entity.GetAttribute("p:a:3431:15:2231"),
                                }),
                        new EntityKey(
                            "p:k:3431:10:2636",
                            EntityKeyType.FOREIGN,
                            new IAttributeDefinition[1]
                                {
                                    entity.GetAttribute("p:a:3431:10:1684"),
                                }),
                        new EntityKey(
                            "p:k:3431:10:21",
                            EntityKeyType.FOREIGN,
                            new IAttributeDefinition[1]
                                {
                                    entity.GetAttribute("p:a:3431:15:2244"),
                                }),
                        new EntityKey(
                            "p:k:3431:10:1655",
                            EntityKeyType.FOREIGN,
                            new IAttributeDefinition[1]
                                {
                                    entity.GetAttribute("p:a:3431:20:3462"),
                                }),
                    });
            // No relationships of its own are added; the parent's relationships are passed
            // through, which again needs p:e:17374 to be present in the model.
            entity.SetRelationships(
                new IRelationship[0],
                base.GetEntity("p:e:17374").Relationships);
            // Registration comes last, so the entity is stored only after its attributes, keys and
            // relationships are set, and it is stored under the same id given to the constructor.
            base.AddEntity("p:e:3431", entity);
        }

        /// <summary>
        ///Define Entity : 'API_RP_520_v1 = e:API_RP_520_v1'
        ///        </summary>
        private void DefineEntityApiRp520V1()
        {
            // Built under p:e:10331 with the FINAL modifier, where the other definitions here use
            // INSTANTIABLE or ABSTRACT.
            EntityDefinitionBase entity = new Entity(
                this,
                "p:e:API_RP_520_v1",
                base.GetEntity("p:e:10331"),
                false,
                "",
                EntityModifier.FINAL,
                EntityScope.GLOBAL);
            // Two optional DOUBLE attributes are declared, each with the same CaseSensitive 0 and
            // CHANGEABLE options, and the parent's attributes are passed alongside them.
            entity.SetAttributes(
                new IAttributeDefinition[2]
                    {
                        new Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel.Attribute(
                            entity,
                            "p:a:20271:1490:22",
                            QueryDataTypes.DOUBLE,
                            Optionality.OPTIONAL,
                            "a:20271:1490:22",
                            new object[4]
                                {
                                    "CaseSensitive", 
                                    0, 
                                    "Changeable", 
                                    ChangeableType.CHANGEABLE, 
                                }),
                        new Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel.Attribute(
                            entity,
                            "p:a:7254:1490:575",
                            QueryDataTypes.DOUBLE,
                            Optionality.OPTIONAL,
                            "a:7254:1490:575",
                            new object[4]
                                {
                                    "CaseSensitive", 
                                    0, 
                                    "Changeable", 
                                    ChangeableType.CHANGEABLE, 
                                }),
                    },
                base.GetEntity("p:e:10331").Attributes);
            // The primary key matches the one on p:e:3431 and p:e:BuildUp_C. The single foreign
            // key, p:k:1196:7971:45398, is composite: it spans two attributes in the order given,
            // and BuildUp_C declares it the same way. Neither of its attributes is declared in
            // this method, so both come through the attributes inherited from p:e:10331.
            entity.SetKeys(
                new EntityKey(
                    "p:a:7971:7971:1541",
                    EntityKeyType.PRIMARY,
                    new IAttributeDefinition[1]
                        {
                            entity.GetAttribute("p:a:7971:7971:1541"),
                        }),
                new IEntityKey[0],
                new IEntityKey[1]
                    {
                        new EntityKey(
                            "p:k:1196:7971:45398",
                            EntityKeyType.FOREIGN,
                            new IAttributeDefinition[2]
                                {
                                    entity.GetAttribute("p:a:1196:10618:22301"),
                                    entity.GetAttribute("p:a:1196:10618:50219"),
                                }),
                    });
            // Passes on only the parent's relationships, taken from p:e:10331.
            entity.SetRelationships(
                new IRelationship[0],
                base.GetEntity("p:e:10331").Relationships);
            // Stored under p:e:API_RP_520_v1, the same id passed to the constructor.
            base.AddEntity("p:e:API_RP_520_v1", entity);
        }

        /// <summary>
        ///Define Entity : 'BuildUp_C = e:BuildUp_C'
        ///        </summary>
        private void DefineEntityBuildUpC()
        {
            // Built directly under p:e:7971 and marked ABSTRACT. DefineEntityCalculationPointV2
            // also names p:e:BuildUp_C as the Constructor option of an attribute, but only as a
            // string, so nothing shown here makes this method run before that one.
            EntityDefinitionBase entity = new Entity(
                this,
                "p:e:BuildUp_C",
                base.GetEntity("p:e:7971"),
                false,
                "",
                EntityModifier.ABSTRACT,
                EntityScope.GLOBAL);
            // Declares one TINYINT_ARRAY attribute and one NVARCHAR attribute, both optional and
            // changeable, ahead of the attributes inherited from p:e:7971.
            entity.SetAttributes(
                new IAttributeDefinition[2]
                    {
                        new Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel.Attribute(
                            entity,
                            "p:a:1196:3282:0",
                            QueryDataTypes.TINYINT_ARRAY,
                            Optionality.OPTIONAL,
                            "a:1196:3282:0",
                            new object[4]
                                {
                                    "CaseSensitive", 
                                    0, 
                                    "Changeable", 
                                    ChangeableType.CHANGEABLE, 
                                }),
                        new Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel.Attribute(
                            entity,
                            "p:a:2973:3446:10",
                            QueryDataTypes.NVARCHAR,
                            Optionality.OPTIONAL,
                            "a:2973:3446:10",
                            new object[4]
                                {
                                    "CaseSensitive", 
                                    0, 
                                    "Changeable", 
                                    ChangeableType.CHANGEABLE, 
                                }),
                    },
                base.GetEntity("p:e:7971").Attributes);
            // Seven foreign keys follow the shared primary key. The first is the two-attribute key
            // that API_RP_520_v1 also uses, and each of the other six covers one attribute. None
            // of the attributes these keys resolve is one of the two declared above, so all of
            // them depend on the list inherited from p:e:7971. Key ids and attribute ids differ,
            // as with p:k:3282:7971:131072 over p:a:3282:7971:0.
            entity.SetKeys(
                new EntityKey(
                    "p:a:7971:7971:1541",
                    EntityKeyType.PRIMARY,
                    new IAttributeDefinition[1]
                        {
                            entity.GetAttribute("p:a:7971:7971:1541"),
                        }),
                new IEntityKey[0],
                new IEntityKey[7]
                    {
                        new EntityKey(
                            "p:k:1196:7971:45398",
                            EntityKeyType.FOREIGN,
                            new IAttributeDefinition[2]
                                {
                                    entity.GetAttribute("p:a:1196:10618:22301"),
                                    entity.GetAttribute("p:a:1196:10618:50219"),
                                }),
                        new EntityKey(
                            "p:k:3282:7971:10",
                            EntityKeyType.FOREIGN,
                            new IAttributeDefinition[1]
                                {
                                    entity.GetAttribute("p:a:3282:1553:44502"),
                                }),
                        new EntityKey(
                            "p:k:1196:7971:21204",
                            EntityKeyType.FOREIGN,
                            new IAttributeDefinition[1]
                                {
                                    entity.GetAttribute("p:a:3282:7971:224"),
                                }),
                        new EntityKey(
                            "p:k:3282:7971:21204",
                            EntityKeyType.FOREIGN,
                            new IAttributeDefinition[1]
                                {
                                    entity.GetAttribute("p:a:3282:21173:4240"),
                                }),
                        new EntityKey(
                            "p:k:3282:7971:45396",
                            EntityKeyType.FOREIGN,
                            new IAttributeDefinition[1]
                                {
                                    entity.GetAttribute("p:a:3282:10618:22312"),
                                }),
                        new EntityKey(
                            "p:k:3282:7971:45400",
                            EntityKeyType.FOREIGN,
                            new IAttributeDefinition[1]
                                {
                                    entity.GetAttribute("p:a:3282:10618:22515"),
                                }),
                        new EntityKey(
                            "p:k:3282:7971:131072",
                            EntityKeyType.FOREIGN,
                            new IAttributeDefinition[1]
                                {
                                    entity.GetAttribute("p:a:3282:7971:0"),
                                }),
                    });
            // As in the other definitions, no new relationships are added and the parent's list is
            // handed on.
            entity.SetRelationships(
                new IRelationship[0],
                base.GetEntity("p:e:7971").Relationships);
            // Stored under p:e:BuildUp_C, the id also used by the Constructor option in
            // DefineEntityCalculationPointV2.
            base.AddEntity("p:e:BuildUp_C", entity);
        }

        /// <summary>
        ///Define Entity : 'CalculationPoint_V2 = e:CalculationPoint_V2'
        ///        </summary>
        private void DefineEntityCalculationPointV2()
        {
            // Built under p:e:28178, INSTANTIABLE and global. Unlike the other three definitions,
            // its keys are not based on p:a:7971:7971:1541.
            EntityDefinitionBase entity = new Entity(
                this,
                "p:e:CalculationPoint_V2",
                base.GetEntity("p:e:28178"),
                false,
                "",
                EntityModifier.INSTANTIABLE,
                EntityScope.GLOBAL);
            // The one declared attribute is VARCHAR and MANDATORY, and its options array takes its
            // size from three name-value pairs: CaseSensitive 0, Constructor p:e:BuildUp_C and
            // Changeable DERIVED. No other attribute in these four definitions is mandatory,
            // derived or given a Constructor option. The type name here is qualified from
            // StandardDomain, which resolves within the enclosing namespace, while the other
            // definitions spell out the full namespace.
            entity.SetAttributes(
                new IAttributeDefinition[1]
                    {
                        new StandardDomain.MetaModel.Seabed_510_2013_MetaModel.Attribute(
                            entity,
                            "p:a:2190:4541:44281",
                            QueryDataTypes.VARCHAR,
                            Optionality.MANDATORY,
                            "a:2190:4541:44281",
                            new object[]
                                {
                                    "CaseSensitive", 
                                    0, 
                                    "Constructor", 
                                    "p:e:BuildUp_C", 
                                    "Changeable", 
                                    ChangeableType.DERIVED, 
                                }),
                    },
                base.GetEntity("p:e:28178").Attributes);
            // The primary key is composite and spans three attributes in the given order. The
            // third is the attribute declared just above, so SetAttributes must run before this
            // lookup, and the key id reuses the first attribute's id, p:a:2190:4541:2916. Foreign
            // key p:k:7254:4541:44281 reuses two of the primary key's attributes, and
            // p:k:24103:4541:44281 covers two others that come from the parent's list.
            entity.SetKeys(
                new EntityKey(
                    "p:a:2190:4541:2916",
                    EntityKeyType.PRIMARY,
                    new IAttributeDefinition[3]
                        {
                            entity.GetAttribute("p:a:2190:4541:2916"),
                            entity.GetAttribute("p:a:2190:4505:27429"),
                            entity.GetAttribute("p:a:2190:4541:44281"),
                        }),
                new IEntityKey[0],
                new IEntityKey[2]
                    {
                        new EntityKey(
                            "p:k:7254:4541:44281",
                            EntityKeyType.FOREIGN,
                            new IAttributeDefinition[2]
                                {
                                    entity.GetAttribute("p:a:2190:4541:2916"),
                                    entity.GetAttribute("p:a:2190:4541:44281"),
                                }),
                        new EntityKey(
                            "p:k:24103:4541:44281",
                            EntityKeyType.FOREIGN,
                            new IAttributeDefinition[2]
                                {
                                    entity.GetAttribute("p:a:24103:16816:52417"),
                                    entity.GetAttribute("p:a:24103:6541:21434"),
                                }),
                    });
            // No relationships of its own are added; those of p:e:28178 are passed through.
            entity.SetRelationships(
                new IRelationship[0],
                base.GetEntity("p:e:28178").Relationships);
            // Stored under p:e:CalculationPoint_V2, the same id passed to the constructor.
            base.AddEntity("p:e:CalculationPoint_V2", entity);
        }
    }
}
