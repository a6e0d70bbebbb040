/*
 * Builds three entity definitions for the metamodel and registers each one with the model by name.
 * Each method creates an Entity, then sets its attributes, then its keys, then its relationships,
 * and finally calls AddEntity. IConnection takes IAssetData as its parent and pulls that entity's
 * attributes and relationships through GetEntity, so AddIAssetData must run before AddIConnection.
 * ENTITY_NAME has no parent and a primary key made of one attribute.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel;

public sealed partial class Seabed_510_2013_MetaModel : ModelBase
{
    private void AddIAssetData()
    {
        // A null parent makes IAssetData a root entity, and IConnection later uses it as its base.
        var entity = new Entity(this, @"IAssetData", null, false, @"Holds basic information for all asset type", EntityModifier.INSTANTIABLE, EntityScope.ALL);

        // The second array holds attributes taken from a parent, so it is empty here.
        entity.SetAttributes(new IAttributeDefinition[]
        {
            new Attribute(entity, @"TECHNICAL_KEYWORD", QueryDataTypes.VARCHAR, Optionality.MANDATORY, @"The technical keyword is the basic identifier to assets", @"PROPERTYLENGTH", 0, @"UNIT_GROUP", ChangeableType.CANNOT_BE_CHANGED),
new Attribute(entity, @"LONG_DESCRIPTION", QueryDataTypes.CHAR_ARRAY, Optionality.OPTIONAL, @"Represents the description of this entity", @"PROPERTYLENGTH", 0, @"UNIT_GROUP", ChangeableType.CANNOT_BE_CHANGED),
new Attribute(entity, @"COMMENT_KEYWORD", QueryDataTypes.INTEGER, Optionality.OPTIONAL, @"Represents a COMMENT keyword", @"PROPERTYLENGTH", 0, @"CHANGEABLE_TYPE", @"ENUM", @"UNIT_GROUP", ChangeableType.CANNOT_BE_CHANGED),
new Attribute(entity, @"ASSET_CATEGORY", QueryDataTypes.VARCHAR, Optionality.MANDATORY, @"Represents the asset category, for which the asset type belong to", @"PROPERTYLENGTH", 0, @"UNIT_GROUP", ChangeableType.CANNOT_BE_CHANGED),
new Attribute(entity, @"IAssetData_IDENTITY", QueryDataTypes.VARCHAR, Optionality.MANDATORY, @"Represents the global unique identity of each entity in PipeSim", @"PROPERTYLENGTH", 0, @"UNIT_GROUP", ChangeableType.CANNOT_BE_CHANGED)
        }, new IAttributeDefinition[0]);
        // The key is built from attribute objects looked up by name on this entity, so
        // SetAttributes has to come first. The primary key combines three mandatory attributes:
        // technical keyword, asset category and identity.
        entity.SetKeys(new EntityKey(@"TECHNICAL_KEYWORD", EntityKeyType.PRIMARY, entity.GetAttribute(@"TECHNICAL_KEYWORD"), entity.GetAttribute(@"ASSET_CATEGORY"), entity.GetAttribute(@"IAssetData_IDENTITY")), new IEntityKey[0], new IEntityKey[0]);

        entity.SetRelationships(new IRelationship[0], new IRelationship[0]);
        
        // GetEntity finds the entity by this registered name later, so it must match the string
        // AddIConnection looks up.
        AddEntity(@"IAssetData", entity);
    }

    private void AddIConnection()
    {
        // Using the registered IAssetData as parent means AddIAssetData must already have run.
        var entity = new Entity(this, @"IConnection", GetEntity(@"IAssetData"), false, @"Represents asset objects that connect to other assets", EntityModifier.INSTANTIABLE, EntityScope.ALL);

        // The parent's Attributes go in as the second array, so IConnection carries the five
        // IAssetData attributes as well as its own two.
        entity.SetAttributes(new IAttributeDefinition[]
        {
new Attribute(entity, @"CONNCTION_TYPE_CONNECTION_STATUS", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, @"Represents the current status of the connection. [online/offline/hypothetic]", @"PROPERTYLENGTH", 0, @"UNIT_GROUP", ChangeableType.CANNOT_BE_CHANGED),
new Attribute(entity, @"CONNECTION_TYPE_NAME", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, @"Represents the connection type of the object - describes the type of object", @"PROPERTYLENGTH", 0, @"UNIT_GROUP", ChangeableType.CANNOT_BE_CHANGED)
        }, GetEntity(@"IAssetData").Attributes);
        // The key repeats the parent's three-attribute primary key, fetched through this entity,
        // so IConnection is identified the same way as IAssetData.
        entity.SetKeys(new EntityKey(@"TECHNICAL_KEYWORD", EntityKeyType.PRIMARY, entity.GetAttribute(@"TECHNICAL_KEYWORD"), entity.GetAttribute(@"ASSET_CATEGORY"), entity.GetAttribute(@"IAssetData_IDENTITY")), new IEntityKey[0], new IEntityKey[0]);

        // It declares no relationships of its own, and the parent's relationships are passed in as
        // the inherited set.
        entity.SetRelationships(new IRelationship[0], GetEntity(@"IAssetData").Relationships);
        
        AddEntity(@"IConnection", entity);
    }

    private void AddStandaloneEntity()
    {
        // It has no parent, so it does not depend on when the other two entities are registered.
        var entity = new Entity(this, @"ENTITY_NAME", null, false, @"ENTITY_DESCRIPTION", EntityModifier.INSTANTIABLE, EntityScope.ALL);

        entity.SetAttributes(new IAttributeDefinition[]
        {
            new Attribute(entity, @"ATTRIBUTE_NAME", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, @"ATTRIBUTE_DESCRIPTION", @"PROPERTYLENGTH", 0, @"UNIT_GROUP", ChangeableType.CANNOT_BE_CHANGED),
            new Attribute(entity, @"KEY_ATTRIBUTE_NAME", QueryDataTypes.VARCHAR, Optionality.MANDATORY, @"KEY_ATTRIBUTE_DESCRIPTION", @"PROPERTYLENGTH", 0, @"UNIT_GROUP", ChangeableType.CANNOT_BE_CHANGED)
        }, new IAttributeDefinition[0]);
        // Only the mandatory KEY_ATTRIBUTE_NAME forms the primary key, and the optional
        // ATTRIBUTE_NAME stays outside it.
        entity.SetKeys(new EntityKey(@"KEY_ATTRIBUTE_NAME", EntityKeyType.PRIMARY, entity.GetAttribute(@"KEY_ATTRIBUTE_NAME")), new IEntityKey[0], new IEntityKey[0]);

        entity.SetRelationships(new IRelationship[0], new IRelationship[0]);

        // It is registered under the same name given to the Entity constructor, as in the other
        // two methods.
        AddEntity(@"ENTITY_NAME", entity);
    }
}
