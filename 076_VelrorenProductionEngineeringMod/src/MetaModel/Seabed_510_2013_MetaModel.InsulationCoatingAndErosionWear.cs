/*
 * Defines two entities for the metamodel, each in a private init method that follows the same
 * steps: build the entity over a named base entity, set its attributes together with the base's
 * attributes, set its keys, set its relationships together with the base's relationships, and then
 * register it by name. The erosion-wear coefficients entity points to Insulation_Coating by name
 * through a composition relationship built on its idTable foreign key.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

    /// <summary>Seabed_510_2013_MetaModel</summary>
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        private void _init_Insulation_Coating_76ad26b40e6f4aaaa097da0a937f76c0()
        {
            EntityDefinitionBase entityDefinition = new Entity(this, "Insulation_Coating", GetEntity("PipelineVariableBase"), false, "", EntityModifier.INSTANTIABLE, EntityScope.ENGINE);
            // Both new attributes are optional and read-only, with a default of 0. The base
            // entity's attribute list is passed next to them, so PipelineVariableBase must be
            // available when this runs.
            entityDefinition.SetAttributes(new IAttributeDefinition[]{
                            new Attribute(entityDefinition, "ID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "50c717c4a99948b7959c3eace7e684db", "dawDefaultValue", 0, "dawChangeableType", ChangeableType.READ_ONLY),
                            new Attribute(entityDefinition, "entityVariantId", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "b0d3c21d8c6346c4b0cfc26412cd0f04", "dawDefaultValue", 0, "entityVariantIdDescription", "Entity Variant Id/Primary key", "dawChangeableType", ChangeableType.READ_ONLY)
                        }, GetEntity("PipelineVariableBase").Attributes);
            // The two empty arrays after the primary key mean this entity declares no further
            // keys, including no foreign keys.
            entityDefinition.SetKeys(
                        new EntityKey("PK_Insulation_Coating", EntityKeyType.PRIMARY, entityDefinition.GetAttribute("PK_Insulation_Coating")),
                        new IEntityKey[]{},
                        new IEntityKey[]{}
                    );
            // The entity adds no relationships of its own and passes only those of
            // PipelineVariableBase.
            entityDefinition.SetRelationships(new IRelationship[]{}, GetEntity("PipelineVariableBase").Relationships);
            entityDefinition.SetRestrictingRelationships(
                        GetEntity("AnyHaveToHaveAtLeastOneEntity").GetRelationship("ALLRestrictionRelations")
                    );
            // Registration comes last, after attributes, keys and relationships are all set.
            this.AddEntity("Insulation_Coating", entityDefinition);
        }

        private void _init_Material_producing_erosion_wear_coefficients_tables_9b979e3a608b41e88edf5415f716a4b6()
        {
            EntityDefinitionBase entityDefinition = new Entity(this, "Material producing - erosion wear coefficients", GetEntity("portData_Base"), false, "", EntityModifier.FINAL, EntityScope.ENGINE);
            entityDefinition.SetAttributes(new IAttributeDefinition[]{
                            new Attribute(entityDefinition, "materialProducingErosionID", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "b64baeaf970f4aa4b4ba27e498c29ce5", "dawDefaultValue", 0, "dawChangeableType", ChangeableType.READ_ONLY),
                            new Attribute(entityDefinition, "materialFactor", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "12c126268abd46e1a1ad9dae704b87bd", "dawDefaultValue", 0, "dawChangeableType", ChangeableType.READ_ONLY),
                            new Attribute(entityDefinition, "idTable", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", "dawDefaultValue", 0, "dawChangeableType", ChangeableType.READ_ONLY)
                        }, GetEntity("portData_Base").Attributes);
            // idTable is the only foreign key, so it sits at index 0 of ForeignKeys, which the
            // relationship below reads.
            entityDefinition.SetKeys(
                        new EntityKey("PK_Insulation_Coating", EntityKeyType.PRIMARY, entityDefinition.GetAttribute("PK_Insulation_Coating")),
                        new IEntityKey[]{},
                        new IEntityKey[]{new EntityKey("FK__Material_producing-_ero__id_t__45d4d204", EntityKeyType.FOREIGN, entityDefinition.GetAttribute("idTable"))}
                    );
            // This takes ForeignKeys[0], so it must come after SetKeys. It links zero or more
            // coefficient rows to at most one Insulation_Coating, which is matched by the name
            // PK_Insulation_Coating.
            entityDefinition.SetRelationships(new IRelationship[]{
                            new Relationship(this, "FK__Material_producing-_ero__id_t__45d4d204", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, (IEntityDefinition) entityDefinition, entityDefinition.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "Insulation_Coating", "PK_Insulation_Coating", true, false)
                        }, GetEntity("portData_Base").Relationships);
            this.AddEntity("Material producing - erosion wear coefficients", entityDefinition);
        }
    }
}
