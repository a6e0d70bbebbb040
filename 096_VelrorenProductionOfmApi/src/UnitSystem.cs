namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Represents the different systems of unit for the current unit mode.
    /// </summary>
    public enum UnitSystem 
    {
        /// <summary>
        /// Metric/English actual value varies based on current unit mode.
        /// </summary>
        Current = 0,

        /// <summary>
        /// Represents the Field unit mode.
        /// </summary>
        English = 1,

        /// <summary>
        /// Represents the Metric unit mode.
        /// </summary>
        Metric = 2,

        // The name the chart plug-ins give the workspace's own system.
        WorkspaceDefault = Current,
    }
}
