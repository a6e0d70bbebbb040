/*
 * Builds two query-model entity definitions and registers them on the Seabed_510_2013_MetaModel.
 * Each initialiser creates an Entity under a parent fetched with GetEntity, so the parent must
 * already be registered when it runs. It then sets the attributes, keys and relationships, passing
 * the parent's lists alongside the new ones, and finally registers the entity under the same name
 * it was constructed with. Only the first entity also gets restricting relationships.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Defines a final, publicly queryable entity with six optional attributes, a primary key,
        /// no foreign keys and one restricting relationship.
        /// </summary>
        private void InitialiseEntity_3()
        {
            // The parent entity is looked up by name here, so its initialiser must have run
            // earlier or this lookup has nothing to return.
            EntityDefinitionBase entity = new Entity(this, JetBrains.Annotations.dh17u8.mf5ztghr(@"", 60244),
            GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr(@"", 48286)), false, string.Empty, EntityModifier.FINAL, EntityScope.PUBLIC_QUERYABLE);
            // Five DOUBLE attributes and one NVARCHAR attribute, all optional and all given the
            // same metadata array ending in READWRITE. The parent's attribute list is passed as
            // the second argument.
            entity.SetAttributes(new IAttributeDefinition[]
            {
                new Attribute (entity, JetBrains.Annotations.dh17u8.mf5ztghr("", 32691),
                QueryDataTypes.DOUBLE, Optionality.OPTIONAL, JetBrains.Annotations.dh17u8.mf5ztghr("", 46654),
                new object[] { JetBrains.Annotations.dh17u8.mf5ztghr("", 29925), 0, JetBrains.Annotations.dh17u8.mf5ztghr("", 8199), ChangeableType.READWRITE }),
                new Attribute (entity, JetBrains.Annotations.dh17u8.mf5ztghr("", 37094),
                QueryDataTypes.DOUBLE, Optionality.OPTIONAL, JetBrains.Annotations.dh17u8.mf5ztghr("", 28609),
                new object[] { JetBrains.Annotations.dh17u8.mf5ztghr("", 29925), 0, JetBrains.Annotations.dh17u8.mf5ztghr("", 8199), ChangeableType.READWRITE }),
                new Attribute (entity, JetBrains.Annotations.dh17u8.mf5ztghr("", 2715),
                QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, JetBrains.Annotations.dh17u8.mf5ztghr("", 2715),
                new object[] { JetBrains.Annotations.dh17u8.mf5ztghr("", 29925), 0, JetBrains.Annotations.dh17u8.mf5ztghr("", 8199), ChangeableType.READWRITE }),
                new Attribute (entity, JetBrains.Annotations.dh17u8.mf5ztghr("", 24577),
                QueryDataTypes.DOUBLE, Optionality.OPTIONAL, JetBrains.Annotations.dh17u8.mf5ztghr("", 7468),
                new object[] { JetBrains.Annotations.dh17u8.mf5ztghr("", 29925), 0, JetBrains.Annotations.dh17u8.mf5ztghr("", 8199), ChangeableType.READWRITE }),
                new Attribute (entity, JetBrains.Annotations.dh17u8.mf5ztghr("", 3585),
                QueryDataTypes.DOUBLE, Optionality.OPTIONAL, JetBrains.Annotations.dh17u8.mf5ztghr("", 53453),
                new object[] { JetBrains.Annotations.dh17u8.mf5ztghr("", 29925), 0, JetBrains.Annotations.dh17u8.mf5ztghr("", 8199), ChangeableType.READWRITE }),
                new Attribute (entity, JetBrains.Annotations.dh17u8.mf5ztghr("", 64131),
                QueryDataTypes.DOUBLE, Optionality.OPTIONAL, JetBrains.Annotations.dh17u8.mf5ztghr("", 7376),
                new object[] { JetBrains.Annotations.dh17u8.mf5ztghr("", 29925), 0, JetBrains.Annotations.dh17u8.mf5ztghr("", 8199), ChangeableType.READWRITE }),
            }, GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr(@"", 48286)).Attributes);
            // The key attribute is read back with GetAttribute, so this call has to come after
            // SetAttributes. Its name is not among the six declared above; the parent's attribute
            // list was supplied alongside them. The second and third key arrays are empty, so this
            // entity declares no foreign keys.
            entity.SetKeys(
                new EntityKey(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541), EntityKeyType.PRIMARY,
                    new IAttributeDefinition[] { entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)) }),
                new IEntityKey[0],
                new IEntityKey[0]);
            // No relationships of its own; only the parent's relationships are passed along.
            entity.SetRelationships(new IRelationship[0], GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr(@"", 48286)).Relationships);
            // A single restricting relationship is taken from another already registered entity,
            // which must therefore exist before this method runs.
            entity.SetRestrictingRelationships(new IRelationship[]
            {
                GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 5265)).GetRelationship(JetBrains.Annotations.dh17u8.mf5ztghr("", 14871))
            });
            // Registered under the same name used in the constructor above.
            AddEntity(JetBrains.Annotations.dh17u8.mf5ztghr(@"", 60244), entity);
        }

        /// <summary>
        /// Defines a second final, publicly queryable entity with two optional attributes, a
        /// primary key and three foreign keys. It sets no restricting relationships.
        /// </summary>
        private void InitialiseEntity_4()
        {
            // Its parent is resolved by name, and that name is computed again for the attributes
            // and relationships further down.
            EntityDefinitionBase entity = new Entity(this, JetBrains.Annotations.dh17u8.mf5ztghr(@"", 52376),
            GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr(@"ϛόυϟϫϯϳϪϷϿϴϮ", 922)), false, string.Empty, EntityModifier.FINAL, EntityScope.PUBLIC_QUERYABLE);
            // One DOUBLE and one NVARCHAR attribute, with the same metadata array as the first
            // entity, plus the parent's attributes.
            entity.SetAttributes(new IAttributeDefinition[]
            {
                new Attribute (entity, JetBrains.Annotations.dh17u8.mf5ztghr("", 59252),
                QueryDataTypes.DOUBLE, Optionality.OPTIONAL, JetBrains.Annotations.dh17u8.mf5ztghr("", 59252),
                new object[] { JetBrains.Annotations.dh17u8.mf5ztghr("", 29925), 0, JetBrains.Annotations.dh17u8.mf5ztghr("", 8199), ChangeableType.READWRITE }),
                new Attribute (entity, JetBrains.Annotations.dh17u8.mf5ztghr("", 38664),
                QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, JetBrains.Annotations.dh17u8.mf5ztghr("", 46241),
                new object[] { JetBrains.Annotations.dh17u8.mf5ztghr("", 29925), 0, JetBrains.Annotations.dh17u8.mf5ztghr("", 8199), ChangeableType.READWRITE }),
            }, GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr(@"ϛόυϟϫϯϳϪϷϿϴϮ", 922)).Attributes);
            // The primary key uses the same attribute name as the first entity. Each of the three
            // foreign keys covers exactly one attribute, and none of those attributes is declared
            // in the array above.
            entity.SetKeys(
                new EntityKey(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541), EntityKeyType.PRIMARY,
                    new IAttributeDefinition[] { entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)) }),
                new IEntityKey[0],
                new IEntityKey[]
                {
                    new EntityKey(JetBrains.Annotations.dh17u8.mf5ztghr("", 24167), EntityKeyType.FOREIGN,
                        new IAttributeDefinition[] { entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 42854)) }),
                    new EntityKey(JetBrains.Annotations.dh17u8.mf5ztghr("", 62833), EntityKeyType.FOREIGN,
                        new IAttributeDefinition[] { entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 35141)) }),
                    new EntityKey(JetBrains.Annotations.dh17u8.mf5ztghr("", 61531), EntityKeyType.FOREIGN,
                        new IAttributeDefinition[] { entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 3726)) }),
                });
            // Like the first entity, it adds no relationships of its own.
            entity.SetRelationships(new IRelationship[0], GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr(@"ϛόυϟϫϯϳϪϷϿϴϮ", 922)).Relationships);
            // Registered under its constructor name, so later GetEntity calls can find it.
            AddEntity(JetBrains.Annotations.dh17u8.mf5ztghr(@"", 52376), entity);
        }
    }
}
