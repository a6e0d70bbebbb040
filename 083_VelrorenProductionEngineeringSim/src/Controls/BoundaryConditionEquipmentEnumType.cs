namespace Velroren.Production.Engineering.Simulation.Controls
{
    /// <summary>The equipment a boundary pair sets the conditions of.</summary>
    public enum BoundaryConditionEquipmentEnumType
    {
        BoundaryConditionEquipmentPerforation
    }
}
