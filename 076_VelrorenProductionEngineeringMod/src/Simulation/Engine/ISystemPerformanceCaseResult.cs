using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine
{
    /// <summary>
    /// Interface to help with the parsing of results when executing an operation. The implementation of this class will store results as needed for
    /// the execution of an operation. This boils down to storing branch -> equipment mapping, number of boundaries, number of sensitivities, etc.
    /// </summary>
    public interface ISystemPerformanceCaseResult : IBranchEquipmentAndTopology
    {
        /// <summary>
        /// Gets the case Id given the "/&gt;Out CaseId&lt;" keyword value. Case ids are only names for sensitivities whose values are not scalars
        /// (Tubing, linetable, trend) and Well Tests. Everything else the CaseId is the case # of the Sensitivity. Case ids are the same for
        /// equipment and profile results in a case. So case Id is Equipment result's Case value is Profile result's case value.
        /// </summary>
        string CaseId { get; }

        /// <summary>
        /// Gets the index of the current generated case.
        /// </summary>
        int Index { get; }

        /// <summary>
        /// Returns true if the case result has no user data to be stored in it.
        /// </summary>
        bool IsEmpty { get; }

        /// <summary>
        /// Gets the SystemPerformanceCase object that the results are being parsed for.
        /// </summary>
        SystemPerformanceCase SystemPerformanceCase { get; }

        /// <summary>
        /// Creates the results.
        /// </summary>
        IEnumerable<ScalarDataItem> CreateResults();

        /// <summary>
        /// Called for each result that is created.
        /// </summary>
        void ResultCreated(Result result, TaskExecution taskExecution, SystemPerformanceResultTypes resultType);

        /// <summary>
        /// Called when all results have been created.
        /// </summary>
        void AllResultsCreated(TaskExecution taskExecution, SystemPerformanceResultTypes resultType);
    }
}
