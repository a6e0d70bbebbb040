/*
 * Registers four entity definitions for a generated metamodel class. Each method follows the same
 * steps: create an Entity from a parent fetched with GetEntity, set its own attributes merged with
 * the parent's, set its primary and foreign keys, set its relationships, then register it with
 * AddEntity. Keys find attributes by name on the entity, so attributes must be set before keys.
 * The one relationship picks a foreign key by position, so keys must be set before relationships.
 * Each parent entity must already be registered when these methods run, because its Attributes and
 * Relationships are read here.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
using System;
using System.Diagnostics.CodeAnalysis;
using Array = System.Array;
using NodeType = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.NodeType;
using OperatorType = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.OperatorType;
using ParameterType = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ParameterType;
using Type = System.Type;
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    /// <summary>
    /// Seabed_510_2013_MetaModel
    /// <remarks><para/>This class is automatically generated</remarks>
    /// </summary>
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Defines a FINAL entity that declares no attributes or relationships of its own;
        /// everything it has comes from the parent passed to SetAttributes and SetRelationships.
        /// </summary>
        private void AddSeabedSourcedRisersEntity()
        {
            // SeabedSourcedRisers----------------------
            EntityDefinitionBase seabedSourcedRisers = new Entity(this, dh17u8.mf5ztghr("", 13338), GetEntity(dh17u8.mf5ztghr("", 8536)), false, "", EntityModifier.FINAL, EntityScope.CONCEPT);
            // The own-attribute array is empty, so every attribute named by the keys below must be
            // found among the parent's attributes, or GetAttribute will not find it.
            seabedSourcedRisers.SetAttributes(new IAttributeDefinition[] {
}, GetEntity(dh17u8.mf5ztghr("", 8536)).Attributes);
            // SetKeys takes the primary key, then an empty array, then the foreign keys: here
            // seven of them, the first spanning two attributes and the other six one attribute
            // each.
            seabedSourcedRisers.SetKeys((IEntityKey)new EntityKey(dh17u8.mf5ztghr("", 1541), EntityKeyType.PRIMARY, new IAttributeDefinition[] {
                    seabedSourcedRisers.GetAttribute(dh17u8.mf5ztghr("", 1541)),
                }), new IEntityKey[] {
}, new IEntityKey[] {
                new EntityKey(dh17u8.mf5ztghr("", 60588), EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                        seabedSourcedRisers.GetAttribute(dh17u8.mf5ztghr("", 23687)),
                        seabedSourcedRisers.GetAttribute(dh17u8.mf5ztghr("", 45923)),
                    }),
                new EntityKey(dh17u8.mf5ztghr("", 53507), EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                        seabedSourcedRisers.GetAttribute(dh17u8.mf5ztghr("", 10458)),
                    }),
                new EntityKey(dh17u8.mf5ztghr("", 20464), EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                        seabedSourcedRisers.GetAttribute(dh17u8.mf5ztghr("", 31204)),
                    }),
                new EntityKey(dh17u8.mf5ztghr("", 56981), EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                        seabedSourcedRisers.GetAttribute(dh17u8.mf5ztghr("", 59529)),
                    }),
                new EntityKey(dh17u8.mf5ztghr("", 37923), EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                        seabedSourcedRisers.GetAttribute(dh17u8.mf5ztghr("", 6874)),
                    }),
                new EntityKey(dh17u8.mf5ztghr("", 48131), EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                        seabedSourcedRisers.GetAttribute(dh17u8.mf5ztghr("", 23594)),
                    }),
                new EntityKey(dh17u8.mf5ztghr("", 32088), EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                        seabedSourcedRisers.GetAttribute(dh17u8.mf5ztghr("", 14171)),
                    }),
});
            // No relationships are declared here; the entity gets only those of its parent.
            seabedSourcedRisers.SetRelationships(new IRelationship[] {
}, GetEntity(dh17u8.mf5ztghr("", 8536)).Relationships);

            // The entity is registered under the same name value passed to its constructor, so a
            // later GetEntity with that value returns this definition.
            AddEntity(dh17u8.mf5ztghr("", 13338), seabedSourcedRisers);
        }
        /// <summary>
        /// Unlike the other three entities, this one is INSTANTIABLE rather than FINAL, and its
        /// name is a plain literal.
        /// </summary>
        private void AddSeabedSourcedRiserEntity()
        {
            // SeabedSourcedRiser----------------------
            EntityDefinitionBase seabedSourcedRiser = new Entity(this, "SeabedSourcedRiser", GetEntity(dh17u8.mf5ztghr("", 56027)), false, "ΛϿϞψϘωϒϋϏϒϔϕΛϒψΛϖϒψψϒϕϜΛϒϕΛϖϞϏϚΛϟϚϏϚ", EntityModifier.INSTANTIABLE, EntityScope.CONCEPT);
            // The single own attribute is a mandatory VARCHAR. Its metadata array pairs each entry
            // with a value and ends with ChangeableType 0, while the optional attributes elsewhere
            // end with 2. The value after "eedmLevel" is the same call used to name the entity
            // built in AddSeabedSourcedRisersEntity.
            seabedSourcedRiser.SetAttributes(new IAttributeDefinition[] {
                    new Attribute(seabedSourcedRiser, "SeabedSourcedRisersName", QueryDataTypes.VARCHAR, Optionality.MANDATORY, dh17u8.mf5ztghr("ϿϞψϘωϒϋϏϒϔϕΛϒψΛϖϒψψϒϕϜΛϒϕΛϖϞϏϚΛϟϚϏϚ", 955), new object[]{"engineName" , 0 , "eedmLevel" , dh17u8.mf5ztghr("", 13338) , dh17u8.mf5ztghr("", 8199) , (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType)0})
}, GetEntity(dh17u8.mf5ztghr("", 56027)).Attributes);
            // The primary key is a composite of three attributes. The first of them also begins
            // the first foreign key, where it is paired with the SeabedSourcedRisersName attribute
            // declared just above.
            seabedSourcedRiser.SetKeys((IEntityKey)new EntityKey(dh17u8.mf5ztghr("", 45372), EntityKeyType.PRIMARY, new IAttributeDefinition[] {
                    seabedSourcedRiser.GetAttribute(dh17u8.mf5ztghr("", 45372)),
                    seabedSourcedRiser.GetAttribute(dh17u8.mf5ztghr("", 39312)),
                    seabedSourcedRiser.GetAttribute(dh17u8.mf5ztghr("", 44798)),
                }), new IEntityKey[] {
}, new IEntityKey[] {
                new EntityKey(dh17u8.mf5ztghr("", 11347), EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                        seabedSourcedRiser.GetAttribute(dh17u8.mf5ztghr("", 45372)),
                        seabedSourcedRiser.GetAttribute("SeabedSourcedRisersName"),
                    }),
                new EntityKey(dh17u8.mf5ztghr("", 24156), EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                        seabedSourcedRiser.GetAttribute(dh17u8.mf5ztghr("", 18053)),
                        seabedSourcedRiser.GetAttribute(dh17u8.mf5ztghr("", 42483)),
                    }),
});
            // The relationship array is empty, so the parent's relationships are the only ones
            // this entity has.
            seabedSourcedRiser.SetRelationships(new IRelationship[] {
}, GetEntity(dh17u8.mf5ztghr("", 56027)).Relationships);

            // This literal must match the one given to the constructor, or name lookups would
            // disagree with the entity's own name.
            AddEntity("SeabedSourcedRiser", seabedSourcedRiser);
        }
        /// <summary>
        /// Defines a FINAL entity with one optional NVARCHAR attribute of its own and a single
        /// one-attribute foreign key.
        /// </summary>
        private void AddSeabedSourcedRiserProductionManifoldEntity()
        {
            // SeabedSourcedRiserProductionManifold----------------------
            EntityDefinitionBase productionManifold = new Entity(this, "SeabedSourcedRiserProductionManifold", GetEntity(dh17u8.mf5ztghr("", 32352)), false, "", EntityModifier.FINAL, EntityScope.CONCEPT);
            // The attribute's metadata array ends with ChangeableType 2, the same as the other
            // optional attributes in this class.
            productionManifold.SetAttributes(new IAttributeDefinition[] {
                    new Attribute(productionManifold, "SeabedSourcedRisersProductionWellInformation", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]{"engineName" , 0 , dh17u8.mf5ztghr("", 8199) , (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType)2})
}, GetEntity(dh17u8.mf5ztghr("", 32352)).Attributes);
            // The primary key uses the same attribute name as the SeabedSourcedRisers primary key.
            // That attribute is not in the own list, so it has to come from the parent.
            productionManifold.SetKeys((IEntityKey)new EntityKey(dh17u8.mf5ztghr("", 1541), EntityKeyType.PRIMARY, new IAttributeDefinition[] {
                    productionManifold.GetAttribute(dh17u8.mf5ztghr("", 1541)),
                }), new IEntityKey[] {
}, new IEntityKey[] {
                new EntityKey(dh17u8.mf5ztghr("", 37939), EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                        productionManifold.GetAttribute(dh17u8.mf5ztghr("", 60441)),
                    }),
});
            // Only the parent's relationships apply here.
            productionManifold.SetRelationships(new IRelationship[] {
}, GetEntity(dh17u8.mf5ztghr("", 32352)).Relationships);

            AddEntity("SeabedSourcedRiserProductionManifold", productionManifold);
        }
        /// <summary>
        /// Models the link between SeabedSourcedRisers and SeabedSourcedRiser as its own entity,
        /// which also carries the relationship that describes the link.
        /// </summary>
        private void AddSeabedSourcedRisersToRiserRelationship()
        {
            #region SeabedSourcedRisers<>SeabedSourcedRiser

            // This literal is used as the entity name, the foreign key name, the relationship name
            // and the AddEntity key, so changing one requires changing all four.
            EntityDefinitionBase risersToRiser = new Entity(this, "SeabedSourcedRisers_SeabedSourcedRis", GetEntity(dh17u8.mf5ztghr("", 48054)), false, "", EntityModifier.FINAL, EntityScope.CONCEPT);
            // There are three optional attributes. Counter is the only INTEGER, and it is the one
            // the foreign key below uses.
            risersToRiser.SetAttributes(new IAttributeDefinition[] {
                    new Attribute(risersToRiser, "engineDataPropertyGroupName", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]{"engineName" , 0 , dh17u8.mf5ztghr("", 8199) , (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType)2}),
                    new Attribute(risersToRiser, "sequenceNumber", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "sequenceNumber", new object[]{"engineName" , 0 , dh17u8.mf5ztghr("", 8199) , (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType)2}),
                    new Attribute(risersToRiser, "counter", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]{"engineName" , 0 , dh17u8.mf5ztghr("", 8199) , (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType)2}),
}, GetEntity(dh17u8.mf5ztghr("", 48054)).Attributes);
            // The foreign key list holds just one key, on counter, so it sits at index 0.
            risersToRiser.SetKeys((IEntityKey)new EntityKey(dh17u8.mf5ztghr("", 1541), EntityKeyType.PRIMARY, new IAttributeDefinition[] {
                    risersToRiser.GetAttribute(dh17u8.mf5ztghr("", 1541)),
                }), new IEntityKey[] {
}, new IEntityKey[] {
                new EntityKey("SeabedSourcedRisers_SeabedSourcedRis", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                        risersToRiser.GetAttribute("counter"),
                    }),
});
            // The relationship passes risersToRiser itself as the entity and ForeignKeys[0], the
            // counter key, as the key. It is a COMPOSITION whose first cardinality is ZERO_OR_MORE
            // and whose second, after the key, is ZERO_OR_ONE. Adding a foreign key ahead of
            // counter would change what index 0 refers to.
            risersToRiser.SetRelationships(new IRelationship[] {
					new Seabed_510_2013_MetaModel.Relationship(this, "SeabedSourcedRisers_SeabedSourcedRis", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, risersToRiser, risersToRiser.ForeignKeys[0], Cardinality.ZERO_OR_ONE, dh17u8.mf5ztghr("", 64019), dh17u8.mf5ztghr("", 1541), true, false),
}, GetEntity(dh17u8.mf5ztghr("", 48054)).Relationships);

            // The entity is registered only after its relationship is set, so the stored
            // definition already includes it.
            AddEntity("SeabedSourcedRisers_SeabedSourcedRis", risersToRiser);

            #endregion

        }
    }
}
