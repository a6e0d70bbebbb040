/*
 * Builds and registers the metadata definition of the "Seabed_510_2013" entity, which derives from
 * the model's existing "equipment" entity. A single private method creates the entity, gives it
 * twelve optional attributes on top of the inherited ones, declares a primary key on "id" and one
 * foreign key on "Equipment_REF", and wires a composition relationship to "Equipment" through that
 * key. The steps must run in this order: the keys look up attributes, the relationship reads the
 * foreign key, and registration is the last step, after the definition is complete.
 */
using System;
using Velroren.Production.Engineering.Model;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Precondition: the "equipment" entity must already be in the model, because
        /// GetEntity("equipment") is read three times here, for the parent, its attributes and its
        /// relationships.
        /// </summary>
        private void DefineSeabed5102013Entity()
        {
            // The entity is created with "equipment" as its parent and marked FINAL, under the
            // same name that is later passed to AddEntity, so both strings have to change together
            // if the entity is renamed.
            EntityDefinitionBase entity = new Entity(
               this,
               "Seabed_510_2013",
               GetEntity("equipment"),
               false,
               "",
               EntityModifier.FINAL,
               (EntityScope)1
            );
            // Every one of the twelve attributes is OPTIONAL and gets an object array of settings.
            // Most arrays have four entries, but InsulationApplicatorType has six, with an extra
            // "Note" entry. DesignPressure uses ChangeableType 0 where all the others use 2. The
            // inherited equipment attributes are passed as the second argument. "id" is not among
            // the twelve listed here, so the primary-key lookup below depends on that inherited
            // set. Equipment_REF is the column that the foreign key and the relationship below are
            // built on.
            entity.SetAttributes(
               new IAttributeDefinition[12] {
                  new Attribute(
                     entity as IEntityDefinition,
                     "InsulationApplicatorType",
                     QueryDataTypes.INTEGER,
                     Optionality.OPTIONAL,
                     "",
                     new object[6] {
                        "ServerSide",
                        0,
                        "Note",
                        "",
                        "Information hiding",
                        (ChangeableType)2
                     }
                  ),
                  new Attribute(
                     entity as IEntityDefinition,
                     "PercentageOfRRedInTheCore",
                     QueryDataTypes.NVARCHAR,
                     Optionality.OPTIONAL,
                     "",
                     new object[4] {
                        "ServerSide",
                        0,
                        "Information hiding",
                        (ChangeableType)2
                     }
                  ),
                  new Attribute(
                     entity as IEntityDefinition,
                     "InsulationCasting",
                     QueryDataTypes.NVARCHAR,
                     Optionality.OPTIONAL,
                     "",
                     new object[4] {
                        "ServerSide",
                        0,
                        "Information hiding",
                        (ChangeableType)2
                     }
                  ),
                  new Attribute(
                     entity as IEntityDefinition,
                     "InsulationStandOffToCoating",
                     QueryDataTypes.DOUBLE,
                     Optionality.OPTIONAL,
                     "Compansation [ m ]",
                     new object[4] {
                        "ServerSide",
                        0,
                        "Information hiding",
                        (ChangeableType)2
                     }
                  ),
                  new Attribute(
                     entity as IEntityDefinition,
                     "InsulationWeightCoefficient_CW",
                     QueryDataTypes.DOUBLE,
                     Optionality.OPTIONAL,
                     "coef_weights",
                     new object[4] {
                        "ServerSide",
                        0,
                        "Information hiding",
                        (ChangeableType)2
                     }
                  ),
                  new Attribute(
                     entity as IEntityDefinition,
                     "InsulationDensityCorrection",
                     QueryDataTypes.DOUBLE,
                     Optionality.OPTIONAL,
                     "InsulationDensityCorrection",
                     new object[4] {
                        "ServerSide",
                        0,
                        "Information hiding",
                        (ChangeableType)2
                     }
                  ),
                  new Attribute(
                     entity as IEntityDefinition,
                     "InsulationOffshoreWidth",
                     QueryDataTypes.DOUBLE,
                     Optionality.OPTIONAL,
                     "offshore_width",
                     new object[4] {
                        "ServerSide",
                        0,
                        "Information hiding",
                        (ChangeableType)2
                     }
                  ),
                  new Attribute(
                     entity as IEntityDefinition,
                     "InsulationSplitWidth",
                     QueryDataTypes.DOUBLE,
                     Optionality.OPTIONAL,
                     "split_width",
                     new object[4] {
                        "ServerSide",
                        0,
                        "Information hiding",
                        (ChangeableType)2
                     }
                  ),
                  new Attribute(
                     entity as IEntityDefinition,
                     "InsulationProtectCasting",
                     QueryDataTypes.DOUBLE,
                     Optionality.OPTIONAL,
                     "InsulationProtectCasting",
                     new object[4] {
                        "ServerSide",
                        0,
                        "Information hiding",
                        (ChangeableType)2
                     }
                  ),
                  new Attribute(
                     entity as IEntityDefinition,
                     "DesignPressure",
                     QueryDataTypes.VARCHAR,
                     Optionality.OPTIONAL,
                     "",
                     new object[4] {
                        "ServerSide",
                        0,
                        "Information hiding",
                        (ChangeableType)0
                     }
                  ),
                  new Attribute(
                     entity as IEntityDefinition,
                     "InsulationJointPerimeter",
                     QueryDataTypes.DOUBLE,
                     Optionality.OPTIONAL,
                     "perimeter",
                     new object[4] {
                        "ServerSide",
                        0,
                        "Information hiding",
                        (ChangeableType)2
                     }
                  ),
                  new Attribute(
                     entity as IEntityDefinition,
                     "Equipment_REF",
                     QueryDataTypes.INTEGER,
                     Optionality.OPTIONAL,
                     "",
                     new object[4] {
                        "ServerSide",
                        0,
                        "Information hiding",
                        (ChangeableType)2
                     }
                  )
               },
               GetEntity("equipment").Attributes
            );
            // This call must come after SetAttributes, because GetAttribute resolves "id" and
            // "Equipment_REF" from the attributes just set. The primary key has one column, the
            // second key array is empty, and the third holds exactly one FOREIGN key, named
            // "Equipment".
            entity.SetKeys(
               new EntityKey(
                  "id",
                  EntityKeyType.PRIMARY,
                  new IAttributeDefinition[] { entity.GetAttribute("id") }
               ),
               new IEntityKey[0],
               new IEntityKey[] {
                  new EntityKey(
                     "Equipment",
                     EntityKeyType.FOREIGN,
                     new IAttributeDefinition[] { entity.GetAttribute("Equipment_REF") }
                  )
               }
            );
            // This reads entity.ForeignKeys[0], so SetKeys must have run first. With only one
            // foreign key defined, index 0 is the "Equipment" key built above. Adding another
            // foreign key ahead of it would change which key this relationship uses. The
            // relationship is a COMPOSITION with the cardinalities ZERO_OR_MORE and ZERO_OR_ONE,
            // and it joins Equipment_REF to "id" of "Equipment". The equipment entity's
            // relationships are passed as the second argument.
            entity.SetRelationships(
               new IRelationship[] {
                  new Relationship(
                     this as IModel,
                     "Equipment",
                     false,
                     "",
                     RelationshipType.COMPOSITION,
                     Cardinality.ZERO_OR_MORE,
                     entity as IEntityDefinition,
                     entity.ForeignKeys[0],
                     Cardinality.ZERO_OR_ONE,
                     "Equipment",
                     "id",
                     false,
                     true
                  )
               },
               GetEntity("equipment").Relationships
            );
            // Registration comes last, once attributes, keys and relationships are all set, and
            // uses the same name string as the constructor.
            AddEntity("Seabed_510_2013", entity as IEntityDefinition);
        }
    }
}
