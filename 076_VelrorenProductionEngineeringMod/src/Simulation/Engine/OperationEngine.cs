/*
 * Runs a simulation operation in a separate engine process and drives it over a named-pipe WCF
 * duplex channel. The process starts either in the background at construction or on first use, and
 * a named event built from a per-instance identifier confirms the start; the same identifier names
 * the pipe endpoint the client connects to. A run creates the client, passes option strings and
 * the input file, and calls Run. Meanwhile, engine callbacks queue finished case and case-group
 * indexes, which the worker task, when running, turns into batched, transactional result reads and
 * CaseFinished events. Engine messages, console output and return codes are logged, kept in lists
 * and forwarded as events, and OperationFinished reports each outcome. ESP design runs reuse one
 * started process and loaded model across calls, while Terminate, CleanUp and Dispose stop the
 * process and close the channel.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Engine;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine
{
    /// <summary>
    /// Callbacks from the engine run on pool threads rather than a captured synchronization
    /// context, and several may run at once. This lets OnCaseFinished and OnErrorMessage arrive
    /// while the client is still blocked inside Run.
    /// </summary>
    [CallbackBehavior(IncludeExceptionDetailInFaults = true, UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple, MaxItemsInObjectGraph = int.MaxValue)]
    internal class OperationEngine : OperationEngineBase, IDisposable, IEngineCallback
    {
        /// <summary>
        /// Used as the binding's MaxBufferSize, matching its MaxReceivedMessageSize, so large
        /// result messages are not rejected by buffer limits.
        /// </summary>
        private const int MaxMessageSize = int.MaxValue;
        /// <summary>
        /// Maximum number of finished case indexes read per batch. For example, 45 queued indexes
        /// are processed as batches of 20, 20 and 5, each in its own transaction.
        /// </summary>
        private const int DispatchSize = 20;

        /// <summary>
        ///     The default error code of the SimulationEngine.exe, when the error is not known.
        /// </summary>
        private const int DefaultErrorCode = 44;

        private const string CleanupActionName = "CLEANUP";

        /// <summary>
        /// Values returned by the engine's Run call. CloseEngine maps any value not defined here to
        /// UnknownEngineError before TraceEngineMessages turns it into a log message.
        /// </summary>
        private enum EngineReturnCodes
        {
            /// <summary>
            ///     Execution successfully completed including convergence of the node pressure iterations, which is the normal
            ///     case for a successful run. If this return code is not received, results are invalid.
            /// </summary>
            SolverConverged = 0,

            /// <summary>
            ///     The node pressure iterations did not converge within the specified tolerance. This generally happens when the data
            ///     contains
            ///     a calculation inconsistency. You should rectify the problem to get the data to converge.
            /// </summary>
            Unconverged = 1,

            /// <summary>
            ///     There is an inconsistency in the specified well control constraints. Generally there is an additional message that
            ///     identifies the well that has the problem.
            /// </summary>
            OverspecifiedConfiguration = 2,

            /// <summary>
            ///     The residual for the flowrates is greater than the specified limit. Generally there is an additional message that
            ///     identifies the well that has the problem. A check should be made of both well and pipeline data for the identified
            ///     well.
            /// </summary>
            FlowrateResidualGreaterThanLimit = 3,

            /// <summary>
            ///     There is a systematic problem with the network data that has been entered. Ensure that the data entered for the
            ///     network
            ///     is physically sensible.
            /// </summary>
            NoSolutionPossible = 4,

            /// <summary>
            ///     One or more of the network pressures solved for are negative or zero. This can be because the enhanced numerical
            ///     screen option is not set or the screen cannot easily cope with the data. This should not occur generally when the
            ///     enhanced
            ///     numerical screen option is used. The execution can be re-tried with the enhanced numerical screen option set.
            /// </summary>
            NegativeNodePressure = 6,

            /// <summary>
            ///     There is an inconsistency in the model between either a node and a branch of a flowline having the same name, or the
            ///     same node or branch name appearing in multiple flowlines in a common system. Rename the node or branch so that all
            ///     nodes and
            ///     branches have unique names.
            /// </summary>
            NodeOrBranchConflict = 8,

            /// <summary>
            ///     If you are using the program as a service with a launching application, this code indicates a bad call order
            ///     sequence i.e. running a case before loading the network data.
            /// </summary>
            BadAPICallOrder = 11,

            /// <summary>
            ///     If you are using the program as a service with a launching application, there is an error in the DirCalls library.
            ///     Check the  ERROR.LOG for detailed error messages.
            /// </summary>
            DIRCALLSError = 12,

            Slvnet2_checksError = 14,

            Harakiri = 21,

            /// <summary>
            ///     Engine didn't come back during processing the simulation job.
            /// </summary>
            UnknownEngineError = -7777
        }

        /// <summary>
        /// Outcome of the last engine use. The Operation setter resets it to Undefined, CloseEngine
        /// and CheckOperationStatus set Finished or Terminated from success, and CleanUp forces
        /// Terminated unless it is already Finished.
        /// </summary>
        private enum EngineStatus
        {
            Undefined = 0,
            Finished = 1,
            Terminated = 2
        }

        #region Fields

        /// <summary>
        ///     The unique operation id that is used for publishing messages from EngineBroker.
        /// </summary>
        public Guid OperationId;

        private IEnumerable<ISensitivityVariableExtension> opSensitivities;

        /// <summary>
        /// One binding is shared by all instances. The 23-hour send and receive timeouts keep a
        /// long Run call from timing out on the channel, while opening and closing still fail after
        /// two minutes.
        /// </summary>
        private static readonly NetNamedPipeBinding _engineClientBinding = new NetNamedPipeBinding
        {
            MaxReceivedMessageSize = int.MaxValue,
            MaxConnections = 256,
            CloseTimeout = new TimeSpan(0, 2, 0),
            OpenTimeout = new TimeSpan(0, 2, 0),
            ReceiveTimeout = new TimeSpan(23, 0, 0),
            SendTimeout = new TimeSpan(23, 0, 0),
            TransactionFlow = false,
            TransferMode = TransferMode.Buffered,
            TransactionProtocol = TransactionProtocol.OleTransactions,
            MaxBufferPoolSize = 512 * 1024,
            MaxBufferSize = MaxMessageSize,
            HostNameComparisonMode = HostNameComparisonMode.StrongWildcard,
            ReaderQuotas = XmlDictionaryReaderQuotas.Max
        };

        /// <summary>
        /// Never null after construction, because the constructor falls back to an empty array; it
        /// is passed to every results helper call.
        /// </summary>
        private readonly IEnumerable<IOutputVariable> _outputVariables;

        /// <summary>
        /// Filled by OnErrorMessage according to severity, by GetEnginePaths and
        /// TraceEngineMessages with info lines, and by console output. They are exposed through the
        /// read-only message properties below.
        /// </summary>
        private readonly List<string> _errorMessages = new List<string>();
        private readonly List<string> _warningMessages = new List<string>();
        private readonly List<string> _infoMessages = new List<string>();
        private readonly List<string> _consoleMessages = new List<string>();

        /// <summary>
        /// Serializes the busy/disposed check and process start in Execute, the hand-over of _proc
        /// in CleanUp, and the exit-code read in DetermineEngineErrorCode.
        /// </summary>
        private readonly object _locker = new object();

        //Use StringBuilder for holding Engine Messages - cheaper operation then List<string>
        private readonly StringBuilder _eMessagesStringBuilder;

        /// <summary>
        /// Set only after the started process has signalled its ready event. CleanUp clears it
        /// under the lock, and StartEngineProcess treats a non-null value as an already running
        /// engine.
        /// </summary>
        private volatile Process _proc;
        private EngineStatus _status;

        private readonly int _verbosity;
        private readonly int _numProcs;
        private readonly string _mpiParams;
        private readonly bool _showConsole;

        /// <summary>
        ///     Active operation
        /// </summary>
        private IOperationExtension _operation;

        /// <summary>
        ///     The published wrapper interface.
        /// </summary>
        private EngineClient _client;

        /// <summary>
        /// Shared with the results helpers across cases and case groups of one operation, and
        /// cleared by ClearEngineOperationVars between ESP design runs.
        /// </summary>
        private readonly IDictionary<string, Result> _paramMap;
        private readonly int[] _debugCodes;

        /// <summary>
        /// Per-instance identifier that names the WCF endpoint, the ready and own-close named
        /// events, and is passed on the engine command line. Client and process therefore meet only
        /// through this value.
        /// </summary>
        private string _guid;
        /// <summary>
        /// Null unless the constructor was asked to prime. When set, its result replaces a fresh
        /// Execute call, and a null result means the process started.
        /// </summary>
        private readonly Task<OperationFinishedEventArgs> _primeEngineTask;
        /// <summary>
        /// Named manual-reset event created per instance. CleanUp swaps it out atomically, so only
        /// one caller sets and disposes it.
        /// </summary>
        private EventWaitHandle _ewh;

        private volatile bool _isRunning;

        private readonly string _context;
        private readonly string _dupString;
        /// <summary>
        /// Task running EngineWorker while a branch or ESP run is in progress; it is waited on
        /// after SignalStopProcessing.
        /// </summary>
        private Task _engineThread;
        /// <summary>
        /// Loop flag for EngineWorker: while false the worker keeps waiting for queued work, and
        /// once true it exits after draining. InitStartESPDesignOps clears it before a run, and
        /// SignalStopProcessing and ClearEngineOperationVars set it.
        /// </summary>
        private volatile bool engineWorkerProcessing;
        private IEnginePathProviderService _pathProviderService;

        #region Asynchronous processing queues

        // Number of branches of the processed operation
        private int _processedBranches = 1;
        // Indicator as to whether a thread is currently working on case group finished results.
        private int _caseGroupsFinished;
        // Index following the last case dispatched by the engine
        private int _lastCaseDispatched = 1;
        // Index of the last case taken for processing
        private int _lastCaseId;

        // Indicator as to whether a thread is currently working on case finished results.
        private int _isCaseFinishedWorkerBusy;

        /// <summary>
        /// Result indexes reported by OnCaseFinished, drained in batches by HandleCasesFinished or
        /// GetESPDesignResults. Case-group indexes from OnCaseGroupFinished go to the queue on the
        /// next line.
        /// </summary>
        private readonly ConcurrentQueue<int> _casesFinishedResultIndexes = new ConcurrentQueue<int>();
        private readonly ConcurrentQueue<int> _caseGroupFinishedResultIndexes = new ConcurrentQueue<int>();

        // Store for ESP operation currently being executed
        private OperationContext _processedSingleBranch;

        #endregion async queues

        private ICaseResultsProvider _caseResultsProvider;
        private ISystemPerformanceCaseResult _systemPerformanceCaseResult;

        /// <summary>
        /// Passed to the engine in LoadModel, appended to the MPI command line, and handed to the
        /// results helpers and plot-file parsing after a run.
        /// </summary>
        string _operationInputFile;

        #endregion

        #region Properties

        private IEnumerable<ISensitivityVariableExtension> OperationSensitivities
        {
            get { return opSensitivities; }
            set { opSensitivities = value; }
        }

        /// <summary>
        ///     Should the DOS window be shown or not during the execution of SimulationEngine.exe
        /// </summary>
        public bool ShowSimulationOutput { get; set; }

        /// <summary>
        ///     Returns a collection of results collected over the operation.
        /// </summary>
        public TaskExecution Results { get; set; }

        public IOperationExtension Operation
        {
            get { return _operation; }
            set
            {
                // Assigning a new operation resets the engine status, so a previous Finished or
                // Terminated result does not carry over.
                _operation = value;
                _status = EngineStatus.Undefined;
            }
        }

        public ICaseResultsProvider CaseResultsProvider
        {
            get { return _caseResultsProvider; }
            set { _caseResultsProvider = value; }
        }

        public ISystemPerformanceCaseResult SystemPerformanceCaseResult
        {
            get => _systemPerformanceCaseResult;
            set => _systemPerformanceCaseResult = value;
        }

        public string OperationInputFile
        {
            get => _operationInputFile;
            set => _operationInputFile = value;
        }

        #endregion

        #region Constructors

        /// <summary>
        ///     Constructs the EngineWrapper based on the service engine settings.
        /// </summary>
        /// <param name="engineSettings">The engine settings to construct the wrapper with.</param>
        /// <param name="primeEngine">if true, then the engine will be primed during construction.</param>
        /// <param name="providerService"></param>
        internal OperationEngine(EngineSettings engineSettings, bool primeEngine, IEnginePathProviderService providerService)
        {
            _paramMap = new Dictionary<string, Result>();
            _pathProviderService = providerService;
            // Falls back to an empty array, so later results calls never receive null output
            // variables.
            _outputVariables = engineSettings.OutputVariables ?? new IOutputVariable[0];

            _verbosity = engineSettings.Verbosity;
            _numProcs = engineSettings.NumProcs;
            _mpiParams = engineSettings.MPIExecParameters;
            _debugCodes = engineSettings.DebugCodes;
            _showConsole = engineSettings.ShowConsole;
            ShowSimulationOutput = engineSettings.ShowSimulationOutput;
            _context = engineSettings.Context;
            _dupString = engineSettings.DupString;

            //Hold Engine Messages with StringBuilder
            _eMessagesStringBuilder = new StringBuilder();

            //for now just add heading manually 
            _eMessagesStringBuilder.AppendLine(nameof(EngineClient));

            // The GUID string format comes from a constant because the same text must match the
            // names built by the engine process for the pipe address and events.
            _guid = Guid.NewGuid().ToString(Constants.EngineGuidFormat, CultureInfo.InvariantCulture);
            // Starts unsignalled. CleanUp sets it before disposing, releasing anything waiting on
            // this name.
            _ewh = new EventWaitHandle(false, EventResetMode.ManualReset, Constants.EngineUniqueIdName + _guid + Constants.OwnCloseEventHandleName);

            if (primeEngine)
            {
                // Starting the process in the background lets construction return at once.
                // RunOperation and StartEngineProcess later block on the task's Result instead of
                // starting a second process.
                _primeEngineTask = Task.Factory.StartNew(() => Execute());
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        ///     Runs the operation.
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="opId"></param>
        /// <param name="sensitivities"></param>
        /// <param name="numBranches"></param>
        public OperationStatus RunOperation(ExecutionMode mode, Guid opId, IEnumerable<ISensitivityVariableExtension> sensitivities, int numBranches)
        {
            // Stored before the process is started, because GetEnginePaths uses this count to
            // choose between a serial and an MPI launch.
            _processedBranches = numBranches;
            OperationId = opId;
            this.OperationSensitivities = sensitivities;

            // Without an operation, nothing can be launched. Listeners still get an
            // OperationFinished event with a failure, and the caller gets a failed status with
            // code -1.
            if (Operation == null)
            {
                HandleOperationFinished(new OperationFinishedEventArgs(null, string.Empty, false, -1, CoreResourceStrings.Message_OperationNotSet, new Guid()));
                return new OperationStatus(false, -1, CoreResourceStrings.Message_OperationNotSet, null, Operation, opId);
            }

            // Null means the process is up and ready. A non-null value carries the start error,
            // which is reported as a failed operation.
            var finishedEventArgs = _primeEngineTask != null
                ? _primeEngineTask.Result
                : Execute();

            if (finishedEventArgs != null)
            {
                HandleOperationFinished(finishedEventArgs);
                return new OperationStatus(false, -1, finishedEventArgs.Error, null, Operation, opId);
            }

            // Only single-branch operations are run as branch operations, which changes client
            // initialization and enables the callback worker.
            return Execute(Operation is SingleBranchOperation, mode, opId);
        }

        public void SetOperationLines(string operationLines)
        {
            // The client exists only after InitiateOperationVars or a run has created it. Setting
            // lines before that throws instead of calling through a null client.
            EngineHelper.ThrowIf<InvalidOperationException>(() => _client != null, "Engine not initialized");
            _client.SetString(Constants.Engine_OPERLINES, operationLines);
        }

        public void SetESPOperationLines(EquipmentDescriptor equipmentDesc, string equipmentLines)
        {
            EngineHelper.ThrowIf<InvalidOperationException>(() => _client != null, "Engine not initialized");
            // The engine addresses equipment by an index it resolves from the name and numeric
            // equipment type, so the name must match what the loaded model contains.
            int index = _client.GetEngineEquipmentIndex(equipmentDesc.Name, (int)equipmentDesc.Type);
            _client.SetString1(Constants.Engine_ESPPROPERTIESLINE, index, equipmentLines);
        }

        public void SetGasSeparatorEfficiency(double efficiency)
        {
            EngineHelper.ThrowIf<InvalidOperationException>(() => _client != null, "Engine not initialized");
            // The separator is looked up under the fixed name
            // ESPDesignOperation.PlaceholderESPGasSeparatorName with the gas separator type.
            int index = _client.GetEngineEquipmentIndex(ESPDesignOperation.PlaceholderESPGasSeparatorName, (int)EquipmentDataType.GasSeparator);
            _client.SetReal1(Constants.Engine_SEPARATOREFF, index, efficiency);
        }

        public void SetESPSpeed(string name, EquipmentDataType type, double speed)
        {
            EngineHelper.ThrowIf<InvalidOperationException>(() => _client != null, "Engine not initialized");
            int index = _client.GetEngineEquipmentIndex(name, (int)type);
            _client.SetReal1(Constants.Engine_ESPSPEED, index, speed);
        }

        public ESPDesignResult RunESPDesignOperationWithoutResultStoreFinal(OperationContext context, CancellationToken cancellationToken)
        {
            return RunESPDesignOperationWithoutResultStore(context, cancellationToken, false);
        }

        public ESPDesignResult RunESPDesignOperationWithoutResultStore(OperationContext context, CancellationToken cancellationToken)
        {
            return RunESPDesignOperationWithoutResultStore(context, cancellationToken, false);
        }

        private ESPDesignResult RunESPDesignOperationWithoutResultStore(OperationContext context, CancellationToken cancellationToken, bool finalOperation)
        {
            ESPDesignResult result = null;
            // The delegate stores the result in the captured local and reports success as a
            // non-null result. A failure to start or run therefore leaves the method returning
            // null.
            InternalRunESPDesignOperation(context, () =>
            {
                result = ExecuteESPDesignOperationWithoutResultStore(context, cancellationToken, finalOperation);
                return result != null;
            });

            return result;
        }

        public bool RunESPDesignOperationWithResultStore(OperationContext context, CancellationToken cancellationToken)
        {
            return RunESPDesignOperationWithResultStore(context, cancellationToken, false);
        }

        public bool RunESPDesignOperationWithResultStoreFinal(OperationContext context, CancellationToken cancellationToken)
        {
            return RunESPDesignOperationWithResultStore(context, cancellationToken, true);
        }

        /// <summary>
        /// runs the ESP design operation while serializing the results to the established result store.
        /// </summary>
        /// <param name="context">The context of the ESP design operation.</param>
        /// <param name="cancellationToken">The cancellation token for the operation</param>
        /// <returns>True if the execution was successful, otherwise returns false.</returns>
        private bool RunESPDesignOperationWithResultStore(OperationContext context, CancellationToken cancellationToken, bool finalOperation)
        {
            return InternalRunESPDesignOperation(context, () => ExecuteESPDesignOperationWithResultStore(cancellationToken, finalOperation));
        }

        private bool InternalRunESPDesignOperation(OperationContext context, Func<bool> execute)
        {
            // Starts the process if needed and creates the client and loads the model once. Later
            // calls reuse both, because each step returns early when its object already exists.
            OperationStatus status = CheckStartEngineAndInitiateOperationVars();
            if (!status.IsValid)
            {
                // Resets queues and worker state before reporting the failure, so the next attempt
                // starts from an empty state.
                ClearEngineOperationVars();
                HandleOperationFinished(new OperationFinishedEventArgs(Operation, Operation.OperationID, false, status.StatusCode, status.Message, new Guid()));
                return false;
            }

            // Kept for the duration of the run, because HandleCasesFinished passes it to the
            // results context factory.
            _processedSingleBranch = context;
            // Must happen before execute, otherwise a worker started for this run would exit
            // immediately on the flag left set by the previous run's cleanup.
            InitStartESPDesignOps();

            return execute();
        }

        /// <summary>
        ///     Gets a value indicating whether the instance is being executed or not.
        /// </summary>
        public bool IsRunning
        {
            get { return _isRunning; }
            internal set { _isRunning = value; }
        }


        /// <summary>
        ///     Gets a value indicating whether the instance has been disposed or not.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        ///     A list containing the error messages emitted by the SimulationEngine.exe during execution.
        /// </summary>
        public IEnumerable<string> ErrorMessages
        {
            get { return _errorMessages; }
        }

        /// <summary>
        ///     A list containing the warning messages emitted by the SimulationEngine.exe during execution.
        /// </summary>
        public IEnumerable<string> WarningMessages
        {
            get { return _warningMessages; }
        }

        /// <summary>
        ///     A list containing the informational messages emitted by the SimulationEngine.exe during execution.
        /// </summary>
        public IEnumerable<string> InfoMessages
        {
            get { return _infoMessages; }
        }

        /// <summary>
        ///     A list containing the console messages emitted by the SimulationEngine.exe during execution.
        /// </summary>
        public IEnumerable<string> ConsoleMessages
        {
            get { return _consoleMessages; }
        }

        /// <summary>
        ///     Terminates the engine.
        /// </summary>
        public void Terminate()
        {
            // Marking Terminated first means CleanUp, which keeps Finished, always leaves the
            // engine Terminated after this call.
            _status = EngineStatus.Terminated;
            CleanUp();
        }

        #endregion

        #region Private Methods

        private EngineClient CreateClient()
        {
            // The endpoint address ends with _guid, so the client connects only to the engine
            // process started with that identifier. This instance receives the callbacks.
            return new EngineClient(new InstanceContext(this), _engineClientBinding, new EndpointAddress(new Uri(Constants.RelativeWCFAddress + _guid)));
        }

        /// <summary>
        ///     Sanitizes the given path to remove unnecessary trailing slashes.
        /// </summary>
        /// <param name="path">The path to sanitize.</param>
        /// <returns>The sanitized path.</returns>
        private string SanitizePath(string path)
        {
            // TrimEnd removes every trailing backslash, so "C:\Engine\\" becomes "C:\Engine" and a
            // drive root such as "C:\" becomes "C:". Null passes through unchanged.
            var sanitizedPath = path;
            if (path != null && path.EndsWith(@"\"))
            {
                sanitizedPath = path.TrimEnd('\\');
            }

            return sanitizedPath;
        }

        private static bool IsNetworkOperation(IOperationExtension operation)
        {
            return (operation is NetworkSimOperation) || (operation is SystemPerformanceOperation);
        }

        private void GetEnginePaths(out string engineHostDirectory, out string enginePath, out string simulationEnginePath, out string arguments)
        {
            var args = new StringBuilder();

            // Without a path provider, both the host and the engine directory fall back to the
            // application base directory.
            engineHostDirectory = SanitizePath(_pathProviderService != null ? _pathProviderService.EngineHostDirectory : AppDomain.CurrentDomain.BaseDirectory);
            var engineDir = SanitizePath(_pathProviderService != null ? _pathProviderService.EngineDirectory : AppDomain.CurrentDomain.BaseDirectory);

            var commandArgs = @"""" + engineDir + @"""";

            var useMPI = false;
            var mpiexecPath = string.Empty;

            // Counts the main process plus one per branch, capped by the configured process count.
            // For example, with 8 processors and 4 branches this gives min(8, 5) = 5; with 2
            // processors it gives 2, which stays serial.
            var numBranches = Math.Min(_numProcs, _processedBranches + 1);

            string message;
            // MPI is used only for network or system performance operations needing more than two
            // processes, and only when a provider supplies an mpiexec path. An empty path logs a
            // warning and falls back to a serial launch.
            if (IsNetworkOperation(_operation) && numBranches > 2 && _pathProviderService != null)
            {
                mpiexecPath = _pathProviderService.MPIExecPath;
                if (string.IsNullOrEmpty(mpiexecPath))
                {
                    ContextCoreLogger.Warn(CoreResourceStrings.MPIExecNotFound, _context);
                }
                else
                {
                    useMPI = true;
                }
            }

            if (useMPI)
            {
                enginePath = mpiexecPath;
                simulationEnginePath = Path.Combine(engineHostDirectory, Constants.SimulationEngineExeName);
                // Custom MPI parameters replace the default MPI arguments entirely rather than
                // being added to them.
                args.Append(!string.IsNullOrWhiteSpace(_mpiParams) ? _mpiParams : Constants.SimulationEngineMpiDefaultArgs);
                args.Append(string.Format(@" /np {0} /wdir {1}", Constants.SimulationEngineMainProcessName, Process.GetCurrentProcess().Id));
                args.Append(@" """);
                args.Append(simulationEnginePath);
                args.Append(@""" ");
                // The engine gets the instance identifier, this process's id and the quoted engine
                // directory, the same three values as in the serial launch.
                args.Append(string.Join(" ", _guid, Process.GetCurrentProcess().Id, commandArgs));
                args.Append(" ");
                // The worker process count is one less than the total. For example, 5 processes
                // give a worker argument built from 4.
                args.Append(string.Format(Constants.WorkerProcessArgument, numBranches - 1));
                args.Append(" ");
                args.Append(Path.Combine(engineDir, Constants.SimulationEngineQueueProcessName));
                args.Append(@"""");

                // Spaces inside each option are removed, so each one stays a single token in the
                // command line.
                foreach (var extraArg in GetCommandLineArgs(ExecutionMode.SingleRun))
                {
                    args.Append(" " + extraArg.Replace(" ", string.Empty));
                }

                args.Append(" ");
                args.Append(OperationInputFile);
                args.Append(@"""");
                message = string.Format(CoreResourceStrings.EngineClient_MPIInvocation, numBranches);
            }
            else
            {
                // A serial launch always reports one process, whatever the computed count was.
                numBranches = 1;
                enginePath = Path.Combine(engineHostDirectory, Constants.SimulationEngineExeName);
                simulationEnginePath = string.Empty;
                args.Append(" ");
                args.Append(string.Join(" ", _guid, Process.GetCurrentProcess().Id, commandArgs));
                message = string.Format(CoreResourceStrings.EngineClient_SerialInvocation, numBranches);
            }

            // The invocation message is recorded in the info list, forwarded as an engine message,
            // added to the output buffer and logged, so every channel shows how the engine was
            // started.
            _infoMessages.Add(message);
            var args1 = new OperationMessagesEventArgs(OperationId, new OperationMessage(message, OperationMessage.MessageType.Info, 0));
            HandleMessagesReceived(args1);
            _eMessagesStringBuilder.AppendLine(message);


            ContextCoreLogger.Info(message, _context);

            arguments = args.ToString();
        }

        private OperationFinishedEventArgs Execute()
        {
            lock (_locker)
            {
                // A second start on a busy or disposed instance is refused with a busy error
                // rather than launching another process.
                if (IsRunning || IsDisposed)
                {
                    return new OperationFinishedEventArgs(_operation, _operation.OperationID, false, -1, CoreResourceStrings.Message_EngineBusy, new Guid());
                }

                IsRunning = true;
                string engineHostDirectory;
                string enginePath;
                string simulationEnginePath;
                string arguments;
                GetEnginePaths(out engineHostDirectory, out enginePath, out simulationEnginePath, out arguments);

                // A missing host directory or executable path is reported as an undefined engine
                // path before any file system check.
                if (string.IsNullOrWhiteSpace(engineHostDirectory) || string.IsNullOrWhiteSpace(enginePath))
                {
                    return new OperationFinishedEventArgs(_operation, _operation.OperationID, false, -1, CoreResourceStrings.EnginePathNotDefined, new Guid());
                }

                try
                {
                    // FileInfo throws on malformed paths. That case falls into the catch below and
                    // is reported the same way as an undefined path.
                    var dir = new FileInfo(enginePath);
                    if (dir.Exists == false)
                    {
                        return new OperationFinishedEventArgs(_operation, _operation.OperationID, false, -1, string.Format(CoreResourceStrings.EngineExecNotFound, dir.DirectoryName), new Guid());
                    }

                    // With MPI, both the mpiexec executable and the engine executable it launches
                    // must exist.
                    if (!string.IsNullOrEmpty(simulationEnginePath))
                    {
                        var mpiDir = new FileInfo(simulationEnginePath);
                        if (mpiDir.Exists == false)
                        {
                            return new OperationFinishedEventArgs(_operation, _operation.OperationID, false, -1, string.Format(CoreResourceStrings.EngineExecNotFound, mpiDir.DirectoryName), new Guid());
                        }
                    }
                }
                catch (Exception ex)
                {
                    NuLogger.Debug(string.Format("Invalid characters in the path: {0}", ex.Message));
                    return new OperationFinishedEventArgs(_operation, _operation.OperationID, false, -1, CoreResourceStrings.EnginePathNotDefined, new Guid());
                }

                try
                {
                    var process = new Process();
                    // Output is redirected and no window is created, so engine console lines reach
                    // process_OutputDataReceived instead of a visible console.
                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.FileName = enginePath;
                    process.StartInfo.WorkingDirectory = TempRandomFile.GetTempPath();
                    process.StartInfo.Arguments = arguments;
                    process.StartInfo.RedirectStandardOutput = true;
                    process.StartInfo.RedirectStandardError = true;
                    process.StartInfo.CreateNoWindow = true;
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                    process.OutputDataReceived += process_OutputDataReceived;
                    // The event name combines _guid with the engine close event name, so only the
                    // process started with this identifier can signal it.
                    using (var ewh = new EventWaitHandle(false, EventResetMode.ManualReset, Constants.EngineUniqueIdName + _guid + Constants.EngineCloseEventHandleName))
                    {
                        if (process.Start())
                        {
                            process.EnableRaisingEvents = false;
                            process.BeginOutputReadLine();
                            process.BeginErrorReadLine();

                            // The started process gets two minutes to signal readiness. On timeout
                            // it is killed and the start is reported as failed.
                            if (ewh.WaitOne(new TimeSpan(0, 2, 0)))
                            {
                                // Null return is the success signal for every caller; only now
                                // does _proc point at the running process.
                                _proc = process;
                                return null;
                            }
                            else
                            {
                                process.Kill();
                                return new OperationFinishedEventArgs(Operation, Operation != null ? Operation.OperationID : string.Empty, false, -1, CoreResourceStrings.StartEngineProcessError, new Guid());
                            }
                        }
                        else
                        {
                            return new OperationFinishedEventArgs(Operation, Operation != null ? Operation.OperationID : string.Empty, false, -1, CoreResourceStrings.StartEngineProcessError, new Guid());
                        }
                    }
                }
                catch (Exception ex)
                {
                    NuLogger.Error(CoreResourceStrings.StartEngineProcessError, ex);
                    return new OperationFinishedEventArgs(Operation, Operation != null ? Operation.OperationID : string.Empty, false, -1, CoreResourceStrings.StartEngineProcessError, new Guid());
                }
            }
        }

        private OperationStatus Execute(bool isBranchOperation, ExecutionMode mode, Guid operationId)
        {
            // Starts at the default code; DetermineEngineErrorCode swaps in the process exit code
            // on failures when the process has exited.
            int errorCode = DefaultErrorCode;
            string errorMessage = string.Empty;

            bool success = true;
            int rcode = 0;

            try
            {
                _client = CreateClient();

                // Initialize receives 1 for single-branch operations and 0 otherwise.
                // InitiateOperationVars uses the same mapping.
                _client.Initialize(isBranchOperation == true ? 1 : 0);
                if ((isBranchOperation == true) && !string.IsNullOrWhiteSpace(_dupString))
                {
                    // The helper interleaves a fresh GUID string with the configured text, so the
                    // value sent differs on every run.
                    _client.SetString(Constants.Engine_DUPSTRING, XORObfuscateString(Guid.NewGuid().ToString(), _dupString));
                }

                // Each option string from GetCommandLineArgs is sent separately under the same
                // key, in list order.
                foreach (var commandArg in GetCommandLineArgs(mode))
                {
                    _client.SetString(Constants.Engine_COMMANDARGS, commandArg);
                }

                Console.WriteLine();
                Console.WriteLine($"OperationId: {operationId}");

                _client.LoadModel(OperationInputFile);

                if (isBranchOperation)
                {
                    // Case-finished callbacks only enqueue work, so this worker must run during
                    // Run to process results as they arrive.
                    _engineThread = ManagedTaskFactory.StartNew(() => EngineWorker(), TaskCreationOptions.LongRunning);
                }

                // Blocks until the engine finishes. Callbacks arrive on other threads meanwhile,
                // and the return code is passed to CloseEngine for tracing.
                rcode = _client.Run();

                if (isBranchOperation)
                {
                    // Enqueues the stop action behind any pending result work, so the worker
                    // finishes queued batches before it exits.
                    SignalStopProcessing();
                    _engineThread.Wait();
                }
                else
                {
                    try
                    {
                        string parsingErrorMessage;
                        // Non-branch operations read all results in one pass after Run rather than
                        // per case through callbacks.
                        Results = ResultsHelper.ProcessNetworkResults(_client, _operation, _paramMap, _outputVariables, SystemPerformanceCaseResult, OperationInputFile, out parsingErrorMessage);
                        if (!string.IsNullOrEmpty(parsingErrorMessage))
                        {
                            success = false;
                            errorMessage = string.Format(Constants.Wrap, CoreResourceStrings.Error_FailedToReadResults, parsingErrorMessage);
                            ContextCoreLogger.Error(errorMessage, _context);
                        }
                    }
                    catch (Exception ex)
                    {
                        errorMessage = string.Format(Constants.Wrap, CoreResourceStrings.Error_FailedToReadResults, ex.Message);
                        NuLogger.Error(CoreResourceStrings.Error_FailedToReadResults, ex);
                    }
                }
            }
            catch (FaultException<EngineFault> ex)
            {
                errorMessage = CoreResourceStrings.EngineRuntimeError;
                if (ex.Detail != null)
                {
                    errorMessage = ex.Detail.Message;
                }

                success = false;

                // An exit code is only available when the process has already ended; otherwise the
                // default code stays.
                DetermineEngineErrorCode(ref errorCode);
            }
            catch (CommunicationObjectFaultedException ex)
            {
                NuLogger.Error(ex.Message, ex);

                success = false;

                DetermineEngineErrorCode(ref errorCode);
            }
            catch (Exception ex)
            {
                NuLogger.Error(ex.Message, ex);
                errorMessage = ex.Message;
                success = false;

                DetermineEngineErrorCode(ref errorCode);
            }
            finally
            {
                // Runs on success and failure alike, so cleanup is requested and the channel is
                // closed or aborted before results are stored.
                CloseEngine(rcode, success);
            }

            try
            {
                string parsingErrorMessage;
                // Results are stored on the workflow even after a failed run. Parsing errors are
                // appended to any engine error message in the Wrap format.
                Results = ResultsHelper.StoreOnWorkflow(Operation, OperationInputFile, SystemPerformanceCaseResult, out parsingErrorMessage);
                _caseResultsProvider?.ParsePlotFiles(OperationInputFile);

                if (!string.IsNullOrEmpty(parsingErrorMessage))
                {
                    errorMessage = string.Format(Constants.Wrap, errorMessage, parsingErrorMessage);
                    ContextCoreLogger.Error(errorMessage, _context);
                }
            }
            catch (Exception ex)
            {
                NuLogger.Error(CoreResourceStrings.Error_FailedToReadResults, ex);
            }

            // Listeners are notified before the same outcome is returned to the caller.
            HandleOperationFinished(new OperationFinishedEventArgs(Operation, Operation.OperationID, success, errorCode, errorMessage, operationId));
            return new OperationStatus(success, errorCode, errorMessage, Results, Operation, operationId);
        }

        private void CloseEngine(int rcode, bool success)
        {
            // Unknown codes fall back to UnknownEngineError. For example, a return code of 5,
            // which the enum does not define, becomes -7777 and is traced through the general
            // error message.
            var returnCode = (EngineReturnCodes)(Enum.IsDefined(typeof(EngineReturnCodes), rcode) ? rcode : (int)EngineReturnCodes.UnknownEngineError);
            TraceEngineMessages(returnCode);
            try
            {
                // A failure to request cleanup is only logged, so closing the channel still
                // proceeds.
                _client.DoAction(Constants.StartCleanup);
            }
            catch (Exception ex)
            {
                NuLogger.Error(CoreResourceStrings.Error_SavingPipe, ex);
            }

            // The flag is cleared only when Close completes. A PipeException, or any other
            // exception from Close, leaves it set and the finally block aborts the client.
            var closed = true;
            try
            {
                _client.Close();
                closed = false;
            }
            catch (PipeException)
            {
            }
            finally
            {
                if (closed)
                {
                    _client.Abort();
                }
            }

            _status = success ? EngineStatus.Finished : EngineStatus.Terminated;
        }

        /// <summary>
        /// Alternates one key character with one input character, reusing the key cyclically. For
        /// example, key "ab" and input "xyz" give "axbyaz", twice the input's length. An empty or
        /// null key returns the input unchanged.
        /// </summary>
        private static string XORObfuscateString(string key, string stringToObfuscate)
        {
            var index = 0;
            if (string.IsNullOrEmpty(key))
            {
                return stringToObfuscate;
            }

            var keyLength = key.Length;
            var obfuscatedString = new StringBuilder();
            for (; index < stringToObfuscate.Length; index++)
            {
                obfuscatedString.Append(key[index % keyLength]);
                obfuscatedString.Append(stringToObfuscate[index]);
            }

            return obfuscatedString.ToString();
        }

        private void TraceEngineMessages(EngineReturnCodes reason)
        {
            // After CleanUp the engine is gone, so no message is produced and the client is not
            // queried.
            if (IsDisposed)
            {
                return;
            }

            string outputMessage;
            // Single-branch operations skip the engine query and use 100. Only the unconverged
            // message includes this count.
            var branches = 100;

            if ((Operation is SingleBranchOperation) == false)
            {
                branches = _client.GetInt(Constants.Engine_BRANCHES);
            }

            switch (reason)
            {
                case EngineReturnCodes.SolverConverged:
                    outputMessage = string.Format(CoreResourceStrings.EngineReturnCodes_SolverConverged);
                    ContextCoreLogger.Info(outputMessage, _context);
                    break;
                case EngineReturnCodes.Unconverged:
                    outputMessage = string.Format(CoreResourceStrings.EngineReturnCodes_Unconverged, branches);
                    ContextCoreLogger.Error(outputMessage, _context);
                    break;
                case EngineReturnCodes.OverspecifiedConfiguration:
                    outputMessage = string.Format(CoreResourceStrings.EngineReturnCodes_OverspecifiedConfiguraton);
                    ContextCoreLogger.Error(outputMessage, _context);
                    break;
                case EngineReturnCodes.FlowrateResidualGreaterThanLimit:
                    outputMessage = string.Format(CoreResourceStrings.EngineReturnCodes_FlowrateResidualGreaterThanLimit);
                    ContextCoreLogger.Error(outputMessage, _context);
                    break;
                case EngineReturnCodes.NoSolutionPossible:
                    outputMessage = string.Format(CoreResourceStrings.EngineReturnCodes_NoSolutionPossible);
                    ContextCoreLogger.Error(outputMessage, _context);
                    break;
                case EngineReturnCodes.NegativeNodePressure:
                    outputMessage = string.Format(CoreResourceStrings.EngineReturnCodes_NegativeNodePressure);
                    ContextCoreLogger.Error(outputMessage, _context);
                    break;
                case EngineReturnCodes.NodeOrBranchConflict:
                    outputMessage = string.Format(CoreResourceStrings.EngineReturnCodes_NodeOrBranchConflict);
                    ContextCoreLogger.Error(outputMessage, _context);
                    break;
                case EngineReturnCodes.BadAPICallOrder:
                    outputMessage = string.Format(CoreResourceStrings.EngineReturnCodes_BadAPICallOrder);
                    ContextCoreLogger.Error(outputMessage, _context);
                    break;
                case EngineReturnCodes.DIRCALLSError:
                    outputMessage = string.Format(CoreResourceStrings.EngineReturnCodes_DIRCALLSError);
                    ContextCoreLogger.Error(outputMessage, _context);
                    break;
                case EngineReturnCodes.Slvnet2_checksError:
                    outputMessage = string.Format(CoreResourceStrings.EngineReturnCodes_Slvnet2_checksError);
                    ContextCoreLogger.Error(outputMessage, _context);
                    break;
                case EngineReturnCodes.Harakiri:
                    outputMessage = string.Format(CoreResourceStrings.EngineReturnCodes_Harakiri);
                    ContextCoreLogger.Error(outputMessage, _context);
                    break;
                default:
                    outputMessage = string.Format(CoreResourceStrings.EngineReturnCodes_GeneralError, reason);
                    ContextCoreLogger.Error(outputMessage, _context);
                    break;
            }

            // Whatever the code, the message is also stored as info and forwarded to listeners,
            // even when it was logged as an error.
            _infoMessages.Add(outputMessage);
            var args = new OperationMessagesEventArgs(OperationId, new OperationMessage(outputMessage, OperationMessage.MessageType.Info, 0));
            HandleMessagesReceived(args);
        }

        /// <summary>
        ///     This call might be made on the timeout thread.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private void CleanUp()
        {
            // Setting this under the lock makes any later Execute refuse to start a new process.
            lock (_locker)
            {
                IsDisposed = true;
            }

            // Exchanging with null makes CleanUp safe to run more than once or from two threads.
            // Only the caller that gets the handle sets and disposes it.
            var oldReset = Interlocked.Exchange(ref _ewh, null);
            if (oldReset != null)
            {
                oldReset.Set();
                oldReset.Dispose();
            }

            Process proc;

            lock (_locker)
            {
                // The process is taken and cleared under the lock, so only one caller kills and
                // disposes it.
                proc = _proc;
                _proc = null;
            }

            if (proc != null)
            {
                if (proc.HasExited == false)
                {
                    // A running process gets five seconds to exit before it is killed. Kill
                    // failures are logged rather than thrown.
                    if (proc.WaitForExit(5000) == false)
                    {
                        try
                        {
                            proc.Kill();
                        }
                        catch (InvalidOperationException)
                        {
                            ContextCoreLogger.Error(CoreResourceStrings.Error_ProcessAlreadyExited, _context);
                        }
                        catch (Exception)
                        {
                            ContextCoreLogger.Error(CoreResourceStrings.Error_ProcessTerminating, _context);
                        }
                    }
                }

                // Unsubscribing before disposing keeps output handlers from firing on a disposed
                // process.
                proc.OutputDataReceived -= process_OutputDataReceived;
                proc.Dispose();
            }

            // A Finished outcome survives cleanup; any other state ends as Terminated.
            if (_status != EngineStatus.Finished)
            {
                _status = EngineStatus.Terminated;
            }
        }

        private OperationStatus CheckStartEngineAndInitiateOperationVars()
        {
            // Client setup is only attempted after the process is confirmed running.
            var status = StartEngineProcess();

            if (!status.IsValid)
            {
                return status;
            }

            // ESP design runs always use memory-resident mode.
            status = InitiateOperationVars(Operation is SingleBranchOperation, ExecutionMode.MemoryResident);
            return status;
        }

        private OperationStatus StartEngineProcess()
        {
            // A process that is already running is reused without a new start.
            if (_proc != null)
            {
                return OperationStatus.ValidStatus();
            }

            // When primed, the task's stored result is used; otherwise the process is started
            // synchronously here.
            var finishedEventArgs = _primeEngineTask != null
                ? _primeEngineTask.Result
                : Execute();

            if (finishedEventArgs == null)
            {
                return OperationStatus.ValidStatus();
            }

            HandleOperationFinished(finishedEventArgs);
            return new OperationStatus(false, -1, finishedEventArgs.Error, null, Operation, new Guid());
        }

        private OperationStatus InitiateOperationVars(bool isBranchOperation, ExecutionMode mode)
        {
            // An existing client means the model is already loaded, so repeated runs skip
            // initialization and model loading.
            if (_client != null)
            {
                return OperationStatus.ValidStatus();
            }

            // Any exception during client creation, initialization, option setting or model
            // loading becomes a failed status instead of propagating.
            return CheckOperationStatus(() =>
            {
                _client = CreateClient();
                _client.Initialize(isBranchOperation ? 1 : 0);
                SetCommandLineArgs(mode);
                LoadModel();
            });
        }

        private void LoadModel()
        {
            _client.LoadModel(OperationInputFile);
        }

        private void SetCommandLineArgs(ExecutionMode mode)
        {
            foreach (var commandArg in GetCommandLineArgs(mode))
            {
                _client.SetString(Constants.Engine_COMMANDARGS, commandArg);
            }
        }

        /// <summary>
        /// For a network operation in SingleRun mode, with debug codes 3 and 7 and console and
        /// simulation output both off, this yields: key, "/wdir", "/dbg,3,7", "/noconsole",
        /// "/sens", "/nowind", "/m=0", "/mode=TASK".
        /// </summary>
        private IEnumerable<string> GetCommandLineArgs(ExecutionMode executionmode)
        {
            var argsList = new List<string>();
            argsList.Add(Operation.OperationKey);

            if (Operation is NetworkSimOperation)
            {
                // Only SingleRun and Restart add a directory option; other modes add nothing here.
                switch (executionmode)
                {
                    case ExecutionMode.SingleRun:
                        argsList.Add(@"/wdir");
                        break;

                    case ExecutionMode.Restart:
                        argsList.Add(@"/rdir");
                        break;
                }
            }

            // "/dbg" is always added, with no codes when none are configured.
            var debugString = new StringBuilder(@"/dbg");

            if (_debugCodes != null)
            {
                foreach (var d in _debugCodes)
                {
                    debugString.Append(@",");
                    debugString.Append(d.ToString(CultureInfo.InvariantCulture));
                }
            }

            argsList.Add(debugString.ToString());

            // Verbosity is passed unless a network operation runs with the console hidden.
            if ((Operation is NetworkSimOperation) && !_showConsole)
            {
                argsList.Add(@"/noconsole");
            }
            else
            {
                argsList.Add(string.Format(@"/v{0}", _verbosity));
            }

            if ((Operation is NetworkSimOperation) || (Operation is SystemPerformanceOperation))
            {
                argsList.Add(@"/sens");

                if (ShowSimulationOutput == false)
                {
                    argsList.Add(@"/nowind");
                    argsList.Add(@"/m=0");
                    argsList.Add(@"/mode=TASK");
                }
            }
            else if (Operation is SingleBranchOperation)
            {
                // A single-branch operation gets "/stub" and none of the network options.
                argsList.Add(@"/stub");
            }

            return argsList;
        }

        private void InitStartESPDesignOps()
        {
            engineWorkerProcessing = false;
        }

        private void ClearEngineOperationVars()
        {
            // Drops queued worker actions and indexes, marks the worker as stopped, and zeroes
            // both busy counters. A later callback therefore starts a fresh dispatch, and stale
            // indexes are not read into the next run.
            ClearEngineQueue();
            engineWorkerProcessing = true;
            _processedSingleBranch = null;
            _paramMap.Clear();
            _caseGroupsFinished = 0;
            _caseGroupFinishedResultIndexes.Clear();
            _isCaseFinishedWorkerBusy = 0;
            _casesFinishedResultIndexes.Clear();
        }

        private void ClearEngineQueue()
        {
            // TryDequeue in a loop is how this queue is emptied; the dequeued actions are
            // discarded unrun.
            while (!_engineQueueWork.IsEmpty)
            {
                Action action;
                _engineQueueWork.TryDequeue(out action);
            }
        }

        /// <summary>
        /// Executes an ESP Design operation using the memory resident engine and stores the results in memory.
        /// </summary>
        /// <param name="context">The ESP design context to execute the operation on.</param>
        /// <param name="cancellationToken">The triggered when operation is being cancelled.</param>
        /// <param name="finalOperation">A flag indicating whether the operation finished event is raised after a successful execution.</param>
        /// <returns>The ESP design result of the execution.</returns>
        private ESPDesignResult ExecuteESPDesignOperationWithoutResultStore(OperationContext context, CancellationToken cancellationToken, bool finalOperation)
        {
            ESPDesignResult result = null;
            // No worker is started here. Results are read directly from the queued case indexes on
            // the calling thread after Run returns.
            ExecuteESPDesignOperation(() => { },
                ct =>
                {
                    GetESPDesignResults(context);
                    result = context.MemoryResidentESPResult;
                },
                cancellationToken, finalOperation);

            return result;
        }

        /// <summary>
        /// Executes an design operation using the memory resident engine and serializes it to the result store.
        /// </summary>
        /// <param name="cancellationToken">The triggered when operation is being cancelled.</param>
        /// <param name="finalOperation">A flag indicating whether the operation finished event is raised after a successful execution.</param>
        /// <returns>True if the execution was successful, otherwise returns false.</returns>
        private bool ExecuteESPDesignOperationWithResultStore(CancellationToken cancellationToken, bool finalOperation)
        {
            // Runs with the worker task, which processes case callbacks during Run and is stopped
            // and awaited afterwards.
            return ExecuteESPDesignOperation(StartEngineWorker, WaitForEngineWorker, cancellationToken, finalOperation);
        }

        private void StartEngineWorker()
        {
            _engineThread = Task.Factory.StartNew(EngineWorker, TaskCreationOptions.LongRunning);
        }

        private void WaitForEngineWorker(CancellationToken cancellationToken)
        {
            SignalStopProcessing();
            // A cancelled wait is swallowed, so the cancellation check that follows in
            // ExecuteESPDesignOperation reports it instead.
            EngineHelper.ExceptionSafe<OperationCanceledException>(() => _engineThread.Wait(cancellationToken), exception => { });
        }

        private bool ExecuteESPDesignOperation(Action preRunAction, Action<CancellationToken> postRunAction, CancellationToken cancellationToken, bool finalOperation)
        {
            // Resets state, reports a cancelled operation, then throws OperationCanceledException,
            // so the caller sees an exception rather than a return value.
            var cancelAction = new Action<CancellationToken>((ct) =>
            {
                ClearEngineOperationVars();
                HandleOperationFinished(new OperationFinishedEventArgs(Operation, Operation.OperationID, false, -1, CoreResourceStrings.OperationCancelled, new Guid()));
                ct.ThrowIfCancellationRequested();
            });
            // Cancellation is checked before Run, after Run and after the post-run step. A cancel
            // at any point stops the run before the success path.
            if (cancellationToken.IsCancellationRequested)
            {
                cancelAction(cancellationToken);
            }

            preRunAction();

            // Run failures become a status; a failed status clears state, raises a failed
            // OperationFinished and returns false.
            OperationStatus status = CheckOperationStatus(() => _client.Run());
            if (!status.IsValid)
            {
                ClearEngineOperationVars();
                HandleOperationFinished(new OperationFinishedEventArgs(Operation, Operation.OperationID, false, status.StatusCode, status.Message, new Guid()));
                return false;
            }

            if (cancellationToken.IsCancellationRequested)
            {
                cancelAction(cancellationToken);
            }

            // Collects results: either the direct read into the context or stopping and awaiting
            // the worker.
            postRunAction(cancellationToken);
            if (cancellationToken.IsCancellationRequested)
            {
                cancelAction(cancellationToken);
            }

            // State is reset after every successful run, so the same loaded model can run the next
            // design step.
            ClearEngineOperationVars();
            if (finalOperation)
            {
                // Only the final step raises a success event; intermediate steps report success
                // only through the return value.
                HandleOperationFinished(new OperationFinishedEventArgs(Operation, Operation.OperationID, true, 0, string.Empty, new Guid()));
            }

            return true;
        }

        private OperationStatus CheckOperationStatus(Action action)
        {
            int errorCode = DefaultErrorCode;
            string errorMessage = string.Empty;
            bool success = false;

            // The action counts as successful only if it returns without throwing.
            try
            {
                action();
                success = true;
            }
            catch (FaultException<EngineFault> ex)
            {
                errorMessage = CoreResourceStrings.EngineRuntimeError;
                if (ex.Detail != null)
                {
                    errorMessage = ex.Detail.Message;
                    Trace.WriteLine(ex.Detail.Location);
                }

                NuLogger.Error(errorMessage, ex);
                DetermineEngineErrorCode(ref errorCode);
            }
            catch (CommunicationObjectFaultedException ex)
            {
                NuLogger.Error(ex.Message, ex);
                DetermineEngineErrorCode(ref errorCode);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                NuLogger.Error(errorMessage, ex);
                DetermineEngineErrorCode(ref errorCode);
            }
            finally
            {
                // The status is updated from the outcome whatever the exception path.
                _status = success ? EngineStatus.Finished : EngineStatus.Terminated;
            }

            return new OperationStatus(success, errorCode, errorMessage, Results, Operation, new Guid());
        }

        private void DetermineEngineErrorCode(ref int errorCode)
        {
            lock (_locker)
            {
                // Waits only 100 milliseconds. A process still running keeps the caller's default
                // code.
                if (_proc != null && _proc.WaitForExit(100))
                {
                    errorCode = _proc.ExitCode;
                }
            }
        }

        private void process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Every line, including a null end-of-stream value, is appended; only forwarding to
            // listeners depends on the console setting.
            _eMessagesStringBuilder.AppendLine(e.Data);
            if (_showConsole)
            {
                HandleOutputMessageReceived(e);
            }

            if (!string.IsNullOrEmpty(e.Data))
            {
                // The marker is searched for in the lower-cased line, so only the marker's
                // lower-case form can match. A matching line is logged as an error with its
                // original casing.
                var data = e.Data.ToLower();
                if (data.Contains(Constants.EngineOutputErrorMarker))
                {
                    ContextCoreLogger.Error(e.Data, _context);
                }
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Wait for primed engine to completely start before disposing.                
                if (_primeEngineTask != null)
                {
                    // Waiting keeps a background start from setting _proc after CleanUp has
                    // already run.
                    _primeEngineTask.Wait();
                }

                // Dropping all subscribers first stops cleanup and late callbacks from notifying
                // listeners.
                this.OperationFinished = null;
                this.CaseFinished = null;
                this.EngineOutputMessageReceived = null;
                this.EngineMessageReceived = null;

                CleanUp();
                CloseClientConnection();
            }
        }

        private void CloseClientConnection()
        {
            if (_client == null)
            {
                return;
            }

            // Cleanup and close are only attempted on an opened channel; other states are left as
            // they are.
            if (_client.State == CommunicationState.Opened)
            {
                CheckOperationStatus(() =>
                                   {
                                       CancellationTokenSource cts = new CancellationTokenSource();
                                       cts.CancelAfter(5000);
                                       // The continuation runs however the cleanup task ends, so
                                       // the client is closed even when DoAction fails or the task
                                       // is cancelled before it starts.
                                       Task.Factory.StartNew(() => _client.DoAction(Constants.StartCleanup), cts.Token).ContinueWith
                                           (x =>
                                            {
                                                _client.Close();
                                                cts.Dispose();
                                            });
                                   });
            }
        }
        #endregion

        #region IEngineCallback Implementation

        void IEngineCallback.OnCaseFinished(int result_index)
        {
            // Records the next case index. OnErrorMessage uses it to label messages from
            // non-network operations.
            Interlocked.Exchange(ref _lastCaseDispatched, result_index + 1);

            _casesFinishedResultIndexes.Enqueue(result_index);
            // Only the callback that raises the counter from 0 to 1 dispatches a handler. Later
            // callbacks just enqueue and bump the counter, which tells the running handler to loop
            // again.
            if (Interlocked.Increment(ref _isCaseFinishedWorkerBusy) == 1)
            {
                DispatchEngineQueueWork(HandleCasesFinished);
            }
        }


        void IEngineCallback.OnCaseGroupFinished(int result_index)
        {
            // Same dispatch rule as case callbacks, using the case-group counter and queue.
            _caseGroupFinishedResultIndexes.Enqueue(result_index);
            if (Interlocked.Increment(ref _caseGroupsFinished) == 1)
            {
                DispatchEngineQueueWork(HandleCaseGroupsFinished);
            }
        }

        void IEngineCallback.OnErrorMessage(string category, int errorCode, int severity, string message)
        {
            // Network simulations keep the engine's category. Other operations label the message
            // with the branch built from _lastCaseDispatched.
            string categoryMessage = Operation is NetworkSimOperation ? category : string.Format(Constants.BranchCategory, _lastCaseDispatched);
            // A zero error code uses the format without a code; any other value is included in the
            // message.
            string msg = errorCode == 0 ? string.Format(Constants.MessageFormat1, categoryMessage, message) : string.Format(Constants.MessageFormat2, categoryMessage, message, errorCode);

            // Severity 1 is info, 2 to 4 are warnings, 5 is an error, and 6 is an error plus a
            // critical notice. Other values are neither logged nor stored.
            switch (severity)
            {
                case 1: //Info
                    ContextCoreLogger.Info(msg, _context);
                    _infoMessages.Add(msg);
                    var args4 = new OperationMessagesEventArgs(OperationId, new OperationMessage(msg, OperationMessage.MessageType.Info, severity));
                    HandleMessagesReceived(args4);
                    break;

                case 2:
                case 3:
                case 4:
                    ContextCoreLogger.Warn(msg, _context);
                    _warningMessages.Add(msg);
                    var args3 = new OperationMessagesEventArgs(OperationId, new OperationMessage(msg, OperationMessage.MessageType.Warning, severity));
                    HandleMessagesReceived(args3);
                    break;

                case 5:
                    ContextCoreLogger.Error(msg, _context);
                    _errorMessages.Add(msg);
                    var args2 = new OperationMessagesEventArgs(OperationId, new OperationMessage(msg, OperationMessage.MessageType.Error, severity));
                    HandleMessagesReceived(args2);
                    break;

                case 6:
                    ContextCoreLogger.Error(msg, _context);
                    _errorMessages.Add(msg);
                    ContextCoreLogger.Error(Constants.EngineCritical, _context);
                    _errorMessages.Add(Constants.EngineCritical);

                    var args1 = new OperationMessagesEventArgs(OperationId, new OperationMessage(Constants.EngineCritical, OperationMessage.MessageType.Error, severity));
                    HandleMessagesReceived(args1);

                    // Cleanup runs on a separate task so the callback returns to the engine
                    // without waiting up to five seconds for the process to exit.
                    Task.Factory.StartNew(this.CleanUp);
                    break;
            }
        }

        #endregion IEngineCallback Implementation

        #region Event Invocation Helpers

        private void HandleOperationFinished(OperationFinishedEventArgs args)
        {
            // Copying the delegate first means an unsubscribe on another thread between check and
            // call cannot null the invocation.
            var tempHandler = OperationFinished;
            if (tempHandler != null)
            {
                tempHandler(this, args);
            }
        }

        private void HandleCaseFinished(CaseFinishedEventArgs args)
        {
            var tempHandler = CaseFinished;
            if (tempHandler != null)
            {
                tempHandler(this, args);
            }
        }

        private void HandleMessagesReceived(OperationMessagesEventArgs args)
        {
            var tempHandler = EngineMessageReceived;
            if (tempHandler != null)
            {
                tempHandler(this, args);
            }
        }

        private void HandleOutputMessageReceived(DataReceivedEventArgs args)
        {
            var tempHandler = EngineOutputMessageReceived;
            if (tempHandler != null)
            {
                tempHandler(this, args);
            }

            // Console lines are stored and also forwarded as Console messages, after the raw
            // output event.
            _consoleMessages.Add(args.Data);
            var args1 = new OperationMessagesEventArgs(OperationId, new OperationMessage(args.Data, OperationMessage.MessageType.Console, 0));
            HandleMessagesReceived(args1);
        }

        #endregion Event Invocation Helpers

        #region Events
        /// <summary>
        ///     Event raised when an operation has finished.
        /// </summary>
        public event EventHandler<OperationFinishedEventArgs> OperationFinished;

        /// <summary>
        /// Raised from the worker or result-processing thread, not the thread that started the run.
        /// </summary>
        public event EventHandler<CaseFinishedEventArgs> CaseFinished;

        public event EventHandler<DataReceivedEventArgs> EngineOutputMessageReceived;

        public event EventHandler<OperationMessagesEventArgs> EngineMessageReceived;
        #endregion

        #region async results processing

        /// <summary>
        /// Wakes the worker when work is queued. Several sets before a wait collapse into one wake,
        /// but the worker drains the whole queue each time, so no action is left behind.
        /// </summary>
        private readonly AutoResetEvent _engineProcessThreadTimer = new AutoResetEvent(false);
        private readonly ConcurrentQueue<Action> _engineQueueWork = new ConcurrentQueue<Action>();

        private void DispatchEngineQueueWork(Action action)
        {
            _engineQueueWork.Enqueue(action);
            _engineProcessThreadTimer.Set();
        }

        private void SignalStopProcessing()
        {
            // The stop is itself a queued action, so it takes effect only after earlier actions in
            // the queue have run.
            DispatchEngineQueueWork(() => engineWorkerProcessing = true);
        }

        private void EngineWorker()
        {
            // The flag is checked only after the queue is drained, so every action queued before
            // the stop runs.
            while (!engineWorkerProcessing)
            {
                _engineProcessThreadTimer.WaitOne();

                Action action;
                while (_engineQueueWork.TryDequeue(out action))
                {
                    action();
                }
            }
        }

        private void GetESPDesignResults(OperationContext context)
        {
            do
            {
                // The counter is reset to 1 before draining. If a callback raises it during the
                // drain, the final compare-exchange sees a value other than 1 and the loop drains
                // again; otherwise it resets to 0 and a later callback dispatches anew.
                Interlocked.Exchange(ref _isCaseFinishedWorkerBusy, 1);

                try
                {
                    while (_casesFinishedResultIndexes.Count > 0)
                    {
                        var list = new List<int>();
                        int resultIndex;
                        // Takes up to DispatchSize indexes and remembers the last one dequeued as
                        // the current case.
                        while (list.Count < DispatchSize && _casesFinishedResultIndexes.TryDequeue(out resultIndex))
                        {
                            list.Add(resultIndex);
                            _lastCaseId = resultIndex;
                        }

                        var rsClient = NuSystem.GetService<IResultService>();
                        using (rsClient.NewEventScope())
                        {
                            using (INuTransaction resultTransaction = NuDataManager.NewTransaction())
                            {
                                list.Sort();

                                string parsingErrorMessage;
                                // Results for the sorted batch are read into the context inside a
                                // result event scope and committed as one transaction.
                                ResultsHelper.RetrieveResults(context, _client, list.ToArray(), _outputVariables, out parsingErrorMessage);

                                resultTransaction.Commit();
                            }
                        }
                    }
                }
                catch (FaultException<EngineFault> fex)
                {
                    NuLogger.Error(fex.Detail.Message, fex.GetBaseException());
                }
                catch (Exception ex)
                {
                    NuLogger.Error(ex.Message, ex);
                }
            } while (Interlocked.CompareExchange(ref _isCaseFinishedWorkerBusy, 0, 1) != 1);
        }

        private void HandleCasesFinished()
        {
            do
            {
                Interlocked.Exchange(ref _isCaseFinishedWorkerBusy, 1);
                try
                {
                    // A VFP tables operation raises one success event with case id -1 and leaves
                    // the loop without reading queued indexes.
                    if (_operation is VFPTablesOperation)
                    {
                        HandleCaseFinished(new CaseFinishedEventArgs(Operation, -1, 1, TimeSpan.Zero, null, "VFP successfully generated", OperationSensitivities));
                        break;
                    }

                    // Drains in batches while indexes remain. Indexes queued during a batch are
                    // picked up by the same loop or by the outer re-check.
                    while (_casesFinishedResultIndexes.Count > 0)
                    {
                        var list = new List<int>();
                        int resultIndex;
                        while (list.Count < DispatchSize && _casesFinishedResultIndexes.TryDequeue(out resultIndex))
                        {
                            list.Add(resultIndex);
                            _lastCaseId = resultIndex;
                        }

                        string parsingErrorMessage = string.Empty;
                        CaseResults caseResults;

                        // The context carries the batch indexes, the stored ESP context, the
                        // shared parameter map and the sensitivities for this run.
                        var context = ImplResultsContextFactory.Create(_operation, _processedSingleBranch, list.ToArray(), _paramMap, _outputVariables, OperationSensitivities);
                        var rsClient = NuSystem.GetService<IResultService>();
                        using (rsClient.NewEventScope())
                        {
                            using (INuTransaction resultTransaction = NuDataManager.NewTransaction())
                            {
                                list.Sort();
                                try
                                {
                                    // A configured provider takes over case parsing; otherwise the
                                    // default helper builds the case results.
                                    caseResults = CaseResultsProvider != null
                                        ? CaseResultsProvider.ParseCaseResults(_client, context, OperationInputFile, out parsingErrorMessage)
                                        : ResultsHelper.CreateCaseResults(_client, context, OperationInputFile, out parsingErrorMessage);
                                }
                                catch (CommunicationException ex)
                                {
                                    Trace.WriteLine(String.Format("{0}Unrealistic System Results from the Engine{1}", Environment.NewLine, ex.StackTrace));
                                    // A communication failure during parsing becomes a null result
                                    // and is reported below as an error case.
                                    caseResults = null;
                                }

                                resultTransaction.Commit();
                            }
                        }

                        // On success the cumulative results replace Results and the engine's
                        // current case id and status are reported. On failure the last dequeued
                        // index is reported with status -1.
                        if (caseResults != null)
                        {
                            parsingErrorMessage = string.Format(Constants.Wrap, caseResults.CurrentCaseError, parsingErrorMessage);
                            Results = caseResults.CumulativeResults;
                            var args = context.OnCaseFinishedEventArgContext;
                            HandleCaseFinished(new CaseFinishedEventArgs(Operation, caseResults.CurrentCaseId,
                                caseResults.CurrentCaseStatus, TimeSpan.Zero, caseResults.CumulativeResults, parsingErrorMessage, args, OperationSensitivities));
                        }
                        else
                        {
                            ContextCoreLogger.Error(string.Format(Constants.Wrap, CoreResourceStrings.Error_ResultsError, parsingErrorMessage), _context);
                            HandleCaseFinished(new CaseFinishedEventArgs(Operation, _lastCaseId, -1, TimeSpan.Zero, Results, parsingErrorMessage, OperationSensitivities));
                        }
                    }
                }
                catch (FaultException<EngineFault> fex)
                {
                    NuLogger.Error(fex.Detail.Message, fex.GetBaseException());
                    // Any exception while processing is turned into an error CaseFinished event,
                    // so listeners still learn that the case ended.
                    HandleCaseFinished(new CaseFinishedEventArgs(Operation, _lastCaseId, -1, TimeSpan.Zero, Results, CoreResourceStrings.Error_ResultsError, OperationSensitivities));
                }
                catch (Exception ex)
                {
                    NuLogger.Error(ex.Message, ex);
                    HandleCaseFinished(new CaseFinishedEventArgs(Operation, _lastCaseId, -1, TimeSpan.Zero, Results, CoreResourceStrings.Error_ResultsError, OperationSensitivities));
                }
            } while (Interlocked.CompareExchange(ref _isCaseFinishedWorkerBusy, 0, 1) != 1);
        }

        private void HandleCaseGroupsFinished()
        {
            do
            {
                // Uses the same reset and re-check protocol as HandleCasesFinished, with the
                // case-group counter.
                Interlocked.Exchange(ref _caseGroupsFinished, 1);

                try
                {
                    // Only nodal analysis operations read case-group results; for other operations
                    // queued group indexes stay in the queue.
                    if (Operation is NodalAnalysisOperation)
                    {
                        int resultIndex;
                        while (_caseGroupFinishedResultIndexes.TryDequeue(out resultIndex))
                        {
                            CaseResults caseResults;
                            string parsingErrorMessage;

                            var rsClient = NuSystem.GetService<IResultService>();
                            using (rsClient.NewEventScope())
                            {
                                using (INuTransaction resultTransaction = NuDataManager.NewTransaction())
                                {
                                    caseResults = ResultsHelper.WriteSystemResults(_client, _operation, resultIndex, _paramMap, _outputVariables, out parsingErrorMessage, OperationSensitivities);

                                    resultTransaction.Commit();
                                }
                            }

                            if (caseResults != null)
                            {
                                Results = caseResults.CumulativeResults;
                                // A successful group updates Results and moves on; a null result
                                // is logged and the next index is still processed.
                                continue;
                            }

                            NuLogger.Error(string.Format(Constants.Wrap, CoreResourceStrings.Error_FailedToReadResults, parsingErrorMessage));
                        }
                    }
                }
                catch (FaultException<EngineFault> fex)
                {
                    NuLogger.Error(fex.Detail.Message, fex.GetBaseException());
                }
                catch (Exception ex)
                {
                    NuLogger.Error(ex.Message, ex);
                }
            } while (Interlocked.CompareExchange(ref _caseGroupsFinished, 0, 1) != 1);
        }

        #endregion

        public void StartEngineClient()
        {
            // Starts the process and prepares the client outside a run, throwing if either step
            // fails.
            var status = CheckStartEngineAndInitiateOperationVars();
            if (!status.IsValid)
            {
                ContextCoreLogger.Error("Could not start engine successfully! ==START==", "NuGenie");
                throw new InvalidOperationException("Invalid engine status");
            }
        }
    }
}
