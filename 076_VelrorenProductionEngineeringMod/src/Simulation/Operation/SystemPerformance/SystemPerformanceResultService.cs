/*
 * Keeps one result manager per task execution, keyed by its DurableId, and fills it from the
 * result store on a background loader. It raises ResultsLoaded for each batch of results, grouped
 * by type and case. PopulateAllResults starts a TaskWithCancellation that chooses between two
 * paths. If no manager exists yet, it queries metadata, boundary data, optional output summaries
 * and case descriptions, then queues one query for node, branch and profile results, whose
 * callback splits them by case. If a manager already exists, the results it holds are raised again
 * as events. Progress handlers registered through RegisterResultHandledWorker receive progress and
 * case lists along the way, and a finished operation raises AllResultsLoaded for the matching
 * manager.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using CommonInterfaces;
    using Common.Extension;
    using Engine;
    using Infrastructure;
    using Infrastructure.Basics;
    using Infrastructure.Data;
    using Infrastructure.Subscription;
    using Infrastructure.Toolkit.Common;
    using Properties;
    using Results;


    /// <summary>
    /// Provides requested the requested sets of results
    /// </summary>
    public class SystemPerformanceResultService : ISystemPerformanceResultService, IDisposable
    {
        /// <summary>
        /// Created only when the constructor receives an operation service; while it lives,
        /// OperationFinished runs for each finished operation, and Dispose releases it.
        /// </summary>
        private ISubscription resultPopulationFinishedSubscription;
        /// <summary>
        /// A single progress entry shared by every execution this service loads;
        /// CreateAsyncProgress replaces it, and ClearResultsPopulationTask or the replay path
        /// dispose it when unfinished.
        /// </summary>
        private IProgressEntry asynchronousProgress;
        /// <summary>
        /// Backing field for the lazily resolved InvokeMethodService property.
        /// </summary>
        private IInvokeMethodService invokeMethodService;

        /// <summary>
        /// Sorted case list from the most recent task-based load, keyed by the progress handler's
        /// DurableId string; each load replaces the previous entry rather than merging into it.
        /// </summary>
        private readonly ConcurrentDictionary<string, IEnumerable<SystemPerformanceCase>> _resultDescriptionDic = new ConcurrentDictionary<string, IEnumerable<SystemPerformanceCase>>();
        /// <summary>
        /// One manager per task execution DurableId, created on demand by GetResultManager and
        /// disposed by RemoveResultManager.
        /// </summary>
        private readonly ConcurrentDictionary<DurableId, ISystemPerformanceResultManager> managers = new ConcurrentDictionary<DurableId, ISystemPerformanceResultManager>();
        /// <summary>
        /// The background loader for each execution. It is added by PopulateAllResults and removed
        /// by ClearResultsPopulationTask or RemoveResultManager; LoadResultsFromTask stops early if
        /// its entry is gone.
        /// </summary>
        private readonly ConcurrentDictionary<DurableId, TaskWithCancellation> executors = new ConcurrentDictionary<DurableId, TaskWithCancellation>();
        /// <summary>
        /// Serialises only CreateAsyncProgress, so two loaders cannot dispose and recreate the
        /// shared progress entry at the same time.
        /// </summary>
        private readonly object lockingObject = new object();
        /// <summary>
        /// Handlers are stored under their own DurableId string but looked up by
        /// TaskExecution.ConfigurationReference, so a handler only receives updates when those two
        /// strings are equal.
        /// </summary>
        private readonly ConcurrentDictionary<string, ISystemPerformanceProgressStatus> resultHandlers = new ConcurrentDictionary<string, ISystemPerformanceProgressStatus>();
        /// <summary>
        /// Backing field for the lazily resolved ResultService property.
        /// </summary>
        private IResultService resultService;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemPerformanceResultService"/> class.
        /// </summary>
        /// <param name="sysPerfOperationService">System performance operation service</param>
        public SystemPerformanceResultService(IOperationService sysPerfOperationService)
        {
            // A null service leaves the subscription unset; Dispose tolerates that through its
            // null-conditional calls, but OperationFinished is then never raised.
            if (sysPerfOperationService == null)
            {
                return;
            }

            this.resultPopulationFinishedSubscription = new OperationFinishedSubscription(sysPerfOperationService, this.OperationFinished, true);
        }

        /// <summary>
        /// Resolved from ServiceDirectory on first use and cached; if resolution gives null, the
        /// next access tries again, and callers use ?. so a missing service skips dispatcher work.
        /// </summary>
        private IInvokeMethodService InvokeMethodService => this.invokeMethodService ?? (this.invokeMethodService = ServiceDirectory.GetService<IInvokeMethodService>());

        /// <summary>
        /// Resolved and cached the same way; the query helpers call it without a null check.
        /// </summary>
        private IResultService ResultService => this.resultService ?? (this.resultService = ServiceDirectory.GetService<IResultService>());

        /// <summary>
        /// Called when [results loaded].
        /// </summary>
        public event EventHandler<SystemPerformanceResultsLoadedEvent> ResultsLoaded;

        /// <inheritdoc />
        public ISystemPerformanceResultManager GetResultManager(TaskExecution taskExecution)
        {
            // Get-or-create: a second call with the same DurableId returns the instance made by
            // the first call, so all results for one execution accumulate in one manager.
            if (this.managers.TryGetValue(taskExecution.DurableId, out ISystemPerformanceResultManager resultsManager))
            {
                return resultsManager;
            }

            resultsManager = new SystemPerformanceResultManager(taskExecution);
            this.managers[taskExecution.DurableId] = resultsManager;

            return resultsManager;
        }

        /// <inheritdoc />
        public void RemoveResultManager(DurableId id)
        {
            // The loader is disposed before the manager, so queued background work for this id is
            // released before the manager it fills is disposed.
            if (this.executors.TryRemove(id, out TaskWithCancellation value))
            {
                value.Dispose();
            }

            if (this.managers.TryRemove(id, out ISystemPerformanceResultManager resultManager))
            {
                // The handler for this execution is found by its configuration reference. This
                // manager has already left the dictionary, so the nested search in
                // UnRegisterResultHandledWorker cannot find it again, but it can remove another
                // manager that shares the same configuration reference.
                if (this.resultHandlers.TryGetValue(resultManager.TaskExecution.ConfigurationReference, out ISystemPerformanceProgressStatus performanceProgressStatus))
                {
                    this.UnRegisterResultHandledWorker(performanceProgressStatus);
                }

                resultManager.Dispose();
            }
        }

        /// <summary>
        /// Results the created.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="taskExecution">The task execution</param>
        /// <param name="case">The case.</param>
        /// <param name="resultType">Type of the result.</param>
        public void ResultCreated(Result result, TaskExecution taskExecution, SystemPerformanceCase @case, SystemPerformanceResultTypes resultType)
        {
            // Creates the manager on first use, so results can arrive before any loader or query
            // has run.
            var resultsManager = this.GetResultManager(taskExecution);
            if (resultsManager == null)
            {
                return;
            }

            // The result is always stored, even when no event follows.
            resultsManager.ResultCreated(result, @case, resultType);

           
            // Node results that arrive while the execution is still running are only stored;
            // AllResultsParsed later raises them as one batch per case, instead of one event per
            // result.
            if (taskExecution.IsRunning && resultType == SystemPerformanceResultTypes.NodeResult)
            {
                return;
            }

            // Every other case (any non-node type, or a node result after the run stopped) is
            // announced at once as a one-element batch.
            this.OnResultsLoaded(resultsManager, resultType, @case, new [] { result }); 
        }
        
        /// <summary>
        /// Marks the end of results transmission 
        /// </summary>
        /// <param name="taskExecution">the task execution</param>
        /// <param name="caseId">Task execution ID</param>
        /// <param name="resultType">Result type</param>
        public void AllResultsParsed(TaskExecution taskExecution, string caseId, SystemPerformanceResultTypes resultType)
        {
            // The case is rebuilt from its id so the node results stored under it can be fetched.
            SystemPerformanceCase @case = SystemPerformanceCaseHelper.GetCaseFromCaseId(caseId);
            ISystemPerformanceResultManager resultsManager = this.GetResultManager(taskExecution);
            if (resultsManager == null)
            {
                return;
            }

            IEnumerable<Result> allResults = Enumerable.Empty<Result>();
            // Only NodeResult produces a batch here. The listed types keep the empty set, because
            // ResultCreated already raised them one by one, and any unlisted type returns without
            // an event.
            switch (resultType)
            {
                case SystemPerformanceResultTypes.BranchResult:
                case SystemPerformanceResultTypes.CaseDescription:
                case SystemPerformanceResultTypes.EquipmentResult:
                case SystemPerformanceResultTypes.ProfileResult:
                case SystemPerformanceResultTypes.SensitivityDescription:
                case SystemPerformanceResultTypes.BoundaryCondition:   
                    break;
                case SystemPerformanceResultTypes.NodeResult:
                    allResults = resultsManager.GetNodeResults(new[] { @case });
                    break;
                default: 
                    return;
            }

            // Materialised once so that Any and the event do not enumerate the manager's results
            // twice.
            var results = allResults as Result[] ?? allResults.ToArray();
            // An empty batch raises no event.
            if (results.Any())
            {
                this.OnResultsLoaded(resultsManager, resultType, @case, results);
            }
        }

        /// <inheritdoc />
        public IEnumerable<Result> GetCaseDescriptionResults(TaskExecution taskExecution, IEnumerable<SystemPerformanceCase> selectedCases)
        {
            // With no manager, population is started, but PopulateAllResults only schedules work
            // and returns, so the second lookup can still miss and return an empty sequence.
            if (!this.managers.TryGetValue(taskExecution.DurableId, out ISystemPerformanceResultManager manager))
            {
                this.PopulateAllResults(taskExecution);
            }

            if (!this.managers.TryGetValue(taskExecution.DurableId, out manager))
            {
                //just in-case results manager is not yet populated
                return Enumerable.Empty<Result>();
            }

            // ToList hands back a snapshot, so callers do not enumerate the manager's live
            // collections while the loader keeps adding.
            IEnumerable<Result> results = manager.GetCaseDescriptionResults(selectedCases).ToList();
            return results;
        }

        /// <inheritdoc />
        public IReadOnlyDictionary<string, ResultVariableInfo> GetProfileVariables(TaskExecution taskExecution)
        {
            // Unlike the case-description and branch getters, this does not start population; an
            // unknown execution gets a new empty dictionary.
            if (!this.managers.TryGetValue(taskExecution.DurableId, out ISystemPerformanceResultManager resultsManager))
            {
                return new Dictionary<string, ResultVariableInfo>();
            }

            return resultsManager.ProfileVariables;
        }

        /// <inheritdoc />
        public IReadOnlyDictionary<string, ResultVariableInfo> GetNodeVariables(TaskExecution taskExecution)
        {
            // Same rule as the profile variables: no population is started, and an unknown
            // execution gets an empty dictionary.
            if (!this.managers.TryGetValue(taskExecution.DurableId, out ISystemPerformanceResultManager resultsManager))
            {
                return new Dictionary<string, ResultVariableInfo>();
            }

            return resultsManager.NodeVariables;
        }

        /// <inheritdoc />
        public IEnumerable<ResultProfile> GetProfileResults(TaskExecution taskExecution, IEnumerable<SystemPerformanceCase> selectedCases)
        {
            // An unknown execution gets an empty sequence without starting population.
            if (!this.managers.TryGetValue(taskExecution.DurableId, out ISystemPerformanceResultManager manager))
            {
                return Enumerable.Empty<ResultProfile>();
            }

            IEnumerable<ResultProfile> profiles = manager.GetProfileResults(selectedCases).ToList();
            return profiles;
        }

        /// <inheritdoc />
        public IEnumerable<Result> GetNodeResults(TaskExecution taskExecution, IEnumerable<SystemPerformanceCase> selectedCases)
        {
            // An unknown execution gets an empty sequence without starting population.
            if (!this.managers.TryGetValue(taskExecution.DurableId, out ISystemPerformanceResultManager manager))
            {
                return Enumerable.Empty<Result>();
            }

            IEnumerable<Result> results = manager.GetNodeResults(selectedCases).ToList();
            return results;
        }

        /// <inheritdoc />
        public IEnumerable<Result> GetBranchResults(TaskExecution taskExecution, IEnumerable<SystemPerformanceCase> selectedCases)
        {
            // Same two-step lookup as GetCaseDescriptionResults: population is started, and an
            // empty sequence is returned if the manager is still missing right after it.
            if (!this.managers.TryGetValue(taskExecution.DurableId, out ISystemPerformanceResultManager manager))
            {
                this.PopulateAllResults(taskExecution);
            }

            if (!this.managers.TryGetValue(taskExecution.DurableId, out manager))
            {
                //just in-case results manager is not yet populated for example when we navigate back to a SystemPerformance that just got finished
                return Enumerable.Empty<Result>();
            }

            IEnumerable<Result> results = manager.GetBranchResults(selectedCases).ToList();
            return results;
        }

        /// <inheritdoc />
        public void PopulateAllResults(TaskExecution taskExecution)
        {
            // The whole body runs on the thread pool; the caller never waits for loading or for a
            // previous loader.
            Task.Factory.StartNew(() =>
            {
                TaskExecution execution = taskExecution;
                // Waits up to one minute for an earlier loader of the same execution to remove its
                // entry; after the timeout it goes on regardless.
                SpinWait.SpinUntil(() => !this.ExecutorDictionaryContainsTask(execution), TimeSpan.FromMinutes(1));

                // A loader still registered after the wait is disposed before the new one is
                // built.
                if (this.executors.TryGetValue(taskExecution.DurableId, out TaskWithCancellation value))
                {
                    value.Dispose();
                }

                // Disposes any previous shared progress entry and creates a fresh one;
                // LoadingSystemPerformanceResults does this again once the loader runs.
                this.CreateAsyncProgress();
                // The action given to the executor removes its entry from the executors dictionary
                // and closes the shared progress entry.
                var executor = new TaskWithCancellation(() =>
                {
                    this.ClearResultsPopulationTask(taskExecution);
                });

                this.executors.TryAdd(taskExecution.DurableId, executor);
                // The executor itself is passed as the cancellation token, so the loader and every
                // task it queues later see the same cancellation state.
                executor.AddTask(() => { this.LoadingSystemPerformanceResults(taskExecution, executor); }, nameof(this.LoadingSystemPerformanceResults));
            });
        }

        private bool ExecutorDictionaryContainsTask(TaskExecution taskExecution)
        {
            // Presence test only; the executor's state is not inspected.
            return this.executors.TryGetValue(taskExecution.DurableId, out _);
        }

        /// <inheritdoc />
        public void ResultHandled(SystemPerformanceProgressResultTypes resultType, SystemPerformanceResultsLoadedEvent resultLoadedEvent)
        {
            var resultsManager = resultLoadedEvent.ResultsManager;
            // Handler notifications are suppressed while the execution runs; only a stopped
            // execution forwards handled results.
            if (resultsManager.TaskExecution.IsRunning)
            {
                return;
            }

            // Without a handler registered under the execution's configuration reference, the
            // notification is dropped.
            if (!this.resultHandlers.TryGetValue(resultsManager.TaskExecution.ConfigurationReference, out ISystemPerformanceProgressStatus performanceProgressStatus))
            {
                return;
            }

            performanceProgressStatus.ResultHandled(resultType, resultLoadedEvent);
        }
        
        /// <inheritdoc />
        public void RegisterResultHandledWorker(ISystemPerformanceProgressStatus systemPerformanceProgressStatus)
        {
            // Removing first lets the new handler replace one with the same id. That removal also
            // disposes any manager whose configuration reference equals the id, so re-registering
            // discards the cached results for it.
            this.UnRegisterResultHandledWorker(systemPerformanceProgressStatus);
            this.resultHandlers.TryAdd(systemPerformanceProgressStatus.DurableId.ToString(), systemPerformanceProgressStatus);
        }

        /// <inheritdoc />
        public void UnRegisterResultHandledWorker(ISystemPerformanceProgressStatus systemPerformanceProgressStatus)
        {
            // An id that was not registered stops here, and no manager is touched.
            if (!this.resultHandlers.TryRemove(systemPerformanceProgressStatus.DurableId.ToString(), out _))
            {
                return;
            }

            // Values are copied to a list because RemoveResultManager changes the dictionary.
            var allManagers = this.managers.Values.ToList();
            // Only the first matching manager is removed, even if several share the configuration
            // reference.
            ISystemPerformanceResultManager resultManager = allManagers.FirstOrDefault(k => k.TaskExecution.ConfigurationReference.Equals(systemPerformanceProgressStatus.DurableId.ToString()));
            if (resultManager != null)
            {
                this.RemoveResultManager(resultManager.TaskExecution.DurableId);
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Keys are copied first because each RemoveResultManager call removes from the
            // dictionary being walked.
            var keyList = this.managers.Keys.ToList();
            foreach (DurableId key in keyList)
            {
                this.RemoveResultManager(key);
            }

            // The progress entry and then the operation subscription are released after all
            // managers, so no further OperationFinished calls arrive.
            this.asynchronousProgress?.Dispose();
            this.asynchronousProgress = null;

            this.resultPopulationFinishedSubscription?.Dispose();
            this.resultPopulationFinishedSubscription = null;
        }

        private void LoadingSystemPerformanceResults(TaskExecution rTaskExecution, ITaskCancellation token)
        {
            // A short busy wait on the loader thread before the progress entry is rebuilt.
            Thread.SpinWait(50);
            // The fresh entry starts at zero with the current time and the loading message.
            this.asynchronousProgress = this.CreateAsyncProgress();
            this.asynchronousProgress.Value = 0;
            this.asynchronousProgress.StartTime = DateTime.Now;
            this.asynchronousProgress.Message = CoreStrings.Loading_SystemPerformanceResults;
            ISettingsService settingsService = ServiceDirectory.GetService<ISettingsService>();
            // Reads the output-summary switch as text. A missing settings service, a missing value
            // or any text bool.TryParse rejects (for example "yes") all give false; "True" or
            // "true" gives true.
            if (settingsService == null || !bool.TryParse(settingsService.GetValue("SP_PopulateOutputSummaryResults"), out bool result1))
            {
                result1 = false;
            }

            // No manager yet means nothing is cached, so results are read from the store; an
            // existing manager is replayed instead.
            if (!this.managers.TryGetValue(rTaskExecution.DurableId, out ISystemPerformanceResultManager resultManager))
            {
                this.LoadResultsFromTask(rTaskExecution, token, result1);
                return;
            }

            // The replay path does not clear the executor entry itself; only the executor's action
            // or RemoveResultManager does that.
            this.LoadResultsFromBackupManager(rTaskExecution, token, resultManager, result1);

        }

        private void LoadResultsFromTask(TaskExecution taskExecution, ITaskCancellation token, bool isOutputSummaryResultsReadFlagON)
        {
            // The executor is needed to queue the final stage, so a load whose entry was already
            // removed does nothing.
            if (!this.executors.TryGetValue(taskExecution.DurableId, out TaskWithCancellation executor))
            {
                return;
            }

            // Creates the manager now, so later GetResultManager calls and the replay path find
            // it.
            var resultManager = this.GetResultManager(taskExecution);

            IResultService service = ServiceDirectory.GetService<IResultService>();
            // The handler start call is posted to the dispatcher at Send priority and not awaited,
            // so reading continues at once.
            if (this.resultHandlers.TryGetValue(taskExecution.ConfigurationReference, out ISystemPerformanceProgressStatus statusHandler))
            {
                this.InvokeMethodService?.BeginInvoke(() => statusHandler.StartReadingResults(), PipesimDispatcherPriority.Send);
            }

            // Progress is counted in fixed steps: 2 after metadata, 1 after boundary data, 3 after
            // cases, 1 in the query callback, then the remainder up to 100 once splitting ends.
            this.GetMetaDataResults(taskExecution, resultManager, token);
            statusHandler?.IncreaseProgress(2);

            // On cancellation the executor entry is removed and the shared progress closed, so a
            // later PopulateAllResults does not wait the full minute.
            if (token.IsCancellationRequested)
            {
                this.ClearResultsPopulationTask(taskExecution);
                return;
            }

            this.GetExtraDataResults(taskExecution, resultManager, token);
            statusHandler?.IncreaseProgress(1);

            // The output-summary query runs only when the setting is on and adds no progress step.
            if (isOutputSummaryResultsReadFlagON)
            {
                this.GetOutputResults(taskExecution, resultManager, token);
            }

            // ToList forces the case grouping to run now; that also stores every case description
            // in the manager and raises its CaseDescription events.
            List<SystemPerformanceCase> allCases = this.GetAllCases(taskExecution, resultManager, token).ToList();
            statusHandler?.IncreaseProgress(3);

            if (token.IsCancellationRequested)
            {
                this.ClearResultsPopulationTask(taskExecution);
                return;
            }

            // Sorted with the case type's own ordering before it is handed to the handler and
            // stored in the case dictionary.
            allCases.Sort();
            // The final stage is queued on the executor rather than run inline, so this method
            // returns once the cases are known.
            executor.AddTask(() =>
            {
                if (token.IsCancellationRequested)
                {
                    return;
                }

                if (statusHandler != null)
                {
                    // The old list for this handler is removed before the new one is added,
                    // because TryAdd would not overwrite it.
                    if (this._resultDescriptionDic.TryGetValue(statusHandler.DurableId.ToString(), out IEnumerable<SystemPerformanceCase> enumerableList))
                    {
                        this._resultDescriptionDic.TryRemove(statusHandler.DurableId.ToString(), out enumerableList);
                    }

                    this._resultDescriptionDic.TryAdd(statusHandler.DurableId.ToString(), allCases);
                }

                // Starts the asynchronous node, branch and profile query; its callback does the
                // rest of the work.
                this.LoadingResultsFinished(taskExecution, resultManager, token, statusHandler, allCases);

            }, nameof(this.LoadingResultsFinished));
        }

        private void LoadResultsFromBackupManager(TaskExecution taskExecution, ITaskCancellation token, ISystemPerformanceResultManager sysPerfResultManager, bool isOutputSummaryResultsReadFlagON)
        {
            // The handler may be missing; every later use checks for null.
            this.resultHandlers.TryGetValue(taskExecution.ConfigurationReference, out ISystemPerformanceProgressStatus statusHandler);
            // Set on the dispatcher thread and polled by this worker to learn when the case list
            // has been handed over.
            bool progressBarHandled = false;
            if (statusHandler != null)
            {
                // The replay path calls StartLoadingResults, not StartReadingResults, because
                // nothing is read from the store here.
                this.InvokeMethodService?.BeginInvoke(() => statusHandler.StartLoadingResults(),
                    PipesimDispatcherPriority.Send);
            }

            // Sensitivity and boundary events carry a null case and no results; subscribers must
            // read those sets from the manager passed as sender.
            if (sysPerfResultManager.SensitivityDescriptionResults.Any())
            {
                this.OnResultsLoaded(sysPerfResultManager, SystemPerformanceResultTypes.SensitivityDescription, null, Enumerable.Empty<Result>());
            }

            if (sysPerfResultManager.BoundaryConditionsResults.Any())
            {
                this.OnResultsLoaded(sysPerfResultManager, SystemPerformanceResultTypes.BoundaryCondition, null, Enumerable.Empty<Result>());
            }

            // Output summaries are replayed only when the setting is on, and unlike the two events
            // above they carry the actual results.
            if (isOutputSummaryResultsReadFlagON && sysPerfResultManager.OutputSummaryResults.Any())
            {
                this.OnResultsLoaded(sysPerfResultManager, SystemPerformanceResultTypes.OutputSummary, null, sysPerfResultManager.OutputSummaryResults);
            }

            if (sysPerfResultManager.CaseDescriptionResults.Any())
            {
                // An empty parent makes each result's case come from its name again, and a
                // CaseDescription event is raised per case.
                var allCases = this.LoadingCaseDescriptionResults(sysPerfResultManager, sysPerfResultManager.CaseDescriptionResults.ToArray(), token, SystemPerformanceCase.Empty);

                // The worker blocks until the dispatcher has run SetAvailableCases, so the handler
                // knows the cases before any profile, node or branch event arrives.
                this.InvokeMethodService?.BeginInvoke(() =>
                        {
                            statusHandler?.SetAvailableCases(allCases);
                            progressBarHandled = true;
                        },
                        PipesimDispatcherPriority.ContextIdle);

                SpinWait.SpinUntil(() => progressBarHandled);
            }

            // Replay order is profile, then node, then branch, with one event per case.
            if (sysPerfResultManager.ProfileResults.Any())
            {

                foreach (KeyValuePair<SystemPerformanceCase, List<Result>> keyValuePair in sysPerfResultManager.AvailableProfileResults)
                {
                    this.OnResultsLoaded(sysPerfResultManager, SystemPerformanceResultTypes.ProfileResult, keyValuePair.Key, keyValuePair.Value.ToList());
                }
            }

            if (sysPerfResultManager.NodeResults.Any())
            {
                foreach (KeyValuePair<SystemPerformanceCase, List<Result>> keyValuePair in sysPerfResultManager.AvailableNodeResults)
                {
                    this.OnResultsLoaded(sysPerfResultManager, SystemPerformanceResultTypes.NodeResult, keyValuePair.Key, keyValuePair.Value);
                }
            }

            if (sysPerfResultManager.BranchResults.Any())
            {
                foreach (KeyValuePair<SystemPerformanceCase, List<Result>> keyValuePair in sysPerfResultManager.AvailableBranchResults)
                {
                    this.OnResultsLoaded(sysPerfResultManager, SystemPerformanceResultTypes.BranchResult, keyValuePair.Key, keyValuePair.Value);
                }
            }

            // The shared progress entry is closed only if it has not already finished.
            if (this.asynchronousProgress != null && !this.asynchronousProgress.IsFinished)
            {
                this.asynchronousProgress.Dispose();
            }
        }

        private void GetMetaDataResults(TaskExecution rTaskExecution, ISystemPerformanceResultManager resultManager, ITaskCancellation token)
        {

            // Signalled by the query callback so this thread can wait for the asynchronous query
            // to finish.
            ManualResetEvent manualEvent = new ManualResetEvent(false);
            // Stays an empty list if the callback has not run before the wait ends, so nothing is
            // stored.
            IEnumerable<Result> results = new List<Result>();
            using (new StopWatchDebugLogger(nameof(this.GetMetaDataResults), DebugLogger.LogInfoType.OperationService))
            {
                // Selects results with no result type and unstructured items with no name; the
                // tabular and array criteria keep their defaults.
                ResultAccessor.QueryCriteria resultHasNameCriteria = new ResultAccessor.QueryCriteria
                {
                    ResultType = QueryConstraint<string>.IsNull(),
                };

                UnstructureDataItemAccessor.QueryCriteria unstructureCriteria = new UnstructureDataItemAccessor.QueryCriteria
                {
                    Name = QueryConstraint<string>.IsNull()
                };

                TabularDataItemAccessor.QueryCriteria tabularCriteria = new TabularDataItemAccessor.QueryCriteria();
                ArrayDimensionAccessor.QueryCriteria arrayDimensionCriteria = new ArrayDimensionAccessor.QueryCriteria();
                if (token.IsCancellationRequested)
                {
                    return;
                }

                // The pending query is handed to the token through AddResultQuery, and the
                // callback writes the captured results variable before setting the event.
                token.AddResultQuery(this.ResultService.BeginQuery(rTaskExecution, resultHasNameCriteria, unstructureCriteria, tabularCriteria, arrayDimensionCriteria, ar =>
                {
                    results = this.ResultService.EndQuery(ar);
                    manualEvent.Set();
                }, null, null));

                if (token.IsCancellationRequested)
                {
                    return;
                }

                // Waits at most two minutes; after a timeout the loop below sees whatever results
                // holds at that moment.
                manualEvent.WaitOne(TimeSpan.FromMinutes(2));
            }

            foreach (Result result in results)
            {
                // Everything returned is stored as a sensitivity description under the empty case;
                // no event is raised here, unlike the boundary and output-summary queries.
                resultManager.ResultCreated(result, SystemPerformanceCase.Empty, SystemPerformanceResultTypes.SensitivityDescription);
            }
        }

        private void GetExtraDataResults(TaskExecution rTaskExecution, ISystemPerformanceResultManager resultManager, ITaskCancellation token)
        {
            ManualResetEvent manualEvent = new ManualResetEvent(false);
            var results = new List<Result>();
            // Selects results with no name and type "Output"; these are stored as boundary
            // conditions.
            ResultAccessor.QueryCriteria resultBelongToOutputCriteria = new ResultAccessor.QueryCriteria
            {
                Name = QueryConstraint<string>.IsNull(),
                ResultType = "Output"
            };

            UnstructureDataItemAccessor.QueryCriteria resultHasItemCriteria = new UnstructureDataItemAccessor.QueryCriteria
            {
                Name = QueryConstraint<string>.IsNull(),
            };

            TabularDataItemAccessor.QueryCriteria tabularCriteria = new TabularDataItemAccessor.QueryCriteria();
            ArrayDimensionAccessor.QueryCriteria arrayDimensionCriteria = new ArrayDimensionAccessor.QueryCriteria();

            token.AddResultQuery(this.ResultService.BeginQuery(rTaskExecution, resultBelongToOutputCriteria, resultHasItemCriteria, tabularCriteria, arrayDimensionCriteria, ar =>
            {
                results = this.ResultService.EndQuery(ar).ToList();
                manualEvent.Set();
            }, null, null));

            if (token.IsCancellationRequested)
            {
                return;
            }

            // Same two-minute bound as the metadata query.
            manualEvent.WaitOne(TimeSpan.FromMinutes(2));

            foreach (Result result in results)
            {
                resultManager.ResultCreated(result, SystemPerformanceCase.Empty, SystemPerformanceResultTypes.BoundaryCondition);
            }

            // Raised even when the list is empty, with a null case.
            this.OnResultsLoaded(resultManager, SystemPerformanceResultTypes.BoundaryCondition, null, results);
        }

        private void GetOutputResults(TaskExecution rTaskExecution, ISystemPerformanceResultManager resultManager, ITaskCancellation token)
        {
            ManualResetEvent manualEvent = new ManualResetEvent(false);
            List<Result> results = new List<Result>();

            // Selects only results named "RecordsOutputCache" with type "Output".
            ResultAccessor.QueryCriteria resultIsOutputSummaryCriteria = new ResultAccessor.QueryCriteria()
            {
                Name = "RecordsOutputCache",
                ResultType = "Output"
            };

            UnstructureDataItemAccessor.QueryCriteria resultHasItemCriteria = new UnstructureDataItemAccessor.QueryCriteria { };
            TabularDataItemAccessor.QueryCriteria tabularCriteria = new TabularDataItemAccessor.QueryCriteria();
            ArrayDimensionAccessor.QueryCriteria arrayDimensionCriteria = new ArrayDimensionAccessor.QueryCriteria();

            token.AddResultQuery(this.ResultService.BeginQuery(rTaskExecution, resultIsOutputSummaryCriteria, resultHasItemCriteria, tabularCriteria, arrayDimensionCriteria, ar =>
            {
                results = this.ResultService.EndQuery(ar).ToList();
                manualEvent.Set();
            }, null, null));

            if (token.IsCancellationRequested)
            {
                return;
            }

            manualEvent.WaitOne(TimeSpan.FromMinutes(2));

            // Results without items are dropped before they are stored or announced.
            var filteredResults = results.Where(r => r.ResultItems.Any()).ToList();

            foreach (Result result in filteredResults)
            {
                resultManager.ResultCreated(result, SystemPerformanceCase.Empty, SystemPerformanceResultTypes.OutputSummary);
            }

            // Raised even when filtering left nothing, with a null case.
            this.OnResultsLoaded(resultManager, SystemPerformanceResultTypes.OutputSummary, null, filteredResults);
        }

        private IEnumerable<SystemPerformanceCase> GetAllCases(TaskExecution rTaskExecution, ISystemPerformanceResultManager resultManager,
            ITaskCancellation token)
        {
            IEnumerable<Result> results;
            using (new StopWatchDebugLogger(nameof(this.GetAllCases), DebugLogger.LogInfoType.OperationService))
            {
                // Unlike the other queries, this fetch is synchronous and is timed by the debug
                // logger.
                results = this.ResultService.GetResults(rTaskExecution, "CaseDescription").ToList();
            }

            // An empty parent makes the case of each result come from its name.
            IEnumerable<SystemPerformanceCase> allCaseCollection = this.LoadingCaseDescriptionResults(resultManager, results, token, SystemPerformanceCase.Empty);
            return allCaseCollection;
        }

        private void LoadingResultsFinished(TaskExecution rTaskExecution, ISystemPerformanceResultManager resultManager, ITaskCancellation token,
            ISystemPerformanceProgressStatus statusHandler, List<SystemPerformanceCase> allCases)
        {

            UnstructureDataItemAccessor.QueryCriteria resultHasItemCriteria = new UnstructureDataItemAccessor.QueryCriteria { };
            TabularDataItemAccessor.QueryCriteria tabularCriteria = new TabularDataItemAccessor.QueryCriteria();
            ArrayDimensionAccessor.QueryCriteria arrayDimensionCriteria = new ArrayDimensionAccessor.QueryCriteria();
            // A cancelled load stops before the final query is issued.
            if (token.IsCancellationRequested)
            {
                return;
            }

            // One query fetches all three kinds; the callback splits them by ResultType
            // afterwards.
            ResultAccessor.QueryCriteria resultIsNodeBranchOrProfileCriteria = new ResultAccessor.QueryCriteria
            {
                ResultType = new QueryConstraint<string>(new[] { "NodeResult",
                    "BranchResult",
                    "ProfileResult" })
            };

            token.AddResultQuery(this.ResultService.BeginQuery(rTaskExecution, resultIsNodeBranchOrProfileCriteria, resultHasItemCriteria, tabularCriteria, arrayDimensionCriteria, ar =>
            {
                this.ISystemPerformanceResultManagerCallback(ar, resultManager, token, statusHandler, allCases);
            }, null, statusHandler));

        }

        private void ISystemPerformanceResultManagerCallback(IAsyncResult ar,
            ISystemPerformanceResultManager resultManager, ITaskCancellation token,
            ISystemPerformanceProgressStatus statusHandler, List<SystemPerformanceCase> allCases)
        {
            if (token.IsCancellationRequested)
            {
                return;
            }

            // Ends the query and keeps results that have items, plus all profile results even
            // without items.
            var filteredResults = this.ResultService.EndQuery(ar).Where(r => r.ResultItems.Any() || r.ResultType == "ProfileResult").ToList();

            statusHandler?.IncreaseProgress(1);
            // Each map is filled once, by the splitting task, and read only in the continuation
            // after it.
            var nodeCaseMap = new ConcurrentDictionary<SystemPerformanceCase, List<Result>>();
            var branchCaseMap = new ConcurrentDictionary<SystemPerformanceCase, List<Result>>();
            var profileCaseMap = new ConcurrentDictionary<SystemPerformanceCase, List<Result>>();
            // The split runs as a token task, and the continuation runs only after it completes.
            token.AddTask(() => SlimLoopIterateAllResults(filteredResults, nodeCaseMap, branchCaseMap, profileCaseMap), "ExportNodeBranchProfileCaseMaps")
                    .ContinueWith(task =>
                    {
                        if (statusHandler != null)
                        {
                            // Pushes progress to exactly 100: a handler at 7 receives 93.
                            double completeProgress = (100 - statusHandler.CurrentReadingProgress());
                            statusHandler.IncreaseProgress(completeProgress);
                            statusHandler.OnReadingFinished();
                            // Waits up to two seconds for the handler to handle the finished
                            // state, then continues either way.
                            SpinWait.SpinUntil(() => statusHandler.FinishedProgressHandled, TimeSpan.FromSeconds(2));
                            // With no cases, the handler is not switched to loading and no case
                            // list is sent.
                            if (allCases.Any())
                            {
                                // Both calls are posted at ContextIdle in this order; the worker
                                // then waits up to four seconds for the handler to report it is
                                // ready.
                                this.InvokeMethodService?.BeginInvoke(statusHandler.StartLoadingResults, PipesimDispatcherPriority.ContextIdle);

                                //once we have all cases, we can start and wait for the progress bar to started handling the loaded cases
                                this.InvokeMethodService?.BeginInvoke(() =>
                                    {
                                        statusHandler?.SetAvailableCases(allCases);
                                    },
                                    PipesimDispatcherPriority.ContextIdle);
                                SpinWait.SpinUntil(() => statusHandler.ReadyForLoadingResults, TimeSpan.FromSeconds(4));
                            }
                        }

                        // Node, branch and profile delivery are queued as three separate token
                        // tasks. Each one checks cancellation before every case and stores a
                        // case's results before announcing them.
                        token.AddTask(() =>
                        {

                            foreach (KeyValuePair<SystemPerformanceCase, List<Result>> caseNodeResults in nodeCaseMap)
                            {
                                //continue only if we haven't cancelled the task
                                if (token.IsCancellationRequested)
                                {
                                    return;
                                }

                                resultManager.BranchNodeOrProfileResultsCreated(caseNodeResults.Value, caseNodeResults.Key, SystemPerformanceResultTypes.NodeResult);

                                this.OnResultsLoaded(resultManager, SystemPerformanceResultTypes.NodeResult, caseNodeResults.Key, caseNodeResults.Value);
                            }
                        }, "QuerySystemPerformanceNodeCaseResult");

                        token.AddTask(() =>
                        {
                            foreach (KeyValuePair<SystemPerformanceCase, List<Result>> caseBranchResults in branchCaseMap)
                            {
                                //continue only if we haven't cancelled the task
                                if (token.IsCancellationRequested)
                                {
                                    return;
                                }

                                resultManager.BranchNodeOrProfileResultsCreated(caseBranchResults.Value, caseBranchResults.Key,
                                    SystemPerformanceResultTypes.BranchResult);

                                this.OnResultsLoaded(resultManager, SystemPerformanceResultTypes.BranchResult, caseBranchResults.Key, caseBranchResults.Value);
                            }
                        }, "QuerySystemPerformanceBranchCaseResult");

                        token.AddTask(() =>
                        {

                            foreach (KeyValuePair<SystemPerformanceCase, List<Result>> caseBranchResults in profileCaseMap)
                            {
                                //continue only if we haven't cancelled the task
                                if (token.IsCancellationRequested)
                                {
                                    return;
                                }

                                resultManager.BranchNodeOrProfileResultsCreated(caseBranchResults.Value, caseBranchResults.Key, SystemPerformanceResultTypes.ProfileResult);
                                this.OnResultsLoaded(resultManager, SystemPerformanceResultTypes.ProfileResult, caseBranchResults.Key, caseBranchResults.Value);
                            }
                            // Reached only when the profile loop was not cancelled; it signals
                            // with an empty case and no results that profile delivery has
                            // finished.
                            var systemPerformanceResultsLoadedEvent = new SystemPerformanceResultsLoadedEvent(SystemPerformanceResultTypes.AllProfileResultsLoaded, resultManager, SystemPerformanceCase.Empty, Enumerable.Empty<Result>().ToArray());
                            this.ResultsLoaded?.Invoke(resultManager, systemPerformanceResultsLoadedEvent);
                        }, "QuerySystemPerformanceProfileCaseResult");
                    });
        }

        private void OnResultsLoaded(ISystemPerformanceResultManager resultManager, SystemPerformanceResultTypes resultType, SystemPerformanceCase @case, IEnumerable<Result> resultItems)
        {
            // ToArray gives each event its own array. Handlers run on the raising thread, often a
            // worker, and receive the manager as sender, not this service.
            var resultEvent = new SystemPerformanceResultsLoadedEvent(resultType, resultManager, @case,
                resultItems.ToArray());

            this.ResultsLoaded?.Invoke(resultManager, resultEvent);
        }

        private static void SlimLoopIterateAllResults(List<Result> results,
            ConcurrentDictionary<SystemPerformanceCase, List<Result>> nodeCaseMap,
            ConcurrentDictionary<SystemPerformanceCase, List<Result>> branchCaseMap,
            ConcurrentDictionary<SystemPerformanceCase, List<Result>> profileCaseMap)
        {
            // A single sequential pass. Equal cases share one list: two NodeResult entries whose
            // descriptions yield the same case produce one key with a list of two.
            foreach (Result res in results)
            {
                SystemPerformanceCase destinationCaseMap;
                switch (res.ResultType)
                {
                    // Node and branch results need items; result types outside the three listed
                    // ones are ignored.
                    case "NodeResult" when res.ResultItems.Any():
                        destinationCaseMap = SystemPerformanceCaseHelper.GetCaseFromDescription(res.Description);
                        if (!nodeCaseMap.TryGetValue(destinationCaseMap, out List<Result> cachedNodeResults))
                        {
                            cachedNodeResults = new List<Result>();
                            nodeCaseMap[destinationCaseMap] = cachedNodeResults;
                        }

                        cachedNodeResults.Add(res);
                        break;
                    case "BranchResult" when res.ResultItems.Any():
                        destinationCaseMap = SystemPerformanceCaseHelper.GetCaseFromDescription(res.Description);
                        if (!branchCaseMap.TryGetValue(destinationCaseMap, out List<Result> cachedBranchResults))
                        {
                            cachedBranchResults = new List<Result>();
                            branchCaseMap[destinationCaseMap] = cachedBranchResults;
                        }

                        cachedBranchResults.Add(res);
                        break;
                    case "ProfileResult":
                        destinationCaseMap = SystemPerformanceCaseHelper.GetCaseFromDescription(res.Description);
                        // A profile whose description yields no case is skipped instead of being
                        // grouped.
                        if (destinationCaseMap != null)
                        {
                            if (!profileCaseMap.TryGetValue(destinationCaseMap, out List<Result> cachedProfileResults))
                            {
                                cachedProfileResults = new List<Result>();
                                profileCaseMap[destinationCaseMap] = cachedProfileResults;
                            }

                            cachedProfileResults.Add(res);
                        }

                        break;
                }

            }
        }

        private IEnumerable<SystemPerformanceCase> LoadingCaseDescriptionResults(ISystemPerformanceResultManager resultManager, IEnumerable<Result> results, ITaskCancellation token, SystemPerformanceCase parent)
        {
            // Groups results by case so that one event is raised per case rather than one per
            // result.
            var allCaseDictionary = new Dictionary<SystemPerformanceCase, List<Result>>();
            foreach (Result result in results)
            {
                if (token.IsCancellationRequested)
                {
                    // Cancellation returns an empty sequence; results already stored in the
                    // manager stay there, but no events are raised for them.
                    return Enumerable.Empty<SystemPerformanceCase>();
                }

                // A non-empty parent puts every result under that one case; an empty parent makes
                // each result's case come from its name.
                SystemPerformanceCase sysPerfCase = parent;

                if (sysPerfCase.IsEmpty)
                {
                    sysPerfCase = SystemPerformanceCaseHelper.GetCaseFromResultName(result);
                    IList<string> extraInfoFromDescription = result.GetExtraInfoFromDescription().ToList();
                    // With no extra info a case counts as converged. With extra info,
                    // bool.TryParse sets false on unparseable text, so "false" or "abc" both mark
                    // the case unconverged.
                    bool isCaseConverged = true;
                    if (extraInfoFromDescription.Any())
                    {
                        bool.TryParse(extraInfoFromDescription.First(), out isCaseConverged);
                    }

                    sysPerfCase.SetConverged(isCaseConverged);
                }

                if (!allCaseDictionary.TryGetValue(sysPerfCase, out var caseDescriptionResults))
                {
                    caseDescriptionResults = new List<Result>();
                    allCaseDictionary[sysPerfCase] = caseDescriptionResults;
                }

                caseDescriptionResults.Add(result);
                // Each result is stored as soon as it is seen; the grouped events follow after the
                // loop.
                resultManager.ResultCreated(result, sysPerfCase, SystemPerformanceResultTypes.CaseDescription);
            }

            foreach (var keyValuePair in allCaseDictionary)
            {
                this.OnResultsLoaded(resultManager, SystemPerformanceResultTypes.CaseDescription, keyValuePair.Key, keyValuePair.Value);
            }

            // The keys come in dictionary order; callers that need an order sort them.
            return allCaseDictionary.Keys;
        }

        private IProgressEntry CreateAsyncProgress()
        {
            // The lock keeps the dispose-and-recreate of the shared entry atomic between loaders.
            lock (this.lockingObject)
            {
                this.asynchronousProgress?.Dispose();

                IStateService stateService = ServiceDirectory.GetService<IStateService>();
                if (stateService == null)
                {
                    // Without a state service the field is left as it is and returned.
                    return this.asynchronousProgress;
                }

                // The entry is looked up by a fixed name, shows an indeterminate bar with no
                // cancel action, and uses the loading description.
                this.asynchronousProgress = stateService.GetOrCreateAsynchronousProgress("LoadingSystemPerformanceResults");
                this.asynchronousProgress.CancelAction = null;
                this.asynchronousProgress.IsIndeterminate = true;
                this.asynchronousProgress.Description = CoreStrings.Loading_SystemPerformanceResults;

                return this.asynchronousProgress;
            }
        }

        private void ClearResultsPopulationTask(TaskExecution taskExecution)
        {
            // Removing the entry lets a waiting PopulateAllResults for the same execution
            // continue.
            this.executors.TryRemove(taskExecution.DurableId, out _);
            // The progress entry is shared, so closing it here also ends the display for any other
            // execution still loading.
            if (this.asynchronousProgress != null && !this.asynchronousProgress.IsFinished)
            {
                this.asynchronousProgress.Dispose();
            }
        }

        private void OperationFinished(object sender, OperationStatusEventArgs e)
        {
            // Finished operations without a task execution are ignored.
            var finishedTaskExecution = e.Status.Result;
            if (finishedTaskExecution == null)
            {
                return;
            }

            // Walks the managers to find one whose stored task execution has the same
            // configuration reference as the finished one.
            foreach (var manager in this.managers)
            {
                try
                {
                    // Resolves the stored task execution for the manager's key; keys that do not
                    // resolve are skipped.
                    var serializedObject = FacadeAccessor.Resolve<TaskExecution>(manager.Key);
                    if (serializedObject == null)
                    {
                        continue;
                    }

                    if (serializedObject.ConfigurationReference != finishedTaskExecution.ConfigurationReference)
                    {
                        continue;
                    }

                    // With no manager or no subscriber, the method returns without trying the
                    // remaining managers.
                    if (!this.managers.TryGetValue(serializedObject.DurableId, out var result) || this.ResultsLoaded == null)
                    {
                        return;
                    }

                    var systemPerformanceResultsLoadedEvent = new SystemPerformanceResultsLoadedEvent(SystemPerformanceResultTypes.AllResultsLoaded, result, SystemPerformanceCase.Empty, Enumerable.Empty<Result>().ToArray());
                    // Only the first matching manager receives AllResultsLoaded, with an empty
                    // case and no results.
                    ResultsLoaded?.Invoke(result, systemPerformanceResultsLoadedEvent);
                    return;
                }
                catch (Exception exception)
                {
                    // An exception for one manager is written to the console and the loop moves on
                    // to the next manager.
                    Console.WriteLine(exception);
                }
            }
        }
    }
}
