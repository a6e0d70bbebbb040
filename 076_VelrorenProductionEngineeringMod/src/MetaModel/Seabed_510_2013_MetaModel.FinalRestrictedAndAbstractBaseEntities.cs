/*
 * Builds three entity definitions for the metamodel and registers each one with the model. Each
 * method follows the same sequence: create an Entity under a parent fetched with GetEntity, set
 * its own attributes alongside the parent's, define keys from those attributes, set relationships
 * alongside the parent's, and finally call AddEntity. The steps have to stay in this order,
 * because keys look attributes up by name and relationships pick foreign keys by position. The
 * three definitions differ in modifier, attribute types, keys and relationships.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Defines a FINAL entity with one optional NVARCHAR attribute, a primary key and three
        /// foreign keys, but adds no relationships of its own.
        /// </summary>
        private void DefineFinalSubEntity()
        {
            EntityDefinitionBase entityBase = new Entity(this, (System.String)"", GetEntity((System.String)""), (System.Boolean)false, "", EntityModifier.FINAL, EntityScope.METAMODEL);
            // The second argument passes the parent's attributes, so the entity carries those as
            // well as the one declared here.
            entityBase.SetAttributes(new IAttributeDefinition[] {new Attribute(entityBase, (System.String)"", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new Object[] {(System.String)"", (System.Int32)0, (System.String)"", (ChangeableType)2}) }, GetEntity((System.String)"").Attributes);
            // Each key resolves its attribute through GetAttribute, which works only after
            // SetAttributes above; the empty middle array passes no keys for the second key group.
            entityBase.SetKeys(new EntityKey((System.String)"", EntityKeyType.PRIMARY, new IAttributeDefinition[]{entityBase.GetAttribute((System.String)"")}), new IEntityKey[]{}, 
			new IEntityKey[]{new EntityKey((System.String)"", EntityKeyType.FOREIGN, new IAttributeDefinition[]{entityBase.GetAttribute((System.String)"")}), new EntityKey((System.String)"", EntityKeyType.FOREIGN, new IAttributeDefinition[]{entityBase.GetAttribute((System.String)"")}), new 
			EntityKey((System.String)"", EntityKeyType.FOREIGN, new IAttributeDefinition[]{entityBase.GetAttribute((System.String)"")})});
            // With an empty own list, the entity has only the relationships handed over from its
            // parent.
            entityBase.SetRelationships(new IRelationship[]{}, GetEntity((System.String)"").Relationships);
            // Registration happens only after attributes, keys and relationships are all set on
            // the definition.
            AddEntity((System.String)"", entityBase);
        }

        /// <summary>
        /// Defines an ABSTRACT entity with three optional INTEGER attributes, a primary key, three
        /// foreign keys and three composition relationships.
        /// </summary>
        private void DefineAbstractBaseEntity()
        {
            EntityDefinitionBase entityBase = new Entity(this, (System.String)"", GetEntity((System.String)""), (System.Boolean)false, "", EntityModifier.ABSTRACT, EntityScope.METAMODEL);
            entityBase.SetAttributes(new IAttributeDefinition[] {new Attribute(entityBase, (System.String)"", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new Object[] {(System.String)"", (System.Int32)0, (System.String)"", (ChangeableType)2}), new Attribute(
			entityBase, (System.String)"", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new Object[] {(System.String)"", (System.Int32)0, (System.String)"", (ChangeableType)2}), new Attribute(entityBase, (System.String)"", QueryDataTypes.INTEGER, Optionality.OPTIONAL, 
			"", new Object[] {(System.String)"", (System.Int32)0, (System.String)"", (ChangeableType)2}) }, GetEntity((System.String)"").Attributes);
            entityBase.SetKeys(new EntityKey((System.String)"", EntityKeyType.PRIMARY, new IAttributeDefinition[]{entityBase.GetAttribute((System.String)"")}), new IEntityKey[]{}, 
			new IEntityKey[]{new EntityKey((System.String)"", EntityKeyType.FOREIGN, new IAttributeDefinition[]{entityBase.GetAttribute((System.String)"")}), new EntityKey((System.String)"", EntityKeyType.FOREIGN, new IAttributeDefinition[]{entityBase.GetAttribute((System.String)"")}), new 
			EntityKey((System.String)"", EntityKeyType.FOREIGN, new IAttributeDefinition[]{entityBase.GetAttribute((System.String)"")})});
            // Each relationship binds one foreign key by its index in ForeignKeys, so reordering
            // the foreign keys in SetKeys changes which relationship uses which key. All three are
            // compositions with ZERO_OR_MORE on one side and ZERO_OR_ONE on the other. Only the
            // first passes false then true for the last two flags; the other two pass true then
            // false.
            entityBase.SetRelationships(new IRelationship[] {new Relationship(this, (System.String)"", (System.Boolean)false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entityBase, entityBase.ForeignKeys[0], Cardinality.ZERO_OR_ONE, 
			(System.String)"", (System.String)"", (System.Boolean)false, (System.Boolean)true), new Relationship(this, (System.String)"", (System.Boolean)false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entityBase, 
			entityBase.ForeignKeys[1], Cardinality.ZERO_OR_ONE, (System.String)"", (System.String)"", (System.Boolean)true, (System.Boolean)false), new Relationship(this, (System.String)"", (System.Boolean)false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entityBase, 
			entityBase.ForeignKeys[2], Cardinality.ZERO_OR_ONE, (System.String)"", (System.String)"", (System.Boolean)true, (System.Boolean)false) }, GetEntity((System.String)"").Relationships);
            AddEntity((System.String)"", entityBase);
        }

        /// <summary>
        /// Defines a FINAL entity with one optional VARCHAR attribute and only a primary key, then
        /// limits it through relationships taken from another entity.
        /// </summary>
        private void DefineRestrictedEntity()
        {
            EntityDefinitionBase entityBase = new Entity(this, (System.String)"", GetEntity((System.String)""), (System.Boolean)false, "", EntityModifier.FINAL, EntityScope.METAMODEL);
            // This attribute passes (ChangeableType)0 where the attributes of the other two
            // entities pass 2.
            entityBase.SetAttributes(new IAttributeDefinition[] {new Attribute(entityBase, (System.String)"", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, (System.String)"", new Object[] {(System.String)"", (System.Int32)0, (System.String)"", (ChangeableType)0}) }, GetEntity((System.String)"").Attributes);
            // Both the second and third key arrays are empty, so this entity has no foreign keys.
            entityBase.SetKeys(new EntityKey((System.String)"", EntityKeyType.PRIMARY, new IAttributeDefinition[]{entityBase.GetAttribute((System.String)"")}), new IEntityKey[]{}, new IEntityKey[]{});
            entityBase.SetRelationships(new IRelationship[]{}, GetEntity((System.String)"").Relationships);
            // The restricting relationships are looked up by name on an existing entity, so that
            // entity and those relationships must already be defined when this runs.
            entityBase.SetRestrictingRelationships(new IRelationship[]{GetEntity((System.String)"").GetRelationship((System.String)""), 
			GetEntity((System.String)"").GetRelationship((System.String)"")});
            AddEntity((System.String)"", entityBase);
        }
    }
}
