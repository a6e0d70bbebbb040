/*
 * Result kinds passed around while parsing a system performance case, with several alias names
 * that share values with earlier members.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine
{
    /// <summary>
    /// The kinds of results created while parsing a system performance case.
    /// </summary>
    public enum SystemPerformanceResultTypes
    {
        BranchResult = 0,
        CaseDescription = 1,
        NodeResult = 2,
        EquipmentResult = 3,
        ProfileResult = 4,
        SensitivityDescription = 5,
        BoundaryCondition = 6,
        OutputSummary = 7,
        SpotReport = 8,
        AllResultsLoaded = 9,
        AllProfileResultsLoaded = 10,
        /// <summary>
        /// These members have no explicit value, so they follow AllProfileResultsLoaded: Log is 11,
        /// OutputComplete 12 and ResultsOutput 13.
        /// </summary>
        Log,
        OutputComplete,
        ResultsOutput,
        /// <summary>
        /// Each alias reuses an existing value, so a switch cannot list both an alias and its
        /// original.
        /// </summary>
        BranchResults = BranchResult,
        NodeResults = NodeResult,
        ProfileResults = ProfileResult,
        ResultsSummary = OutputSummary,
        CompleteResults = AllResultsLoaded,
    }
}
