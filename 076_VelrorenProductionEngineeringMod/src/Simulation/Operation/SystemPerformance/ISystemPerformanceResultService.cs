namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance
{
    using System;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

    /// <summary>
    ///     Defines an interface that is used by the TaskManager services to route results and notifications as case results are
    ///     parsed.
    /// </summary>
    public interface ISystemPerformanceResultService : IDisposable
    {
        #region Events

        /// <summary>
        ///     Occurs when results have been loaded. This event is fired to allow subscribers to Result Managers to know when
        ///     results that have been parsed out of Engine outputs are available to be consumed by the View. This event has been
        ///     moved from the SystemPerformanceResultManager to the ResultService to remove the dependency of the engine outputs
        ///     from the service consumers.
        /// </summary>
        event EventHandler<SystemPerformanceResultsLoadedEvent> ResultsLoaded;

        #endregion

        #region Public

        /// <summary>
        ///     Gets the result manager.
        /// </summary>
        /// <param name="taskExecution">The task execution.</param>
        /// <returns>Result Manager for the execution id.  Null, if none.</returns>
        ISystemPerformanceResultManager GetResultManager(TaskExecution taskExecution);

        /// <summary>
        ///     Disposes and removes the ResultManager associated with the supplied identifier from the service's collection of
        ///     ResultManagers.
        /// </summary>
        /// <param name="id">The id that identifies the ResultManager.</param>
        void RemoveResultManager(DurableId id);

        /// <summary>
        ///     Notification that a result has been created.
        /// </summary>
        /// <param name="result">The result that was created.</param>
        /// <param name="taskExecution">The task execution.</param>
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
        void ResultCreated(
            Result result,
            TaskExecution taskExecution,
            SystemPerformanceCase @case,
            SystemPerformanceResultTypes resultType);

        /// <summary>
        ///     Called when all results of a particular type are parsed from the output stream.
        /// </summary>
        /// <param name="taskExecution">The task execution.</param>
        /// <param name="caseId">The case identifier.</param>
        /// <param name="resultType">Type of the result.</param>
        void AllResultsParsed(TaskExecution taskExecution, string caseId, SystemPerformanceResultTypes resultType);

        /// <summary>
        ///     Gets case description results for the currently selected cases.
        /// </summary>
        /// <param name="taskExecution">The task execution.</param>
        /// <param name="selectedCases">The selected cases.</param>
        /// <returns>
        ///     Currently available case description results.
        /// </returns>
        IEnumerable<Result> GetCaseDescriptionResults(
            TaskExecution taskExecution,
            IEnumerable<SystemPerformanceCase> selectedCases);

        /// <summary>
        ///     Gets profile results for the currently selected cases.
        /// </summary>
        /// <param name="taskExecution">The task execution.</param>
        /// <param name="selectedCases">The selected cases.</param>
        /// <returns>
        ///     Currently available profile results.
        /// </returns>
        IEnumerable<ResultProfile> GetProfileResults(
            TaskExecution taskExecution,
            IEnumerable<SystemPerformanceCase> selectedCases);

        /// <summary>
        ///     Gets node results for the currently selected cases.
        /// </summary>
        /// <param name="taskExecution">The task execution.</param>
        /// <param name="selectedCases">The selected cases.</param>
        /// <returns>
        ///     Currently available node results.
        /// </returns>
        IEnumerable<Result> GetNodeResults(
            TaskExecution taskExecution,
            IEnumerable<SystemPerformanceCase> selectedCases);

        /// <summary>
        ///     Gets branch results for the currently selected cases.
        /// </summary>
        /// <param name="taskExecution">The task execution.</param>
        /// <param name="selectedCases">The selected cases.</param>
        /// <returns>
        ///     Currently available branch results.
        /// </returns>
        IEnumerable<Result> GetBranchResults(
            TaskExecution taskExecution,
            IEnumerable<SystemPerformanceCase> selectedCases);

        /// <summary>
        ///     Gets a collection of available profile variables.
        /// </summary>
        /// <param name="taskExecution">The task execution.</param>
        IReadOnlyDictionary<string, ResultVariableInfo> GetProfileVariables(TaskExecution taskExecution);

        /// <summary>
        ///     Gets a collection of available node variables.
        /// </summary>
        /// <param name="taskExecution">The task execution.</param>
        IReadOnlyDictionary<string, ResultVariableInfo> GetNodeVariables(TaskExecution taskExecution);

        /// <summary>
        /// Populates all available results for the operation associated with a completed taskExecution
        /// </summary>
        void PopulateAllResults(TaskExecution taskExecution);
        /// <summary>
        ///     Calls the RaiseResultOrComplationReady function so that the notification service knows that result is ready to be
        ///     view
        ///     ed in the UI.
        /// </summary>
        /// <param name="resultType">Type of the result.</param>
        /// <param name="resultLoadedEvent">The result loaded event.</param>
        void ResultHandled(SystemPerformanceProgressResultTypes resultType, SystemPerformanceResultsLoadedEvent resultLoadedEvent);

        /// <summary>
        ///     Syncs the list of progress result types that matches the boolean parameters if the progress status is already
        ///     registered for a progress type pick the last one this is done to optimize the download observers Downloading a lot of
        ///     properties which has no relevance for a result
        /// </summary>
        /// <param name="systemPerformanceProgressStatus">Progress status of the current SP view</param>
        void RegisterResultHandledWorker(ISystemPerformanceProgressStatus systemPerformanceProgressStatus);

        /// <summary>
        ///     Followup of the registration process it removes the progress type and view ref from the mapping
        /// </summary>
        /// <param name="systemPerformanceProgressStatus">Progress status of the current SP view</param>
        void UnRegisterResultHandledWorker(ISystemPerformanceProgressStatus systemPerformanceProgressStatus);

        #endregion
    }
}
