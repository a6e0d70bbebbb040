/*
 * Registers two entity definitions in the model. Each private method follows the same sequence:
 * look up a parent entity with GetEntity, build a FINAL entity from it, attach new attributes
 * alongside the parent's attributes, define a primary key and foreign keys, add relationships, and
 * finally register the entity with AddEntity. The parent must already be registered in the model
 * before either method runs, because each method reads it by name. Within a method the steps must
 * stay in order: keys look up attributes on the new entity, and a relationship refers to a foreign
 * key by its position.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
  public sealed partial class Seabed_510_2013_MetaModel : ModelBase
  {
    /// <summary>
    /// Builds and registers one entity whose five new attributes are all optional: four DOUBLE
    /// attributes and one INTEGER attribute.
    /// </summary>
    private void j2jobrdzv5ehh18epxv35ohs_6bovip1xzvtn()
    {
      // The parent entity fetched here is looked up again by the same argument for its attributes
      // and relationships below. The name passed here must match the name passed to AddEntity at
      // the end so the entity is registered under its own name.
      var entity = (EntityDefinitionBase) new Seabed_510_2013_MetaModel.Entity((IModel) this, dh17u8.mf5ztghr("", 13322), (IEntityDefinition) this.GetEntity(dh17u8.mf5ztghr("", 11666)), false, "", EntityModifier.FINAL, (EntityScope) 1);
      // Each attribute carries a metadata array. The DOUBLE attributes get four items, while the
      // INTEGER attribute gets six, with two extra strings inserted after the leading value pair.
      // The second argument to SetAttributes is the parent's attribute list.
      entity.SetAttributes(new IAttributeDefinition[5]
      {
        (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entity, dh17u8.mf5ztghr("", 61827), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 22940), new object[4]
        {
          (object) dh17u8.mf5ztghr("", 29925),
          (object) 0,
          (object) dh17u8.mf5ztghr("", 8199),
          (object) ((ChangeableType) 2)
        }),
        (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entity, dh17u8.mf5ztghr("", 3002), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 1322), new object[4]
        {
          (object) dh17u8.mf5ztghr("", 29925),
          (object) 0,
          (object) dh17u8.mf5ztghr("", 8199),
          (object) ((ChangeableType) 2)
        }),
        (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entity, dh17u8.mf5ztghr("", 55398), QueryDataTypes.INTEGER, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 34212), new object[6]
        {
          (object) dh17u8.mf5ztghr("", 29925),
          (object) 0,
          (object) dh17u8.mf5ztghr("", 2165),
          (object) dh17u8.mf5ztghr("", 43434),
          (object) dh17u8.mf5ztghr("", 8199),
          (object) ((ChangeableType) 2)
        }),
        (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entity, dh17u8.mf5ztghr("", 15386), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 46869), new object[4]
        {
          (object) dh17u8.mf5ztghr("", 29925),
          (object) 0,
          (object) dh17u8.mf5ztghr("", 8199),
          (object) ((ChangeableType) 2)
        }),
        (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entity, dh17u8.mf5ztghr("", 37273), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 19027), new object[4]
        {
          (object) dh17u8.mf5ztghr("", 29925),
          (object) 0,
          (object) dh17u8.mf5ztghr("", 8199),
          (object) ((ChangeableType) 2)
        })
      }, ((IModel) this).GetEntity(dh17u8.mf5ztghr("", 11666)).Attributes);
      // The keys are built only after SetAttributes, since every key attribute is fetched from the
      // entity by GetAttribute. There is one primary key, an empty second key array, and one
      // foreign key made of two attributes.
      entity.SetKeys((IEntityKey) new Seabed_510_2013_MetaModel.EntityKey(dh17u8.mf5ztghr("", 1541), EntityKeyType.PRIMARY, new IAttributeDefinition[1]
      {
        entity.GetAttribute(dh17u8.mf5ztghr("", 1541))
      }), new IEntityKey[0], new IEntityKey[1]
      {
        (IEntityKey) new Seabed_510_2013_MetaModel.EntityKey(dh17u8.mf5ztghr("", 60588), EntityKeyType.FOREIGN, new IAttributeDefinition[2]
        {
          entity.GetAttribute(dh17u8.mf5ztghr("", 23687)),
          entity.GetAttribute(dh17u8.mf5ztghr("", 45923))
        })
      });
      // No relationships of its own are defined, so only the parent's relationships are passed on.
      entity.SetRelationships(new IRelationship[0], ((IModel) this).GetEntity(dh17u8.mf5ztghr("", 11666)).Relationships);
      ((ModelBase) this).AddEntity(dh17u8.mf5ztghr("", 13322), (IEntityDefinition) entity);
    }

    /// <summary>
    /// Builds and registers a second entity with two optional INTEGER attributes and four
    /// single-attribute foreign keys, one of which backs a composition relationship.
    /// </summary>
    private void s2iavc7vufn600kcpr55gee0d()
    {
      // The parent is looked up with the same encoded argument in three places: here, in
      // SetAttributes, and in SetRelationships. All three must stay identical.
      var entity = (EntityDefinitionBase) new Seabed_510_2013_MetaModel.Entity((IModel) this, dh17u8.mf5ztghr("", 42579), (IEntityDefinition) this.GetEntity(dh17u8.mf5ztghr("ϛόυϟϫϯϳϪϷϿϴϮ", 922)), false, "", EntityModifier.FINAL, (EntityScope) 1);
      // The second attribute has an empty description and the shorter four-item metadata array. It
      // is also the attribute used by the third foreign key below.
      entity.SetAttributes(new IAttributeDefinition[2]
      {
        (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entity, dh17u8.mf5ztghr("", 27233), QueryDataTypes.INTEGER, Optionality.OPTIONAL, dh17u8.mf5ztghr("Ϲϟψόϙ\u038DϬϞ\u038DϾςϘϟώψ", 941), new object[6]
        {
          (object) dh17u8.mf5ztghr("", 29925),
          (object) 0,
          (object) dh17u8.mf5ztghr("", 2165),
          (object) dh17u8.mf5ztghr("", 43434),
          (object) dh17u8.mf5ztghr("", 8199),
          (object) ((ChangeableType) 2)
        }),
        (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entity, dh17u8.mf5ztghr("", 56001), QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[4]
        {
          (object) dh17u8.mf5ztghr("", 29925),
          (object) 0,
          (object) dh17u8.mf5ztghr("", 8199),
          (object) ((ChangeableType) 2)
        })
      }, ((IModel) this).GetEntity(dh17u8.mf5ztghr("ϛόυϟϫϯϳϪϷϿϴϮ", 922)).Attributes);
      // The order of this foreign-key array matters. The relationship below picks
      // entity.ForeignKeys[2], which is the third key, built on the attribute created second
      // above. Inserting or reordering keys here would silently change which key that relationship
      // uses.
      entity.SetKeys((IEntityKey) new Seabed_510_2013_MetaModel.EntityKey(dh17u8.mf5ztghr("", 1541), EntityKeyType.PRIMARY, new IAttributeDefinition[1]
      {
        entity.GetAttribute(dh17u8.mf5ztghr("", 1541))
      }), new IEntityKey[0], new IEntityKey[4]
      {
        (IEntityKey) new Seabed_510_2013_MetaModel.EntityKey(dh17u8.mf5ztghr("", 24167), EntityKeyType.FOREIGN, new IAttributeDefinition[1]
        {
          entity.GetAttribute(dh17u8.mf5ztghr("", 42854))
        }),
        (IEntityKey) new Seabed_510_2013_MetaModel.EntityKey(dh17u8.mf5ztghr("", 62833), EntityKeyType.FOREIGN, new IAttributeDefinition[1]
        {
          entity.GetAttribute(dh17u8.mf5ztghr("", 35141))
        }),
        (IEntityKey) new Seabed_510_2013_MetaModel.EntityKey(dh17u8.mf5ztghr("", 42093), EntityKeyType.FOREIGN, new IAttributeDefinition[1]
        {
          entity.GetAttribute(dh17u8.mf5ztghr("", 56001))
        }),
        (IEntityKey) new Seabed_510_2013_MetaModel.EntityKey(dh17u8.mf5ztghr("", 61531), EntityKeyType.FOREIGN, new IAttributeDefinition[1]
        {
          entity.GetAttribute(dh17u8.mf5ztghr("", 3726))
        })
      });
      // This is a COMPOSITION relationship with ZERO_OR_MORE on one side and ZERO_OR_ONE on the
      // other. It shares its name argument with the foreign key at index 2 that it is bound to.
      // The parent's relationships are appended as the second argument.
      entity.SetRelationships(new IRelationship[1]
        {
          (IRelationship) new Seabed_510_2013_MetaModel.Relationship((IModel) this, dh17u8.mf5ztghr("", 42093), false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, (IEntityDefinition) entity, entity.ForeignKeys[2], Cardinality.ZERO_OR_ONE, dh17u8.mf5ztghr("", 51476), dh17u8.mf5ztghr("", 1541), false, true)
        }, ((IModel) this).GetEntity(dh17u8.mf5ztghr("ϛόυϟϫϯϳϪϷϿϴϮ", 922)).Relationships);
      ((ModelBase) this).AddEntity(dh17u8.mf5ztghr("", 42579), (IEntityDefinition) entity);
    }
  }
}
