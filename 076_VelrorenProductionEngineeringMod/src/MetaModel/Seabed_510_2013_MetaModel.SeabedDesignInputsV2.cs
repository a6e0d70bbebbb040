/*
 * Builds the metadata definition for the Seabed_Design_Inputs_V2 entity and registers it with this
 * metamodel under the same name. The entity is created first, then given its thirteen attributes,
 * then a primary key that refers to two of those attributes, then empty relationship lists, and
 * only then added to the model.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    using Infrastructure;
    using JetBrains.Annotations;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Keeps the steps in order: attributes are set before keys, because the key looks up its
        /// attributes on the entity by name.
        /// </summary>
        private void InitializeSeabed_Design_Inputs_V2()
        {
            EntityDefinitionBase entity;
            // Declared as the base type, so the later set-up calls go through
            // EntityDefinitionBase. The entity is marked instantiable, and the same name string is
            // used here and again in the AddEntity call, so both must change together.
            entity = new Entity(this,
                @"Seabed_Design_Inputs_V2",
                null,
                false,
                 @"Seabed Design Inputs V2",
                EntityModifier.INSTANTIABLE,
                0);
 
            // Every attribute gets the same option pairs: an InitialValue of 0 and a
            // ChangeableType cast from 2. Only Downhole_Measurement and Horizontal_Load are
            // mandatory, which matches their role as the key's columns.
            entity.SetAttributes(
                new IAttributeDefinition[]
                {
                new Attribute(entity, "Id", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "Id", new object[]{"InitialValue", 0, "Changeable_Type", (ChangeableType)(2)}),
                new Attribute(entity, "Project_Number", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "Project_Number", new object[]{"InitialValue", 0, "Changeable_Type", (ChangeableType)(2)}),
                new Attribute(entity, "Type_of_Environment", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "Type_of_Environment", new object[]{"InitialValue", 0, "Changeable_Type", (ChangeableType)(2)}),
                new Attribute(entity, "Seabed_Material_Type", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "Seabed_Material_Type", new object[]{"InitialValue", 0, "Changeable_Type", (ChangeableType)(2)}),
                new Attribute(entity, "Downhole_Measurement", QueryDataTypes.VARCHAR, Optionality.MANDATORY, "Downhole_Measurement", new object[]{"InitialValue", 0, "Changeable_Type", (ChangeableType)(2)}),
                new Attribute(entity, "Vertical_Load", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "Vertical_Load", new object[]{"InitialValue", 0, "Changeable_Type", (ChangeableType)(2)}),
                new Attribute(entity, "Moment_Load", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "Moment_Load", new object[]{"InitialValue", 0, "Changeable_Type", (ChangeableType)(2)}),
                new Attribute(entity, "Type_of_Design", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "Type_of_Design", new object[]{"InitialValue", 0, "Changeable_Type", (ChangeableType)(2)}),
                new Attribute(entity, "Horizontal_Load", QueryDataTypes.VARCHAR, Optionality.MANDATORY, "Horizontal_Load", new object[]{"InitialValue", 0, "Changeable_Type", (ChangeableType)(2)}),
                new Attribute(entity, "Fixity", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "Fixity", new object[]{"InitialValue", 0, "Changeable_Type", (ChangeableType)(2)}),
                new Attribute(entity, "Method_of_Design", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "Method_of_Design", new object[]{"InitialValue", 0, "Changeable_Type", (ChangeableType)(2)}),
                new Attribute(entity, "Option_of_Design", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "Option_of_Design", new object[]{"InitialValue", 0, "Changeable_Type", (ChangeableType)(2)}),
                new Attribute(entity, "Design_Condition", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "Design_Condition", new object[]{"InitialValue", 0, "Changeable_Type", (ChangeableType)(2)})
                },
                new IAttributeDefinition[0]);
            // The primary key is named Downhole_Measurement but spans two attributes,
            // Downhole_Measurement then Horizontal_Load. A row is therefore identified by the pair
            // of values, not by either value alone.
            entity.SetKeys(
                new EntityKey("Downhole_Measurement", EntityKeyType.PRIMARY, new IAttributeDefinition[] { entity.GetAttribute("Downhole_Measurement"), entity.GetAttribute("Horizontal_Load") }),
                new IEntityKey[0],
                new IEntityKey[0]);
            // No relationships are defined in either list, so this entity links to no other entity
            // in the model.
            entity.SetRelationships(new IRelationship[0], new IRelationship[0]);
            this.AddEntity(@"Seabed_Design_Inputs_V2", entity);
        }
    }
}
