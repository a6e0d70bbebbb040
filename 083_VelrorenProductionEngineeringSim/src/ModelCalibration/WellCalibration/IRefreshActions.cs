namespace Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration
{
    /// <summary>
    /// Interface is implemented by viewmodels that have isolated datasources
    /// </summary>
    public interface IRefreshActions
    {
        /// <summary>
        /// Refresh Data Tables associated with the View model
        /// </summary>
        void RefreshTables();
    }
}
