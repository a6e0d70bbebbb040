/*
 * Defines one entity type for the Seabed_510_2013 meta model and registers it with the model. A
 * single private method builds the definition step by step. It creates a final, context-scoped
 * entity based on a parent entity, then attaches attributes, keys and a relationship, and finally
 * adds the entity to the model. Each step reads what the one before it set. Attributes must exist
 * before keys look them up, and foreign keys must exist before the relationship indexes into them.
 * All names come from the ToString() of the num fields.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

using IAttributeDefinition = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Builds and registers one entity definition. Every lookup, both GetEntity(num3) and
        /// GetAttribute, happens here, so the parent entity named by num3 must already be
        /// registered before this runs. It is looked up three times, for the constructor, the
        /// attribute set and the relationship set.
        /// </summary>
        private void j45px6ipbfqas5qwxyq_kvm9fmzwuxc03()
        {
            // Creates the entity under the name num1 with EntityModifier.FINAL and
            // EntityScope.CONTEXT. Its parent argument is the entity already registered under
            // num3, and the false and string.Empty arguments are passed as they stand.
            IEntityDefinition entitydefinition1 = (IEntityDefinition)new Seabed_510_2013_MetaModel.Entity((IModel)this, num1.ToString(), this.GetEntity(num3.ToString()), false, string.Empty, EntityModifier.FINAL, EntityScope.CONTEXT);
            // Sets nineteen attributes, and every one is Optionality.OPTIONAL. Fourteen are
            // DOUBLE, four NVARCHAR and one INTEGER (num45). Each gets the same four-element
            // trailing array: an empty string, 0, the num5 string and (ChangeableType)2. Most pass
            // string.Empty as the fifth argument. Only num18, num24 and num30 pass their own name
            // there. The parent entity's Attributes are passed alongside as a second argument.
            entitydefinition1.SetAttributes(new IAttributeDefinition[19]
            {
                (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute(entitydefinition1, num4.ToString(), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, string.Empty, new object[4]{ (object) string.Empty, (object) 0, (object) num5.ToString(), (object) (ChangeableType) 2}),
                (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute(entitydefinition1, num6.ToString(), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, string.Empty, new object[4]{ (object) string.Empty, (object) 0, (object) num5.ToString(), (object) (ChangeableType) 2}),
                (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute(entitydefinition1, num8.ToString(), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, string.Empty, new object[4]{ (object) string.Empty, (object) 0, (object) num5.ToString(), (object) (ChangeableType) 2}),
                (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute(entitydefinition1, num10.ToString(), QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, string.Empty, new object[4]{ (object) string.Empty, (object) 0, (object) num5.ToString(), (object) (ChangeableType) 2}),
                (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute(entitydefinition1, num12.ToString(), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, string.Empty, new object[4]{ (object) string.Empty, (object) 0, (object) num5.ToString(), (object) (ChangeableType) 2}),
                (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute(entitydefinition1, num14.ToString(), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, string.Empty, new object[4]{ (object) string.Empty, (object) 0, (object) num5.ToString(), (object) (ChangeableType) 2}),
                (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute(entitydefinition1, num16.ToString(), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, string.Empty, new object[4]{ (object) string.Empty, (object) 0, (object) num5.ToString(), (object) (ChangeableType) 2}),
                (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute(entitydefinition1, num18.ToString(), QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, num18.ToString(), new object[4]{ (object) string.Empty, (object) 0, (object) num5.ToString(), (object) (ChangeableType) 2}),
                (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute(entitydefinition1, num20.ToString(), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, string.Empty, new object[4]{ (object) string.Empty, (object) 0, (object) num5.ToString(), (object) (ChangeableType) 2}),
                (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute(entitydefinition1, num22.ToString(), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, string.Empty, new object[4]{ (object) string.Empty, (object) 0, (object) num5.ToString(), (object) (ChangeableType) 2}),
                (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute(entitydefinition1, num24.ToString(), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, num24.ToString(), new object[4]{ (object) string.Empty, (object) 0, (object) num5.ToString(), (object) (ChangeableType) 2}),
                (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute(entitydefinition1, num30.ToString(), QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, num30.ToString(), new object[4]{ (object) string.Empty, (object) 0, (object) num5.ToString(), (object) (ChangeableType) 2}),
                (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute(entitydefinition1, num33.ToString(), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, string.Empty, new object[4]{ (object) string.Empty, (object) 0, (object) num5.ToString(), (object) (ChangeableType) 2}),
                (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute(entitydefinition1, num35.ToString(), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, string.Empty, new object[4]{ (object) string.Empty, (object) 0, (object) num5.ToString(), (object) (ChangeableType) 2}),
                (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute(entitydefinition1, num37.ToString(), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, string.Empty, new object[4]{ (object) string.Empty, (object) 0, (object) num5.ToString(), (object) (ChangeableType) 2}),
                (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute(entitydefinition1, num39.ToString(), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, string.Empty, new object[4]{ (object) string.Empty, (object) 0, (object) num5.ToString(), (object) (ChangeableType) 2}),
                (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute(entitydefinition1, num41.ToString(), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, string.Empty, new object[4]{ (object) string.Empty, (object) 0, (object) num5.ToString(), (object) (ChangeableType) 2}),
                (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute(entitydefinition1, num43.ToString(), QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, string.Empty, new object[4]{ (object) string.Empty, (object) 0, (object) num5.ToString(), (object) (ChangeableType) 2}),
                (IAttributeDefinition) new Seabed_510_2013_MetaModel.Attribute(entitydefinition1, num45.ToString(), QueryDataTypes.INTEGER, Optionality.OPTIONAL, string.Empty, new object[4]{ (object) string.Empty, (object) 0, (object) num5.ToString(), (object) (ChangeableType) 2})
            }, this.GetEntity(num3.ToString()).Attributes);
            // Must run after SetAttributes, because every key is built from GetAttribute on this
            // entity. The primary key, named num48, covers the single attribute num48, and an
            // empty key array is passed in second position. Four single-column foreign keys
            // follow. Of the attributes they name (num51, num53, num45, num57), only num45 is
            // among the nineteen set above. The primary key attribute num48 is also not in that
            // list.
            entitydefinition1.SetKeys((IEntityKey)new Seabed_510_2013_MetaModel.EntityKey(num48.ToString(), EntityKeyType.PRIMARY, new IAttributeDefinition[1]
            {
                entitydefinition1.GetAttribute(num48.ToString())
            }), new IEntityKey[0], new IEntityKey[4]
            {
                (IEntityKey) new Seabed_510_2013_MetaModel.EntityKey(num50.ToString(), EntityKeyType.FOREIGN, new IAttributeDefinition[1]
                {
                    entitydefinition1.GetAttribute(num51.ToString())
                }),
                (IEntityKey) new Seabed_510_2013_MetaModel.EntityKey(num52.ToString(), EntityKeyType.FOREIGN, new IAttributeDefinition[1]
                {
                    entitydefinition1.GetAttribute(num53.ToString())
                }),
                (IEntityKey) new Seabed_510_2013_MetaModel.EntityKey(num54.ToString(), EntityKeyType.FOREIGN, new IAttributeDefinition[1]
                {
                    entitydefinition1.GetAttribute(num45.ToString())
                }),
                (IEntityKey) new Seabed_510_2013_MetaModel.EntityKey(num56.ToString(), EntityKeyType.FOREIGN, new IAttributeDefinition[1]
                {
                    entitydefinition1.GetAttribute(num57.ToString())
                })
            });
            // Adds one AGGREGATION relationship named num54, the same name as the third foreign
            // key built above, whose column is the INTEGER attribute num45. It takes
            // ForeignKeys[2] by position, so this call must come after SetKeys. If the foreign
            // keys passed to SetKeys are reordered, this index may point at a different key. The
            // relationship has ZERO_OR_MORE on this entity's side and ZERO_OR_ONE on the other,
            // and it names num59 and num48. The parent entity's Relationships are passed as the
            // second argument.
            entitydefinition1.SetRelationships(new IRelationship[1]
            {
                (IRelationship) new Seabed_510_2013_MetaModel.Relationship((IModel) this, num54.ToString(), false, string.Empty, RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, (IEntityDefinition) entitydefinition1, entitydefinition1.ForeignKeys[2], Cardinality.ZERO_OR_ONE, num59.ToString(), num48.ToString(), false, false)
            }, this.GetEntity(num3.ToString()).Relationships);
            // Registration comes last, so the entity is added to the model only once its
            // attributes, keys and relationship are all set. It is added under num1, the same name
            // given to the constructor.
            this.AddEntity(num1.ToString(), (IEntityDefinition)entitydefinition1);
        }
    }
}
