/*
 * Registers three entity definitions in the metamodel: ANGLE_OF_REPOSE, BaseClass and
 * Pressure_Depth_Relationship. Each private method follows the same order: build an Entity, set
 * its attributes, set its keys, set its relationships, then register it with AddEntity. Each
 * entity takes its parent and its inherited attributes and relationships from whatever
 * GetEntity("BaseClass") returns when the method runs. The order in which these methods are called
 * therefore decides what each entity inherits and which lookups succeed.
 */
#pragma warning disable
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel {
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
    using System;
    using System.Diagnostics.CodeAnalysis;
    
    
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase {
        
        /// <summary>
        /// Declares ANGLE_OF_REPOSE with two optional integer foreign keys, one linking to WELL and
        /// one to STATE.
        /// </summary>
        private void DeclareEntity_ANGLE_OF_REPOSE_25da31d7a8cd4876b09af27b5dfd752a() {
            // BaseClass is passed as the parent, and the entity is marked FINAL with universal
            // scope.
            EntityDefinitionBase ownerEntity = new Entity(this, "ANGLE_OF_REPOSE", GetEntity("BaseClass"), false, "", EntityModifier.FINAL, EntityScope.Universal);
            // Each attribute carries a flat name/value metadata array with MinValue 0 and the
            // default ChangeableType, including the NVARCHAR GEOMETRY column. The BaseClass
            // attributes passed as the second argument supply the inherited columns.
            ownerEntity.SetAttributes(new IAttributeDefinition[] {
                        new Attribute(ownerEntity, "BLOCK_LENGTH", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "",
                                new object[] {
                                    "MinValue", +00000000000000000000, "ChangeableType", ChangeableType.Default}),
                        new Attribute(ownerEntity, "GEOMETRY", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "",
                                new object[] {
                                    "MinValue", +00000000000000000000, "ChangeableType", ChangeableType.Default}),
                        new Attribute(ownerEntity, "LIVE_TONNAGE", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "",
                                new object[] {
                                    "MinValue", +00000000000000000000, "ChangeableType", ChangeableType.Default}),
                        new Attribute(ownerEntity, "OIL_WELL_ID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "",
                                new object[] {
                                    "MinValue", +00000000000000000000, "ChangeableType", ChangeableType.Default}),
                        new Attribute(ownerEntity, "N_STATE_ID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "",
                                new object[] {
                                    "MinValue", +00000000000000000000, "ChangeableType", ChangeableType.Default})
                    }, GetEntity("BaseClass").Attributes);
            // ANGLE_OF_REPOSE_ID is not among the attributes declared above, so this lookup has to
            // resolve through the inherited BaseClass attributes. The second key array is empty,
            // and the third holds the two foreign keys in order.
            ownerEntity.SetKeys(new EntityKey("ANGLE_OF_REPOSE_ID", EntityKeyType.PRIMARY, new IAttributeDefinition[] {
                            ownerEntity.GetAttribute("ANGLE_OF_REPOSE_ID")}), new IEntityKey[] {
                            }, new IEntityKey[] {
                            new EntityKey("Relationship_810", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                                    ownerEntity.GetAttribute("OIL_WELL_ID")}),
                            new EntityKey("Relationship_1010", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                                    ownerEntity.GetAttribute("N_STATE_ID")})});
            // SetKeys must run first because these relationships index ForeignKeys. Given the
            // order in SetKeys, index 0 is the OIL_WELL_ID key for Relationship_810 and index 1 is
            // the N_STATE_ID key for Relationship_1010. Each relationship is a composition with
            // ZERO_OR_MORE on this side and ZERO_OR_ONE on the other.
            ownerEntity.SetRelationships(new IRelationship[] {
                        new Relationship(this, "Relationship_810", false, "", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, ownerEntity, ownerEntity.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "WELL", "ANGLE_OF_REPOSE_ID", true, false),
                        new Relationship(this, "Relationship_1010", false, "", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, ownerEntity, ownerEntity.ForeignKeys[1], Cardinality.ZERO_OR_ONE, "STATE", "ANGLE_OF_REPOSE_ID", true, false)}, GetEntity("BaseClass").Relationships);
            // The entity is registered only after keys and relationships are set, so anything
            // retrieving it by name gets the complete definition.
            AddEntity("ANGLE_OF_REPOSE", ownerEntity);
        }
        
        /// <summary>
        /// Declares BaseClass itself, with NAME as its only own attribute.
        /// </summary>
        private void DeclareEntity_BaseClass_50aa857d9ce34b639df274f672b0bad9() {
            // The lookup of BaseClass happens before this method's AddEntity call, so the parent
            // and inherited members come from any BaseClass already registered under that name.
            EntityDefinitionBase ownerEntity = new Entity(this, "BaseClass", GetEntity("BaseClass"), false, "", EntityModifier.FINAL, EntityScope.Universal);
            ownerEntity.SetAttributes(new IAttributeDefinition[] {
                        new Attribute(ownerEntity, "NAME", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "",
                                new object[] {
                                    "MinValue", +00000000000000000000, "ChangeableType", ChangeableType.Default})
                    }, GetEntity("BaseClass").Attributes);
            // The primary key again relies on ANGLE_OF_REPOSE_ID coming from the inherited
            // attribute set. No secondary or foreign keys are given.
            ownerEntity.SetKeys(new EntityKey("ANGLE_OF_REPOSE_ID", EntityKeyType.PRIMARY, new IAttributeDefinition[] {
                            ownerEntity.GetAttribute("ANGLE_OF_REPOSE_ID")}), new IEntityKey[0], new IEntityKey[0]);
            ownerEntity.SetRelationships(new IRelationship[0], GetEntity("BaseClass").Relationships);
            // RelOneSearch must already be registered and must expose Relationship_410, or this
            // lookup has nothing to return.
            ownerEntity.SetRestrictingRelationships(new IRelationship[] {
                        GetEntity("RelOneSearch").GetRelationship("Relationship_410")});
            AddEntity("BaseClass", ownerEntity);
        }
        
        /// <summary>
        /// Declares Pressure_Depth_Relationship, which holds double-valued measurement columns and
        /// one integer link column, WELL_ID.
        /// </summary>
        private void DeclareEntity_Pressure_Depth_Relationship_da8c853e7da941f29584be4909d24fc9() {
            EntityDefinitionBase ownerEntity = new Entity(this, "Pressure_Depth_Relationship", GetEntity("BaseClass"), false, "", EntityModifier.FINAL, EntityScope.Universal);
            // PRESSURE is the only attribute in this file whose fifth constructor argument is
            // non-empty; all the others pass an empty string there.
            ownerEntity.SetAttributes(new IAttributeDefinition[] {
                        new Attribute(ownerEntity, "CRITICAL_VELOCITY", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "",
                                new object[] {
                                    "MinValue", +00000000000000000000, "ChangeableType", ChangeableType.Default}),
                        new Attribute(ownerEntity, "DENSITY", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "",
                                new object[] {
                                    "MinValue", +00000000000000000000, "ChangeableType", ChangeableType.Default}),
                        new Attribute(ownerEntity, "DEPTH", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "",
                                new object[] {
                                    "MinValue", +00000000000000000000, "ChangeableType", ChangeableType.Default}),
                        new Attribute(ownerEntity, "PRESSURE", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "PRESSURE",
                                new object[] {
                                    "MinValue", +00000000000000000000, "ChangeableType", ChangeableType.Default}),
                        new Attribute(ownerEntity, "WELL_ID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "",
                                new object[] {
                                    "MinValue", +00000000000000000000, "ChangeableType", ChangeableType.Default})
                    }, GetEntity("BaseClass").Attributes);
            // WELL_ID is the single foreign key, named Relationship_410 to match the relationship
            // declared below.
            ownerEntity.SetKeys(new EntityKey("ANGLE_OF_REPOSE_ID", EntityKeyType.PRIMARY, new IAttributeDefinition[] {
                            ownerEntity.GetAttribute("ANGLE_OF_REPOSE_ID")}), new IEntityKey[0], new IEntityKey[] {
                            new EntityKey("Relationship_410", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                                    ownerEntity.GetAttribute("WELL_ID")})});
            // ForeignKeys[0] is the WELL_ID key. The composition targets BaseClass with
            // ZERO_OR_MORE rows on this side and at most one on the other.
            ownerEntity.SetRelationships(new IRelationship[] {
                        new Relationship(this, "Relationship_410", false, "", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, ownerEntity, ownerEntity.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "BaseClass", "ANGLE_OF_REPOSE_ID", true, false)}, GetEntity("BaseClass").Relationships);
            // After this call, the entity can be retrieved by the name
            // Pressure_Depth_Relationship.
            AddEntity("Pressure_Depth_Relationship", ownerEntity);
        }
    }
}
#pragma warning restore
