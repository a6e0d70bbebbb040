namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance
{
    #region using

    using System;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

    #endregion

    /// <summary>
    ///     Interface for SystemPerformance Result Manager
    /// </summary>
    /// <remarks>
    ///     Used by SystemPerformance presenters to obtain lists of loaded results as they become available, as opposed to the
    ///     older
    ///     approach of waiting until the end of the engine run and then parsing an output file.
    /// </remarks>
    public interface ISystemPerformanceResultManager : IDisposable
    {
        #region Properties

        /// <summary>
        ///     Gets the available output summary results.
        /// </summary>
        IEnumerable<Result> OutputSummaryResults { get; }

        /// <summary>
        ///     Gets the sensitivity result sets available from the result manager.  Results become available as they are parsed
        ///     from the
        ///     engine output. This property retrieves the currently available results at the time of accessing the property.
        /// </summary>
        IEnumerable<Result> SensitivityDescriptionResults { get; }

        /// <summary>
        ///     Gets the boundary conditions set available from the result manager.  Results become available as they are parsed
        ///     from the
        ///     engine output. This property retrieves the currently available results at the time of accessing the property.
        /// </summary>
        IEnumerable<Result> BoundaryConditionsResults { get; }

        /// <summary>
        ///     Gets the case description set available from the result manager.  Results become available as they are parsed from
        ///     the
        ///     engine output. This property retrieves the currently available results at the time of accessing the property.
        /// </summary>
        IEnumerable<Result> CaseDescriptionResults { get; }

        /// <summary>
        ///     Gets the profile result sets available from the result manager.  Results become available as they are parsed from
        ///     the
        ///     engine output. This property retrieves the currently available results at the time of accessing the property.
        /// </summary>
        IEnumerable<ResultProfile> ProfileResults { get; }

        /// <summary>
        ///     Gets the nodal result sets available from the result manager.  Results become available as they are parsed from
        ///     the
        ///     engine output. This property retrieves the currently available results at the time of accessing the property.
        /// </summary>
        IEnumerable<Result> NodeResults { get; }

        /// <summary>
        ///     Gets the branch result sets available from the result manager.  Results become available as they are parsed from
        ///     the
        ///     engine output. This property retrieves the currently available results at the time of accessing the property.
        /// </summary>
        IEnumerable<Result> BranchResults { get; }

        /// <summary>
        ///     Gets a collection of available profile variables.
        /// </summary>
        IReadOnlyDictionary<string, ResultVariableInfo> ProfileVariables { get; }

        /// <summary>
        ///     Gets a collection of available node variables.
        /// </summary>
        IReadOnlyDictionary<string, ResultVariableInfo> NodeVariables { get; }

        /// <summary>
        ///     Gets a mapping of available node results indexed by case.
        /// </summary>
        IReadOnlyDictionary<SystemPerformanceCase, List<Result>> AvailableNodeResults { get; }

        /// <summary>
        ///     Gets a mapping of available profile results indexed by case.
        /// </summary>
        IReadOnlyDictionary<SystemPerformanceCase, List<Result>> AvailableProfileResults { get; }

        /// <summary>
        ///     Gets a mapping of available branch results indexed by case.
        /// </summary>
        IReadOnlyDictionary<SystemPerformanceCase, List<Result>> AvailableBranchResults { get; }

        /// <summary>
        ///     Gets the task execution.
        /// </summary>
        /// <value>The task execution.</value>
        TaskExecution TaskExecution { get; }

        #endregion

        #region Public

        /// <summary>
        ///     Gets the case description results included in the specified case labels.
        /// </summary>
        /// <param name="selectedCases">A collection of cases to filter by.</param>
        /// <returns>The available case description results included in the specified case labels.</returns>
        IEnumerable<Result> GetCaseDescriptionResults(IEnumerable<SystemPerformanceCase> selectedCases);

        /// <summary>
        ///     Gets the branch results included in the specified case labels.
        /// </summary>
        /// <param name="selectedCases">A collection of cases to filter by.</param>
        /// <returns>The available branch results included in the specified case labels.</returns>
        IEnumerable<Result> GetBranchResults(IEnumerable<SystemPerformanceCase> selectedCases);

        /// <summary>
        ///     Gets the node results included in the specified case labels.
        /// </summary>
        /// <param name="selectedCases">A collection of cases to filter by.</param>
        /// <returns>The available node results included in the specified case labels.</returns>
        IEnumerable<Result> GetNodeResults(IEnumerable<SystemPerformanceCase> selectedCases);

        /// <summary>
        ///     Gets the profile results included in the specified case labels.
        /// </summary>
        /// <param name="selectedCases">A collection of cases to filter by.</param>
        /// <returns>The available profile results included in the specified case labels.</returns>
        IEnumerable<ResultProfile> GetProfileResults(IEnumerable<SystemPerformanceCase> selectedCases);

        /// <summary>
        ///     Notification that a System Performance result has been created.
        /// </summary>
        /// <param name="result">The result that was created.</param>
        /// <param name="case">The case for which the result was created.</param>
        /// <param name="resultType">The type of result that was created.</param>
        /// <remarks>
        ///     Results must be parsed in the order of:
        ///     1 - Sensitivity Description Results
        ///     2 - Boundary Condition Results
        ///     3 - Case Description Results
        ///     4 - Profile Results
        ///     5 - Node Results
        ///     6 - Branch Results.
        /// </remarks>
        void ResultCreated(Result result, SystemPerformanceCase @case, SystemPerformanceResultTypes resultType);

        /// <summary>
        ///     Handles creation of all available Branch, Node or Profile information to the Notification service for this task.
        /// </summary>
        /// <param name="results">The results.</param>
        /// <param name="case">The case.</param>
        /// <param name="resultType">Type of the result.</param>
        void BranchNodeOrProfileResultsCreated(
            IEnumerable<Result> results,
            SystemPerformanceCase @case,
            SystemPerformanceResultTypes resultType);

        #endregion
    }
}
