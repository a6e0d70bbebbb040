/*
 * Registers three entity definitions in the model: an abstract project phase derived from
 * EN_PROJECT, a final pipeline costing profile with no parent, and a final seabed mix technical
 * specification derived from EN_PROJECT_COMMON. Each method follows the same order: construct the
 * Entity, set its own attributes together with any inherited ones, set primary, alternate and
 * foreign keys, set relationships, then call AddEntity under the entity's name. Keys and
 * relationships look up attributes and foreign keys on the definition itself, so SetAttributes and
 * SetKeys must come before them. Because the derived entities and the restricting relationships
 * call GetEntity on other definitions, those definitions must be registered before these methods
 * run.
 */
#pragma warning disable 1591
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Xml.Linq;
using System.Xml.XPath;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Expressions;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Builds the abstract EN_PROJECT_PHASE definition, which adds a name and two dates to
        /// everything EN_PROJECT already carries.
        /// </summary>
        private void CreateProjectPhaseEntity()
        {
            // The parent is taken from the already registered EN_PROJECT and the modifier is
            // ABSTRACT, so this definition serves as a base for other phase entities.
            EntityDefinitionBase entityDefinition = new Entity(this, "EN_PROJECT_PHASE",
                GetEntity("EN_PROJECT"), false, "Base definition of a project phase with its start and end dates.", EntityModifier.ABSTRACT, EntityScope.LOCAL);
            // The second argument hands over the parent's attributes, so the phase ends up with
            // these three attributes plus every attribute of EN_PROJECT; only the name is
            // mandatory, while both dates are optional.
            entityDefinition.SetAttributes(new IAttributeDefinition[]
            {
                new Attribute(entityDefinition, "ATT_PHASE_NAME",
                    QueryDataTypes.NVARCHAR, Optionality.MANDATORY, "Name of the project phase.",
                    new object[]
                    {
                        "QueryMaxLength", 0, "QC_IsSensitive",
                        ChangeableType.Always
                    }),
                new Attribute(entityDefinition, "ATT_START_DATE",
                    QueryDataTypes.DATE, Optionality.OPTIONAL, "Date on which the project phase starts.",
                    new object[]
                    {
                        "QueryMaxLength", 0, "QC_IsSensitive",
                        ChangeableType.Always
                    }),
                new Attribute(entityDefinition, "ATT_END_DATE",
                    QueryDataTypes.DATE, Optionality.OPTIONAL, "Date on which the project phase ends.",
                    new object[]
                    {
                        "QueryMaxLength", 0, "QC_IsSensitive",
                        ChangeableType.Always
                    })
            }, GetEntity("EN_PROJECT").Attributes);
            // ATT_COMMON_ID is not among the three attributes declared above, so this lookup
            // relies on it arriving with the inherited EN_PROJECT attributes; the alternate and
            // foreign key arrays are left empty.
            entityDefinition.SetKeys(new EntityKey("ATT_COMMON_ID", EntityKeyType.PRIMARY, new IAttributeDefinition[]
            {
                entityDefinition.GetAttribute("ATT_COMMON_ID")
            }),
                new IEntityKey[0],
                new IEntityKey[0]);
            // No relationships of its own; the parent's relationships are passed through
            // unchanged.
            entityDefinition.SetRelationships(new IRelationship[0], GetEntity("EN_PROJECT").Relationships);
            // Registration comes last, after attributes, keys and relationships are complete.
            AddEntity("EN_PROJECT_PHASE", entityDefinition);
        }
        private void CreatePipelineCostingProfileEntity()
        {
            // The null parent and FINAL modifier make this a standalone leaf entity, which is why
            // the inherited attribute array below is empty.
            EntityDefinitionBase entityDefinition = new Entity(this, "EN_PIPELINE_COSTING_PROFILE",
                null, false, "Table to store all investment cost loaded in DMS for a pipeline over a range of years.", EntityModifier.FINAL, EntityScope.LOCAL);
            // All six attributes are mandatory and use ChangeableType.Manual, unlike the Always
            // setting used by the other two entities.
            entityDefinition.SetAttributes(new IAttributeDefinition[]
            {
                new Attribute(entityDefinition, "ATT_COST_CODE",
                    QueryDataTypes.VARCHAR, Optionality.MANDATORY, "Code identifying the category of the cost.", new object[]
                    {
                        "QueryMaxLength", 0, "QC_IsSensitive",
                        ChangeableType.Manual
                    }),
                new Attribute(entityDefinition, "ATT_COST_AMOUNT",
                    QueryDataTypes.INTEGER, Optionality.MANDATORY, "Annual costs for the defined set of years. Data items should reference $Cost in MultiSectors for time series decks.",
                    new object[]
                    {
                        "QueryMaxLength", 0, "QC_IsSensitive",
                        ChangeableType.Manual
                    }),
                new Attribute(entityDefinition, "ATT_ACTUAL_FLOW_PRODUCTION_YEAR",
                    QueryDataTypes.INTEGER, Optionality.MANDATORY, "Production year of the project to which this cost profile belongs.", new object[]
                    {
                        "QueryMaxLength", 0, "QC_IsSensitive",
                        ChangeableType.Manual
                    }),
                new Attribute(entityDefinition, "ATT_UNIQUE_ID",
                    QueryDataTypes.VARCHAR, Optionality.MANDATORY, "Unique identifier for defining a cost profile.",
                    new object[]
                    {
                        "QueryMaxLength", 0, "QC_IsSensitive",
                        ChangeableType.Manual
                    }),
                new Attribute(entityDefinition, "ATT_PARENT_PIPELINE_YEAR",
                    QueryDataTypes.INTEGER, Optionality.MANDATORY, "Production year of the pipeline to which this cost profile is attached.",
                    new object[]
                    {
                        "QueryMaxLength", 0, "QC_IsSensitive",
                        ChangeableType.Manual
                    }),
                new Attribute(entityDefinition, "ATT_PARENT_PIPELINE_ID",
                    QueryDataTypes.VARCHAR, Optionality.MANDATORY, "Pipeline U_I_D to which this cost profile is attached to.",
                    new object[]
                    {
                        "QueryMaxLength", 0, "QC_IsSensitive",
                        ChangeableType.Manual
                    })
            }, new IAttributeDefinition[0]);
            // The primary key is named after the production year but is composite: production
            // year, cost code and cost amount. Two rows for year 2020 with cost code A but amounts
            // 100 and 200 therefore count as different keys.
            entityDefinition.SetKeys(new EntityKey("ATT_ACTUAL_FLOW_PRODUCTION_YEAR", EntityKeyType.PRIMARY,
                new IAttributeDefinition[]
                    {
                        entityDefinition.GetAttribute("ATT_ACTUAL_FLOW_PRODUCTION_YEAR"),
                        entityDefinition.GetAttribute("ATT_COST_CODE"),
                        entityDefinition.GetAttribute("ATT_COST_AMOUNT")
                    }),
                new IEntityKey[0],
                new IEntityKey[]
                {
                    new EntityKey("EN_PROJECT", EntityKeyType.FOREIGN,
                        new IAttributeDefinition[]
                        {
                            entityDefinition.GetAttribute("ATT_ACTUAL_FLOW_PRODUCTION_YEAR"),
                            entityDefinition.GetAttribute("ATT_UNIQUE_ID")
                        }),
                    new EntityKey("EN_PIPELINE", EntityKeyType.FOREIGN,
                        new IAttributeDefinition[]
                        {
                            entityDefinition.GetAttribute("ATT_PARENT_PIPELINE_YEAR"),
                            entityDefinition.GetAttribute("ATT_PARENT_PIPELINE_ID")
                        })
                });
            // Each relationship picks its foreign key by position, ForeignKeys[0] for EN_PROJECT
            // and ForeignKeys[1] for EN_PIPELINE. Reordering the foreign key array above would
            // attach a relationship to the wrong key.
            entityDefinition.SetRelationships(new IRelationship[]
            {
                new Relationship(this, "EN_PROJECT", false,
                    "Foreign key that links instances of cost profile to an instance of pipeline.",
                    RelationshipType.COMPOSITION, Cardinality.ZERO_OR_ONE, entityDefinition,
                    entityDefinition.ForeignKeys[0], Cardinality.ONE, "ZeroOrOneToOne", "ATT_COMMON_ID", true, false),
                new Relationship(this, "EN_PIPELINE", false,
                    "Foreign key that links instances of cost profile to an instance of parent pipeline.",
                    RelationshipType.COMPOSITION, Cardinality.ZERO_OR_ONE, entityDefinition,
                    entityDefinition.ForeignKeys[1], Cardinality.ONE, "ZeroOrOneToOne", "ATT_COMMON_ID", true, false)
            },
                new IRelationship[0]);
            AddEntity("EN_PIPELINE_COSTING_PROFILE", entityDefinition);
        }
        private void CreateTechSpecSeabedMixEntity()
        {
            // Derives from EN_PROJECT_COMMON, so that entity must already be registered; the
            // description is left empty.
            EntityDefinitionBase entityDefinition = new Entity(this, "EN_TECH_SPEC_SEABED_MIX", GetEntity("EN_PROJECT_COMMON"), false, "", EntityModifier.FINAL, EntityScope.LOCAL);
            // All three attributes are optional and always changeable. Only the friction angle
            // carries the extra OriginalMetaModelName/ProdEng option pair, and it is stored as an
            // integer while unit weight and buoyancy factor are doubles.
            entityDefinition.SetAttributes(new IAttributeDefinition[]
            {
                new Attribute(entityDefinition, "ATT_MIX_FRICTION_ANGLE", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "",
                    new object[]
                    {
                        "QueryMaxLength", 0, "OriginalMetaModelName", "ProdEng",
                        "QC_IsSensitive", ChangeableType.Always
                    }),
                new Attribute(entityDefinition, "ATT_MIX_UNIT_WEIGHT", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "",
                    new object[]
                    {
                        "QueryMaxLength", 0, "QC_IsSensitive",
                        ChangeableType.Always
                    }),
                new Attribute(entityDefinition, "ATT_MIX_BUOYANCY_FACTOR", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,
                    "", new object[]
                    {
                        "QueryMaxLength", 0, "QC_IsSensitive",
                        ChangeableType.Always
                    })
            }, GetEntity("EN_PROJECT_COMMON").Attributes);
            // As with the project phase, the primary key uses ATT_COMMON_ID supplied by the
            // inherited EN_PROJECT_COMMON attributes.
            entityDefinition.SetKeys(new EntityKey("ATT_COMMON_ID", EntityKeyType.PRIMARY, new IAttributeDefinition[]
            {
                entityDefinition.GetAttribute("ATT_COMMON_ID")
            }),
                new IEntityKey[0],
                new IEntityKey[0]);
            entityDefinition.SetRelationships(new IRelationship[0], GetEntity("EN_PROJECT_COMMON").Relationships);
            // The restricting relationships are fetched by the same relationship name from two
            // different registered definitions, REL_SAMPLE_LAYER and REL_STATION_MIX. Both must
            // exist before this method runs so that GetEntity can resolve them.
            entityDefinition.SetRestrictingRelationships(new IRelationship[]
            {
                GetEntity("REL_SAMPLE_LAYER").GetRelationship("REL_SAMPLE_RETURNS_TO_PIPING_SCENARIO"),
                GetEntity("REL_STATION_MIX").GetRelationship("REL_SAMPLE_RETURNS_TO_PIPING_SCENARIO")
            });
            // The entity is added only after its restricting relationships are set, so anything
            // that reads it from the model sees the complete definition.
            AddEntity("EN_TECH_SPEC_SEABED_MIX", entityDefinition);
        }
    }
}
