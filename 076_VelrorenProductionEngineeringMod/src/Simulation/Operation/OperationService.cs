/*
 * Runs system-performance simulations case by case and writes the engine input text those runs
 * need. RunAsync recreates the operation's task execution and resets its bookkeeping. It then
 * builds one input per case, either directly or by filling in a template built once, and queues
 * one engine run per case with bounded parallelism. Each running case registers an EngineData in a
 * two-level dictionary keyed by operation and case provider. Engine callbacks forward progress,
 * log lines and messages to this service's events, and MarkupExecStatus tallies case outcomes and
 * raises OperationFinished once no cases remain pending or the caller's finish check says so.
 */
using CaseFinishedEventArgs = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.CaseFinishedEventArgs;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Engine;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using OperationInput = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.OperationInput;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;

/// <summary>
/// Implements both the run service and the file-writing service over one shared set of fields. The
/// per-operation maps are keyed by the SystemPerformanceOperation instance, and RunAsync resets
/// that operation's pending-case map, metrics and tally while other operations keep theirs.
/// </summary>
internal class OperationService : IOperationService, IOperationFileService
{
    #region Instance vars

    /// <summary>
    /// Count of case simulations that are registered and not yet cleaned up. SensitivityValueRun
    /// raises it only when an EngineData is added, WaitForSimulation lowers it in its finally
    /// block, both through Interlocked, and Close spins until it reads zero.
    /// </summary>
    private int _runningTasks;
    /// <summary>
    /// Engines per operation and case. An entry exists while that case is running and is removed by
    /// WaitForSimulation or Stop; while an entry is present, a second run for the same provider is
    /// refused.
    /// </summary>
    private readonly OperationRunningEngineInstances _operationRunningEngineInstances = new();
    /// <summary>
    /// Pending cases per operation. MarkupExecStatus removes each finished case and treats an empty
    /// map as the end of the operation.
    /// </summary>
    private readonly OperationResultProviderOperationInput _operationResultProviderOpInput = new();
    /// <summary>
    /// Started-metrics task per operation, created at run start and either consumed by FinalWork or
    /// dropped by Stop.
    /// </summary>
    private readonly OperationAppMetrics _operationAppMetrics = new();
    /// <summary>
    /// Success tally per operation. MarkupExecStatus only counts and finalizes while an entry
    /// exists here, so once Stop or FinalWork removes it, later case statuses of that run no longer
    /// finish the operation.
    /// </summary>
    private readonly OperationRunStatus _operationRunStatus = new();
    /// <summary>
    /// One cancellation source shared by every run of this service. Each run replaces it, and Stop
    /// or the final case disposes it and sets it to null.
    /// </summary>
    private CancellationTokenSource _tokenSource;
    private EventHandler<OperationStatusEventArgs> _operationFinished;
    private EventHandler<OperationProgressEventArgs> _operationProgress;
    private EventHandler<OperationLogDataEventArgs> _engineLogEventHandler;
    private EventHandler<OperationMessagesEventArgs> _operationMessageEventHandler;

    /// <summary>
    /// Output variables written into the input's parameter listing. RunAsync, WriteOperationFile
    /// and the run setup each assign it, so it holds whatever set was assigned last.
    /// </summary>
    private IEnumerable<IOutputVariable> _outputVariables = new List<IOutputVariable>();
    /// <summary>
    /// Maps the model's well-curve choice to the word written on the "Well Curves =" line of
    /// legacy-solver inputs. A value outside these three keys throws KeyNotFoundException when the
    /// input is written.
    /// </summary>
    private readonly Dictionary<UseWellCurves, string> _useWellCurveMap = new()
    {
        { UseWellCurves.No, "Off" },
        { UseWellCurves.AsRequired, "Auto" },
        { UseWellCurves.Always, "Always" }
    };

    /// <summary>
    /// Serializes input generation, because GenerateOperationInput sets the operation's current
    /// provider and then builds the whole text from it.
    /// </summary>
    private readonly object _generateOperationFileLong = new();
    /// <summary>
    /// Guards the tally, the pending-case removal and the finish decision in MarkupExecStatus, so
    /// the pending count and the tally are updated and checked as one step.
    /// </summary>
    private readonly object _dataLock = new();

    #endregion Instance vars

    #region Nested classes

    /// <summary>
    /// Global dictionary level 1.
    /// Key is operation, values are list of engine data by case result provider.
    /// </summary>
    private class OperationRunningEngineInstances : ConcurrentDictionary<SystemPerformanceOperation, RunningEngineInstances>
    {
        public RunningEngineInstances GetEngineInstances(SystemPerformanceOperation operation)
        {
            // Creates the operation's inner map on first use, so callers get a map even for an
            // operation that was never run.
            return GetOrAdd(operation, _ => new RunningEngineInstances());
        }
    }

    /// <summary>
    /// Global dictionary level 2
    /// Key is result provider and value is engine data.
    /// </summary>
    private class RunningEngineInstances : ConcurrentDictionary<SystemPerformanceSensitivityValueAndCaseResultProvider, EngineData>
    {
    }

    /// <summary>
    /// Holds one case's engine and the input it was given. Disposing it is how Stop and
    /// WaitForSimulation end a case, and RunSimulation checks IsDisposed to skip work for a case
    /// that was stopped before it started.
    /// </summary>
    private class EngineData : IDisposable
    {
        public EngineData(SysPerformanceRunOperationParameters runParameters) : this(runParameters.EngineSettings, runParameters.EnginePathProviderService, runParameters.ShowOutputForCase)
        {
        }

        private EngineData(EngineSettings engineSettings, IEnginePathProviderService providerService, bool showOutputForCase)
        {
            // A new engine is built for each case, and console output is shown only when the case
            // was selected for printing.
            PipesimEngine = new PipesimEngine(engineSettings, false, providerService) { ShowSimulationOutput = showOutputForCase };
        }

        public PipesimEngine PipesimEngine { get; }
        public OperationInput OperationInput { get; set; }

        /// <summary>
        /// A missing engine counts as disposed, so this check never leads callers to a null engine.
        /// </summary>
        public bool IsDisposed => PipesimEngine == null || PipesimEngine.IsDisposed;

        public void Dispose()
        {
            PipesimEngine?.Dispose();
            // The input is cleared as well, so a disposed entry no longer holds the case's
            // generated text.
            OperationInput = null;
        }
    }

    /// <summary>
    /// It stores results provider to operation input mapping. DataLock or its operations should be used before performing manipulations
    /// </summary>
    private class ResultProviderOperationInput : ConcurrentDictionary<SystemPerformanceSensitivityValueAndCaseResultProvider, OperationInput>
    {
        /// <summary>
        /// Registers a case as pending with no input yet. TryAdd leaves an existing entry
        /// untouched, so calling it twice for the same provider keeps a single entry.
        /// </summary>
        public void AddProviderOnly(SystemPerformanceSensitivityValueAndCaseResultProvider provider)
        {
            TryAdd(provider, null);
        }

        public void AddProviderAndOpInput(SystemPerformanceSensitivityValueAndCaseResultProvider provider, OperationInput opInput)
        {
            TryUpdate(provider, opInput, opInput);
        }
    }

    private class OperationResultProviderOperationInput : ConcurrentDictionary<SystemPerformanceOperation, ResultProviderOperationInput>
    {
        public ResultProviderOperationInput GetResultProviders(SystemPerformanceOperation operation)
        {
            return GetOrAdd(operation, _ => new ResultProviderOperationInput());
        }
    }


    private class OperationAppMetrics : ConcurrentDictionary<SystemPerformanceOperation, Task<Guid>>
    {
        /// <summary>
        /// The previous metrics task is removed first, because GetOrAdd would otherwise return the
        /// task from an earlier run of the same operation instead of logging a fresh start.
        /// </summary>
        public void StartAppMetrics(SystemPerformanceOperation operation)
        {
            TryRemove(operation, out _);
            GetOrAdd(operation, sysPerformanceOperation => OperationServiceAppMetrics.LogOperationStarted(sysPerformanceOperation, null));
        }
    }

    private class OperationRunStatus : ConcurrentDictionary<SystemPerformanceOperation, RunStatus>
    {
        public void Start(SystemPerformanceOperation operation)
        {
            // Same reset pattern as the metrics map: the old tally is dropped so a rerun starts
            // counting from zero.
            TryRemove(operation, out _);
            GetOrAdd(operation, _ => new RunStatus());
        }
    }

    /// <summary>
    /// Counts case outcomes for one run. Only NumSucceeded is read, and it decides whether the
    /// overall operation status reports success.
    /// </summary>
    private class RunStatus
    {
        public void AddStatus(bool status)
        {
            // A true status counts as a success; anything else counts as a failure.
            if (status)
            {
                NumSucceeded++;
                return;
            }
            NumFailed++;
        }
        private int NumFailed { get; set; }
        public int NumSucceeded { get; private set; }
    }

    /// <summary>
    /// Bundles what one case run needs: the shared run parameters, the case provider, its generated
    /// input, the task execution that stores results and the per-case working folder. Engine
    /// settings, the path service and the operation id are read through from the shared parameters.
    /// </summary>
    private class SysPerformanceRunOperationParameters
    {
        public SysPerformanceRunOperationParameters(RunOperationParameters runParameters, SystemPerformanceSensitivityValueAndCaseResultProvider resultsProvider,
            OperationInput opInput, TaskExecution taskExecution, string workingFolder, bool showOutputForCase)
        {
            ResultsProvider = resultsProvider;
            OperationInput = opInput;
            TaskExecution = taskExecution;
            WorkingFolder = workingFolder;
            RunOperationParameters = runParameters;
            ShowOutputForCase = showOutputForCase;
        }

        private RunOperationParameters RunOperationParameters { get; }
        public SystemPerformanceSensitivityValueAndCaseResultProvider ResultsProvider { get; }
        public TaskExecution TaskExecution { get; }
        public EngineSettings EngineSettings => RunOperationParameters.EngineSettings;
        public IEnginePathProviderService EnginePathProviderService => RunOperationParameters.EnginePathProviderService;
        public Guid OperationId => RunOperationParameters.OperationId;
        public SystemPerformanceOperation Operation => ResultsProvider.Operation;
        public OperationInput OperationInput { get; }
        public string WorkingFolder { get; }
        public bool ShowOutputForCase { get; }
    }
    #endregion Nested classes

    #region Public interface implementation
    /// <summary>
    /// Stops every case of the operation. It cancels the shared token, which the case loop and the
    /// task scheduling observe, and clears the operation's metrics and tally so cases finishing
    /// late cannot finalize it. It then disposes each registered engine and raises
    /// OperationFinished with a not-successful status and empty message lists. It returns false
    /// only for operations of another type, and returns true without raising the event when no
    /// engines are registered.
    /// </summary>
    public bool Stop(IOperationExtension operation)
    {
        // Get operation object
        if (operation is not SystemPerformanceOperation operationObject) return false;
        _tokenSource?.Cancel();
        _tokenSource?.Dispose();
        _tokenSource = null;
        _operationAppMetrics.TryRemove(operationObject, out _);
        _operationRunStatus.TryRemove(operationObject, out _);

        if (!_operationRunningEngineInstances.TryGetValue(operationObject, out var runningEngineInstances)) return true;
        // Entries can be removed while this loop enumerates the map, because a
        // ConcurrentDictionary enumerator tolerates concurrent changes.
        foreach (var resultProvider in runningEngineInstances)
        {
            Stop(runningEngineInstances, resultProvider.Key);
        }
        var opStatus = new OperationStatus(false, (int)OperationStatus.OpStatusCode.OK, CoreResourceStrings.EngineStopped, null, operationObject, Guid.Empty)
        {
            OperationMessages = new OperationMessages(Enumerable.Empty<string>(), Enumerable.Empty<string>(), Enumerable.Empty<string>(), Enumerable.Empty<string>()),
        };
        Notify(_operationFinished, new OperationStatusEventArgs(opStatus));
        return true;
    }

    /// <summary>
    /// Disposes the engine only when this call actually removed the entry, so repeated Stop calls
    /// for the same case do not dispose it again.
    /// </summary>
    private void Stop(RunningEngineInstances runningEngineInstances, SystemPerformanceSensitivityValueAndCaseResultProvider resultProvider)
    {
        bool engineDataRemoved = runningEngineInstances.TryRemove(resultProvider, out EngineData data);
        if (engineDataRemoved)
        {
            data.Dispose();
        }
    }

    /// <summary>
    /// Builds the input text for the operation's current case in the system temp folder without
    /// writing a file. It returns null for operations that are not system-performance operations.
    /// </summary>
    public OperationInput GenerateOperationInputString(IOperation operation, IEnumerable<ISensitivityVariableExtension> sensitivities,
        IEnumerable<IBoundaryPairExtension> boundaries, IStatus status = null)
    {
        if (operation is not SystemPerformanceOperation sysOperation) return null;
        if (_outputVariables == null)
        {
            _outputVariables = Array.Empty<IOutputVariable>();
        }
        // The as-cast yields null when the current provider is unset or of another type, and that
        // null is passed on as the case provider.
        var sysPerfOpResultsProvider = sysOperation.CurrentKeywordSensitivityValueProvider as SystemPerformanceSensitivityValueAndCaseResultProvider;
        var opTempDir = Path.Combine(TempRandomFile.GetTempPath());
        return GenerateOperationInput(sysOperation, opTempDir, boundaries, sysPerfOpResultsProvider);
    }
    /// <summary>
    /// The order matters here. Output variables are merged before anything reads them, the task
    /// execution is recreated, and the pending-case map, metrics and tally are reset before
    /// SensitivityValueRun queues cases, so callbacks from this run never see the previous run's
    /// state. The returned task completes when the concurrent case runner does.
    /// </summary>
    public Task RunAsync(RunOperationParameters parameters)
    {
        UpdateOutputVariablesForAllCases(parameters);
        if (parameters.Operation is not SystemPerformanceOperation sysOperation) throw new ArgumentNullException(nameof(sysOperation));
        // The Restart engine setting selects restart execution; otherwise each case is a single
        // run.
        var executionMode = parameters.EngineSettings.Restart
            ? ExecutionMode.Restart
            : ExecutionMode.SingleRun;
        var taskExecution = GetTaskExecution(sysOperation);
        _operationResultProviderOpInput.TryRemove(sysOperation, out _);
        var resultProviderOpInput = new ResultProviderOperationInput();
        _operationResultProviderOpInput.TryAdd(sysOperation, resultProviderOpInput);
        _operationAppMetrics.StartAppMetrics(sysOperation);
        _operationRunStatus.Start(sysOperation);
        // The flow path is refreshed and the sensitivities are stored against the new task
        // execution before any case input is generated.
        sysOperation.WellHead.RefreshFlowPath();
        sysOperation.SaveSensitivitiesToResultStore(taskExecution);
        var providers = sysOperation.CaseResultProviders();
        return SensitivityValueRun(parameters, executionMode, sysOperation, taskExecution, resultProviderOpInput);
    }

    /// <summary>
    /// Reruns the operation with a new parameter set and an empty operation id. The task returned
    /// by RunAsync is not awaited, so Restart returns once RunAsync reaches its first incomplete
    /// await.
    /// </summary>
    public void Restart(IOperationExtension operationExtension, EngineSettings engineSettings)
    {
        if (operationExtension is not SystemPerformanceOperation sysOperation) throw new ArgumentNullException(nameof(sysOperation));
        RunOperationParameters parameters = new RunOperationParameters(sysOperation, engineSettings, Guid.Empty);
        RunAsync(parameters);
    }

    /// <summary>
    /// The explicit accessors keep subscribers in private delegates, so Notify can raise them with
    /// this service as sender.
    /// </summary>
    public event EventHandler<OperationStatusEventArgs> OperationFinished
    {
        add => _operationFinished += value;
        remove => _operationFinished -= value;
    }

    public event EventHandler<OperationProgressEventArgs> OperationProgress
    {
        add => _operationProgress += value;
        remove => _operationProgress -= value;
    }

    public event EventHandler<OperationLogDataEventArgs> EngineLogReceived
    {
        add => _engineLogEventHandler += value;
        remove => _engineLogEventHandler -= value;
    }

    public event EventHandler<OperationMessagesEventArgs> OperationMessageReceived
    {
        add => _operationMessageEventHandler += value;
        remove => _operationMessageEventHandler -= value;
    }

    public string GetOperationFileName(IOperation operation)
    {
        // Returns null for other operation types; otherwise it names the file after the
        // operation's current case, as described at the private overload.
        return !(operation is SystemPerformanceOperation sysOperation) ? null
            : GetOperationFileName(sysOperation, sysOperation.CurrentKeywordSensitivityValueProvider as ISystemPerformanceCaseResult);
    }

    /// <summary>
    /// Writes one input file per case provider into the operation folder under the engine working
    /// directory, deleting any old file of the same name first. The outputs (return path, opInput
    /// and errorMessage) describe the last case written. It returns string.Empty with a message for
    /// other operation types, and null as soon as a case's folder cannot be resolved.
    /// </summary>
    public string WriteOperationFile(IOperation operation, EngineSettings engineSettings, out string errorMessage, out OperationInput opInput,
        IEnumerable<ISensitivityVariableExtension> sensitivities, IEnumerable<IBoundaryPairExtension> boundaries, IStatus status = null)
    {
        opInput = null;
        errorMessage = null;
        var sysOperation = operation as SystemPerformanceOperation;
        if (sysOperation == null)
        {
            errorMessage = CoreResourceStrings.NotSystemPerformanceOperation;
            return string.Empty;
        }

        var workingDir = engineSettings.WorkingDirectory;
        // Replaces the service-wide output variables with the settings' list, or an empty array,
        // before any input is generated.
        _outputVariables = engineSettings.OutputVariables ?? Array.Empty<IOutputVariable>();
        var resultProviders = sysOperation.CaseResultProviders();
        string opFile = null;
        // Hands DisposableToken an action that clears the operation's current provider, which
        // GenerateOperationInput sets to each case in turn.
        using var disposableToken = new DisposableToken(() =>
        {
            }, () =>
            {
                sysOperation.CurrentKeywordSensitivityValueProvider = null;
            }, true
        );
        foreach (var resultProvider in resultProviders)
        {
            var (filePath, operationTempDirectory) = GetOperationFilePathOfResultProvider(sysOperation, resultProvider, workingDir, out errorMessage);
            if (string.IsNullOrWhiteSpace(operationTempDirectory))
            {
                return null;
            }

            // Remove the operation file if it exists
            if (File.Exists(filePath))
            {
                // A failed delete is only logged. The write that follows opens the file without
                // append.
                try
                {
                    File.Delete(filePath);
                }
                catch (Exception ex)
                {
                    NuLogger.Error(CoreResourceStrings.DeleteFileFailed + filePath, ex);
                }
            }

            opFile = filePath;
            opInput = GenerateOperationInput(sysOperation, operationTempDirectory, boundaries, resultProvider);
            WriteFile(opInput, filePath);
        }
        return opFile;
    }

    /// <summary>
    /// Stops every operation that has registered engines, then blocks the calling thread until
    /// every case task has decremented _runningTasks.
    /// </summary>
    public void Close()
    {
        foreach (var operation in _operationRunningEngineInstances.Keys)
        {
            Stop(operation);
        }
        // Wait until all engine tasks are finished
        while (_runningTasks > 0)
        {
            // SpinWait busy-waits, so this loop keeps the calling thread running rather than
            // sleeping.
            Thread.SpinWait(1000);
        }
    }

    #endregion Public interface implementation

    #region Private method

    // this method needs to be called within a lock block
    private bool StopExecutionIfOperationIsDisposed(SysPerformanceRunOperationParameters xeroRunParameters, EngineData engineData, Guid operationId, Func<bool> simulationFinished)
    {
        // A live engine means the case may proceed. When the engine is disposed because Stop ran
        // first, the case is reported as a cancelled error with the engine's collected messages,
        // and the true result tells RunSimulation to return.
        if (!engineData.IsDisposed) return false;

        var operationStatus = new OperationStatus(false, (int)OperationStatus.OpStatusCode.Error, CoreResourceStrings.OperationCancelled, null, xeroRunParameters.Operation, operationId,engineData.OperationInput);
        this.LoadMessageToOperationStatus(operationStatus, engineData.PipesimEngine);
        MarkupExecStatus(new OperationStatusEventArgs(operationStatus), xeroRunParameters.ResultsProvider, simulationFinished);
        return true;
    }

    /// <summary>
    /// Replaces the operation's stored task execution inside one transaction. Any previous
    /// execution found under the system-performance result key is locked and deleted, and its
    /// result manager is removed. A new execution is then created for the operation's study, with
    /// the operation id as configuration reference, current timestamps and running status. The
    /// result status is reset after the commit.
    /// </summary>
    private static TaskExecution GetTaskExecution(SystemPerformanceOperation operation)
    {
        TaskExecution taskExecution = TaskExecution.GetTaskExecutionFromOperation(operation, ModelConstants.SystemPerfomanceResultKey);
        using (var transaction = NuDataManager.NewTransaction())
        {
            if (taskExecution != null)
            {
                transaction.Lock(taskExecution);
                FacadeAccessor.Delete(taskExecution);
                var service = ServiceDirectory.GetService<ISystemPerformanceResultService>();
                service?.RemoveResultManager(taskExecution.DurableId);
            }
            string opID = operation.DurableId.ToString();
            taskExecution = operation.Study.CreateTaskExecution(operation.Name, ModelConstants.SystemPerfomanceResultKey, operation.Description, new[] { operation.Context });
            taskExecution.ConfigurationReference = opID;
            taskExecution.InsertDate = taskExecution.UpdateDate = DateTime.Now;
            taskExecution.Status = ResultStatus.statusRunning.ToString();
            transaction.Commit();
        }
        taskExecution.ResetResultStatus();
        return taskExecution;
    }

    private static void WriteFile(OperationInput input, string filePath)
    {
        // The file is opened without append, so an existing file is truncated, and the text is
        // written with Encoding.Default.
        using (var sw = new StreamWriter(filePath, false, Encoding.Default))
        {
            string opBody = input.Body;
            sw.Write(opBody);
            sw.Flush();
        }       
    }

    /// <summary>
    /// Turns each engine case completion into a progress event. For example, case 3 ending in error
    /// with case error "x" gives "CaseId:3 &lt;error text&gt; Message:x", and a case without error
    /// gives "CaseId:3  Message:x" with an empty middle part. Exceptions while raising progress are
    /// logged and reported as an error status carrying the engine's messages.
    /// </summary>
    private void simulationEngine_CaseFinished(object sender, CaseFinishedEventArgs e)
    {
        PipesimEngine pipesim = (PipesimEngine)sender;

        try
        {
            if (pipesim == null) return;
            var msg = e.CaseStatus == (int)OperationStatus.OpStatusCode.Error ? CoreResourceStrings.SystemPerformance_CaseEndedInError : string.Empty;
            var info = $"CaseId:{e.CaseId} {msg} Message:{e.CaseError}";
            var progressEventArgs = SysPerformanceOperationProgressEventArgs.NewProgressEvent(e.Operation.OperationID, e.CaseId, e.CumulativeExecuteTime, info, e.CumulativeResult);
            Notify(_operationProgress,progressEventArgs);
            return;
        }
        catch (Exception ex)
        {
            NuLogger.Error(ex.Message, ex);
            OperationStatus status = new OperationStatus(false, (int)OperationStatus.OpStatusCode.Error, ex.Message, e.CumulativeResult, e.Operation);
            if (pipesim != null)
            {
                status.OperationMessages = new OperationMessages(pipesim.ErrorMessages, pipesim.WarningMessages, pipesim.InfoMessages, pipesim.ConsoleMessages);
            }
            MarkupExecStatus(new OperationStatusEventArgs(status), null, () => true);
        }
    }

    /// <summary>
    /// Forwards engine messages to OperationMessageReceived. Subscriber exceptions are logged
    /// rather than passed back to the engine.
    /// </summary>
    private void simulationEngine_EngineMessageReceived(object sender, OperationMessagesEventArgs e)
    {
        PipesimEngine pipesim = (PipesimEngine)sender;

        try
        {
            if (pipesim == null) return;
            Notify(_operationMessageEventHandler, e);
        }
        catch (Exception ex)
        {
            NuLogger.Error(ex.Message, ex);
        }
    }


    /// <summary>
    /// Records succeeded or failed for this case on the engine's result store and builds a matching
    /// status, using the event's error text on failure. It attaches the engine's message lists and
    /// hands the status to MarkupExecStatus with the run's finish check.
    /// </summary>
    private void simulationEngine_OperationFinished(object sender, OperationFinishedEventArgs e, EngineData engineData, SystemPerformanceSensitivityValueAndCaseResultProvider resultProvider, Func<bool> simulationFinished)
    {
        PipesimEngine pipesim = (PipesimEngine)sender;
        pipesim.Results?.AddResultStatus(resultProvider, e.Success ? ResultStatus.statusSucceeded : ResultStatus.statusFailed);

        var opStatus = e.Success ? new OperationStatus(true, (int)OperationStatus.OpStatusCode.OK, string.Empty, pipesim.Results, e.AssociatedOperation, e.Guid, engineData.OperationInput)
            : new OperationStatus(false, (int)OperationStatus.OpStatusCode.Error, e.Error, pipesim.Results, e.AssociatedOperation, e.Guid, engineData.OperationInput);


        opStatus.OperationMessages = new OperationMessages(engineData.PipesimEngine.ErrorMessages, engineData.PipesimEngine.WarningMessages, engineData.PipesimEngine.InfoMessages, engineData.PipesimEngine.ConsoleMessages);
        MarkupExecStatus(new OperationStatusEventArgs(opStatus), resultProvider, simulationFinished);
    }

    /// <summary>
    /// Forwards each engine output line to EngineLogReceived under the operation id. For
    /// calibration providers the line reads "&lt;test name&gt;: &lt;line&gt;". Exceptions are only
    /// logged.
    /// </summary>
    private void process_DataReceieved(object sender, DataReceivedEventArgs e)
    {
        PipesimEngine pipesim = (PipesimEngine)sender;
        try
        {
            if (pipesim == null)
            {
                return;
            }
            string line = e.Data;
            //Adding the prefix as case ids of calibration is Observed_Well_Test_1 and Observed_Well_Test_2
            if (pipesim.CaseResultsProvider is IWellCalibrationResultValueProvider wellProvider)
            {
                line = $"{wellProvider.TestName}: {e.Data}";
            }
            OperationLogDataEventArgs log = new(pipesim.Operation.OperationID, line);
            Notify(_engineLogEventHandler,log);
        }
        catch (Exception ex)
        {
            NuLogger.Error(ex.Message, ex);
        }
    }
    /// <summary>
    /// Used when writing the input file throws. It reports the error text both as an error message
    /// event and as a not-successful status, and passes a finish check that always answers true.
    /// </summary>
    private void LoadFailStatusToOperationStatus(SystemPerformanceSensitivityValueAndCaseResultProvider resultProvider, EngineData engineData, Guid guid, string errorMessages)
    {
        OperationStatus failOperationStatus = new OperationStatus(false, (int)OperationStatus.OpStatusCode.OK, string.Format(CoreResourceStrings.WriteInputError, errorMessages), null,
                                       resultProvider.Operation, guid);
        this.LoadMessageToOperationStatus(failOperationStatus, engineData.PipesimEngine);
        Notify(_operationMessageEventHandler, new OperationMessagesEventArgs(guid, new OperationMessage(errorMessages, OperationMessage.MessageType.Error, 0)));
        MarkupExecStatus(new OperationStatusEventArgs(failOperationStatus), resultProvider, () => true);
    }

    /// <summary>
    /// Registers and starts one case. The case runs only if no engine is already registered for its
    /// provider; otherwise the new engine is disposed and a completed task is returned. With the
    /// single-thread feature flag on, the case runs and is cleaned up on the calling thread;
    /// otherwise it runs on a task whose continuation cleans up. WaitForSimulation is the cleanup
    /// step that removes the entry, disposes the engine and lowers the counter raised here.
    /// </summary>
    private Task SensitivityValueRun(SysPerformanceRunOperationParameters runParameters, ExecutionMode executionMode,
                                    Func<bool> simulationFinished, CancellationToken token)
    {
        var engineData = new EngineData(runParameters);
        SystemPerformanceOperation sysPerformanceOperation = runParameters.Operation;
        var runningEngineInstances = _operationRunningEngineInstances.GetEngineInstances(sysPerformanceOperation);
        var opId = runParameters.OperationId;

        if (runningEngineInstances.TryAdd(runParameters.ResultsProvider, engineData))
        {
            // The counter is raised only after a successful TryAdd, pairing with the decrement in
            // WaitForSimulation.
            Interlocked.Increment(ref _runningTasks);
            if (opId != Guid.Empty)
            {
                NuLogger.Info(string.Format(CoreResourceStrings.OpEngineDataKeyAdded, opId));
            }
            if (FeatureAccessManager.FeatureAvailable(ModelConstants.FF_SingleThread_Simulation))
            {
                RunSimulation(runParameters, executionMode, engineData, opId, simulationFinished);
                WaitForSimulation(runParameters, engineData, Task.CompletedTask);
                return Task.CompletedTask;
            }
            else
            {

                // ContinueWith passes the finished task on, so WaitForSimulation can log a run
                // that faulted or was cancelled.
                var xeroSimulation = Task.Factory
                    .StartNew(() => RunSimulation(runParameters, executionMode, engineData, opId, simulationFinished), token)
                    .ContinueWith(x => WaitForSimulation(runParameters, engineData, x), token);
                return xeroSimulation;
            }
        };

        if (opId != Guid.Empty)
        {
            NuLogger.Info(string.Format(CoreResourceStrings.OpIdEngineDataExists, opId));
        }

        engineData.Dispose();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Builds the path of a case's input file. The name comes from GetOperationFileName; an empty
    /// name falls back to a new GUID with ".wsi", and every invalid file-name character becomes
    /// '_'. For example, operation "Op" with case "A/B" gives "Op_A_B" plus the input extension. It
    /// returns (null, null), with errorMessage from the location lookup, when no folder is
    /// available.
    /// </summary>
    private (string FileName, string TempOpDirectory) GetOperationFilePathOfResultProvider(SystemPerformanceOperation operation, ISystemPerformanceCaseResult provider, string engineWorkingDir,
        out string errorMessage)
    {
        string filename = GetOperationFileName(operation, provider);
        if (string.IsNullOrWhiteSpace(filename))
        {
            filename = $"{Guid.NewGuid()}.wsi";
        }
        filename = Path.GetInvalidFileNameChars().Aggregate(filename, (current, invalidFilenameChar) => current.Replace(invalidFilenameChar, '_'));
        string operationTempDirectory = OperationServiceBase<SystemPerformanceOperation>.GetOperationFileLocation(engineWorkingDir, out errorMessage);
        if (string.IsNullOrWhiteSpace(operationTempDirectory))
        {
            return (null, null);
        }
        var filePath = Path.Combine(operationTempDirectory, filename);
        return (filePath, operationTempDirectory);
    }

    /// <summary>
    /// The case name is appended only for a non-empty provider, so a null or empty provider yields
    /// "&lt;operation name&gt;&lt;extension&gt;", and a blank operation name with no case yields an
    /// empty string through CreateOpName.
    /// </summary>
    private string GetOperationFileName([NotNull] IOperation operation, ISystemPerformanceCaseResult provider)
    {
        var opName = operation.Name;
        if (provider?.IsEmpty == false)
        {
            var keywordCase = SystemPerformanceCaseHelper.GetCaseFromCaseId(provider.CaseId);
            opName = $"{operation.Name}_{keywordCase.CaseName}";
        }
        return CreateOpName(opName, ModelConstants.InputFileExtension);
    }

    private OperationInput GenerateOperationInput(SystemPerformanceOperation sysOperation, string tempOperationSpecificDirectory, IEnumerable<IBoundaryPairExtension> boundaries, SystemPerformanceSensitivityValueAndCaseResultProvider keywordSensitivityValueProvider)
    {
        // Convenience overload that takes the ignore-inactive flag from the operation itself.
        var opInput = new OperationInput();

        GenerateOperationInput(sysOperation, tempOperationSpecificDirectory, opInput, boundaries, sysOperation.IgnoreInactive, keywordSensitivityValueProvider);
        return opInput;
    }

    /// <summary>
    /// This method builds the body of the OperationInput in the sequence header -> wells -> network -> parameter listing -> aggregation
    /// </summary>
    private void GenerateOperationInput(SystemPerformanceOperation sysOperation, string tempOperationSpecificDirectory, OperationInput opInput, IEnumerable<IBoundaryPairExtension> boundaries,
        bool ignoreInactive, SystemPerformanceSensitivityValueAndCaseResultProvider sysPerformanceOpResultsProvider)
    {
        // The operation's current provider is shared state. It is set and the whole text is built
        // under one lock, so two case builds cannot overwrite it while the other is still writing.
        lock (_generateOperationFileLong)
        {
        sysOperation.CurrentKeywordSensitivityValueProvider = sysPerformanceOpResultsProvider;
            StringBuilder sb = new StringBuilder();

            sb.Append(GenerateOperationFileBeginHeader(sysOperation));
            sb.AppendLine("Network Start");
            // The template-mode model option adds an "incremental" line; a missing option counts
            // as false.
            var isTemplateMode = sysOperation.Model.GetBoolOption("DTMPLT");
            if (isTemplateMode.HasValue && isTemplateMode.Value)
            {
                sb.AppendLine("incremental");
            }
            OptionWriter optionWriter = new OptionWriter(sysOperation);
            sb.AppendLine(optionWriter.GetOptionLine());

            int geoOption = (int)sysOperation.Model.GetDefaultOption(OptionCardConstants.geoOption);
            WellsWriter.WriteGeothermalOption(sb, geoOption);

            sb.AppendLine(WellsWriter.GetUnitSystemLine(ModelUnitConverterFactory.CurrentUnitSystem));

            //Write Fluid Data
            sb.AppendLine((sysOperation.Model.FluidType != FluidMode.fluidBlackOil) ? "livefluid" : "deadfluid");

            //Write Advanced Well Solution Control
            sb.AppendLine("Well A");
            // Tolerance and iteration count are written with the invariant culture so the decimal
            // separator does not depend on the machine; for example, 50 iterations writes "iters
            // 50".
            double wellTolerance = sysOperation.Model.AdvancedWellTolerance;
            int wellIterations = sysOperation.Model.NetMaxIterations;
            string wellLine = string.Format(CultureInfo.InvariantCulture, "tolerance {0}, iters {1}", EngineHelper.Format("f3", wellTolerance), wellIterations.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine(wellLine);

            //Write the flags defined for Network Calculation
            NetSolver netMethod = sysOperation.Model.NetSolver;
            // The advanced solver writes "Advanced"; any other solver writes "Legacy ," followed
            // by the well-curves line.
            wellLine = (netMethod == NetSolver.Advanced)
                    ? "Advanced"
                    : "Legacy ,";
            sb.AppendLine(wellLine);

            if (netMethod != NetSolver.Advanced)
            {
                sb.AppendFormat("Well Curves = {0}", _useWellCurveMap[sysOperation.Model.UseWellCurves]); sb.AppendLine();
            }
            sb.AppendLine();

            //Write all the input for wells in the model.
            AHJWriter ahjWriter = new AHJWriter(sysOperation, tempOperationSpecificDirectory, sysOperation.IgnoreInactive);
            // The node collection writer fills this set by ref, and the well writer then receives
            // it. The network must therefore be generated before the well lines are appended, even
            // though the well text comes first in the output.
            HashSet<Fluid> fluids = new HashSet<Fluid>();
            //Generates Equipments written inside NETWORK METHOD key word.
            NodeCollectionWriter nodeCollectionWriter = new NodeCollectionWriter(sysOperation, _outputVariables, boundaries, ignoreInactive);
            nodeCollectionWriter.GenerateNetworkSimulationInputLines(out var networkMethodTop, out var networkMethodEnd, ref fluids, out var aggregationLines);

            // Keyword info collected by the network writer travels with the input, so
            // template-based cases can copy it.
            foreach (var keywordInfo in nodeCollectionWriter.KeywordInfoMap)
            {
                opInput.KeywordInfoMap.Add(keywordInfo.Key, keywordInfo.Value);
            }

            // Files referenced by the well writer are carried on the input so that
            // CreateOperationSpecificDir can write them beside the case input.
            sb.Append(ahjWriter.GenerateInputLines(sysOperation.Model, fluids));
            foreach (var f in ahjWriter.RefrencedFiles)
            {
                opInput.RefrencedFiles.Add(f);
            }

            sb.AppendLine(networkMethodTop).AppendLine(networkMethodEnd);
            //Network solvers end here
            sb.Append(GenerateOperationFileEndHeader(sysOperation));

            //Aggregation option is written at the bottom.
            sb.Append(aggregationLines);
            opInput.Body = sb.ToString();
        }
    }

    /// <summary>
    /// Writes the comment header: generator version with the local date and time, the model's top
    /// keywords (given a trailing newline if they lack one), and comment lines naming the model and
    /// the operation. When the operation name is blank, its type name is used instead. Model
    /// comments follow. The method is overridable.
    /// </summary>
    protected virtual string GenerateOperationFileBeginHeader(StandardDomain.Operation operation)
    {
        StringBuilder sb = new StringBuilder();

        sb.AppendLine(
            $"! Generated by {Helper.VersionInfo} on {DateTime.Now.ToLongDateString()} at {DateTime.Now.ToLongTimeString()}");

        //append simulation options
        var options = operation.Model.NetTopKeywords;
        if (!string.IsNullOrWhiteSpace(options))
        {
            if (!options.EndsWith(WellsWriter.NewLine))
            {
                options = options + WellsWriter.NewLine;
            }

            sb.Append(options);
        }

        sb.Append("! ");
        sb.Append(operation.Model.Name);
        sb.AppendLine(" generated input for simulation");
        sb.AppendLine("!" + $" {operation.Model.Name}");
        sb.AppendLine("!   " + (string.IsNullOrWhiteSpace(operation.Name) ? operation.GetType().Name : operation.Name) +
                      " input");
        ModelCommentWriter.Append(operation.Model, sb, 1);
        return sb.ToString();
    }

    /// <summary>
    /// Lists System variables on "output database" lines and Profile variables on "OUT File:"
    /// lines, then appends the model's bottom keywords, newline-terminated, and a closing comment.
    /// The variables come from the service-wide list, so the most recently assigned set is written.
    /// </summary>
    protected virtual string GenerateOperationFileEndHeader(StandardDomain.Operation operation)
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine().AppendLine("! This operation uses the following parameters in particular ... ");

        var outputtingDBs = _outputVariables.Where(x => x.VariableType == OutputVariableType.System);
        AddOutputVariables("output database", sb, outputtingDBs);

        var outputtingFiles = _outputVariables.Where(x => x.VariableType == OutputVariableType.Profile);
        AddOutputVariables("OUT File:", sb, outputtingFiles);

        //Add this here rather than every time a well is created
        string modelOptions = operation.Model.NetBottomKeywords;
        if (!string.IsNullOrWhiteSpace(modelOptions))
        {
            if (!modelOptions.EndsWith(WellsWriter.NewLine))
            {
                modelOptions = modelOptions + WellsWriter.NewLine;
            }
            sb.Append(modelOptions);
        }
        sb.AppendLine().AppendLine("! End of parameter listing for Network");
        sb.AppendLine();

        return sb.ToString();
    }

    /// <summary>
    /// Each line starts with the prefix, and codes are appended directly with no separator. A code
    /// that would take the line past 255 characters starts a new prefixed line: a line at 250
    /// characters plus an 8-character code gives 258, so the line is written and a new one begins.
    /// An empty list writes nothing, and a single very long code still gets a line of its own.
    /// </summary>
    private static void AddOutputVariables(string prefix, StringBuilder sb, IEnumerable<IOutputVariable> outputVariables)
    {
        // Materializes a lazy sequence once so that the Any check and the loop do not enumerate it
        // twice.
        var variables = outputVariables as IOutputVariable[] ?? outputVariables.ToArray();
        if (!variables.Any()) return;

        var line = new StringBuilder();
        line.Append(prefix);
        foreach (var variable in variables)
        {
            if (line.Length + variable.Code.Length > 255)
            {
                sb.AppendLine(line.ToString());
                line.Clear();
                line.Append(prefix);
            }
            line.Append(variable.Code);
        }
        sb.AppendLine(line.ToString());
    }


    /// <summary>
    /// A null handler means there are no subscribers and nothing happens. Subscribers run
    /// synchronously on the calling thread, which includes task threads running cases.
    /// </summary>
    private void Notify<T>(EventHandler<T> handler, T e)
        where T : EventArgs
    {
        handler?.Invoke(this, e);
    }

    private void FireOperationProgress(OperationProgressEventArgs e)
    {
        Notify(_operationProgress, e);
    }

    private void FireOperationLog(OperationLogDataEventArgs e)
    {
        Notify(_engineLogEventHandler, e);
    }

    /// <summary>
    /// Central case-completion step. Statuses for other operation types are ignored, and a status
    /// without a result only drops the case from the pending map. Otherwise, under _dataLock, the
    /// outcome is tallied, the case is removed and a per-case progress event is fired. When the
    /// operation is done and the workspace is valid, the task execution status is updated, the
    /// shared token source is released and FinalWork raises OperationFinished.
    /// </summary>
    private void MarkupExecStatus(OperationStatusEventArgs e, SystemPerformanceSensitivityValueAndCaseResultProvider resultProvider, Func<bool> simulationFinished)
    {
        if ((e.Status.AssociatedOperation as SystemPerformanceOperation) is not SystemPerformanceOperation sysOperation)
        {
            return;
        }
        var resultProviders = _operationResultProviderOpInput.GetResultProviders(resultProvider.Operation);
        if (e.Status.Result == null)
        {
            resultProviders.TryRemove(resultProvider, out var _);
            return;
        }

        // get execution status of operation, we keep record on in opexecutionstatus dictionary and remove this record as operation ends
        if (!_operationRunStatus.TryGetValue(sysOperation, out var operationRunStatus))
            return;

        // Reached only while the run's tally still exists, so after Stop or an earlier finish
        // nothing further happens for this run.
        lock (_dataLock)
        {
            operationRunStatus.AddStatus(e.Status.Status);
            resultProviders.TryRemove(resultProvider, out var _);
            FireOperationProgress(SysPerformanceOperationProgressEventArgs.NewTestCaseFinishedEvent(resultProvider.CaseId, resultProvider.Operation.OperationID, 1, TimeSpan.Zero,
                CoreResourceStrings.SystemPerformance_CaseRunFinished, e.Status.Result));

            // finish the operation only when all the cases are done
            bool allCasesDone = resultProviders.Count == 0 || simulationFinished();
            // With the finish check () => singleTest, a one-case run finishes on its first result,
            // while a multi-case run waits for its pending map to empty.
            if (WorkspaceDataRoot.IsWorkspaceValid && allCasesDone)
            {
                TaskExecution.ChangeTaskExecutionStatusForMultipleRuns(e.Status.Result);
                _tokenSource?.Dispose();
                _tokenSource = null;

                // Success needs at least one succeeded case: three cases with one success report
                // true. The code, message and result come from the case that finished last.
                var overallOperationStatus = new OperationStatus((operationRunStatus.NumSucceeded > 0), e.Status.StatusCode, e.Status.Message, e.Status.Result, e.Status.AssociatedOperation,
                    e.Status.Guid, e.Status.OperationInput);
                var args = new OperationStatusEventArgs(overallOperationStatus);

                FinalWork(args, sysOperation);
            }
        }
    }
    /// <summary>
    /// Sets up and runs every case of the operation. All providers are registered as pending first,
    /// so the pending count covers cases not yet started, and fluids and equipment are primed
    /// before any input is built. For permuted sensitivities, one template input is built from the
    /// first case and each case fills it in when its task runs; otherwise each case's input is
    /// built here, synchronously. The per-case task factories then run with the operation's
    /// parallelism limit and the shared token.
    /// </summary>
    private async Task SensitivityValueRun(RunOperationParameters runParameters, ExecutionMode executionMode, SystemPerformanceOperation operation, TaskExecution taskExecution, ResultProviderOperationInput resultProviderOpInput)
    {
        var providers = operation.CaseResultProviders().ToList();
        // singleTest decides both the working folder (no per-case subfolder) and the finish check
        // handed to each case.
        var singleTest = providers.Count == 1;
        foreach (var provider in providers)
        {
            resultProviderOpInput.AddProviderOnly(provider);
        }

        _outputVariables = runParameters.EngineSettings.OutputVariables ?? Array.Empty<IOutputVariable>();
        // A new source for each run; its token is checked before each case is queued and is passed
        // to every case task.
        _tokenSource = new CancellationTokenSource();
        CancellationToken cancellationToken = _tokenSource.Token;

        var funcs = new List<Func<Task>>();

        //This will replace the model objects with their primed objects
        ModelPriming.PrimeFluids(operation.Model);
        ModelPriming.PrimeEquipment(operation.Model);
        //Check whether to use the template approach or not
        var useTemplateApproach = operation.IsPermutedSensitivity;
        SystemPerformanceSensitivityValueAndCaseResultProvider templateProvider = null;
        OperationInput templateInput = null;
        if (useTemplateApproach)
        {
            templateProvider = GetTemplateResultProvider(operation, providers);
            templateInput = GenerateOperationInput(operation, runParameters.EngineSettings.WorkingDirectory, [], templateProvider);
        }

        // The start event lists all providers before any case runs.
        FireOperationProgress(SysPerformanceOperationProgressEventArgs.StartRunningEvent(operation.OperationID, providers, TimeSpan.Zero, taskExecution));

        //This is to avoid congestion of console in case lots of cases are going on and the case
        var maxCaseToPrint = operation.Model.GetCaseToPrintValueFromSimulationSetting();
        var showSimulationOutput = runParameters.EngineSettings.ShowSimulationOutput;
        foreach (var provider in providers)
        {
            // Cancellation throws OperationCanceledException out of this async method, so the
            // returned task ends cancelled and no further cases are queued.
            cancellationToken.ThrowIfCancellationRequested();
            // Declared inside the loop, so each lambda captures its own case input.
            OperationInput opInput = null;
            if (!useTemplateApproach)
            {
                //Generate Operation Input for this provider (this means for the specific sensitivity)
                opInput = GenerateOperationInput(operation, runParameters.EngineSettings.WorkingDirectory, [], provider);
                resultProviderOpInput.AddProviderAndOpInput(provider, opInput);
            }

            funcs.Add(() =>
            {
                // In template mode the case input is built only when the case's task runs, not up
                // front.
                if (useTemplateApproach)
                {
                    opInput = GenerateOperationInputUsingTemplateAndInitialOpInput(operation, provider, templateInput, templateProvider);
                    resultProviderOpInput.AddProviderAndOpInput(provider, opInput);
                }
                var engineSimulationDirectory = UpdateEngineDirectoryUsingService(runParameters, singleTest, provider);
                CreateOperationSpecificDir(opInput, engineSimulationDirectory);
                // Console output is shown only for cases whose index is at most the print limit;
                // with a limit of 5, indices up to 5 print and index 6 does not.
                var showOutputForCase = showSimulationOutput && (provider.Index <= maxCaseToPrint);
                var sysPerfRunParameters = new SysPerformanceRunOperationParameters(runParameters, provider, opInput, taskExecution, engineSimulationDirectory, showOutputForCase);
                return SensitivityValueRun(sysPerfRunParameters, executionMode, () => singleTest, cancellationToken);
            });
        }

        // With no providers this only logs, and the concurrent runner still receives the empty
        // list.
        if (!funcs.Any())
        {
            NuLogger.Info(CoreResourceStrings.NoJobsToRunInOperation);
        }

        await ConcurrentTaskExtensions.RunConcurrentTasksAsync(funcs, operation.MaxDegreeOfParallelism, cancellationToken);
    }

    /// <summary>
    /// For a multi-case run with working directory "work" and a case named "Case 2", Path.Combine
    /// gives "work/Case 2" (with the platform separator); a single case uses "work" itself.
    /// </summary>
    private static string UpdateEngineDirectoryUsingService(RunOperationParameters parameters, bool singleTest, SystemPerformanceSensitivityValueAndCaseResultProvider provider)
    {
        var workingDirectory = parameters.EngineSettings.WorkingDirectory;
        if (!singleTest)
        {
            var kase = SystemPerformanceCaseHelper.GetCaseFromCaseId(provider.CaseId);
            workingDirectory = Path.Combine(parameters.EngineSettings.WorkingDirectory, kase.CaseName);
        }
        return workingDirectory;
    }

    /// <summary>
    /// Copies the template text and replaces each sensitivity's template key with its value,
    /// formatted with "f2" through EngineHelper.Format. For each flow control valve whose PropCv or
    /// PropDia varies, the ValvDP key is replaced with the effective area computed from both
    /// values. Keyword info, referenced files and the template provider's branch maps are then
    /// copied onto the case.
    /// </summary>
    private static OperationInput GenerateOperationInputUsingTemplateAndInitialOpInput(SystemPerformanceOperation operation, SystemPerformanceSensitivityValueAndCaseResultProvider provider,
            OperationInput initialOpInput, SystemPerformanceSensitivityValueAndCaseResultProvider templateProvider)
    {
        OperationInput opInput = new OperationInput();
        opInput.Body = initialOpInput.Body;
        foreach (var sensitivity in provider)
        {
            opInput.Body = opInput.Body.Replace(GetTemplateKey(sensitivity), EngineHelper.Format("f2", sensitivity.Measurement, sensitivity.Value));
        }

        //For Flow Control Valve, the effective area key is replaced with the calculated area
        var flowValves = new HashSet<FlowControlValve>();
        // A valve that varies in both PropCv and PropDia is collected once by the set, so its key
        // is replaced once.
        foreach (var sensitivity in provider)
        {
            if (sensitivity.NamedItem is FlowControlValve flVal)
            {
                if (sensitivity.PropertyName.Equals(FlowControlValveProperties.PropCv) ||
                    sensitivity.PropertyName.Equals(FlowControlValveProperties.PropDia))
                {
                    flowValves.Add(flVal);
                }
            }
        }
        foreach (var flowControlValve in flowValves)
        {
            var key = global::Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter.KeywordConstants.GetSensitivityTemplateKey(flowControlValve, FlowControlValveProperties.ValvDP);
            var cV = provider.GetValue(flowControlValve, FlowControlValveProperties.PropCv);
            var cVDia = provider.GetValue(flowControlValve, FlowControlValveProperties.PropDia);
            var effectiveArea = Writers.EquipmentWriters.FlowControlValveEquipmentWriter.CalculateECArea(flowControlValve, cV, cVDia);
            opInput.Body = opInput.Body.Replace(key, EngineHelper.Format("f2", ModelConstants.ValueEStringFormat, effectiveArea));
        }
        foreach (var refFile in initialOpInput.KeywordInfoMap)
        {
            opInput.KeywordInfoMap.Add(refFile.Key, refFile.Value);
        }

        opInput.RefrencedFiles.AddRange(initialOpInput.RefrencedFiles);

        provider.SetBranchEquipmentMap(operation.Id, templateProvider.OperationBranchEquipmentMap, templateProvider.OperationBranchTopologyMap, templateProvider.OperationBranchInfoMap);
        return opInput;
    }

    private static string GetTemplateKey(SystemPerformanceSensitivityDescription sensitivity)
    {
        return global::Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter.KeywordConstants.GetSensitivityTemplateKey(sensitivity.NamedItem, sensitivity.PropertyName);
    }

    /// <summary>
    /// Mirrors the first case's variables, but describes each one by its template key, so the text
    /// generated from it contains keys that each case later replaces. It must only be called with
    /// at least one provider, because First throws on an empty sequence.
    /// </summary>
    private static SystemPerformanceSensitivityValueAndCaseResultProvider GetTemplateResultProvider(SystemPerformanceOperation sysOperation, IEnumerable<SystemPerformanceSensitivityValueAndCaseResultProvider> providers)
    {
        var templateProvider = providers.First();
        var sensitivities = templateProvider.Select(caseVariable => new SystemPerformanceSensitivityDescription(caseVariable.NamedItem, caseVariable.PropertyName, GetTemplateKey(caseVariable), caseVariable.Measurement, caseVariable.Name)).ToList();

        return new SystemPerformanceSensitivityValueAndCaseResultProvider(sysOperation, sensitivities, 1);
    }

    /// <summary>
    /// Writes the referenced files beside the case input in ASCII, creating the folder when needed.
    /// It does nothing when there are no files, and a failure on one file is logged while the
    /// remaining files are still written.
    /// </summary>
    private static void CreateOperationSpecificDir(OperationInput input, string tempOperationSpecificDirectory)
    {
        if (input?.RefrencedFiles == null || input.RefrencedFiles.Count == 0) return; //nothing to write

        //Create operation own directory
        if (!Directory.Exists(tempOperationSpecificDirectory))
        {
            Directory.CreateDirectory(tempOperationSpecificDirectory);
        }

        foreach (var file in input.RefrencedFiles)
        {
            try
            {
                string filePath = Path.Combine(tempOperationSpecificDirectory, file.Name);
                File.WriteAllText(filePath, file.Body, Encoding.ASCII);
            }
            catch (Exception ex)
            {
                NuLogger.Error(CoreResourceStrings.WriteFailed + file.Name + CoreResourceStrings.AtPath +
                                 tempOperationSpecificDirectory, LogCategories.Diagnostic, ex);
            }
        }
    }

    /// <summary>
    /// Merges the spot-report output variables into the service list and into the engine settings,
    /// each only when that source list is non-null. The engine settings list is replaced by an
    /// array.
    /// </summary>
    private void UpdateOutputVariablesForAllCases(RunOperationParameters parameters)
    {
        List<IOutputVariable> outputVars = OperationServiceBase<SystemPerformanceOperation>.GetSpotReportOutputVariables().ToList();
        if (parameters.OutputVariables != null)
            _outputVariables = OperationServiceBase<SystemPerformanceOperation>.AppendToOutputVars(outputVars, parameters.OutputVariables);
        if (parameters.EngineSettings.OutputVariables != null)
            parameters.EngineSettings.OutputVariables = OperationServiceBase<SystemPerformanceOperation>.AppendToOutputVars(outputVars, parameters.EngineSettings.OutputVariables).ToArray();
    }

    /// <summary>
    /// Runs one case on its engine. It skips the case if the engine is disposed, writes the case
    /// input file into its folder, attaches the engine callbacks, points the engine at the
    /// operation, case, file and result store, and then starts it. Write failures and engine start
    /// failures are reported through MarkupExecStatus instead of being thrown. The disposed check
    /// repeats because Stop can dispose the engine at any point.
    /// </summary>
    private void RunSimulation(SysPerformanceRunOperationParameters runParameters, ExecutionMode executionMode, EngineData engineData, Guid opId, Func<bool> simulationFinished)
    {
        SystemPerformanceSensitivityValueAndCaseResultProvider resultProvider = runParameters.ResultsProvider;
        // It's possible that this operation has already been disposed by the time this task gets to run
        if (StopExecutionIfOperationIsDisposed(runParameters, engineData, opId, simulationFinished)) return;

        var xeroOpResult = GenerateOpResult(runParameters.Operation);
        xeroOpResult.Guid = opId;
        xeroOpResult.OperationInput = engineData.OperationInput;
        this.LoadMessageToOperationStatus(xeroOpResult, engineData.PipesimEngine);
        if (!xeroOpResult.Status)
        {
            MarkupExecStatus(new OperationStatusEventArgs(xeroOpResult), runParameters.ResultsProvider, simulationFinished);
            return;
        }

        if (StopExecutionIfOperationIsDisposed(runParameters, engineData, opId, simulationFinished)) return;

        string operationInputFile;
        try
        {
            string errMsg;
            operationInputFile = WriteOperationFile(runParameters.Operation, runParameters.EngineSettings, out errMsg, runParameters);
            // The engine data keeps the case input, so later statuses for this case can carry it.
            engineData.OperationInput = runParameters.OperationInput;
            // An empty path means the operation folder could not be resolved, and it is reported
            // with errMsg as the message.
            if (string.IsNullOrWhiteSpace(operationInputFile))
            {
                xeroOpResult = new OperationStatus(false, (int)OperationStatus.OpStatusCode.OK, errMsg, null,
                                                                  runParameters.Operation, opId, runParameters.OperationInput);
                this.LoadMessageToOperationStatus(xeroOpResult, engineData.PipesimEngine);
                MarkupExecStatus(new OperationStatusEventArgs(xeroOpResult), runParameters.ResultsProvider, simulationFinished);
                return;
            }
        }
        catch (Exception ex)
        {
            string messageExceptionMessage = ex.Message;
            NuLogger.Error(string.Format(CoreResourceStrings.WriteInputError, ex.Message), ex);
            LoadFailStatusToOperationStatus(resultProvider, engineData, opId, messageExceptionMessage);
            return;
        }

        try
        {
            // Handlers are attached before RunOperation, so events raised during the run reach
            // this service. The lambda supplies the engine data, provider and finish check that
            // the event itself does not carry.
            engineData.PipesimEngine.OperationFinished += (sender, args) => simulationEngine_OperationFinished(sender, args, engineData, resultProvider, simulationFinished);
            engineData.PipesimEngine.CaseFinished += simulationEngine_CaseFinished;
            engineData.PipesimEngine.EngineOutputMessageReceived += process_DataReceieved;
            engineData.PipesimEngine.EngineMessageReceived += simulationEngine_EngineMessageReceived;

            engineData.PipesimEngine.Operation = runParameters.Operation;
            engineData.PipesimEngine.SystemPerformanceCaseResult = runParameters.ResultsProvider;
            engineData.PipesimEngine.OperationInputFile = operationInputFile;
            ContextCoreLogger.Info(CoreResourceStrings.BeginningSim, runParameters.EngineSettings.Context, LogCategories.Diagnostic);
            engineData.PipesimEngine.Results = runParameters.TaskExecution;
            engineData.PipesimEngine.RunOperation(executionMode, opId, Enumerable.Empty<ISensitivityVariableExtension>(), 1);
        }
        catch (Exception ex)
        {
            NuLogger.Error(ex.Message, ex);
            OperationStatus status = new OperationStatus(false, (int)OperationStatus.OpStatusCode.OK, CoreResourceStrings.OperationFailed, null, runParameters.Operation, opId)
            {
                OperationMessages = new OperationMessages(engineData.PipesimEngine.ErrorMessages, engineData.PipesimEngine.WarningMessages, engineData.PipesimEngine.InfoMessages, engineData.PipesimEngine.ConsoleMessages)
            };
            MarkupExecStatus(new OperationStatusEventArgs(status), runParameters.ResultsProvider, () => true);
        }
    }

    /// <summary>
    /// Cleanup for one case: removes its engine entry, logs when the task did not run to completion
    /// and disposes the engine data. The finally block decrements the counter even when an earlier
    /// step throws.
    /// </summary>
    private void WaitForSimulation(SysPerformanceRunOperationParameters runParameters, EngineData engineData, Task x)
    {
        SystemPerformanceSensitivityValueAndCaseResultProvider resultProvider = runParameters.ResultsProvider;
        try
        {
            var runningEngineInstances = _operationRunningEngineInstances.GetEngineInstances(resultProvider.Operation);
            runningEngineInstances.TryRemove(resultProvider, out _);
            if (x.Status != TaskStatus.RanToCompletion)
            {
                NuLogger.Error($"WaitForSimulation: Xero simulation for case ID {resultProvider.CaseId} returned abnormally", x.Exception);
            }
            engineData.Dispose();
        }
        finally
        {
            Interlocked.Decrement(ref _runningTasks);
        }
    }

    /// <summary>
    /// Raises OperationFinished first, then removes the tally so MarkupExecStatus ignores any later
    /// status of this run. The metrics finish is logged only when a start was recorded, since Stop
    /// removes it.
    /// </summary>
    private void FinalWork(OperationStatusEventArgs e, SystemPerformanceOperation operation)
    {
        // Notify subscribers that the operation has finished
        Notify(_operationFinished, e);

        _operationRunStatus.TryRemove(operation, out _);

        if (!_operationAppMetrics.TryGetValue(operation, out var eTask))
            return;
        OperationServiceAppMetrics.LogOperationFinished(eTask);
        _operationAppMetrics.TryRemove(operation, out _);
    }

    private void LoadMessageToOperationStatus(OperationStatus operationStatus, PipesimEngine pipesimEngine)
    {
        operationStatus.OperationMessages = new OperationMessages(
             pipesimEngine.ErrorMessages, pipesimEngine.WarningMessages, pipesimEngine.InfoMessages, pipesimEngine.ConsoleMessages);
    }

    /// <summary>
    /// Per-case variant of the file write. It creates the case working folder if missing, resolves
    /// the file path and writes the input that was already generated. It returns null when the
    /// folder cannot be resolved, and string.Empty for other operation types.
    /// </summary>
    private string WriteOperationFile(IOperation operation, EngineSettings engineSettings, out string errorMessage, SysPerformanceRunOperationParameters runParameters)
    {
        var sysOperation = operation as SystemPerformanceOperation;
        if (sysOperation == null)
        {
            errorMessage = CoreResourceStrings.NotSystemPerformanceOperation;
            return string.Empty;
        }

        var workingDir = runParameters.WorkingFolder;
        if (!Directory.Exists(workingDir))
        {
            Directory.CreateDirectory(workingDir);
        }

        var (filePath, operationTempDirectory) = GetOperationFilePathOfResultProvider(sysOperation, runParameters.ResultsProvider, workingDir, out errorMessage);
        if (string.IsNullOrWhiteSpace(operationTempDirectory))
        {
            return null;
        }
        WriteFile(runParameters.OperationInput, filePath);
        return filePath;
    }

    private OperationStatus GenerateOpResult(IOperation operation)
    {
        // Always a successful "started" status with no result attached.
        return new OperationStatus(true, (int)OperationStatus.OpStatusCode.OK, CoreResourceStrings.OperationStarted, null, operation);
    }

    /// <summary>
    /// Returning an empty string for a blank name lets GetOperationFilePathOfResultProvider
    /// substitute a GUID file name.
    /// </summary>
    private static string CreateOpName(string istr, string suffix)
    {
        if (!string.IsNullOrWhiteSpace(istr))
        {
            return istr + suffix;
        }
        return string.Empty;
    }
    #endregion Private method

}
