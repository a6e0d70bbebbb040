/*
 * Builds the metadata for a single managed entity called "Seabed_510_2013" and registers it with
 * this model, as one part of the partial Seabed_510_2013_MetaModel class. The one method runs in a
 * fixed order. It creates the entity under the MODEL entity, then attaches its typed attributes,
 * then defines keys over those attributes by name, then links one relationship to one of those
 * keys by position, and finally adds the finished entity to the model. Each step reads what the
 * step before it stored on the same entity object, so the steps cannot be reordered.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Being private, this is called from inside the class; each call builds a fresh Entity and
        /// hands it to AddEntity under the same fixed name.
        /// </summary>
        private void AddSeabed_510_2013Entity()
        {
            // The MODEL entity fetched here as the parent is fetched again later for its
            // attributes and relationships, so all three lookups resolve to the same
            // ConstantValues.MODEL entry; the remaining flags and scope are passed through as
            // given.
            EntityDefinitionBase entity = new Entity(this, "Seabed_510_2013", GetEntity(ConstantValues.MODEL), false, "", EntityModifier.FINAL, EntityScope.MANAGED);
            // Every attribute in this list is OPTIONAL and ends its option array with the
            // "PRIMARY_KEY", ChangeableType.NEVER pair after "MAX_LENGTH", 0. Only Seabed510Id,
            // Opinion and NewSeabedTotalVolume also carry the "UNIQUE_KEY", "Seabed 5-10 Id" pair.
            // The option arrays read as alternating name and value entries, so adding an option
            // means appending both halves together. Types vary (INTEGER, NVARCHAR, DOUBLE) and are
            // fixed here, so a key or relationship built on an attribute inherits that attribute's
            // type. The MODEL entity's Attributes go in as the second argument alongside the 23
            // listed here.
            entity.SetAttributes(
                new IAttributeDefinition[]
                    {
                        new Attribute(
                            entity,
                            "Seabed510Id",
                            QueryDataTypes.INTEGER,
                            Optionality.OPTIONAL,
                            "Seabed 5-10 Unique Identifier",
                            new object[] { "MAX_LENGTH", 0, "UNIQUE_KEY", "Seabed 5-10 Id", "PRIMARY_KEY", ChangeableType.NEVER }),
                        new Attribute(
                            entity,
                            "TowLength",
                            QueryDataTypes.NVARCHAR,
                            Optionality.OPTIONAL,
                            "The 5-10 seabed tow height distance (m).",
                            new object[] { "MAX_LENGTH", 0, "PRIMARY_KEY", ChangeableType.NEVER }),
                        new Attribute(
                            entity,
                            "PreCover",
                            QueryDataTypes.DOUBLE,
                            Optionality.OPTIONAL,
                            "During storage, the seabed is protected by a sealing film and dry and covered with a layer of loose crushed limestone powder. The cover creates a chemical sweet environment. The cover will be removed prior to installation.",
                            new object[] { "MAX_LENGTH", 0, "PRIMARY_KEY", ChangeableType.NEVER }),
                        new Attribute(
                            entity,
                            "TowDistance",
                            QueryDataTypes.DOUBLE,
                            Optionality.OPTIONAL,
                            "The 5-10 seabed tow height distance (m).",
                            new object[] { "MAX_LENGTH", 0, "PRIMARY_KEY", ChangeableType.NEVER }),
                        new Attribute(
                            entity,
                            "PositionLandCode",
                            QueryDataTypes.DOUBLE,
                            Optionality.OPTIONAL,
                            "The seabed position relative to land code.",
                            new object[] { "MAX_LENGTH", 0, "PRIMARY_KEY", ChangeableType.NEVER }),
                        new Attribute(
                            entity,
                            "Shot",
                            QueryDataTypes.NVARCHAR,
                            Optionality.OPTIONAL,
                            "The shot between where the Seabed load was generated on the vessel and where seabed initially reside relative to one another.",
                            new object[] { "MAX_LENGTH", 0, "PRIMARY_KEY", ChangeableType.NEVER }),
                        new Attribute(
                            entity,
                            "Opinion",
                            QueryDataTypes.INTEGER,
                            Optionality.OPTIONAL,
                            "Indicates whether the npv or flowsim calculation is accurate.",
                            new object[] { "MAX_LENGTH", 0, "UNIQUE_KEY", "Seabed 5-10 Id", "PRIMARY_KEY", ChangeableType.NEVER }),
                        new Attribute(
                            entity,
                            "psi",
                            QueryDataTypes.DOUBLE,
                            Optionality.OPTIONAL,
                            "The joule / second (or watt) (J/s) unit of load.",
                            new object[] { "MAX_LENGTH", 0, "PRIMARY_KEY", ChangeableType.NEVER }),
                        new Attribute(
                            entity,
                            "Relationship",
                            QueryDataTypes.NVARCHAR,
                            Optionality.OPTIONAL,
                            "Relationship",
                            new object[] { "MAX_LENGTH", 0, "PRIMARY_KEY", ChangeableType.NEVER }),
                        new Attribute(
                            entity,
                            "HighValue",
                            QueryDataTypes.NVARCHAR,
                            Optionality.OPTIONAL,
                            "Value of seabed according to Tow Distance",
                            new object[] { "MAX_LENGTH", 0, "PRIMARY_KEY", ChangeableType.NEVER }),
                        new Attribute(
                            entity,
                            "Inflow",
                            QueryDataTypes.DOUBLE,
                            Optionality.OPTIONAL,
                            "Prior to Seabed Integration.",
                            new object[] { "MAX_LENGTH", 0, "PRIMARY_KEY", ChangeableType.NEVER }),
                        new Attribute(
                            entity,
                            "ps",
                            QueryDataTypes.DOUBLE,
                            Optionality.OPTIONAL,
                            "The amount of time needed for seabed to integrate itself with its surrounding water column.( Standard Deviation Time).",
                            new object[] { "MAX_LENGTH", 0, "PRIMARY_KEY", ChangeableType.NEVER }),
                        new Attribute(
                            entity,
                            "pl",
                            QueryDataTypes.DOUBLE,
                            Optionality.OPTIONAL,
                            "The amount of time needed for seabed to integrate itself with its surrounding water column.( Mean Time)",
                            new object[] { "MAX_LENGTH", 0, "PRIMARY_KEY", ChangeableType.NEVER }),
                        new Attribute(
                            entity,
                            "PreNid",
                            QueryDataTypes.DOUBLE,
                            Optionality.OPTIONAL,
                            "Prior Nozzle ingress protection code",
                            new object[] { "MAX_LENGTH", 0, "PRIMARY_KEY", ChangeableType.NEVER }),
                        new Attribute(
                            entity,
                            "ps1",
                            QueryDataTypes.INTEGER,
                            Optionality.OPTIONAL,
                            "The amount of time needed for seabed to integrate itself with its surrounding water column.( Mean Length of Transect)",
                            new object[] { "MAX_LENGTH", 0, "PRIMARY_KEY", ChangeableType.NEVER }),
                        new Attribute(
                            entity,
                            "Shots1",
                            QueryDataTypes.NVARCHAR,
                            Optionality.OPTIONAL,
                            "Middle of transect",
                            new object[] { "MAX_LENGTH", 0, "PRIMARY_KEY", ChangeableType.NEVER }),
                        new Attribute(
                            entity,
                            "CrusherPowder",
                            QueryDataTypes.DOUBLE,
                            Optionality.OPTIONAL,
                            "Crusher Powder",
                            new object[] { "MAX_LENGTH", 0, "PRIMARY_KEY", ChangeableType.NEVER }),
                        new Attribute(
                            entity,
                            "psi1",
                            QueryDataTypes.DOUBLE,
                            Optionality.OPTIONAL,
                            "The amount of time needed for seabed to integrate itself with its surrounding water column.( Minimum Length of Transect)",
                            new object[] { "MAX_LENGTH", 0, "PRIMARY_KEY", ChangeableType.NEVER }),
                        new Attribute(
                            entity,
                            "NewSeabedTotalVolume",
                            QueryDataTypes.INTEGER,
                            Optionality.OPTIONAL,
                            "The New Seabed Installation.",
                            new object[] { "MAX_LENGTH", 0, "UNIQUE_KEY", "Seabed 5-10 Id", "PRIMARY_KEY", ChangeableType.NEVER }),
                        new Attribute(
                            entity,
                            "Size",
                            QueryDataTypes.NVARCHAR,
                            Optionality.OPTIONAL,
                            "The load of each seabed.",
                            new object[] { "MAX_LENGTH", 0, "PRIMARY_KEY", ChangeableType.NEVER }),
                        new Attribute(
                            entity,
                            "PreTower",
                            QueryDataTypes.INTEGER,
                            Optionality.OPTIONAL,
                            "When seabed is in storage mode, it is protected by a sealing film and is fully cased within a steel/metal tower.",
                            new object[] { "MAX_LENGTH", 0, "PRIMARY_KEY", ChangeableType.NEVER }),
                        new Attribute(
                            entity,
                            "CrusherLimestone",
                            QueryDataTypes.NVARCHAR,
                            Optionality.OPTIONAL,
                            "Crusher and redesign the limestone based powder",
                            new object[] { "MAX_LENGTH", 0, "PRIMARY_KEY", ChangeableType.NEVER }),
                        new Attribute(
                            entity,
                            "NewPreid",
                            QueryDataTypes.INTEGER,
                            Optionality.OPTIONAL,
                            "",
                            new object[] { "MAX_LENGTH", 0, "PRIMARY_KEY", ChangeableType.NEVER })
                    },
                GetEntity(ConstantValues.MODEL).Attributes);

            // This must run after SetAttributes, because every key resolves its column with
            // entity.GetAttribute by name. A renamed attribute above must be renamed here too, or
            // the lookup will not find the intended attribute. The primary key uses an attribute
            // named "PrimaryKey", which is not declared in the list above, so it is looked up
            // through the entity rather than taken from that list. The middle argument is an empty
            // EntityKey array. The third argument holds four single-column foreign keys: PreSeabed
            // on Opinion, NewSeabed on TowLength, PreLoad on NewPreid and NewLoad on Size. Their
            // order matters because SetRelationships below picks one of them by index.
            entity.SetKeys(
                new EntityKey(
                    "PrimaryKey",
                    EntityKeyType.PRIMARY,
                    new IAttributeDefinition[] { entity.GetAttribute("PrimaryKey") }),
                new EntityKey[0],
                new EntityKey[]
                                {
                new EntityKey(
                    "PreSeabed",
                    EntityKeyType.FOREIGN,
                    new IAttributeDefinition[] { entity.GetAttribute("Opinion") }),

                new EntityKey(
                    "NewSeabed",
                    EntityKeyType.FOREIGN,
                    new IAttributeDefinition[] { entity.GetAttribute("TowLength") }),

                new EntityKey(
                    "PreLoad",
                    EntityKeyType.FOREIGN,
                    new IAttributeDefinition[] { entity.GetAttribute("NewPreid") }),
                    
                new EntityKey(
                        "NewLoad",
                        EntityKeyType.FOREIGN,
                        new IAttributeDefinition[] { entity.GetAttribute("Size") })
            });

            // This must follow SetKeys, since it reads entity.ForeignKeys. Index 2 picks the third
            // foreign key passed above, PreLoad on NewPreid, which matches the relationship name
            // "PreLoad", assuming ForeignKeys keeps the order it was given in. Inserting or
            // reordering keys in that array would silently attach this relationship to a different
            // column. Only one AGGREGATION relationship is declared, with cardinalities
            // ZERO_OR_MORE and ZERO_OR_ONE, and it refers to "PrimaryKey" by name. The other three
            // foreign keys get no relationship here. As with SetAttributes, the MODEL entity's
            // Relationships are passed in alongside.
            entity.SetRelationships(
                new IRelationship[]
                                {
                new Relationship(
                    this,
                    "PreLoad",
                    false,
                    "",
                    RelationshipType.AGGREGATION,
                    Cardinality.ZERO_OR_MORE,
                entity,
                entity.ForeignKeys[2],
                    Cardinality.ZERO_OR_ONE,
                    "PreLoad",
                    "PrimaryKey",
                    false,
                    false)},
                GetEntity(ConstantValues.MODEL).Relationships);
            
            // Registration comes last, so the model only ever receives the entity once its
            // attributes, keys and relationship are all set. The name string must stay identical
            // to the one given to the Entity constructor, since the two are written separately.
            AddEntity("Seabed_510_2013", entity);
        }
    }
}
