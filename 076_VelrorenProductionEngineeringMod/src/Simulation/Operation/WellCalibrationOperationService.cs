/*
 * Runs a well calibration operation as one engine per active test, then an optional second round
 * of normalized tests. RunAsync resets per-operation state kept in concurrent dictionaries and
 * starts each test through GetRunTasks and SimulateOperationPerTest. Each engine's
 * OperationFinished event leads to FinishOperation, which records the test and removes its
 * provider. Once nothing is left and the round may end, it raises the combined OperationFinished.
 * With several active tests, RunNormalizedTestAfterTestCompletes waits for the first round and
 * then starts normalized runs or ends the operation. Stop and Close dispose engines, and running
 * tests treat that as cancellation.
 */
using CaseFinishedEventArgs = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.CaseFinishedEventArgs;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.WellCalibration;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    internal partial class WellCalibrationOperationService : IOperationService, IOperationFileService
    {
        /// <summary>
        /// Maps operation to results provider to EngineData for engines that are currently running.
        /// Stop disposes these engines, and each test's continuation removes its own entry.
        /// </summary>
        private readonly OperationRunningEngineInstances _runningEngineInstances = new OperationRunningEngineInstances();
        /// <summary>
        /// Maps operation to test name to keyword map. It is rebuilt per run and cleared when the
        /// operation finishes.
        /// </summary>
        private readonly OptimizeKeywordMapInstances _optimizeKeywordMapInstances = new OptimizeKeywordMapInstances();
        /// <summary>
        /// Maps operation to results provider to prebuilt input. A provider's presence here marks
        /// it as part of the current run, and FinishOperation removes it when the test ends.
        /// </summary>
        private readonly OperationResultProviderOperationInput _operationResultProviderOperationInput = new OperationResultProviderOperationInput();
        private readonly OperationAppMetrics _operationAppMetrics = new OperationAppMetrics();
        /// <summary>
        /// The per-operation RunStatus. Its absence makes FinishOperation ignore late results, as
        /// after Stop.
        /// </summary>
        private readonly OperationRunStatus _operationRunStatus = new OperationRunStatus();
        /// <summary>
        /// Serializes FinishOperation so that recording a test, counting the providers still active
        /// and raising the final event happen as one step across concurrent test tasks.
        /// </summary>
        private readonly object _finishOperationLock = new object();

        /// <summary>
        /// Set by SetOutputVariables or WriteOperationFile and read when inputs are generated. It
        /// keeps its last value between runs.
        /// </summary>
        protected IEnumerable<IOutputVariable> OutputVariables { get; private set; }

        protected readonly IOperationStatusProvider<WellCalibrationOperation> Validator = new WellCalibrationOperationValidator();

        /// <summary>
        /// The number of test tasks started and not yet followed up. It is raised in RunAsync and
        /// lowered in the continuation's finally block, and Close waits for it to reach zero.
        /// </summary>
        private int _testCount;

        /// <summary>
        /// Only the validator's status for the operation is returned; the sensitivities argument is
        /// not consulted.
        /// </summary>
        protected OperationStatus Validate(WellCalibrationOperation operation,
           IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            return Validator.GetOperationStatus(operation);
        }

        /// <summary>
        /// Builds one test's engine input. CurrentKeywordWriterTest is set on the shared operation
        /// first, so the writer visitor emits that test's keywords. The call therefore must not
        /// overlap with another test's call on the same operation. The test's keyword map entry is
        /// created if missing, and the visitor fills it. The operation receives the visitor's key
        /// counter, and the provider receives the test's map. PipesimWriter then turns the keywords
        /// into single-branch input lines.
        /// </summary>
        protected OperationInput GenerateOperationInput(WellCalibrationOperation operation, string currentWorkingDirectory,
            ICalibrationTestDataKeywordWriter testData, WellCalibrationCaseResultsProvider caseResultsProvide)
        {
            operation.CurrentKeywordWriterTest = testData;
            var optimizeKeywordMap = _optimizeKeywordMapInstances.GetOptimizeKeywordMap(operation);
            if (!optimizeKeywordMap.TryGetValue(caseResultsProvide.TestName, out WellCalibrationOptKeywordMap wellCalibrationOptKeywordMap))
            {
                optimizeKeywordMap.TryAdd(caseResultsProvide.TestName, new WellCalibrationOptKeywordMap());
            }

            var writer = new WellCalibrationWriterVisitor(caseResultsProvide, optimizeKeywordMap);
            var pipesimWriter = new PipesimWriter(operation, OutputVariables ?? Enumerable.Empty<IOutputVariable>(), false) { CurrentWorkingDirectory = currentWorkingDirectory };
            var inputText = writer.ToKeywords(operation);
            operation.CurrentOptKeyMap = writer.KeyCounter;
            // The map is fetched again by test name, so the provider gets the same instance the
            // visitor wrote into.
            caseResultsProvide.AddOptKeywordsMap(optimizeKeywordMap.GetWellCalibrationOptKeywordMap(caseResultsProvide.TestName));
            
            var operationInputLines = pipesimWriter.GenerateSingleBranchInputLines(inputText, true);

            var operationInput = new OperationInput(pipesimWriter.KeywordInfoMap, pipesimWriter.RefrencedFiles, operationInputLines);
            return operationInput;
        }

        public void Restart(IOperationExtension operation, EngineSettings engineSettings)
        {
            throw new NotSupportedException();
        }

        public event EventHandler<OperationStatusEventArgs> OperationFinished;
        public event EventHandler<OperationProgressEventArgs> OperationProgress;
        public event EventHandler<OperationLogDataEventArgs> EngineLogReceived;
        public event EventHandler<OperationMessagesEventArgs> OperationMessageReceived;

        /// <summary>Closes the operation service and any engine instances.</summary>
        public void Close()
        {
            foreach (var runningEngine in _runningEngineInstances.Keys)
            {
                Stop(runningEngine);
            }

            while (_testCount > 0)
            {
                Thread.SpinWait(1000);
            }
        }

        /// <summary>Stops the specified operation.</summary>
        /// <param name="operation">The operation.</param>
        /// <returns><c>true</c> if the operation was successfully stopped, false otherwise.</returns>
        public bool Stop(IOperationExtension operation)
        {
            var wellcalibrationOperation = operation as WellCalibrationOperation;
            if (wellcalibrationOperation == null)
            {
                return false;
            }

            _operationAppMetrics.TryRemove(wellcalibrationOperation, out Task<Guid> taskLogOperationStarted);
            _operationRunStatus.TryRemove(wellcalibrationOperation, out var ptestRunStatus);
            if (!_runningEngineInstances.TryGetValue(wellcalibrationOperation, out RunningEngineInstances runningEngineInstances))
            {
                return true;
            }

            // Enumerating a ConcurrentDictionary while removing entries from it does not throw, so
            // each provider can be removed as it is stopped.
            foreach (var resultProvider in runningEngineInstances)
            {
                Stop(runningEngineInstances, resultProvider.Key);
            }

            var status = new OperationStatus(false, 0, CoreResourceStrings.EngineStopped, null, wellcalibrationOperation)
            {
                OperationMessages = new OperationMessages(Enumerable.Empty<string>(), Enumerable.Empty<string>(),
                    Enumerable.Empty<string>(), Enumerable.Empty<string>())
            };
            Notify(OperationFinished, new OperationStatusEventArgs(status));
            return true;
        }

        /// <summary>
        /// TryRemove lets only the caller that removes the entry dispose it here. The engine being
        /// disposed is what SimulateOperationPerTest later sees as cancellation.
        /// </summary>
        private void Stop(RunningEngineInstances runningEngineInstances, WellCalibrationCaseResultsProvider resultProvider)
        {
            if (runningEngineInstances.TryRemove(resultProvider, out EngineData engineData))
            {
                engineData.Dispose();
            }
        }

        /// <summary>
        /// Starts the run and returns a completed task at once, so callers learn the outcome only
        /// through OperationFinished. Any exception here is logged and not rethrown.
        /// </summary>
        public Task RunAsync(RunOperationParameters parameters)
        {
            try
            {
                SetOutputVariables(parameters);
                var operation = parameters.Operation as WellCalibrationOperation;
                if (operation == null)
                {
                    throw new ArgumentNullException("Argument operation must be of type WellCalibrationOperation");
                }

                // Per-operation state from any earlier run is discarded before the new run
                // registers fresh entries. The order matters because GetRunTasks stores inputs in
                // resultProviderOpInput and FinishOperation needs the RunStatus from Start.
                operation.ResetResultsManager();
                var taskExecution = CreateTaskExecution(operation);
                _operationResultProviderOperationInput.TryRemove(operation, out _);
                var resultProviderOpInput = new ResultProviderOperationInput();
                _operationResultProviderOperationInput.TryAdd(operation, resultProviderOpInput);
                _operationAppMetrics.StartAppMetrics(operation);
                _operationRunStatus.Start(operation);
                operation.WellHead.RefreshFlowPath();
                _optimizeKeywordMapInstances.TryRemove(operation, out _);
                var activeTests = operation.TestData.Where(t => t.IsActive).ToList();
                var hasMultipleActiveTests = activeTests.Count > 1;

                //Notify observers that we are starting
                Notify(OperationProgress,
                    WellCalibrationOperationProgressEventArgs.NewProgressEvent(operation.OperationID, 0, TimeSpan.Zero,
                        CoreResourceStrings.BeginningSim, taskExecution));
                
                // GetRunTasks is an iterator, so ToList is what starts every test. Without it no
                // engine would run.
                var originalRuns = GetRunTasks(parameters, operation, taskExecution,
                    resultProviderOpInput, activeTests).ToList();

                //Only if there are multiple cases active we spawn another copy of the same run for the normalized effective tubing diameter
                if (hasMultipleActiveTests)
                {
                    // The returned task is not awaited. The normalized round runs on its own after
                    // the first round, and its outcome reaches callers only through events.
                    Task.Factory.StartNew(() => RunNormalizedTestAfterTestCompletes(parameters, operation, taskExecution, resultProviderOpInput, originalRuns.ToArray()));
                }
            }
            catch (Exception ex)
            {
                NuLogger.Error("RunAsync", ex);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Waits for the first-round tasks, which are the follow-up continuations, so all engines
        /// are already disposed. If at least two tests succeeded, it starts a normalized run for
        /// each active test whose first run was valid. Otherwise it ends the operation here,
        /// reporting success if any test succeeded. Example: three tests with two successes lead to
        /// normalized runs; with one success, it finishes with a success status.
        /// </summary>
        private async Task<IEnumerable<Task>> RunNormalizedTestAfterTestCompletes(RunOperationParameters parameters, WellCalibrationOperation operation, TaskExecution taskExecution, ResultProviderOperationInput resultProviderOpInput, Task[] originalCases)
        {
            await Task.WhenAll(originalCases);
            var activeTests = new List<ICalibrationTestDataKeywordWriter>();
            // A missing RunStatus, as after Stop, takes the else branch, where runStatus is null
            // and the success count defaults to zero.
            if (_operationRunStatus.TryGetValue(operation, out var runStatus) && runStatus.NumSucceeded >= 2)
            {
                foreach (var normalizedTest in operation.TestData.Where(t => t.IsActive))
                {
                    var normalizedTestDataWriter =
                        new CalibrationNormalizedTestDataKeywordWriter(operation, normalizedTest);
                    // Validity is checked by the original test's name against the results recorded
                    // in the first round.
                    if (runStatus.IsTestValid(normalizedTest.GetTestName()))
                    {
                        activeTests.Add(normalizedTestDataWriter);
                    }
                }

                var normalizedRuns = GetRunTasks(parameters, operation, taskExecution, resultProviderOpInput, activeTests,
                    true).ToList();

                return normalizedRuns;
            }
            else
            {
                var numSucceeded = runStatus?.NumSucceeded ?? 0;
                var statusEventArgs = new OperationStatusEventArgs(new OperationStatus(numSucceeded > 0, 0, "",
                    taskExecution, operation, parameters.OperationId));
                NotifyWellCalibrationOperationFinished(statusEventArgs, runStatus, operation);
                return Enumerable.Empty<Task>();
            }
        }

        /// <summary>
        /// Builds and stores each test's input before any engine starts, then yields one started
        /// run per provider in resultProviderOpInput. That includes every provider in the
        /// dictionary, not only the ones added in this call. The simulationFinished delegate is
        /// true for a single test or a normalized round. In a first round with several tests it
        /// stays false, so only the normalized phase can end the operation.
        /// </summary>
        private IEnumerable<Task> GetRunTasks(RunOperationParameters parameters,
            WellCalibrationOperation operation, TaskExecution taskExecution,
            ResultProviderOperationInput resultProviderOpInput, IEnumerable<ICalibrationTestDataKeywordWriter> activeTests,
            bool isNormalizedRun = false)
        {
            var tests = activeTests.ToList();
            var singleTest = tests.Count == 1;

            foreach (var calibrationTestData in tests)
            {
                var caseProvider = new WellCalibrationCaseResultsProvider(calibrationTestData, taskExecution, isNormalizedRun);
                // A first-round test starts from an empty keyword map. A normalized run keeps
                // whatever entry exists for its name, and GenerateOperationInput adds one if none
                // does.
                if (!isNormalizedRun)
                {
                    var optimizeKeywordMap = _optimizeKeywordMapInstances.GetOptimizeKeywordMap(operation);
                    optimizeKeywordMap[caseProvider.TestName] = new WellCalibrationOptKeywordMap();
                }
                var operationInput = GenerateOperationInput(operation, parameters.EngineSettings.WorkingDirectory,
                    calibrationTestData, caseProvider);
                resultProviderOpInput.TryAdd(caseProvider, operationInput);
            }

            foreach (var resultsProvider in resultProviderOpInput.Keys)
            {
                var wellCalibrationrunOperationParameters = new WellCalibrationRunOperationParameters(parameters, resultsProvider, taskExecution);
                yield return RunAsync(wellCalibrationrunOperationParameters, () => singleTest || isNormalizedRun);
            }
        }

        /// <summary>
        /// Registers the engine under the results provider before starting. A provider that already
        /// has an engine is refused, and the new engine is disposed. The returned task is the
        /// ContinueWith follow-up, which runs whether the simulation succeeded, failed or threw. It
        /// removes the entry, disposes the engine and lowers _testCount.
        /// </summary>
        private Task RunAsync(WellCalibrationRunOperationParameters runParameters, Func<bool> simulationFinished)
        {
            var engineSettings = runParameters.EngineSettings;
            var opId = runParameters.OperationId;
            var engineData = new EngineData(engineSettings, runParameters.EnginePathProviderService);
            var operation = runParameters.Operation;
            var engineInstances = _runningEngineInstances.GetEngineInstances(operation);
            if (engineInstances.TryAdd(runParameters.ResultsProvider, engineData))
            {
                Interlocked.Increment(ref _testCount);
                if (opId != Guid.Empty)
                {
                    NuLogger.Info(string.Format("Beginning execution of operation {0}", opId));
                }
                var task = Task.Factory.StartNew(() => SimulateOperationPerTest(runParameters, engineData, opId, simulationFinished))
                    .ContinueWith(x => TestFinishedFollowUpForDispose(runParameters.ResultsProvider, engineData, x));
                return task;
            }

            if (opId != Guid.Empty)
            {
                NuLogger.Info(string.Format("Operation {0} is already running", opId));
            }

            engineData.Dispose();

            return Task.CompletedTask;
        }

        /// <summary>
        /// Copies the engine's error, warning, info and console messages onto the status.
        /// </summary>
        private static void SetOptimizeKeywordMaps(OperationStatus status, PipesimEngineBase engine)
        {
            status.OperationMessages = new OperationMessages(engine.ErrorMessages, engine.WarningMessages,
                engine.InfoMessages, engine.ConsoleMessages);
        }

        /// <summary>
        /// Runs one test in stages: a cancel check, validation, a cancel check, writing the input
        /// file, then wiring events and starting the engine. Completion arrives later through the
        /// engine's OperationFinished event, which calls EngineOperationFinished with this test's
        /// EngineData and provider.
        /// </summary>
        private void SimulateOperationPerTest(WellCalibrationRunOperationParameters runParameters, EngineData engineData,
            Guid id, Func<bool> simulationFinished)
        {
            if (SimulationCanceled(runParameters, engineData, id, simulationFinished))
            {
                return;
            }
            var operation = runParameters.Operation;
            var engineCaseEventArgs = Validate(runParameters.Operation, Enumerable.Empty<ISensitivityVariableExtension>());
            engineCaseEventArgs.Guid = id;
            engineCaseEventArgs.OperationInput = engineData.OperationInput;
            SetOptimizeKeywordMaps(engineCaseEventArgs, engineData.PipesimEngine);
            // A failed validation ends this test through FinishOperation without writing input or
            // starting the engine.
            if (!engineCaseEventArgs.Status)
            {
                FinishOperation(new OperationStatusEventArgs(engineCaseEventArgs), runParameters.ResultsProvider, simulationFinished);
                return;
            }

            if (SimulationCanceled(runParameters, engineData, id, simulationFinished))
            {
                return;
            }

            string errorMessage;
            string operationFileName;
            try
            {
                OperationInput operationInput;
                operationFileName = WriteOperationFile(runParameters.Operation,
                    runParameters.EngineSettings, runParameters.ResultsProvider, out errorMessage, out operationInput);
                engineData.OperationInput = operationInput;
                // A blank path means the stored input or the location was missing, so the test is
                // reported as failed with the writer's error message.
                if (string.IsNullOrWhiteSpace(operationFileName))
                {
                    engineCaseEventArgs = new OperationStatus(false, 0, errorMessage, null,
                        runParameters.Operation, id, operationInput);
                    SetOptimizeKeywordMaps(engineCaseEventArgs, engineData.PipesimEngine);
                    FinishOperation(new OperationStatusEventArgs(engineCaseEventArgs), runParameters.ResultsProvider, simulationFinished);

                    return;
                }
            }
            catch (Exception ex)
            {
                var errorMessageTemp = ex.Message;
                NuLogger.Error(string.Format(CoreResourceStrings.WriteInputError, ex.Message), ex);
                SendErrorMessages(runParameters.ResultsProvider, engineData, id, errorMessageTemp);
                return;
            }
            
            try
            {
                // The lambda captures this test's EngineData and provider, so the shared
                // EngineOperationFinished handler knows which test ended.
                engineData.PipesimEngine.OperationFinished +=
                    (sender, args) => EngineOperationFinished(sender, args, engineData, runParameters.ResultsProvider, simulationFinished);

                engineData.PipesimEngine.CaseFinished += EngineCaseFinished;
                engineData.PipesimEngine.EngineOutputMessageReceived += EngineLogReceiver;
                engineData.PipesimEngine.EngineMessageReceived += EngineMessageReceived;

                var engine = engineData.PipesimEngine;
                engine.Operation = operation;
                engine.CaseResultsProvider = runParameters.ResultsProvider;
                engine.OperationInputFile = operationFileName;
                ContextCoreLogger.Info(CoreResourceStrings.BeginningSim, runParameters.EngineSettings.Context);
                engine.Results = runParameters.TaskExecution;
                Notify(OperationProgress,
                    WellCalibrationOperationProgressEventArgs.NewProgressEvent(operation.OperationID, 0, TimeSpan.Zero,
                        "Starting engine", engine.Results));
                engine.RunOperation(ExecutionMode.MemoryResident, id, Enumerable.Empty<ISensitivityVariableExtension>(), 1);
            }
            catch (Exception ex)
            {
                NuLogger.Error(ex.Message, ex);
                var errStatus = new OperationStatus(false, 0, "Engine run failed", null, runParameters.Operation, id);
                errStatus.OperationMessages = new OperationMessages(engineData.PipesimEngine.ErrorMessages, engineData.PipesimEngine.WarningMessages, engineData.PipesimEngine.InfoMessages, engineData.PipesimEngine.ConsoleMessages);
                // An engine start failure passes an always-true completion check instead of
                // simulationFinished.
                FinishOperation(new OperationStatusEventArgs(errStatus), runParameters.ResultsProvider, () => true);
            }
        }

        /// <summary>
        /// Raises an error message event and ends the test as failed, with the message wrapped in
        /// WriteInputError.
        /// </summary>
        private void SendErrorMessages(WellCalibrationCaseResultsProvider resultsProvider, EngineData engineData,
            Guid id, string errorMessage)
        {
            var engineCaseEventArgs =
                new OperationStatus(false, 0, string.Format(CoreResourceStrings.WriteInputError, errorMessage), null,
                    resultsProvider.Operation, id);

            SetOptimizeKeywordMaps(engineCaseEventArgs, engineData.PipesimEngine);
            Notify(OperationMessageReceived, new OperationMessagesEventArgs(id, new OperationMessage(errorMessage, OperationMessage.MessageType.Error, 0)));
            FinishOperation(new OperationStatusEventArgs(engineCaseEventArgs), resultsProvider, () => true);
        }

        /// <summary>
        /// Returns false while the engine is alive. Once Stop has disposed it, it reports a
        /// cancelled status with code -1 and returns true so the caller exits.
        /// </summary>
        private bool SimulationCanceled(WellCalibrationRunOperationParameters runParameters, EngineData engineData,
            Guid operationId, Func<bool> simulationFinished)
        {
            if (!engineData.IsDisposed)
            {
                return false;
            }

            var engineCaseEventArgs = new OperationStatus(false, -1,
                CoreResourceStrings.OperationCancelled, null, runParameters.Operation, operationId,
                engineData.OperationInput);

            SetOptimizeKeywordMaps(engineCaseEventArgs, engineData.PipesimEngine);
            FinishOperation(new OperationStatusEventArgs(engineCaseEventArgs), runParameters.ResultsProvider, simulationFinished);
            return true;
        }

        private void Notify<T>(EventHandler<T> handler, T e) where T : EventArgs
        {
            handler?.Invoke(this, e);
        }

        /// <summary>
        /// Records one test's end and decides whether the whole operation is done. It returns
        /// without effect for a status with no Result, a non-calibration operation or an operation
        /// with no RunStatus. Under the lock it waits for result commits, populates results, counts
        /// first-round outcomes and removes the provider. It then counts the providers not yet
        /// finished. The operation is done when no provider was given, or when none are active and
        /// simulationFinished returns true. Example: with one test left, removing it leaves zero
        /// active, so a single-test run ends here.
        /// </summary>
        private void FinishOperation(OperationStatusEventArgs status,
            WellCalibrationCaseResultsProvider resultsProvider, Func<bool> simulationFinished)
        {
            if (!(status.Status.AssociatedOperation is WellCalibrationOperation wellCalibrationOperation))
            {
                return;
            }

            if (status.Status.Result == null)
            {
                return;
            }

            if (!_operationRunStatus.TryGetValue(wellCalibrationOperation, out RunStatus runStatus))
            {
                return;
            }

            lock (_finishOperationLock)
            {
                if (resultsProvider != null)
                {
                    resultsProvider.SetRunStatus(status.Status.Status);

                    // Results are populated only after no provider of the operation is still
                    // committing.
                    EnsureResultsFinished(resultsProvider.Operation);

                    var succeeded = resultsProvider.PopulateResults();

                    // Normalized runs do not count toward NumSucceeded, so the two-success
                    // threshold and the final success flag reflect only the first round.
                    if (!resultsProvider.IsNormalizedRun)
                    {
                        runStatus.AddStatus(resultsProvider, succeeded);
                    }

                    var resultProviders = _operationResultProviderOperationInput.GetResultProviders(resultsProvider.Operation);
                    resultProviders.TryRemove(resultsProvider, out _);

                    Notify(OperationProgress, WellCalibrationOperationProgressEventArgs.NewTestCaseFinishedEvent(
                        resultsProvider.TestName, resultsProvider.Operation.OperationID, 1, TimeSpan.Zero,
                        "Finished Test Case:" + resultsProvider.TestName + ".", resultsProvider.TaskExecution, resultsProvider.IsNormalizedRun));
                }

                var resultsProviders = _operationResultProviderOperationInput.GetResultProviders(wellCalibrationOperation);
                var numActive = resultsProviders.Keys.Count(p => !p.IsRunFinished);
                var finished = resultsProvider == null || (numActive == 0 && simulationFinished());

                //This must be here to avoid race conditions with progress events
                if (!WorkspaceDataRoot.IsWorkspaceValid || !finished)
                {
                    return;
                }

                // A final wait for commits by any provider of the operation, before the task
                // status changes and the test-case count is saved.
                EnsureResultsFinished(wellCalibrationOperation);

                TaskExecution.ChangeTaskExecutionStatusForMultipleRuns(status.Status.Result);

                if (resultsProvider != null)
                {
                    var manager = new WellCalibrationSaveModelDataToResults(ServiceDirectory.GetService<IResultService>(), status.Status.Result, resultsProvider);
                    manager.SaveNumberOfTestCases(runStatus.NumSucceeded);
                }
                // The final status is successful when at least one first-round test succeeded,
                // even if the test that finished last failed.
                var finalStatus = new OperationStatus(runStatus.NumSucceeded > 0, status.Status.StatusCode, status.Status.Message,
                    status.Status.Result, status.Status.AssociatedOperation, status.Status.Guid, status.Status.OperationInput);
                var finalStatusEventArgs = new OperationStatusEventArgs(finalStatus);
                NotifyWellCalibrationOperationFinished(finalStatusEventArgs, runStatus, wellCalibrationOperation);
            }
        }

        /// <summary>
        /// Raises OperationFinished and then drops the run status and keyword map. The app-metrics
        /// finish is logged only if a started-metrics task is still registered, so a second call
        /// for the same operation does not log again.
        /// </summary>
        private void NotifyWellCalibrationOperationFinished(OperationStatusEventArgs status, RunStatus ptestRunStatus, WellCalibrationOperation wellCalibrationOperation)
        {
            Notify(OperationFinished, status);
            _operationRunStatus.TryRemove(wellCalibrationOperation, out _);
            _optimizeKeywordMapInstances.TryRemove(wellCalibrationOperation, out _);
            if (!_operationAppMetrics.TryGetValue(wellCalibrationOperation, out Task<Guid> taskLogOperationStarted))
            {
                return;
            }

            OperationServiceAppMetrics.LogOperationFinished(taskLogOperationStarted, null);
            _operationAppMetrics.TryRemove(wellCalibrationOperation, out _);
        }

        private bool IsCommittingResults(WellCalibrationOperation wellCalibrationOperation)
        {
            var resultsProviders = _operationResultProviderOperationInput.GetResultProviders(wellCalibrationOperation);
            return resultsProviders.Keys.Any(r => r.IsCommitingResults);
        }

        /// <summary>
        /// Busy-waits until no provider of the operation reports IsCommitingResults, and has no
        /// timeout.
        /// </summary>
        private void EnsureResultsFinished(WellCalibrationOperation wellCalibrationOperation)
        {
            while (IsCommittingResults(wellCalibrationOperation))
            {
                Thread.SpinWait(5);
            }
        }

        private void Notify(EventHandler<OperationProgressEventArgs> handler, WellCalibrationOperationProgressEventArgs e)
        {
            Notify(handler, (OperationProgressEventArgs)e);
        }

        private void NotifyEngineLogReceived(OperationLogDataEventArgs e)
        {
            Notify(EngineLogReceived, e);
        }

        /// <summary>
        /// Runs after every test task, whatever its outcome, and logs an exception when the task
        /// did not run to completion. The decrement sits in finally so Close cannot wait forever if
        /// removal or disposal throws.
        /// </summary>
        private void TestFinishedFollowUpForDispose(WellCalibrationCaseResultsProvider resultsProvider, EngineData engineData, Task task)
        {
            try
            {
                var engineInstances = _runningEngineInstances.GetEngineInstances(resultsProvider.Operation);
                engineInstances.TryRemove(resultsProvider, out _);
                if (task.Status != TaskStatus.RanToCompletion)
                {
                    NuLogger.Error("Test case " + resultsProvider.TestName + " did not run to completion", task.Exception);
                }

                engineData.Dispose();
            }
            finally
            {
                Interlocked.Decrement(ref _testCount);
            }
        }

        /// <summary>
        /// Converts the engine's finish event into a status. Success gives code 0 and an empty
        /// message; failure gives -1 and the engine's error. The outcome is also stored on the
        /// provider and in the task execution results before FinishOperation runs.
        /// </summary>
        private void EngineOperationFinished(object sender, OperationFinishedEventArgs args, EngineData engineData,
            WellCalibrationCaseResultsProvider resultsProvider, Func<bool> simulationFinished)
        {
            var engine = (PipesimEngineBase)sender;
            resultsProvider.Success = args.Success;
            engine.Results?.AddResultStatus(resultsProvider, args.Success ? ResultStatus.statusSuccess : ResultStatus.statusFailed);
            var status = args.Success
                ? new OperationStatus(true, 0, string.Empty, engine.Results, args.AssociatedOperation, args.Guid, engineData.OperationInput)
                : new OperationStatus(false, -1, args.Error, engine.Results, args.AssociatedOperation, args.Guid, engineData.OperationInput);
            status.OperationMessages = new OperationMessages(engineData.PipesimEngine.ErrorMessages, engineData.PipesimEngine.WarningMessages, engineData.PipesimEngine.InfoMessages, engineData.PipesimEngine.ConsoleMessages);
            FinishOperation(new OperationStatusEventArgs(status), resultsProvider, simulationFinished);
        }

        /// <summary>
        /// Engine output lines are prefixed with the test name when the engine's provider is a
        /// calibration provider; for example "T1 - " followed by the line.
        /// </summary>
        private void EngineLogReceiver(object sender, DataReceivedEventArgs s)
        {
            var engine = (PipesimEngineBase)sender;
            try
            {
                if (engine == null)
                {
                    return;
                }

                var message = s.Data;

                if (engine.CaseResultsProvider is IWellCalibrationResultValueProvider provider)
                {
                    message = provider.TestName + " - " + s.Data;
                }

                NotifyEngineLogReceived(new OperationLogDataEventArgs(engine.Operation.OperationID, message));
            }
            catch (Exception ex)
            {
                NuLogger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Forwards each engine case as a progress event whose text reads like "Case 3 (Rejected):
        /// error text" for a rejected case. An exception while notifying finishes the operation
        /// with no provider, and FinishOperation treats that as complete.
        /// </summary>
        private void EngineCaseFinished(object sender, CaseFinishedEventArgs s)
        {
            var engine = (PipesimEngineBase)sender;
            try
            {
                if (engine == null)
                {
                    return;
                }

                var synopsis = s.CaseStatus == (int)ResultStatus.statusRejected ? @"(Rejected)" : string.Empty;
                Notify(
                    OperationProgress,
                    WellCalibrationOperationProgressEventArgs.NewProgressEvent(s.Operation.OperationID, s.CaseId,
                        s.CumulativeExecuteTime, string.Format(@"Case {0} {1}: {2}", s.CaseId, synopsis, s.CaseError),
                        s.CumulativeResult));
            }
            catch (Exception ex)
            {
                NuLogger.Error(ex.Message, ex);
                var status = new OperationStatus(false, -1, ex.Message, s.CumulativeResult, s.Operation);
                if (engine != null)
                {
                    status.OperationMessages = new OperationMessages(engine.ErrorMessages, engine.WarningMessages, engine.InfoMessages, engine.ConsoleMessages);
                }
                FinishOperation(new OperationStatusEventArgs(status), null, () => true);
            }
        }

        private void EngineMessageReceived(object sender, OperationMessagesEventArgs e)
        {
            var engine = (PipesimEngineBase)sender;
            try
            {
                if (engine != null)
                {
                    Notify(OperationMessageReceived, e);
                }
            }
            catch (Exception ex)
            {
                NuLogger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Create the task execution and deletes the old ones if they exists
        /// </summary>
        private static TaskExecution CreateTaskExecution(global::Velroren.Production.Engineering.Model.StandardDomain.Operation operation)
        {
            const string taskType = TaskExecutionExtensions.SIMULATION_TASK;
            var taskExecution = TaskExecution.GetTaskExecutionFromOperation(operation, taskType);
            using (INuTransaction trans = NuDataManager.NewTransaction())
            {
                if (taskExecution != null)
                {
                    trans.Lock(taskExecution);
                    FacadeAccessor.Delete(taskExecution);
                }

                var idString = operation.DurableId.ToString();
                taskExecution = operation.Study.CreateTaskExecution(operation.Name, taskType, operation.Description,
                    new INuIdentifiable[] { operation.Context });
                taskExecution.ConfigurationReference = idString;
                taskExecution.InsertDate = taskExecution.UpdateDate = DateTime.Now;
                taskExecution.Status = ResultStatus.statusRunning.ToString();
                trans.Commit();
            }

            taskExecution.ResetResultStatus();
            return taskExecution;
        }

        /// <summary>
        /// Appends the required output variables for spot report output variables are not included in the list
        /// </summary>
        private void SetOutputVariables(RunOperationParameters runParameters)
        {
            var requiredOutput = OperationServiceBase<WellCalibrationOperation>.GetSpotReportOutputVariables().ToList();
            if (runParameters.OutputVariables != null)
            {
                OutputVariables = OperationServiceBase<WellCalibrationOperation>.AppendToOutputVars(requiredOutput, runParameters.OutputVariables);
            }
            if (runParameters.EngineSettings.OutputVariables != null)
            {
                runParameters.EngineSettings.OutputVariables = OperationServiceBase<WellCalibrationOperation>.AppendToOutputVars(requiredOutput, runParameters.EngineSettings.OutputVariables).ToArray();
                if (OutputVariables == null)
                {
                    OutputVariables = runParameters.EngineSettings.OutputVariables.ToList();
                }
            }
        }

        /// <summary>
        /// Tracks first-round outcomes per results provider.
        /// </summary>
        private class RunStatus
        {
            public Dictionary<WellCalibrationCaseResultsProvider, bool> ResultProviderMap = new Dictionary<WellCalibrationCaseResultsProvider, bool>();

            /// <summary>
            /// A test counts as succeeded only when the run succeeded and did not report
            /// IsUnConverged; anything else counts as failed.
            /// </summary>
            public void AddStatus(WellCalibrationCaseResultsProvider resultsProvider, bool status)
            {
                ResultProviderMap[resultsProvider] = status;
                if (status && !resultsProvider.IsUnConverged)
                {
                    NumSucceeded++;
                }
                else
                {
                    NumFailed++;
                }
            }

            /// <summary>
            /// A test name is valid when any recorded provider with that name succeeded, has data
            /// and is converged; a name with no recorded provider is invalid.
            /// </summary>
            public bool IsTestValid(string testName)
            {
                return ResultProviderMap.Any(kvp =>
                    kvp.Key.TestName.Equals(testName) && kvp.Key.Success && kvp.Key.HasData && !kvp.Key.IsUnConverged);
            }

            public bool IsTestValid(WellCalibrationCaseResultsProvider provider)
            {
                return IsTestValid(provider.TestName);
            }

            private int NumFailed { get; set; }
            public int NumSucceeded { get; private set; }
        }

        private class RunningEngineInstances : ConcurrentDictionary<WellCalibrationCaseResultsProvider, EngineData>
        {
        }

        /// <summary>
        /// Engine maps per operation, created on first request.
        /// </summary>
        private class OperationRunningEngineInstances : ConcurrentDictionary<WellCalibrationOperation, RunningEngineInstances>
        {
            public RunningEngineInstances GetEngineInstances(WellCalibrationOperation operation)
            {
                return GetOrAdd(operation, calibrationOperation =>
                {
                    return new RunningEngineInstances();
                });
            }
        }

        private class OptimizeKeywordMapInstances : ConcurrentDictionary<WellCalibrationOperation, OptimizeKeywordMap>
        {
            public OptimizeKeywordMap GetOptimizeKeywordMap(WellCalibrationOperation operation)
            {
                return GetOrAdd(operation, calibrationOperation =>
                {
                    return new OptimizeKeywordMap();
                });
            }
        }

        private class ResultProviderOperationInput : ConcurrentDictionary<WellCalibrationCaseResultsProvider, OperationInput>
        {
        }

        /// <summary>
        /// Per-test keyword maps for one operation. A missing test name returns null rather than
        /// throwing.
        /// </summary>
        public class OptimizeKeywordMap : ConcurrentDictionary<string, WellCalibrationOptKeywordMap>, IWellCalibrationOptimizeKeywordMapProvider
        {
            public WellCalibrationOptKeywordMap GetWellCalibrationOptKeywordMap(string testName)
            {
                TryGetValue(testName, out WellCalibrationOptKeywordMap wellCalibrationOptKeywordMap);
                return wellCalibrationOptKeywordMap;
            }
        }

        private class OperationResultProviderOperationInput : ConcurrentDictionary<WellCalibrationOperation, ResultProviderOperationInput>
        {
            public ResultProviderOperationInput GetResultProviders(WellCalibrationOperation operation)
            {
                return GetOrAdd(operation, calibrationOperation =>
                {
                    return new ResultProviderOperationInput();
                });
            }
        }

        /// <summary>
        /// StartAppMetrics replaces any earlier entry with a new started-metrics task, which
        /// NotifyWellCalibrationOperationFinished later completes.
        /// </summary>
        private class OperationAppMetrics : ConcurrentDictionary<WellCalibrationOperation, Task<Guid>>
        {
            public void StartAppMetrics(WellCalibrationOperation operation)
            {
                TryRemove(operation, out _);
                GetOrAdd(operation, calibrationOperation =>
                {
                    return OperationServiceAppMetrics.LogOperationStarted(calibrationOperation, null);
                });
            }
        }

        /// <summary>
        /// Start replaces any leftover RunStatus so that counts never carry over from an earlier
        /// run of the same operation.
        /// </summary>
        private class OperationRunStatus : ConcurrentDictionary<WellCalibrationOperation, RunStatus>
        {
            public void Start(WellCalibrationOperation operation)
            {
                TryRemove(operation, out _);
                GetOrAdd(operation, calibrationOperation =>
                {
                    return new RunStatus();
                });
            }
        }
    }
}
