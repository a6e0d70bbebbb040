/*
 * Registers three entity definitions in this partial model class: AnchorPadeye, derived from
 * PipelineAccessory, and ErrorLog and ParticularCondition, both derived from PipelineRunEvent.
 * Each method follows the same steps: it builds an Entity around a parent looked up with
 * GetEntity, adds its own attributes merged with the parent's, sets keys and relationships, and
 * stores the result with AddEntity. The parent entities have to be registered before these methods
 * run. ErrorLog also reads relationships from FieldInstallationAnalysis and LineSection, so those
 * entities must be defined before it as well.
 */
using System;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;

using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
    #region Entity AnchorPadeye

        /// <summary>
        /// AnchorPadeye:510-2013
        /// </summary>
        private void DefineAnchorPadeyeEntity()        
        {
            // The parent is looked up by its full name including the ":510-2013" suffix, so any
            // change to that spelling must match the parent's own registration.
            EntityDefinitionBase e286 = new Entity(this, "AnchorPadeye:510-2013", GetEntity("PipelineAccessory:510-2013"), false, "", EntityModifier.FINAL, EntityScope.LOCALFIRST);
            
            // Every attribute added here is optional and solver-writable with a minimum of 0. The
            // parent's attribute collection is passed alongside, which is how the inherited key
            // columns used below become available.
            e286.SetAttributes(
                new IAttributeDefinition[]
                {
                    new Attribute(e286, "MaximumAllowablePullInForce", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "MaximumAllowablePullInForce", new object[]
                    {
                        "MinValueInclusive", 0,
                        "ChangeabilityType", ChangeableType.SOLVERWRITE
                    }),
                    new Attribute(e286, "PadeyeLength", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "PadeyeLength", new object[]
                    {
                        "MinValueInclusive", 0,
                        "ChangeabilityType", ChangeableType.SOLVERWRITE
                    }),
                    new Attribute(e286, "ApproximateCost", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "ApproximateCost", new object[]
                    {
                        "MinValueInclusive", 0,
                        "ChangeabilityType", ChangeableType.SOLVERWRITE
                    }),
                    new Attribute(e286, "ProofLoad", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "ProofLoad", new object[]
                    {
                        "MinValueInclusive", 0,
                        "ChangeabilityType", ChangeableType.SOLVERWRITE
                    })
                }, GetEntity("PipelineAccessory:510-2013").Attributes);
            
            // IDENTITY, PROJECTIDENTITYREF, MPIDENTITYREF and PIPELINERUNIDENTITYREF are not among
            // the four attributes declared above, so these lookups rely on the parent's attributes
            // passed to SetAttributes. That call therefore has to come before this one.
            e286.SetKeys(new EntityKey("IDENTITY", EntityKeyType.PRIMARY,  e286.GetAttribute("IDENTITY")), new IEntityKey[0] {}, new IEntityKey[]
            {
                new EntityKey("IDX_IDENTITY", EntityKeyType.FOREIGN,  e286.GetAttribute("PROJECTIDENTITYREF")),
                new EntityKey("IDX_MPIDENTITYREF", EntityKeyType.FOREIGN,  e286.GetAttribute("MPIDENTITYREF")),
                new EntityKey("IDX_PIPELINERUNIDENTITYREF", EntityKeyType.FOREIGN,  e286.GetAttribute("PIPELINERUNIDENTITYREF"))
            });
            
            // No relationships are added here, so the entity carries only what it inherits from
            // PipelineAccessory.
            e286.SetRelationships(new IRelationship[0] {}, GetEntity("PipelineAccessory:510-2013").Relationships);
            // The entity is registered under the same name string given to its constructor, which
            // keeps later GetEntity lookups for it consistent.
            AddEntity("AnchorPadeye:510-2013", e286);
        }

    #endregion

    #region Entity ErrorLog

        /// <summary>
        /// ErrorLog:510-2013
        /// </summary>
        private void DefineErrorLogEntity()        
        {
            // ErrorLog has the same parent as ParticularCondition below, so both inherit the
            // PipelineRunEvent attribute and relationship sets.
            EntityDefinitionBase e272 = new Entity(this, "ErrorLog:510-2013", GetEntity("PipelineRunEvent:510-2013"), false, "", EntityModifier.FINAL, EntityScope.LOCALFIRST);
            
            // Code1, Code3 and Code4 differ from ErrorCode and Code2 in two ways: they pass an
            // empty string in the fourth argument and add MaxOccurs "unbounded". Keep that split
            // when adding or editing codes.
            e272.SetAttributes(
                new IAttributeDefinition[]
                {
                    new Attribute(e272, "ErrorCode", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "ErrorCode", new object[]
                    {
                        "MinValueInclusive", 0,
                        "ChangeabilityType", ChangeableType.SOLVERWRITE
                    }),
                    new Attribute(e272, "Code1", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                    {
                        "MinValueInclusive", 0,
                        "MaxOccurs", "unbounded",
                        "ChangeabilityType", ChangeableType.SOLVERWRITE
                    }),
                    new Attribute(e272, "Code2", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "Code2", new object[]
                    {
                        "MinValueInclusive", 0,
                        "ChangeabilityType", ChangeableType.SOLVERWRITE
                    }),
                    new Attribute(e272, "Code3", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                    {
                        "MinValueInclusive", 0,
                        "MaxOccurs", "unbounded",
                        "ChangeabilityType", ChangeableType.SOLVERWRITE
                    }),
                    new Attribute(e272, "Code4", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                    {
                        "MinValueInclusive", 0,
                        "MaxOccurs", "unbounded",
                        "ChangeabilityType", ChangeableType.SOLVERWRITE
                    })
                }, GetEntity("PipelineRunEvent:510-2013").Attributes);
            
            // Only the primary IDENTITY key is set here; both other key arrays are empty, so this
            // entity declares no foreign keys of its own.
            e272.SetKeys(new EntityKey("IDENTITY", EntityKeyType.PRIMARY,  e272.GetAttribute("IDENTITY")), new IEntityKey[0] {}, new IEntityKey[0] {});
            
            // As with AnchorPadeye, the entity carries no relationships of its own and takes the
            // inherited ones.
            e272.SetRelationships(new IRelationship[0] {}, GetEntity("PipelineRunEvent:510-2013").Relationships);
            
            // Both restricting relationships are fetched by the name
            // "AnalysisParticularsEventRelationship" from other entities. Those entities, and that
            // relationship on each, must already be defined when this method runs.
            e272.SetRestrictingRelationships(new IRelationship[]
            {
                GetEntity("FieldInstallationAnalysis:510-2013").GetRelationship("AnalysisParticularsEventRelationship"),
                GetEntity("LineSection:510-2013").GetRelationship("AnalysisParticularsEventRelationship")
            });
            // Registration comes last, after keys and relationships are set, so the stored
            // definition is complete.
            AddEntity("ErrorLog:510-2013", e272);
        }

    #endregion

    #region Entity ParticularCondition

        /// <summary>
        /// ParticularCondition:510-2013
        /// </summary>
        private void DefineParticularConditionEntity()        
        {
            // Like ErrorLog, this entity is built on PipelineRunEvent and relies on that parent
            // being registered first.
            EntityDefinitionBase e281 = new Entity(this, "ParticularCondition:510-2013", GetEntity("PipelineRunEvent:510-2013"), false, "", EntityModifier.FINAL, EntityScope.LOCALFIRST);
            
            // Mode is the one integer attribute in this list and, like Code1, passes an empty
            // fourth argument. The five double attributes all pass their own name there.
            e281.SetAttributes(
                new IAttributeDefinition[]
                {
                    new Attribute(e281, "FromNodeBendingMoment", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "FromNodeBendingMoment", new object[]
                    {
                        "MinValueInclusive", 0,
                        "ChangeabilityType", ChangeableType.SOLVERWRITE
                    }),
                    new Attribute(e281, "FromNodeLongStressComponent", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "FromNodeLongStressComponent", new object[]
                    {
                        "MinValueInclusive", 0,
                        "ChangeabilityType", ChangeableType.SOLVERWRITE
                    }),
                    new Attribute(e281, "PropLen", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "PropLen", new object[]
                    {
                        "MinValueInclusive", 0,
                        "ChangeabilityType", ChangeableType.SOLVERWRITE
                    }),
                    new Attribute(e281, "PropWt", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "PropWt", new object[]
                    {
                        "MinValueInclusive", 0,
                        "ChangeabilityType", ChangeableType.SOLVERWRITE
                    }),
                    new Attribute(e281, "Action", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "Action", new object[]
                    {
                        "MinValueInclusive", 0,
                        "ChangeabilityType", ChangeableType.SOLVERWRITE
                    }),
                    new Attribute(e281, "Mode", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                    {
                        "MinValueInclusive", 0,
                        "ChangeabilityType", ChangeableType.SOLVERWRITE
                    })
                }, GetEntity("PipelineRunEvent:510-2013").Attributes);
            
            // The Mode attribute declared above doubles as the only foreign key. It therefore sits
            // at index 0 of the foreign key list, which the relationship below depends on.
            e281.SetKeys(new EntityKey("IDENTITY", EntityKeyType.PRIMARY,  e281.GetAttribute("IDENTITY")), new IEntityKey[0] {}, new IEntityKey[]
            {
                new EntityKey("Mode", EntityKeyType.FOREIGN,  e281.GetAttribute("Mode"))
            });
            
            // The composition relationship binds to e281.ForeignKeys[0]. Inserting another foreign
            // key ahead of Mode in SetKeys would silently attach this relationship to a different
            // key.
            e281.SetRelationships(new IRelationship[]
            {
                new Relationship(this, "Mode", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, e281, e281.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "ParticularConditionEventRelationship", "IDENTITY", true, false)
            }, GetEntity("PipelineRunEvent:510-2013").Relationships);
            // Adding the entity under its name makes it available to later GetEntity calls
            // elsewhere in the model.
            AddEntity("ParticularCondition:510-2013", e281);
        }

    #endregion
    }
}
