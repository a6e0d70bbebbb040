using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine
{
    /// <summary>
    /// ParseCaseResults fills the branch maps on the case result, so it must run before anything
    /// reads those maps.
    /// </summary>
    public interface ICaseResultsProvider
    {
        /// <summary>
        /// Gets case results for an <see cref="ISystemPerformanceCaseResult" /> case. This will see everything that is complete so far. This will call
        /// back into <see cref="ISystemPerformanceCaseResult" />. Use this when the <see cref="ISystemPerformanceCaseResult.Index" /> is the value that was
        /// defined as "/&gt;Out CaseId &lt;" in the input file and on <see cref="ISystemPerformanceCaseResult.CaseId" />. This will populate the
        /// <see cref="IBranchEquipmentAndTopology" /> interface that is part of the <see cref="ISystemPerformanceCaseResult" /> with the map between
        /// branches and their equipment.
        /// </summary>
        CaseResults ParseCaseResults(IEngine engineClient, IImplResultsContext context, string operationInputFile, out string errorMessage);

        /// <summary>
        /// Waits for any "plot" files that were generated and makes then available to Excel.
        /// </summary>
        /// <remarks>
        /// Outside of PS/PL not sure what this has to do with results.
        /// </remarks>
        void ParsePlotFiles(string operationInputFile);

        /// <summary>
        /// Returns true if the class is currently incrementally committing results.
        /// </summary>
        /// <returns></returns>
        bool IsCommitingResults { get; }
    }
}
