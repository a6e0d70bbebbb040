/*
 * Defines a metadata entity called "Seabed_510_2013_1238" that builds on the existing "RESULT"
 * entity and registers it on this model. The method builds the entity in a fixed order: its
 * optional, editable measurement attributes first, then a primary key and a foreign key that look
 * attributes up by name, then relationships, and only then adds the finished entity to the model.
 * "RESULT" must already be registered before this runs, because the method reads its entity, its
 * attributes and its relationships.
 */
#pragma warning disable

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Builds the entity completely before registering it, so the model never holds a partly
        /// built definition under this name.
        /// </summary>
        private void AddSeabed_510_2013_1238Entity()
        {
            // The entity is created as FINAL with PRIVATE scope, and "RESULT" is passed as its
            // base entity. It is not yet part of the model; nothing can find it by name until
            // AddEntity runs.
            var entity = new Seabed_510_2013_MetaModel.Entity(this, "Seabed_510_2013_1238", this.GetEntity("RESULT"), false, "", EntityModifier.FINAL, EntityScope.PRIVATE);
            // Every attribute declared here is OPTIONAL and EDITABLE with a default of 0. Each
            // options array alternates a name and its value, so "defaultValue", 0, "precision",
            // "0" reads as two pairs. Only some INTEGER attributes also set a precision, and it is
            // given as the string "0". RESULT's attribute collection is passed as the second
            // argument, next to the new list.
            entity.SetAttributes(new IAttributeDefinition[] { 
                new Seabed_510_2013_MetaModel.Attribute(entity, "pressure", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "bar", new object[]{"defaultValue", 0, "precision", "0", "changeableType", ChangeableType.EDITABLE}),
                new Seabed_510_2013_MetaModel.Attribute(entity, "instrument_setting", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "mmHg", new object[]{"defaultValue", 0, "changeableType", ChangeableType.EDITABLE}),
                new Seabed_510_2013_MetaModel.Attribute(entity, "sat_temp", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "Pa", new object[]{"defaultValue", 0, "changeableType", ChangeableType.EDITABLE}),
                new Seabed_510_2013_MetaModel.Attribute(entity, "drybulb", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "kg/Sm3", new object[]{"defaultValue", 0, "changeableType", ChangeableType.EDITABLE}),
                new Seabed_510_2013_MetaModel.Attribute(entity, "heat_input_temperature", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "°C", new object[]{"defaultValue", 0, "changeableType", ChangeableType.EDITABLE}),
                new Seabed_510_2013_MetaModel.Attribute(entity, "Csv_equilibrium_level_immediately_after_flash", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "kJ/K", new object[]{"defaultValue", 0, "changeableType", ChangeableType.EDITABLE}),
                new Seabed_510_2013_MetaModel.Attribute(entity, "Csv_equilibrium_level", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "kJ/K", new object[]{"defaultValue", 0, "changeableType", ChangeableType.EDITABLE}),
                new Seabed_510_2013_MetaModel.Attribute(entity, "heat_duty", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "kJ/kg", new object[]{"defaultValue", 0, "changeableType", ChangeableType.EDITABLE}),
                new Seabed_510_2013_MetaModel.Attribute(entity, "volume_flow_mixed", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "S m3/day", new object[]{"defaultValue", 0, "changeableType", ChangeableType.EDITABLE}),
                new Seabed_510_2013_MetaModel.Attribute(entity, "density_mixed", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "cP", new object[]{"defaultValue", 0, "changeableType", ChangeableType.EDITABLE}),
                new Seabed_510_2013_MetaModel.Attribute(entity, "viscosity_mixed", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "KJ/Kg", new object[]{"defaultValue", 0, "changeableType", ChangeableType.EDITABLE}),
                new Seabed_510_2013_MetaModel.Attribute(entity, "last_RKT_parameters_temp_or_cp_correction_factor_value", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "cp", new object[]{"defaultValue", 0, "precision", "0", "changeableType", ChangeableType.EDITABLE}),
                new Seabed_510_2013_MetaModel.Attribute(entity, "last_RKT_parameters_correction_factor_b", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "-", new object[]{"defaultValue", 0, "changeableType", ChangeableType.EDITABLE}),
                new Seabed_510_2013_MetaModel.Attribute(entity, "Pseudo_reduced_temperature_for_mixed_fluid", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "-", new object[]{"defaultValue", 0, "changeableType", ChangeableType.EDITABLE}),
                new Seabed_510_2013_MetaModel.Attribute(entity, "Pseudo_reduced_pressure_for_mixed_fluid", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "-", new object[]{"defaultValue", 0, "changeableType", ChangeableType.EDITABLE}),
                new Seabed_510_2013_MetaModel.Attribute(entity, "Gas_compressibility_for_mixed_fluid", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "-", new object[]{"defaultValue", 0, "changeableType", ChangeableType.EDITABLE}),
                new Seabed_510_2013_MetaModel.Attribute(entity, "S013_Property", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "Sm3/Sm3", new object[]{"defaultValue", 0, "changeableType", ChangeableType.EDITABLE}),
                new Seabed_510_2013_MetaModel.Attribute(entity, "hydrate_temperature", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "hydrate_temperature", new object[]{"defaultValue", 0, "changeableType", ChangeableType.EDITABLE}),
                new Seabed_510_2013_MetaModel.Attribute(entity, "wax_oil_mixed", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "-", new object[]{"defaultValue", 0, "precision", "0", "changeableType", ChangeableType.EDITABLE}),
                new Seabed_510_2013_MetaModel.Attribute(entity, "last_Oil_Enthalpy_parameters_temp_correction_factor_value", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "K", new object[]{"defaultValue", 0, "precision", "0", "changeableType", ChangeableType.EDITABLE}),
                new Seabed_510_2013_MetaModel.Attribute(entity, "last_Viscosity_parameters_k_mixed", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "-", new object[]{"defaultValue", 0, "changeableType", ChangeableType.EDITABLE})
            }, this.GetEntity("RESULT").Attributes);
            // Keys are set after attributes because they are resolved through GetAttribute. None
            // of "rid", "parent_rid" or "parent_sid" is declared in the list above. In this
            // method, the only other attribute source is the RESULT set passed to SetAttributes.
            // The foreign key "Result_FK" is a composite of two attributes in the order
            // parent_rid, then parent_sid. The empty middle array means no key of that second kind
            // is defined.
            entity.SetKeys(new Seabed_510_2013_MetaModel.EntityKey("rid", EntityKeyType.PRIMARY, new IAttributeDefinition[] { entity.GetAttribute("rid") }), new IEntityKey[0], new IEntityKey[] { new Seabed_510_2013_MetaModel.EntityKey("Result_FK", EntityKeyType.FOREIGN, new IAttributeDefinition[] { entity.GetAttribute("parent_rid"), entity.GetAttribute("parent_sid") }) });

            // No relationships of its own are declared; the empty array sits beside RESULT's
            // relationships, which are passed through unchanged.
            entity.SetRelationships(new IRelationship[0], this.GetEntity("RESULT").Relationships);
            // The registration name repeats the string given to the constructor, so both must
            // change together if the entity is renamed.
            this.AddEntity("Seabed_510_2013_1238", entity);
        }
    }
}
