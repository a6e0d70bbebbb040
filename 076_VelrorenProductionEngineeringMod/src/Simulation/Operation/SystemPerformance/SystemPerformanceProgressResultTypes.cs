namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance
{
    /// <summary>
    /// Types of results for System Performance for Progress Status
    /// </summary>
    public enum SystemPerformanceProgressResultTypes
    {
        /// <summary>
        /// Sensitivity Results
        /// </summary>
        SensitivityResult,

        /// <summary>
        /// Node Results
        /// </summary>
        NodeResult,

        /// <summary>
        /// Branch Results
        /// </summary>
        BranchResult,
        Unknown,
        NodeResultAvailable = NodeResult,
        BranchResultAvailable = BranchResult,
        Profiles = 4,
    }
}
