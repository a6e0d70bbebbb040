/*
 * Registers three final, configuration-scoped entity definitions on this meta-model: Seabed,
 * PvtSeabed and Pvt_Seabed_Definition. Each Define method follows the same steps in the same
 * order. It builds an Entity on top of a base entity, attaches its own attributes together with
 * the base entity's attribute list, and declares a primary key and any foreign keys. It then
 * attaches relationships together with the base entity's relationships and registers the result by
 * name with AddEntity. The order matters because keys look up attributes by name and relationships
 * index into ForeignKeys, so each step reads what the step before it set.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Builds the Seabed entity. It is the only one of the three with foreign keys and
        /// relationships. Its base entity comes from GetEntity with the dh17u8.mf5ztghr result, and
        /// that same lookup is repeated for the attribute and relationship lists, so all three
        /// calls must resolve to the same entity.
        /// </summary>
        private void DefineSeabedEntity()
        {
            // The base entity passed here is the one whose Attributes and Relationships are merged
            // in below. It must already be resolvable through GetEntity when this method runs.
            EntityDefinitionBase entityDefinitionBase = new Seabed_510_2013_MetaModel.Entity(
                this,
                "Seabed",
                this.GetEntity(dh17u8.mf5ztghr("ϛόυϟϫϯϳϪϷϿϴϮ", 922)),
                false,
                "",
                EntityModifier.FINAL,
                EntityScope.CONFIGURATION);
            // Each attribute carries a flat object array of alternating name and value pairs, here
            // SI_UNIT_CONVERSION set to 0 and ChangeableType set to STATIC_IMMUTABLE. The same
            // pairs repeat on every attribute in this file. The second argument hands over the
            // base entity's attributes alongside the seven declared here.
            entityDefinitionBase.SetAttributes(new IAttributeDefinition[]
            {
                new Seabed_510_2013_MetaModel.Attribute(
                    entityDefinitionBase,
                    "Cmt",
                    QueryDataTypes.TINYINT_ARRAY,
                    Optionality.OPTIONAL,
                    "",
                    new object[]
                    {
                        "SI_UNIT_CONVERSION",
                        0,
                        "ChangeableType",
                        ChangeableType.STATIC_IMMUTABLE
                    }),
                new Seabed_510_2013_MetaModel.Attribute(
                    entityDefinitionBase,
                    "Description",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "",
                    new object[]
                    {
                        "SI_UNIT_CONVERSION",
                        0,
                        "ChangeableType",
                        ChangeableType.STATIC_IMMUTABLE
                    }),
                new Seabed_510_2013_MetaModel.Attribute(
                    entityDefinitionBase,
                    "Name",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "",
                    new object[]
                    {
                        "SI_UNIT_CONVERSION",
                        0,
                        "ChangeableType",
                        ChangeableType.STATIC_IMMUTABLE
                    }),
                new Seabed_510_2013_MetaModel.Attribute(
                    entityDefinitionBase,
                    "InitialTemperature",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "",
                    new object[]
                    {
                        "SI_UNIT_CONVERSION",
                        0,
                        "ChangeableType",
                        ChangeableType.STATIC_IMMUTABLE
                    }),
                new Seabed_510_2013_MetaModel.Attribute(
                    entityDefinitionBase,
                    "BathymetryID",
                    QueryDataTypes.INTEGER,
                    Optionality.OPTIONAL,
                    "",
                    new object[]
                    {
                        "SI_UNIT_CONVERSION",
                        0,
                        "ChangeableType",
                        ChangeableType.STATIC_IMMUTABLE
                    }),
                new Seabed_510_2013_MetaModel.Attribute(
                    entityDefinitionBase,
                    "OutletNodeID",
                    QueryDataTypes.INTEGER,
                    Optionality.OPTIONAL,
                    "",
                    new object[]
                    {
                        "SI_UNIT_CONVERSION",
                        0,
                        "ChangeableType",
                        ChangeableType.STATIC_IMMUTABLE
                    }),
                new Seabed_510_2013_MetaModel.Attribute(
                    entityDefinitionBase,
                    "TemperatureProfileID",
                    QueryDataTypes.INTEGER,
                    Optionality.OPTIONAL,
                    "",
                    new object[]
                    {
                        "SI_UNIT_CONVERSION",
                        0,
                        "ChangeableType",
                        ChangeableType.STATIC_IMMUTABLE
                    })
            }, this.GetEntity(dh17u8.mf5ztghr("ϛόυϟϫϯϳϪϷϿϴϮ", 922)).Attributes);
            // Keys must be set after SetAttributes because each EntityKey takes its attribute from
            // GetAttribute by name. Id, ModelID, SeabedId and SeabedDefinitionID are not among the
            // attributes declared above. These keys therefore depend on the base entity's
            // attribute list passed to SetAttributes. The middle argument is left empty, and the
            // third holds the six foreign keys in a fixed order that the relationships below rely
            // on.
            entityDefinitionBase.SetKeys(
                new EntityKey("Id", EntityKeyType.PRIMARY, new IAttributeDefinition[]
                {
                    entityDefinitionBase.GetAttribute("Id")
                }),
                new IEntityKey[0],
                new IEntityKey[]
                {
                    new EntityKey("fkeyBathymetry", EntityKeyType.FOREIGN, new IAttributeDefinition[]
                    {
                        entityDefinitionBase.GetAttribute("BathymetryID")
                    }),
                    new EntityKey("OutletNodeFK", EntityKeyType.FOREIGN, new IAttributeDefinition[]
                    {
                        entityDefinitionBase.GetAttribute("OutletNodeID")
                    }),
                    new EntityKey("TemperatureProfileFkey", EntityKeyType.FOREIGN, new IAttributeDefinition[]
                    {
                        entityDefinitionBase.GetAttribute("TemperatureProfileID")
                    }),
                    new EntityKey("ModelFkey", EntityKeyType.FOREIGN, new IAttributeDefinition[]
                    {
                        entityDefinitionBase.GetAttribute("ModelID")
                    }),
                    new EntityKey("SeabedIdFkey", EntityKeyType.FOREIGN, new IAttributeDefinition[]
                    {
                        entityDefinitionBase.GetAttribute("SeabedId")
                    }),
                    new EntityKey("SeabedDefinitionFkey", EntityKeyType.FOREIGN, new IAttributeDefinition[]
                    {
                        entityDefinitionBase.GetAttribute("SeabedDefinitionID")
                    })
                });
            // Each relationship picks its foreign key by position, so 0 is fkeyBathymetry, 1 is
            // OutletNodeFK and 2 is TemperatureProfileFkey. Reordering the foreign key array above
            // would silently pair a relationship with the wrong key. Only those first three
            // foreign keys get relationships here. Each one is an aggregation from zero or more
            // Seabed rows to zero or one row of the named entity's Id.
            entityDefinitionBase.SetRelationships(new IRelationship[]
            {
                new Seabed_510_2013_MetaModel.Relationship(
                    this,
                    "fkeyBathymetry",
                    false,
                    "",
                    RelationshipType.AGGREGATION,
                    Cardinality.ZERO_OR_MORE,
                    entityDefinitionBase,
                    entityDefinitionBase.ForeignKeys[0],
                    Cardinality.ZERO_OR_ONE,
                    "Model",
                    "Id",
                    false,
                    false),
                new Seabed_510_2013_MetaModel.Relationship(
                    this,
                    "OutletNodeFK",
                    false,
                    "",
                    RelationshipType.AGGREGATION,
                    Cardinality.ZERO_OR_MORE,
                    entityDefinitionBase,
                    entityDefinitionBase.ForeignKeys[1],
                    Cardinality.ZERO_OR_ONE,
                    "Node",
                    "Id",
                    false,
                    false),
                new Seabed_510_2013_MetaModel.Relationship(
                    this,
                    "TemperatureProfileFkey",
                    false,
                    "",
                    RelationshipType.AGGREGATION,
                    Cardinality.ZERO_OR_MORE,
                    entityDefinitionBase,
                    entityDefinitionBase.ForeignKeys[2],
                    Cardinality.ZERO_OR_ONE,
                    "TemperatureProfile",
                    "Id",
                    false,
                    false)
            }, this.GetEntity(dh17u8.mf5ztghr("ϛόυϟϫϯϳϪϷϿϴϮ", 922)).Relationships);
            // Registration comes last so the entity is added with its attributes, keys and
            // relationships already in place.
            this.AddEntity("Seabed", entityDefinitionBase);
        }

        /// <summary>
        /// Builds PvtSeabed on top of the entity returned by GetEntity(168). It declares a single
        /// DOUBLE attribute of its own, a primary key on Id and no foreign keys or relationships of
        /// its own.
        /// </summary>
        private void DefinePvtSeabedEntity()
        {
            // GetEntity(168) is called three times in this method and must yield the same base
            // each time, since its attributes and relationships are merged into this entity.
            EntityDefinitionBase entityDefinitionBase = new Seabed_510_2013_MetaModel.Entity(
                this,
                "PvtSeabed",
                this.GetEntity(168),
                false,
                "",
                EntityModifier.FINAL,
                EntityScope.CONFIGURATION);
            // PoissonRatio is the only attribute declared here. Id and any other fields come
            // through the base entity's attribute list in the second argument.
            entityDefinitionBase.SetAttributes(new IAttributeDefinition[]
            {
                new Seabed_510_2013_MetaModel.Attribute(
                    entityDefinitionBase,
                    "PoissonRatio",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "",
                    new object[]
                    {
                        "SI_UNIT_CONVERSION",
                        0,
                        "ChangeableType",
                        ChangeableType.STATIC_IMMUTABLE
                    })
            }, this.GetEntity(168).Attributes);
            // Id is not declared in this method, so the primary key relies on the inherited
            // attribute list from SetAttributes. Both the middle and the foreign key arrays are
            // empty, which leaves ForeignKeys with no entries for this entity.
            entityDefinitionBase.SetKeys(
                new EntityKey("Id", EntityKeyType.PRIMARY, new IAttributeDefinition[]
                {
                    entityDefinitionBase.GetAttribute("Id")
                }),
                new IEntityKey[0],
                new IEntityKey[0]);
            // No relationships of its own are added, but the base entity's relationships are still
            // passed so they carry over.
            entityDefinitionBase.SetRelationships(new IRelationship[0], this.GetEntity(168).Relationships);
            this.AddEntity("PvtSeabed", entityDefinitionBase);
        }

        /// <summary>
        /// Builds Pvt_Seabed_Definition on the same GetEntity(168) base as PvtSeabed, with five
        /// attributes of its own and no foreign keys or relationships of its own. Unlike the two
        /// entities above, each attribute here passes its own name as the fifth argument instead of
        /// an empty string.
        /// </summary>
        private void DefinePvtSeabedDefinitionEntity()
        {
            EntityDefinitionBase entityDefinitionBase = new Seabed_510_2013_MetaModel.Entity(
                this,
                "Pvt_Seabed_Definition",
                this.GetEntity(168),
                false,
                "",
                EntityModifier.FINAL,
                EntityScope.CONFIGURATION);
            // The five attributes are declared in this order: Version, Comment,
            // ThermalConductivity, ChangeOrdinal and ModifiedFlag. They are merged with the base
            // entity's attribute list from GetEntity(168).
            entityDefinitionBase.SetAttributes(new IAttributeDefinition[]
            {
                new Seabed_510_2013_MetaModel.Attribute(
                    entityDefinitionBase,
                    "Version",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "Version",
                    new object[]
                    {
                        "SI_UNIT_CONVERSION",
                        0,
                        "ChangeableType",
                        ChangeableType.STATIC_IMMUTABLE
                    }),
                new Seabed_510_2013_MetaModel.Attribute(
                    entityDefinitionBase,
                    "Comment",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "Comment",
                    new object[]
                    {
                        "SI_UNIT_CONVERSION",
                        0,
                        "ChangeableType",
                        ChangeableType.STATIC_IMMUTABLE
                    }),
                new Seabed_510_2013_MetaModel.Attribute(
                    entityDefinitionBase,
                    "ThermalConductivity",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "ThermalConductivity",
                    new object[]
                    {
                        "SI_UNIT_CONVERSION",
                        0,
                        "ChangeableType",
                        ChangeableType.STATIC_IMMUTABLE
                    }),
                new Seabed_510_2013_MetaModel.Attribute(
                    entityDefinitionBase,
                    "ChangeOrdinal",
                    QueryDataTypes.INTEGER,
                    Optionality.OPTIONAL,
                    "ChangeOrdinal",
                    new object[]
                    {
                        "SI_UNIT_CONVERSION",
                        0,
                        "ChangeableType",
                        ChangeableType.STATIC_IMMUTABLE
                    }),
                new Seabed_510_2013_MetaModel.Attribute(
                    entityDefinitionBase,
                    "ModifiedFlag",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "ModifiedFlag",
                    new object[]
                    {
                        "SI_UNIT_CONVERSION",
                        0,
                        "ChangeableType",
                        ChangeableType.STATIC_IMMUTABLE
                    })
            }, this.GetEntity(168).Attributes);
            // As with PvtSeabed, Id must come from the inherited attributes for GetAttribute to
            // find it. Only the primary key is defined here.
            entityDefinitionBase.SetKeys(
                new EntityKey("Id", EntityKeyType.PRIMARY, new IAttributeDefinition[]
                {
                    entityDefinitionBase.GetAttribute("Id")
                }),
                new IEntityKey[0],
                new IEntityKey[0]);
            // An empty relationship array is passed together with the base entity's relationships.
            // This keeps the inherited ones while adding none of this entity's own.
            entityDefinitionBase.SetRelationships(new IRelationship[0], this.GetEntity(168).Relationships);
            // The entity is registered under the underscored name Pvt_Seabed_Definition, which
            // differs from the PvtSeabed spelling used by the method above.
            this.AddEntity("Pvt_Seabed_Definition", entityDefinitionBase);
        }
    }
}
