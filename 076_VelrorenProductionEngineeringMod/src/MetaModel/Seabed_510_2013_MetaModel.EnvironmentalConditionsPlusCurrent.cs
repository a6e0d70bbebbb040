/*
 * Builds two entity definitions for the Seabed_510_2013 meta model and registers each one in the
 * model by name. Each method follows the same fixed order: construct the entity on top of an
 * already registered base entity, declare its attributes, define its keys, define relationships
 * that refer to those keys by position, attach restricting relationships taken from other
 * entities, and finally add the entity to the model. Both methods look up other entities through
 * GetEntity, so those entities must already be registered before either method runs. The two
 * methods share no state except the model itself.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
	
	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
	
	    /// <summary>
	    /// Defines a FINAL entity with four optional integer foreign-key attributes and one
	    /// optional double attribute, each tied to a composition relationship.
	    /// </summary>
	    private void initEntity_Environmental_conditions_plus_Current_preceding_0()
	    {
	        // The base entity is fetched with GetEntity, so it has to be registered before this
	        // runs; the same base is consulted again below for its attributes and relationships.
	        EntityDefinitionBase entity = new Entity(this, QueryConstants.GGCuaiaMqc2uhB51hWSH43IMckzcEZE, GetEntity(QueryConstants.xaj6wDjhWGcbCZxElzClLw_), false, QueryConstants.EMPTY_STRING, EntityModifier.FINAL, EntityScope.MODEL);
	        // Declares one double attribute, which carries the attribute description, and four
	        // integer attributes with empty descriptions; all are optional and always changeable.
	        // The base entity's attribute list is passed in alongside them.
	        entity.SetAttributes(new IAttributeDefinition[]
	        {
	            new Attribute(entity, QueryConstants.Hxv4yI6tU07RryA8uyUfPQ, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, QueryConstants.ATTRIBUTE_DESCRIPTION, new object[] { QueryConstants.ATTRIBUTE_PROPERTY_KEY, 0, QueryConstants.CHANGEABLE_PROPERTY_KEY, ChangeableType.ALWAYS })
	            ,
	            new Attribute(entity, QueryConstants.ZQj1i2Li9k_Bj_KGfwf9Tg, QueryDataTypes.INTEGER, Optionality.OPTIONAL, QueryConstants.EMPTY_STRING, new object[] { QueryConstants.ATTRIBUTE_PROPERTY_KEY, 0, QueryConstants.CHANGEABLE_PROPERTY_KEY, ChangeableType.ALWAYS })
	            ,
	            new Attribute(entity, QueryConstants.bCGyz68sk0CY0uqRCcKHYw, QueryDataTypes.INTEGER, Optionality.OPTIONAL, QueryConstants.EMPTY_STRING, new object[] { QueryConstants.ATTRIBUTE_PROPERTY_KEY, 0, QueryConstants.CHANGEABLE_PROPERTY_KEY, ChangeableType.ALWAYS })
	            ,
	            new Attribute(entity, QueryConstants.d5v7yvKo2EaBZ6SRjhXG_A, QueryDataTypes.INTEGER, Optionality.OPTIONAL, QueryConstants.EMPTY_STRING, new object[] { QueryConstants.ATTRIBUTE_PROPERTY_KEY, 0, QueryConstants.CHANGEABLE_PROPERTY_KEY, ChangeableType.ALWAYS })
	            ,
	            new Attribute(entity, QueryConstants.ZYnQQtO8f0u671gZ830IRQ, QueryDataTypes.INTEGER, Optionality.OPTIONAL, QueryConstants.EMPTY_STRING, new object[] { QueryConstants.ATTRIBUTE_PROPERTY_KEY, 0, QueryConstants.CHANGEABLE_PROPERTY_KEY, ChangeableType.ALWAYS })
	        }, this.GetEntity(QueryConstants.xaj6wDjhWGcbCZxElzClLw_).Attributes);
	        // The primary key uses an attribute that none of the five declarations above provides,
	        // so the GetAttribute lookup depends on the attribute list taken from the base entity.
	        // The middle key array is empty. The four foreign keys each cover one integer
	        // attribute, in the same order in which the attributes were declared.
	        entity.SetKeys(
	            new EntityKey( QueryConstants.JBDbLdf6akW176SY_BW4Ng, EntityKeyType.PRIMARY, new IAttributeDefinition[]
	                {
	                    entity.GetAttribute(QueryConstants.JBDbLdf6akW176SY_BW4Ng)
	                }),
	            new IEntityKey[]
	            {},
	            new IEntityKey[]
	            {
	                new EntityKey(QueryConstants.fom9o0fDUUS_c0FsQKO8aA, EntityKeyType.FOREIGN, new IAttributeDefinition[]
	                {
	                    entity.GetAttribute(QueryConstants.ZQj1i2Li9k_Bj_KGfwf9Tg)
	                })
	                ,
	                new EntityKey(QueryConstants.C0bIpf9Xdk2fbsOyMe342w, EntityKeyType.FOREIGN, new IAttributeDefinition[]
	                {
	                    entity.GetAttribute(QueryConstants.bCGyz68sk0CY0uqRCcKHYw)
	                })
	                ,
	                new EntityKey(QueryConstants.kNk2_WskzU_ErBHaqWlJhw, EntityKeyType.FOREIGN, new IAttributeDefinition[]
	                {
	                    entity.GetAttribute(QueryConstants.d5v7yvKo2EaBZ6SRjhXG_A)
	                })
	                ,
	                new EntityKey(QueryConstants.LvlgkMhoO0y4enlRymNEJQ, EntityKeyType.FOREIGN, new IAttributeDefinition[]
	                {
	                    entity.GetAttribute(QueryConstants.ZYnQQtO8f0u671gZ830IRQ)
	                })
	            }
	       );
	        // Each relationship takes its foreign key by index, so ForeignKeys[0] through [3] must
	        // stay in the order used in SetKeys; reordering either list would pair a relationship
	        // with the wrong attribute. All four are compositions, zero-or-more on one side and
	        // zero-or-one on the other, and each refers to the primary-key attribute name on its
	        // target. The first and fourth relationships name the same target. Only the second
	        // relationship sets the trailing flags to true, false; the others use false, true.
	        entity.SetRelationships(new IRelationship[]
	        {
	            new Relationship(this, QueryConstants.fom9o0fDUUS_c0FsQKO8aA, false, QueryConstants.EMPTY_STRING, RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[0], Cardinality.ZERO_OR_ONE, QueryConstants.Xwz7GoAAPEGuQII_tqimHA, QueryConstants.JBDbLdf6akW176SY_BW4Ng, false, true)
	            ,
	            new Relationship(this, QueryConstants.C0bIpf9Xdk2fbsOyMe342w, false, QueryConstants.EMPTY_STRING, RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[1], Cardinality.ZERO_OR_ONE, QueryConstants.JFD_1wy2Rk6wtfLQ_3Q_2w, QueryConstants.JBDbLdf6akW176SY_BW4Ng, true, false)
	            ,
	            new Relationship(this, QueryConstants.kNk2_WskzU_ErBHaqWlJhw, false, QueryConstants.EMPTY_STRING, RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[2], Cardinality.ZERO_OR_ONE, QueryConstants.OIV8Yq2lgUqXuCCFe8tvGg, QueryConstants.JBDbLdf6akW176SY_BW4Ng, false, true)
	            ,
	            new Relationship(this, QueryConstants.LvlgkMhoO0y4enlRymNEJQ, false, QueryConstants.EMPTY_STRING, RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[3], Cardinality.ZERO_OR_ONE, QueryConstants.Xwz7GoAAPEGuQII_tqimHA, QueryConstants.JBDbLdf6akW176SY_BW4Ng, false, true)
	        }, this.GetEntity(QueryConstants.xaj6wDjhWGcbCZxElzClLw_).Relationships);
	        // Takes three existing relationships from other entities, two of which share the same
	        // relationship name, so those entities and relationships must already be defined.
	        entity.SetRestrictingRelationships(new IRelationship[]
	        {
	            this.GetEntity(QueryConstants.rtmIHx7DRUiX_omBQisxwg).GetRelationship(QueryConstants.Ng49NvP0YUGRT4j_ShFQhA)
	            ,
	            this.GetEntity(QueryConstants.nwAuH_t6mU6bqazKFBlNvQ).GetRelationship(QueryConstants.eQsE41hqSEmrkwc3MHhU3w)
	            ,
	            this.GetEntity(QueryConstants.PnodSoTWMUawYzqpF1ZUDw).GetRelationship(QueryConstants.Ng49NvP0YUGRT4j_ShFQhA)
	        });
	        // The entity is registered under the same name constant that was passed to its
	        // constructor.
	        this.AddEntity(QueryConstants.GGCuaiaMqc2uhB51hWSH43IMckzcEZE, entity);
	    }
	
	    /// <summary>
	    /// Defines an INSTANTIABLE entity, so unlike the FINAL one above it can be instantiated,
	    /// with one optional integer attribute used as its only foreign key.
	    /// </summary>
	    private void initEntity_Environmental_conditions_plus_Current_preceding_1()
	    {
	        EntityDefinitionBase entity = new Entity(this, QueryConstants.SECOND_ENTITY_NAME, GetEntity(QueryConstants.SECOND_BASE_ENTITY_NAME), false, QueryConstants.EMPTY_STRING, EntityModifier.INSTANTIABLE, EntityScope.MODEL);
	        entity.SetAttributes(new IAttributeDefinition[]
	        {
	            new Attribute(entity, QueryConstants.orYg1G3REE2iUd2AfaTLrA, QueryDataTypes.INTEGER, Optionality.OPTIONAL, QueryConstants.EMPTY_STRING, new object[] { QueryConstants.ATTRIBUTE_PROPERTY_KEY, 0, QueryConstants.CHANGEABLE_PROPERTY_KEY, ChangeableType.ALWAYS })
	        }, this.GetEntity(QueryConstants.SECOND_BASE_ENTITY_NAME).Attributes);
	        // As above, the primary-key attribute does not come from this entity's own declaration
	        // but is looked up through the entity, relying on the base entity's attributes.
	        entity.SetKeys(
	            new EntityKey( QueryConstants.JBDbLdf6akW176SY_BW4Ng, EntityKeyType.PRIMARY, new IAttributeDefinition[]
	                {
	                    entity.GetAttribute(QueryConstants.JBDbLdf6akW176SY_BW4Ng)
	                }),
	            new IEntityKey[]
	            {},
	            new IEntityKey[]
	            {
	                new EntityKey(QueryConstants.BqqrbkvrZU2SAHeJi6eM9Q, EntityKeyType.FOREIGN, new IAttributeDefinition[]
	                {
	                    entity.GetAttribute(QueryConstants.orYg1G3REE2iUd2AfaTLrA)
	                })
	            }
	       );
	        // The single composition uses ForeignKeys[0]. Its target is the entity that the first
	        // method already reads a restricting relationship from, so that entity exists before
	        // either method runs.
	        entity.SetRelationships(new IRelationship[]
	        {
	            new Relationship(this, QueryConstants.BqqrbkvrZU2SAHeJi6eM9Q, false, QueryConstants.EMPTY_STRING, RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[0], Cardinality.ZERO_OR_ONE, QueryConstants.rtmIHx7DRUiX_omBQisxwg, QueryConstants.JBDbLdf6akW176SY_BW4Ng, true, false)
	        }, this.GetEntity(QueryConstants.SECOND_BASE_ENTITY_NAME).Relationships);
	        // Only one restricting relationship is attached, and it is read from an entity that
	        // must already be registered.
	        entity.SetRestrictingRelationships(new IRelationship[]
	        {
	            this.GetEntity(QueryConstants.I48wvm_PjEG6iwFQhmrvkw).GetRelationship(QueryConstants.djyvvkJAJUmEiumMhTWG8w)
	        });
	        this.AddEntity(QueryConstants.SECOND_ENTITY_NAME, entity);
	    }
    }
}
