/*
 * Registers two entity definitions in the Seabed_510_2013_MetaModel meta model, each built by its
 * own method. Each method creates an entity under a parent entity fetched by name. It then adds
 * the entity's own attributes ahead of the parent's, sets keys and relationships, and stores the
 * entity with AddEntity under its name. The second method looks up the first entity by that name,
 * so the first must already have been added, as must every parent and related entity it names.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;


/// Auto-generated meta model class
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel {
    /// A Meta Model for Seabed_510_2013_MetaModel
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase {
    #region Entity Definitions

        /// <summary>
        /// Defines CargoCalculationVariables as a final child of Variable, with seven optional
        /// attributes, a primary key on reqID and three foreign keys.
        /// </summary>
        private void GeneratedDefinition531Declaration() {
            var entity531 = new Entity(this, "CargoCalculationVariables", GetEntity("Variable"), false, "", EntityModifier.FINAL, EntityScope.File);
            // The trailing argument supplies Variable's attributes, so the entity ends up with
            // these seven plus the inherited ones. Each metadata array alternates a name with its
            // value, for example "Description" followed by 0.
            entity531.SetAttributes(new IAttributeDefinition[] {
new Attribute(entity531, "DistToPrecursorPt1X", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new Object[] {"Description", 0, "Mandatory", ChangeableType.CHANGEABLE}),
new Attribute(entity531, "DistToPrecursorPt1Y", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new Object[] {"Description", 0, "Mandatory", ChangeableType.CHANGEABLE}),
new Attribute(entity531, "DistToPrecursorPt2X", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "DistToPrecursorPt2X", new Object[] {"Description", 0, "Mandatory", ChangeableType.CHANGEABLE}),
new Attribute(entity531, "DistToPrecursorPt2Y", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new Object[] {"Description", 0, "Mandatory", ChangeableType.CHANGEABLE}),
new Attribute(entity531, "DiameterTypeCalc", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new Object[] {"Description", 0, "Mandatory", ChangeableType.CHANGEABLE}),
new Attribute(entity531, "Diameter", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new Object[] {"Description", 0, "Mandatory", ChangeableType.CHANGEABLE}),
new Attribute(entity531, "PositionTypeCalc", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new Object[] {"Description", 0, "Mandatory", ChangeableType.CHANGEABLE})}, GetEntity("Variable").Attributes);
            // reqID is not in the list above, so it comes from the attributes inherited from
            // Variable. The empty middle array adds no keys of that kind.
            entity531.SetKeys(new EntityKey("reqID", EntityKeyType.PRIMARY, new IAttributeDefinition[] {entity531.GetAttribute("reqID")}), new IEntityKey[0], new IEntityKey[] {new EntityKey("FK_1", EntityKeyType.FOREIGN, new IAttributeDefinition[] {entity531.GetAttribute("CargoSpringRate")}), new EntityKey("FK_2", EntityKeyType.FOREIGN, new IAttributeDefinition[] {entity531.GetAttribute("DistToPrecursorPt1X")}), new EntityKey("FK_3", EntityKeyType.FOREIGN, new IAttributeDefinition[] {entity531.GetAttribute("DiameterTypeCalc")})} );
            // Declares no relationships of its own and carries over only those of Variable.
            entity531.SetRelationships(new IRelationship[0], GetEntity("Variable").Relationships);
            // Registering under this name is what lets GeneratedDefinition988Declaration find the
            // entity with GetEntity.
            AddEntity("CargoCalculationVariables", entity531);
        }
        /// <summary>
        /// Defines CargoCalculationVariablesData as a final child of VariableData, with five
        /// optional attributes, only a primary key, and five restricting relationships borrowed
        /// from other entities.
        /// </summary>
        private void GeneratedDefinition988Declaration() {
            var entity988 = new Entity(this, "CargoCalculationVariablesData", GetEntity("VariableData"), false, "", EntityModifier.FINAL, EntityScope.File);
            // RotationSpeed and Mass carry an extra "Unit" pair with "s-1" in their metadata,
            // which the other three attributes lack.
            entity988.SetAttributes(new IAttributeDefinition[] {
new Attribute(entity988, "InertiaRotationActive", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new Object[] {"Description", 0, "Mandatory", ChangeableType.CHANGEABLE}),
new Attribute(entity988, "RotationSpeed", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new Object[] {"Description", 0, "Unit", "s-1", "Mandatory", ChangeableType.CHANGEABLE}),
new Attribute(entity988, "ActivateMass", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new Object[] {"Description", 0, "Mandatory", ChangeableType.CHANGEABLE}),
new Attribute(entity988, "Mass", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new Object[] {"Description", 0, "Unit", "s-1", "Mandatory", ChangeableType.CHANGEABLE}),
new Attribute(entity988, "NominalDiameter", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new Object[] {"Description", 0, "Mandatory", ChangeableType.CHANGEABLE})}, GetEntity("VariableData").Attributes);
            entity988.SetKeys(new EntityKey("reqID", EntityKeyType.PRIMARY, new IAttributeDefinition[] {entity988.GetAttribute("reqID")}), new IEntityKey[0], new IEntityKey[0]);
            entity988.SetRelationships(new IRelationship[0], GetEntity("VariableData").Relationships);
            // The last entry reads IFC_Connection from CargoCalculationVariables, which is why
            // this method depends on GeneratedDefinition531Declaration having run first.
            entity988.SetRestrictingRelationships(new IRelationship[] {GetEntity("DiameterCalculationVariablesData").GetRelationship("IFC_Connection"), GetEntity("VariableDataTypeHolder").GetRelationship("IFC_VariableData"), GetEntity("VariableDataTypeHolder").GetRelationship("IFC_Variable"), GetEntity("ActiveServicesEntity").GetRelationship("HasNMData"), GetEntity("CargoCalculationVariables").GetRelationship("IFC_Connection")} );
            AddEntity("CargoCalculationVariablesData", entity988);
        }
    #endregion Entity Definitions
    }
}
