namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic.FlowSectionBuilder
{
    /// <summary>
    /// Schematic ViewModel Action interface
    /// </summary>
    public interface ISchematicActions
    {
        /// <summary>
        /// Requests the schematic recalculate the flow path.  This is a potentially expensive operation.
        /// </summary>
        void RefreshFlowPath();

        /// <summary>
        /// Requests the schematic redraw.
        /// </summary>
        void Redraw();
    }
}
