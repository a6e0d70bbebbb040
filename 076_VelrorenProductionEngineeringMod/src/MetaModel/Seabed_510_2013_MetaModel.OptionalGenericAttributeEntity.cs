/*
 * Builds and registers one entity definition, stored under "n9q750sma" in
 * Seabed_510_2013_MetaModel, through a fixed sequence of steps in BuildSeabed_510_2013. The entity
 * is created against the entity that GetEntity returns for "optional_generic_attribute_only". It
 * then receives ten optional read-only-external attributes, a primary key, fourteen foreign keys
 * and five composition relationships, and only after that is it added to the model. The attribute
 * set and the relationship set are each passed together with the matching collection of that other
 * entity. Relationships pick their foreign keys by position, so the order of the foreign key list
 * and the relationship list depend on each other.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Expects "optional_generic_attribute_only" to be retrievable through GetEntity, which is
        /// called three times here. Every step changes the same local entity. AddEntity runs last,
        /// so the model receives the entity only after its attributes, keys and relationships have
        /// all been set.
        /// </summary>
        private void BuildSeabed_510_2013()
        {
            // The arguments in order are the owning model, the registry name that AddEntity
            // repeats at the end, the entity looked up for "optional_generic_attribute_only", a
            // false flag, an empty string, and the INSTANTIABLE and PUBLIC modifiers.
            var entity = new Seabed_510_2013_MetaModel.Entity(this,
                "n9q750sma",
                this.GetEntity("optional_generic_attribute_only"),
                false,
                "",
                EntityModifier.INSTANTIABLE, EntityScope.PUBLIC
            );

            // Declares ten attributes, each OPTIONAL with rOrdinal 0 and READ_ONLY_EXTERNAL. Five
            // are DOUBLE seafloor values with the suffixes p, t, e, h and z. The other five are
            // INTEGER idc columns for seabed_group, seabed_configuration, well, pipe and sink. The
            // extra options are flat name/value pairs in an Object array, so each option name must
            // be followed directly by its value. The second argument passes the other entity's
            // Attributes collection alongside this list.
            entity.SetAttributes(new IAttributeDefinition[]
            {
                new Seabed_510_2013_MetaModel.Attribute(
                    entity, "510_seafloor_p", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 
                    new Object[]
                    {
                        "rOrdinal", 0,
                        "rChangeable", ChangeableType.READ_ONLY_EXTERNAL
                    })
                ,
                new Seabed_510_2013_MetaModel.Attribute(
                    entity, "510_seafloor_t", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 
                    new Object[]
                    {
                        "rOrdinal", 0,
                        "rChangeable", ChangeableType.READ_ONLY_EXTERNAL
                    })
                ,
                new Seabed_510_2013_MetaModel.Attribute(
                    entity, "510_seafloor_e", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 
                    new Object[]
                    {
                        "rOrdinal", 0,
                        "rChangeable", ChangeableType.READ_ONLY_EXTERNAL
                    })
                ,
                new Seabed_510_2013_MetaModel.Attribute(
                    entity, "510_seafloor_h", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 
                    new Object[]
                    {
                        "rOrdinal", 0,
                        "rChangeable", ChangeableType.READ_ONLY_EXTERNAL
                    })
                ,
                new Seabed_510_2013_MetaModel.Attribute(
                    entity, "510_seafloor_z", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", 
                    new Object[]
                    {
                        "rOrdinal", 0,
                        "rChangeable", ChangeableType.READ_ONLY_EXTERNAL
                    })
                ,
                new Seabed_510_2013_MetaModel.Attribute(
                    entity, "510_seabed_group_idc", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", 
                    new Object[]
                    {
                        "rOrdinal", 0,
                        "rChangeable", ChangeableType.READ_ONLY_EXTERNAL
                    })
                ,
                new Seabed_510_2013_MetaModel.Attribute(
                    entity, "510_seabed_configuration_idc", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", 
                    new Object[]
                    {
                        "rOrdinal", 0,
                        "rChangeable", ChangeableType.READ_ONLY_EXTERNAL
                    })
                ,
                new Seabed_510_2013_MetaModel.Attribute(
                    entity, "510_well_idc", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", 
                    new Object[]
                    {
                        "rOrdinal", 0,
                        "rChangeable", ChangeableType.READ_ONLY_EXTERNAL
                    })
                ,
                new Seabed_510_2013_MetaModel.Attribute(
                    entity, "510_pipe_idc", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", 
                    new Object[]
                    {
                        "rOrdinal", 0,
                        "rChangeable", ChangeableType.READ_ONLY_EXTERNAL
                    })
                ,
                new Seabed_510_2013_MetaModel.Attribute(
                    entity, "510_sink_idc", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", 
                    new Object[]
                    {
                        "rOrdinal", 0,
                        "rChangeable", ChangeableType.READ_ONLY_EXTERNAL
                    })
            }, this.GetEntity("optional_generic_attribute_only").Attributes);

            // Runs after SetAttributes because every key resolves its column through
            // entity.GetAttribute. The primary key covers 510_seabed_idc, which is not one of the
            // ten attributes declared above. The second key array is empty, and the third holds
            // fourteen single-column foreign keys. Only five of the foreign keys point at
            // attributes declared above: the ones named without the _FK suffix, at positions 2, 3,
            // 11, 12 and 13 counting from 0. Their names are reused verbatim by the relationships
            // below.
            entity.SetKeys(
                new Seabed_510_2013_MetaModel.EntityKey(
                    "510_seabed_idc", EntityKeyType.PRIMARY, 
                    new IAttributeDefinition[]
                    {
                        entity.GetAttribute("510_seabed_idc")
                    }
                    ),
                new IEntityKey[]
                {
                },
                new IEntityKey[]
                {
                    new Seabed_510_2013_MetaModel.EntityKey(
                        "510_seabed_dimension_FK", EntityKeyType.FOREIGN, 
                        new IAttributeDefinition[]
                        {
                            entity.GetAttribute("510_seabed_dimension")
                        }
                        ),
                    new Seabed_510_2013_MetaModel.EntityKey(
                        "510_seafloor_reservoir_idc_FK", EntityKeyType.FOREIGN, 
                        new IAttributeDefinition[]
                        {
                            entity.GetAttribute("510_seafloor_reservoir_idc")
                        }
                        ),
                    new Seabed_510_2013_MetaModel.EntityKey(
                        "510_seabed_group", EntityKeyType.FOREIGN, 
                        new IAttributeDefinition[]
                        {
                            entity.GetAttribute("510_seabed_group_idc")
                        }
                        ),
                    new Seabed_510_2013_MetaModel.EntityKey(
                        "510_seabed_configuration", EntityKeyType.FOREIGN, 
                        new IAttributeDefinition[]
                        {
                            entity.GetAttribute("510_seabed_configuration_idc")
                        }
                        ),
                    new Seabed_510_2013_MetaModel.EntityKey(
                        "510_seabed_component_idc_FK", EntityKeyType.FOREIGN, 
                        new IAttributeDefinition[]
                        {
                            entity.GetAttribute("510_seabed_component_idc")
                        }
                        ),
                    new Seabed_510_2013_MetaModel.EntityKey(
                        "510_seabed_property_idc_FK", EntityKeyType.FOREIGN, 
                        new IAttributeDefinition[]
                        {
                            entity.GetAttribute("510_seabed_property_idc")
                        }
                        ),
                    new Seabed_510_2013_MetaModel.EntityKey(
                        "510_separator_idc_FK", EntityKeyType.FOREIGN, 
                        new IAttributeDefinition[]
                        {
                            entity.GetAttribute("510_separator_idc")
                        }
                        ),
                    new Seabed_510_2013_MetaModel.EntityKey(
                        "510_pump_idc_FK", EntityKeyType.FOREIGN, 
                        new IAttributeDefinition[]
                        {
                            entity.GetAttribute("510_pump_idc")
                        }
                        ),
                    new Seabed_510_2013_MetaModel.EntityKey(
                        "510_correlation_idc_FK", EntityKeyType.FOREIGN, 
                        new IAttributeDefinition[]
                        {
                            entity.GetAttribute("510_correlation_idc")
                        }
                        ),
                    new Seabed_510_2013_MetaModel.EntityKey(
                        "510_choke_idc_FK", EntityKeyType.FOREIGN, 
                        new IAttributeDefinition[]
                        {
                            entity.GetAttribute("510_choke_idc")
                        }
                        ),
                    new Seabed_510_2013_MetaModel.EntityKey(
                        "510_compressor_idc_FK", EntityKeyType.FOREIGN, 
                        new IAttributeDefinition[]
                        {
                            entity.GetAttribute("510_compressor_idc")
                        }
                        ),
                    new Seabed_510_2013_MetaModel.EntityKey(
                        "510_well", EntityKeyType.FOREIGN, 
                        new IAttributeDefinition[]
                        {
                            entity.GetAttribute("510_well_idc")
                        }
                        ),
                    new Seabed_510_2013_MetaModel.EntityKey(
                        "510_pipe", EntityKeyType.FOREIGN, 
                        new IAttributeDefinition[]
                        {
                            entity.GetAttribute("510_pipe_idc")
                        }
                        ),
                    new Seabed_510_2013_MetaModel.EntityKey(
                        "510_sink", EntityKeyType.FOREIGN, 
                        new IAttributeDefinition[]
                        {
                            entity.GetAttribute("510_sink_idc")
                        }
                        )
                }
            );

            // Each relationship takes its foreign key by index from entity.ForeignKeys, so
            // inserting, removing or reordering a key in SetKeys changes which key each
            // relationship binds. For example, counting 510_seabed_dimension_FK as 0, index 2 is
            // 510_seabed_group and index 11 is 510_well, the twelfth entry. All five relationships
            // are COMPOSITION with ZERO_OR_MORE on one side and ZERO_OR_ONE on the other. They
            // share the "note" and "510_seabed_idc" arguments and the trailing false and true
            // flags, and each carries the name of the foreign key it binds. The other entity's
            // Relationships collection is passed as the second argument.
            entity.SetRelationships(new IRelationship[]
            {
                new Seabed_510_2013_MetaModel.Relationship(
                    this, "510_seabed_group", false, "", RelationshipType.COMPOSITION, 
                    Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[2], Cardinality.ZERO_OR_ONE, 
                    "note", "510_seabed_idc", false, true
                    )
                ,
                new Seabed_510_2013_MetaModel.Relationship(
                    this, "510_seabed_configuration", false, "", RelationshipType.COMPOSITION, 
                    Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[3], Cardinality.ZERO_OR_ONE, 
                    "note", "510_seabed_idc", false, true
                    )
                ,
                new Seabed_510_2013_MetaModel.Relationship(
                    this, "510_well", false, "", RelationshipType.COMPOSITION, 
                    Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[11], Cardinality.ZERO_OR_ONE, 
                    "note", "510_seabed_idc", false, true
                    )
                ,
                new Seabed_510_2013_MetaModel.Relationship(
                    this, "510_pipe", false, "", RelationshipType.COMPOSITION, 
                    Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[12], Cardinality.ZERO_OR_ONE, 
                    "note", "510_seabed_idc", false, true
                    )
                ,
                new Seabed_510_2013_MetaModel.Relationship(
                    this, "510_sink", false, "", RelationshipType.COMPOSITION, 
                    Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[13], Cardinality.ZERO_OR_ONE, 
                    "note", "510_seabed_idc", false, true
                    )
            }, this.GetEntity("optional_generic_attribute_only").Relationships);

            // Repeats the string given as the Entity constructor's second argument. The two are
            // separate literals, so changing one means changing the other to keep them equal.
            this.AddEntity("n9q750sma", entity);
        }
    }
}
