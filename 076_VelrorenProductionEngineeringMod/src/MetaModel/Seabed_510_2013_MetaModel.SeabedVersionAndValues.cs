/*
 * Builds two metadata entity definitions for this partial model class, named Seabed_510_2013_Ver
 * and Seabed_510_2013_values, each in its own private method. Both methods follow the same order.
 * They construct the Entity with an id and a name, give it an attribute array, and build a primary
 * key from attributes looked up by id in that array. They then set empty relationship arrays and
 * pass the entity to base.AddEntity under the id string used in its constructor. Every attribute
 * here is declared with Length 0 and ChangeableType ONCE_CREATED_VALUES_NEVER_CHANGE, and both
 * entities reuse attribute id 11347 for a MANDATORY VARCHAR Name. System.Linq supplies the ToArray
 * calls on the Enumerable.Empty sequences.
 */
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ModelBase
    {
        /// <summary>
        /// Defines entity 31880. Its composite primary key is Name (11347) plus version (32824),
        /// the only two MANDATORY attributes; the other six are OPTIONAL, and all attributes except
        /// Name are INTEGER. For example, two rows with the same Name and versions 1 and 2 form
        /// different key pairs. The key gets its members through entity.GetAttribute by id, so
        /// SetAttributes runs before SetKeys, and each id in the key array has to match an entry in
        /// the attribute array above. Changing or removing attribute 11347 or 32824 therefore
        /// changes the key as well. The key itself carries the id 11347, the same string as its
        /// first attribute.
        /// </summary>
        private void DefineSeabedVersionEntity()
        {
            // Entity <entity id="31880" name="Seabed_510_2013_Ver">
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase entity = new Seabed_510_2013_MetaModel.Entity(
                this, "31880", null, false, "Seabed_510_2013_Ver", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.INSTANTIABLE, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.GLOBAL
            );

            // Attribute
            entity.SetAttributes(
                new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[] 
                {
new Seabed_510_2013_MetaModel.Attribute(entity, "47857", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Seabed_510_YEAR", new object [] {"Length", 0, "ChangeableType", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ONCE_CREATED_VALUES_NEVER_CHANGE}),
new Seabed_510_2013_MetaModel.Attribute(entity, "27768", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Seabed_510_MONTH", new object [] {"Length", 0, "ChangeableType", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ONCE_CREATED_VALUES_NEVER_CHANGE}),
new Seabed_510_2013_MetaModel.Attribute(entity, "11347", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.MANDATORY, "Name", new object [] {"Length", 0, "ChangeableType", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ONCE_CREATED_VALUES_NEVER_CHANGE}),
new Seabed_510_2013_MetaModel.Attribute(entity, "32824", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.MANDATORY, "version", new object [] {"Length", 0, "ChangeableType", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ONCE_CREATED_VALUES_NEVER_CHANGE}),
new Seabed_510_2013_MetaModel.Attribute(entity, "59619", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Seabed_510_WINTER_TEMP", new object [] {"Length", 0, "ChangeableType", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ONCE_CREATED_VALUES_NEVER_CHANGE}),
new Seabed_510_2013_MetaModel.Attribute(entity, "44057", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Seabed_510_SPARE_003", new object [] {"Length", 0, "ChangeableType", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ONCE_CREATED_VALUES_NEVER_CHANGE}),
new Seabed_510_2013_MetaModel.Attribute(entity, "61586", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Seabed_510_DESIGN_WATER_DEPTH", new object [] {"Length", 0, "ChangeableType", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ONCE_CREATED_VALUES_NEVER_CHANGE}),
new Seabed_510_2013_MetaModel.Attribute(entity, "59767", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Seabed_510_DESIGN_WAVE_PEAK_PERIOD_2013", new object [] {"Length", 0, "ChangeableType", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ONCE_CREATED_VALUES_NEVER_CHANGE})   }, 
                System.Linq.Enumerable.Empty<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition>().ToArray()
            );

            // Key
            entity.SetKeys(
                new Seabed_510_2013_MetaModel.EntityKey("11347", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.PRIMARY, new [] { entity.GetAttribute("11347"), entity.GetAttribute("32824") }), 
                System.Linq.Enumerable.Empty<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey>().ToArray(), System.Linq.Enumerable.Empty<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey>().ToArray()
            );

            // Relationship
            entity.SetRelationships(
                System.Linq.Enumerable.Empty<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship>().ToArray(), 
                System.Linq.Enumerable.Empty<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship>().ToArray()
            );

            // </entity>

            base.AddEntity("31880", entity);
        }

        /// <summary>
        /// Defines entity 33892 in the same order as the version entity, but its primary key pairs
        /// Name (11347) with parameterName (34176). One Name can therefore appear in several rows,
        /// one per parameterName: Name A with parameterName P and with Q gives two distinct keys.
        /// Here value is the only INTEGER attribute, while Range, Name, parameterName and Unit are
        /// VARCHAR. Only value and Range are OPTIONAL; Unit is MANDATORY even though it is not part
        /// of the key. Attribute 11347 repeats the id, type and name used in the version entity,
        /// and the entity is added under 33892, the id also given to its constructor.
        /// </summary>
        private void DefineSeabedValuesEntity()
        {
            // Entity <entity id="33892" name="Seabed_510_2013_values">
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase entity = new Seabed_510_2013_MetaModel.Entity(
                this, "33892", null, false, "Seabed_510_2013_values", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.INSTANTIABLE, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.GLOBAL
            );

            // Attribute
            entity.SetAttributes(
                new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[] 
                {
new Seabed_510_2013_MetaModel.Attribute(entity, "35893", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "value", new object [] {"Length", 0, "ChangeableType", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ONCE_CREATED_VALUES_NEVER_CHANGE}),
new Seabed_510_2013_MetaModel.Attribute(entity, "60636", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Range", new object [] {"Length", 0, "ChangeableType", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ONCE_CREATED_VALUES_NEVER_CHANGE}),
new Seabed_510_2013_MetaModel.Attribute(entity, "11347", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.MANDATORY, "Name", new object [] {"Length", 0, "ChangeableType", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ONCE_CREATED_VALUES_NEVER_CHANGE}),
new Seabed_510_2013_MetaModel.Attribute(entity, "34176", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.MANDATORY, "parameterName", new object [] {"Length", 0, "ChangeableType", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ONCE_CREATED_VALUES_NEVER_CHANGE}),
new Seabed_510_2013_MetaModel.Attribute(entity, "4319", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.MANDATORY, "Unit", new object [] {"Length", 0, "ChangeableType", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ONCE_CREATED_VALUES_NEVER_CHANGE})   }, 
                System.Linq.Enumerable.Empty<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition>().ToArray()
            );

            // Key
            entity.SetKeys(
                new Seabed_510_2013_MetaModel.EntityKey("11347", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.PRIMARY, new [] { entity.GetAttribute("11347"), entity.GetAttribute("34176") }), 
                System.Linq.Enumerable.Empty<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey>().ToArray(), System.Linq.Enumerable.Empty<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey>().ToArray()
            );

            // Relationship
            entity.SetRelationships(
                System.Linq.Enumerable.Empty<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship>().ToArray(), 
                System.Linq.Enumerable.Empty<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship>().ToArray()
            );

            // </entity>

            base.AddEntity("33892", entity);
        }
    }
}
