/*
 * Registers two entity definitions, Trench and UnitValue, in this partial metamodel, each derived
 * from the Artifact entity. Both methods run the same steps in order: build the Entity on its
 * Artifact parent, set its own attributes alongside Artifact's, define keys by looking up
 * attributes by name, attach Artifact's relationships, then add the entity under its name. The key
 * lookups depend on the attributes set in the step before. Both methods read Artifact through
 * GetEntity, so that entity must be retrievable when they run.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Builds Trench from a text description and four numeric measurements, on top of
        /// everything inherited from Artifact.
        /// </summary>
        private void Register_Trench()
        {
            var entity = (new Entity(this, "Trench", GetEntity("Artifact"), 
                        false, "", EntityModifier.FINAL, EntityScope.USER_SPECIFIC));
            // Each option array alternates names and values, here a default of 0 and a
            // change-blocked ownership flag. The second argument supplies Artifact's attributes,
            // which is where Id and the foreign-key columns used below come from.
            entity.SetAttributes(new IAttributeDefinition[]
            {
                new Attribute(entity, "Description", 
                    QueryDataTypes.NVARCHAR, 
                    Optionality.OPTIONAL, 
                    "A description of the trench.", 
                    new object[] { "defaultValue", 0, 
                        "isOwnedByModel", ChangeableType.CHANGE_BLOCKED }), 

                new Attribute(entity, "EndMeasuredDepth", 
                    QueryDataTypes.DOUBLE, 
                    Optionality.OPTIONAL, 
                    "Depth along the seafloor, from Seafloor Reference to End, to the end of the trench.", 
                    new object[] { "defaultValue", 0, 
                        "isOwnedByModel", ChangeableType.CHANGE_BLOCKED }), 

                new Attribute(entity, "StartMeasuredDepth", 
                    QueryDataTypes.DOUBLE, 
                    Optionality.OPTIONAL, 
                    "Depth along the seafloor, from Seafloor Reference to Start, to the start of the trench.", 
                    new object[] { "defaultValue", 0, 
                        "isOwnedByModel", ChangeableType.CHANGE_BLOCKED }), 

                new Attribute(entity, "Width", 
                    QueryDataTypes.DOUBLE, 
                    Optionality.OPTIONAL, 
                    "Width of trench at the seafloor for calculating burial depth.", 
                    new object[] { "defaultValue", 0, 
                        "isOwnedByModel", ChangeableType.CHANGE_BLOCKED }), 

                new Attribute(entity, "Depth", 
                    QueryDataTypes.DOUBLE, 
                    Optionality.OPTIONAL, 
                    "Depth", 
                    new object[] { "defaultValue", 0, 
                        "isOwnedByModel", ChangeableType.CHANGE_BLOCKED })
            }, GetEntity("Artifact").Attributes);
            // The primary key is Id alone, the middle key group is empty, and the third group
            // holds three single-column foreign indexes. None of these four names is declared in
            // this method's list, so GetAttribute finds them among the Artifact attributes added
            // above.
            entity.SetKeys(new EntityKey("Id", EntityKeyType.PRIMARY, 
                    new IAttributeDefinition[] { entity.GetAttribute("Id") }), 
                    new IEntityKey[0], 
                    new IEntityKey[] 
                    { 
                        new EntityKey("SeabedArtifact_INDEX", EntityKeyType.FOREIGN, 
                            new IAttributeDefinition[] { entity.GetAttribute("SeabedArtifactId") }),
                        new EntityKey("OwnerUnits_INDEX", EntityKeyType.FOREIGN, 
                            new IAttributeDefinition[] { entity.GetAttribute("OwnerUnitsId") }),
                        new EntityKey("SkipMergeDiscriminator_INDEX", EntityKeyType.FOREIGN, 
                            new IAttributeDefinition[] { entity.GetAttribute("SkipMergeDiscriminator") })
                    });
            // Trench adds no relationships of its own and carries over only Artifact's.
            entity.SetRelationships(new IRelationship[0], GetEntity("Artifact").Relationships);
            // Registered under the same name given to the constructor above.
            AddEntity("Trench", entity);
        }
        /// <summary>
        /// Builds UnitValue the same way as Trench, with a single integer Value attribute in place
        /// of the measurements.
        /// </summary>
        private void Register_UnitValue()
        {
            var entity = (new Entity(this, "UnitValue", GetEntity("Artifact"), 
                        false, "", EntityModifier.FINAL, EntityScope.USER_SPECIFIC));
            // Unlike the Trench attributes, this option array has a third pair, a schema-provider
            // definition string, between the default and the ownership flag.
            entity.SetAttributes(new IAttributeDefinition[]
            {
                new Attribute(entity, "Value", 
                    QueryDataTypes.INTEGER, 
                    Optionality.OPTIONAL, 
                    "The unit integer value.", 
                    new object[] { "defaultValue", 0, "sqlSchemaProviderInternalDefinition", "[Value] AS [0]", 
                        "isOwnedByModel", ChangeableType.CHANGE_BLOCKED })
            }, GetEntity("Artifact").Attributes);
            // The key layout matches Trench, so a change to the shared Artifact columns affects
            // both entities.
            entity.SetKeys(new EntityKey("Id", EntityKeyType.PRIMARY, 
                    new IAttributeDefinition[] { entity.GetAttribute("Id") }), 
                    new IEntityKey[0], 
                    new IEntityKey[] 
                    { 
                        new EntityKey("SeabedArtifact_INDEX", EntityKeyType.FOREIGN, 
                            new IAttributeDefinition[] { entity.GetAttribute("SeabedArtifactId") }),
                        new EntityKey("OwnerUnits_INDEX", EntityKeyType.FOREIGN, 
                            new IAttributeDefinition[] { entity.GetAttribute("OwnerUnitsId") }),
                        new EntityKey("SkipMergeDiscriminator_INDEX", EntityKeyType.FOREIGN, 
                            new IAttributeDefinition[] { entity.GetAttribute("SkipMergeDiscriminator") })
                    });
            // As with Trench, only Artifact's relationships are attached.
            entity.SetRelationships(new IRelationship[0], GetEntity("Artifact").Relationships);
            AddEntity("UnitValue", entity);
        }
    }
}
