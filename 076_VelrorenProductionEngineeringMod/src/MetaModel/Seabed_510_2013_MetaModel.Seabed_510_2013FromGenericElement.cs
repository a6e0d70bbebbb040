/*
 * Defines and registers the model's metadata for an entity named "Seabed_510_2013" that derives
 * from the "GenericElement" entity. The single method works in a fixed sequence. It builds the
 * entity, then gives it fifty-four optional attributes plus the attribute set taken from
 * GenericElement. Next it declares a primary key and thirteen single-attribute foreign keys, turns
 * each foreign key into a relationship, and adds one restricting relationship owned by "Loads". It
 * adds the entity to the model last. The order matters: keys look attributes up by name, and
 * relationships pick foreign keys by position.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.MetaModel;

    public sealed partial class Seabed_510_2013_MetaModel: ModelBase
    {
        /// <summary>
        /// Expects both "GenericElement" and "Loads" to be registered in the model already.
        /// GenericElement is fetched three times: as parent, for its attributes and for its
        /// relationships. Loads is fetched once, for its restricting relationship. The results of
        /// these lookups are used directly. Because AddEntity runs as the final step, the model
        /// never holds this entity before its attributes, keys and relationships are set.
        /// Fifty-four attributes are declared here. Their names are also repeated as strings in
        /// SetKeys, so a renamed attribute must be renamed in both places.
        /// </summary>
        private void InitializeSeabed_510_2013Entity()
        {
            // The parent comes from a live lookup, so GenericElement's definition must exist when
            // this line runs. The entity is built with the model as owner, a false flag, an empty
            // string, the FINAL modifier and the USER scope. The name "Seabed_510_2013" here must
            // stay equal to the name later passed to AddEntity. It must also match the
            // target-entity string that ten of the relationships below use to point back at this
            // entity.
            var entity0 = new Seabed_510_2013_MetaModel.Entity(this, "Seabed_510_2013", base.GetEntity("GenericElement"), false, "", EntityModifier.FINAL, EntityScope.USER);
            // Each attribute is OPTIONAL and takes a flat property array of alternating name and
            // value. For example, "DefaultValue",0 is one pair and
            // "changeableType",ChangeableType.ALWAYS is the next, and all fifty-four carry both
            // pairs. Four INTEGER attributes (DF_BENDING, IM_LAYERS, DF_N_52a and the one just
            // after DF_N_52a) add a third pair, "IsReadOnly","true", whose value is a string.
            // DF_Shear_Stress is the only entry with a non-empty fifth argument. GenericElement's
            // attributes are passed as the second argument, so the entity ends up with both sets.
            entity0.SetAttributes(new IAttributeDefinition[]
            {
                new Seabed_510_2013_MetaModel.Attribute(entity0, "OVERPRESSURE", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "CA", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "EXT_COLLAPSE", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "EXT_BURST", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "INT_COLLAPSE", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "INT_BURST", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_BURST_EXT", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_BURST_INT", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_COLLAPSE_EXT", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_COLLAPSE_INT", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_BURST_COMBO", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_COLL_COMBO", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_AXIAL_TEN", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_AXIAL_COMP", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_BENDING", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "IsReadOnly",
                    "true",
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_SHEAR", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_LONG_STRESS", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_LONG_BURST_EXT", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_LONG_BURST_INT", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "Ovality", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_FLG_allowables", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_Shear_Stress", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "DF_Shear_Stress", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_VM_Stress", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_BURST_INT_allowables", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_COLLAPSE_allowables", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_Hoop_Stress", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_Radial_Stress", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_LONG_STRESS2", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "öÀÄòÄÑÀ×â×ÄÁÌÀËÑñÜÕÀ", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_SHEAR_DELTA_TAU", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "IM_LAYERS", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "IsReadOnly",
                    "true",
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_N_82", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_N_71", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_N_72", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_N_73", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_N_52a", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "IsReadOnly",
                    "true",
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "ƇơƷƄƂƑƔƽƠƕƳơƞƻƴƦ", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "IsReadOnly",
                    "true",
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_N_52b", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_N_53b", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_N_231a", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "DF_N_231b", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "SIM_DOG_STRAIN", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "ABANDON_OP", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "IMP_HCS_WSstrain_BFOFF", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "ABANDON_SIM", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "SIM_AXIAL_WOB", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "SIM_AXIAL_WEIGHT", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "NETWORK_ID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "IMP_HCS_WStrain_BFOFF", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "SIM_PL_S", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "SIM_AXIAL_ABD", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "SIM_MINOR_OVALITY_BFOFF", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "IMP_ECONT_BFOFF", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                }),
                new Seabed_510_2013_MetaModel.Attribute(entity0, "IM_Components", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
                {
                    "DefaultValue",
                    0,
                    "changeableType",
                    ChangeableType.ALWAYS
                })
            }, this.GetEntity("GenericElement").Attributes);
            // The primary key "Seabed_510_2013_id" is not among the fifty-four attributes declared
            // in this method, so the lookup has to resolve it from what SetAttributes received.
            // The second argument is an empty key array. The thirteen foreign keys each cover one
            // INTEGER attribute. Those are the last thirteen declared, in declaration order: key 0
            // "IMP_HCS_BFOFF" uses SIM_DOG_STRAIN, and key 12 "IMP_LCC_WSstrain_BFOFF" uses
            // IM_Components. Key names differ from their attributes' names; for example, key
            // "ABANDON" covers SIM_AXIAL_WOB. IMP_HCS_WSstrain_BFOFF (key 2) and
            // IMP_HCS_WStrain_BFOFF (key 7) differ only in the case of one letter.
            entity0.SetKeys(new EntityKey("Seabed_510_2013_id", EntityKeyType.PRIMARY, new IAttributeDefinition[]
            {
                entity0.GetAttribute("Seabed_510_2013_id")
            }), new IEntityKey[0], new IEntityKey[]
            {
                new EntityKey("IMP_HCS_BFOFF", EntityKeyType.FOREIGN, new IAttributeDefinition[]
                {
                    entity0.GetAttribute("SIM_DOG_STRAIN")
                }),
                new EntityKey("IMP_LCC_WS_BFOFF", EntityKeyType.FOREIGN, new IAttributeDefinition[]
                {
                    entity0.GetAttribute("ABANDON_OP")
                }),
                new EntityKey("IMP_API_INTERNAL_BFOFF", EntityKeyType.FOREIGN, new IAttributeDefinition[]
                {
                    entity0.GetAttribute("IMP_HCS_WSstrain_BFOFF")
                }),
                new EntityKey("Jkho{bzFkozZ|o`}hk|A~zga`}", EntityKeyType.FOREIGN, new IAttributeDefinition[]
                {
                    entity0.GetAttribute("ABANDON_SIM")
                }),
                new EntityKey("ABANDON", EntityKeyType.FOREIGN, new IAttributeDefinition[]
                {
                    entity0.GetAttribute("SIM_AXIAL_WOB")
                }),
                new EntityKey("IMP_SHEAR_BFOFF", EntityKeyType.FOREIGN, new IAttributeDefinition[]
                {
                    entity0.GetAttribute("SIM_AXIAL_WEIGHT")
                }),
                new EntityKey("IMP_HCS_WSstrain_POE", EntityKeyType.FOREIGN, new IAttributeDefinition[]
                {
                    entity0.GetAttribute("NETWORK_ID")
                }),
                new EntityKey("IMP_BEN_PARA_POE", EntityKeyType.FOREIGN, new IAttributeDefinition[]
                {
                    entity0.GetAttribute("IMP_HCS_WStrain_BFOFF")
                }),
                new EntityKey("IMP_API_INTERNAL_POE", EntityKeyType.FOREIGN, new IAttributeDefinition[]
                {
                    entity0.GetAttribute("SIM_PL_S")
                }),
                new EntityKey("SIM_ABANDON", EntityKeyType.FOREIGN, new IAttributeDefinition[]
                {
                    entity0.GetAttribute("SIM_AXIAL_ABD")
                }),
                new EntityKey("SIM_MINOR_OVALITY_POE", EntityKeyType.FOREIGN, new IAttributeDefinition[]
                {
                    entity0.GetAttribute("SIM_MINOR_OVALITY_BFOFF")
                }),
                new EntityKey("IMP_ECONT_POE", EntityKeyType.FOREIGN, new IAttributeDefinition[]
                {
                    entity0.GetAttribute("IMP_ECONT_BFOFF")
                }),
                new EntityKey("IMP_LCC_WSstrain_BFOFF", EntityKeyType.FOREIGN, new IAttributeDefinition[]
                {
                    entity0.GetAttribute("IM_Components")
                })
            });
            // Relationship i uses ForeignKeys[i] and carries that key's name, so inserting or
            // reordering a key above would pair relationships with the wrong attribute. All
            // thirteen use ZERO_OR_MORE then ZERO_OR_ONE and name "Seabed_510_2013_id" as the
            // referenced attribute. Ten target "Seabed_510_2013" itself. Index 3 uses its own
            // target string, index 9 targets "SIM_ABANDON" and index 12 targets "TC_Loads". Only
            // index 9 is a COMPOSITION with a true final flag; the rest are AGGREGATION with both
            // trailing flags false. For example, ForeignKeys[9] is key "SIM_ABANDON" over
            // SIM_AXIAL_ABD. GenericElement's relationships are supplied alongside.
            entity0.SetRelationships(new IRelationship[]
            {
                new Seabed_510_2013_MetaModel.Relationship(this, "IMP_HCS_BFOFF", false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, entity0, entity0.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "Seabed_510_2013", "Seabed_510_2013_id", false, false),
                new Seabed_510_2013_MetaModel.Relationship(this, "IMP_LCC_WS_BFOFF", false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, entity0, entity0.ForeignKeys[1], Cardinality.ZERO_OR_ONE, "Seabed_510_2013", "Seabed_510_2013_id", false, false),
                new Seabed_510_2013_MetaModel.Relationship(this, "IMP_API_INTERNAL_BFOFF", false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, entity0, entity0.ForeignKeys[2], Cardinality.ZERO_OR_ONE, "Seabed_510_2013", "Seabed_510_2013_id", false, false),
                new Seabed_510_2013_MetaModel.Relationship(this, "Jkho{bzFkozZ|o`}hk|A~zga`}", false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, entity0, entity0.ForeignKeys[3], Cardinality.ZERO_OR_ONE, "ǈǟǖǁǬǨǽǝǻǨǧǺǯǬǻǆǹǽǠǦǧǺ", "Seabed_510_2013_id", false, false),
                new Seabed_510_2013_MetaModel.Relationship(this, "ABANDON", false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, entity0, entity0.ForeignKeys[4], Cardinality.ZERO_OR_ONE, "Seabed_510_2013", "Seabed_510_2013_id", false, false),
                new Seabed_510_2013_MetaModel.Relationship(this, "IMP_SHEAR_BFOFF", false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, entity0, entity0.ForeignKeys[5], Cardinality.ZERO_OR_ONE, "Seabed_510_2013", "Seabed_510_2013_id", false, false),
                new Seabed_510_2013_MetaModel.Relationship(this, "IMP_HCS_WSstrain_POE", false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, entity0, entity0.ForeignKeys[6], Cardinality.ZERO_OR_ONE, "Seabed_510_2013", "Seabed_510_2013_id", false, false),
                new Seabed_510_2013_MetaModel.Relationship(this, "IMP_BEN_PARA_POE", false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, entity0, entity0.ForeignKeys[7], Cardinality.ZERO_OR_ONE, "Seabed_510_2013", "Seabed_510_2013_id", false, false),
                new Seabed_510_2013_MetaModel.Relationship(this, "IMP_API_INTERNAL_POE", false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, entity0, entity0.ForeignKeys[8], Cardinality.ZERO_OR_ONE, "Seabed_510_2013", "Seabed_510_2013_id", false, false),
                new Seabed_510_2013_MetaModel.Relationship(this, "SIM_ABANDON", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entity0, entity0.ForeignKeys[9], Cardinality.ZERO_OR_ONE, "SIM_ABANDON", "Seabed_510_2013_id", false, true),
                new Seabed_510_2013_MetaModel.Relationship(this, "SIM_MINOR_OVALITY_POE", false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, entity0, entity0.ForeignKeys[10], Cardinality.ZERO_OR_ONE, "Seabed_510_2013", "Seabed_510_2013_id", false, false),
                new Seabed_510_2013_MetaModel.Relationship(this, "IMP_ECONT_POE", false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, entity0, entity0.ForeignKeys[11], Cardinality.ZERO_OR_ONE, "Seabed_510_2013", "Seabed_510_2013_id", false, false),
                new Seabed_510_2013_MetaModel.Relationship(this, "IMP_LCC_WSstrain_BFOFF", false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, entity0, entity0.ForeignKeys[12], Cardinality.ZERO_OR_ONE, "TC_Loads", "Seabed_510_2013_id", false, false)
            }, base.GetEntity("GenericElement").Relationships);
            // The single restricting relationship is owned by the "Loads" entity and is fetched by
            // the exact name "seabed510_2013_id". Loads must therefore be registered before this
            // method runs and must already define a relationship under that spelling. That
            // spelling is not the same as this entity's key name, "Seabed_510_2013_id", so the two
            // strings cannot be swapped for each other. This call comes after SetRelationships, so
            // the entity's own thirteen relationships are already in place when the restricting
            // one is attached.
            entity0.SetRestrictingRelationships(new IRelationship[]
            {
                base.GetEntity("Loads").GetRelationship("seabed510_2013_id")
            });
            // Registration happens only after attributes, keys and relationships are set, so
            // anything that finds this entity through GetEntity sees its full definition. The name
            // given here matches the name passed to the entity constructor. It is also the target
            // string most relationships above use. If the entity is renamed, all of these strings
            // must change together, or the self-referencing relationships will point at a name
            // that is not registered.
            base.AddEntity("Seabed_510_2013", entity0);
        }
    }
}
