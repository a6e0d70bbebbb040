/*
 * Runs a supervisor that owns one SPAN process manager and one simulation process manager and
 * forwards each interface call to one of them on the actor's own scheduler. OnStartScheduled first
 * copies the message system, root directory, logging flag and process factory from the initial
 * state. Initialize then builds both managers from those values, so the forwarding members need
 * Initialize to have finished. The managers come from abstract factory methods that subclasses
 * implement. This base resolves the executable paths and builds the argument strings those
 * factories receive.
 */
namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;
    using Velroren.Production.Common.ActiveServices.ActiveObjects;
    using Velroren.Production.Common.ActiveServices.Supervision;
    using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.SPAN;
    using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation;

    internal abstract class ProcessManagerSupervisorActorBase : ActiveObject<ProcessManagerSupervisorActorInitialState>, IProcessManagerSupervisorActor
    {
        /// <summary>
        /// Restart limit given to the one-for-one supervision strategy set up in the constructor.
        /// </summary>
        private const int MaxNumberOfRestarts = 3;
        /// <summary>
        /// Shared by all instances and seeded from the current millisecond; it supplies the number
        /// appended after --service_context in the simulation process arguments.
        /// </summary>
        private static readonly Random Random = new Random(DateTime.Now.Millisecond);

        private ProcessManagerSupervisorActorInitialState _initialState;
        private ISPANProcessManager _spanProcessManager;
        private ISimulationProcessManager _simulationProcessManager;
        private IMessageSystem MessageSystem { get; set; }
        private string RootDir { get; set; }
        private bool LoggingEnabled { get; set; }
        private ProcessFactory _processFactory;

        protected ProcessManagerSupervisorActorBase()
        {
            // Child failures are handled one child at a time, with up to MaxNumberOfRestarts
            // restarts, and any Exception is mapped to StopAndThrow.
            SupervisionStrategy = new OneForOneSupervisionStrategy(MaxNumberOfRestarts)
            {
                Decider<Exception>.StopAndThrow
            };
        }

        Task IProcessManagerSupervisorActor.Initialize()
        {
            // ScheduleFunction yields a Task<Task>, and Unwrap makes the returned task finish only
            // when the scheduled work itself finishes. Callers awaiting it therefore see both
            // managers created, or see the FileNotFoundException from path lookup. The other
            // forwarding members use the same pattern.
            return ScheduleFunction<Task>(InitializeScheduled).Unwrap();
        }

        Task IProcessManagerSupervisorActor.StartSPANProcess()
        {
            return ScheduleFunction<Task>(StartSPANProcessScheduled).Unwrap();
        }

        Task IProcessManagerSupervisorActor.StopSPANProcess()
        {
            return ScheduleFunction<Task>(StopSPANProcessScheduled).Unwrap();
        }

        Task IProcessManagerSupervisorActor.StartSimulationProcess(SimulationJobIdentity identity, int numberOfProcesses)
        {
            // ScheduleAsyncAction takes the task-returning lambda directly, so no Unwrap is needed
            // here.
            return ScheduleAsyncAction(() => StartSimulationProcessScheduled(identity, numberOfProcesses));
        }

        Task IProcessManagerSupervisorActor.EndSimulationProcess(SimulationJobIdentity identity)
        {
            return ScheduleFunction<Task>(() => EndSimulationProcessScheduled(identity)).Unwrap();
        }

        Task<DisposableAction> IProcessManagerSupervisorActor.SubscribeToProcessActorLifecycleEvents(ISimulationActor simulationActor, SimulationJobIdentity simulationJobIdentity)
        {
            return ScheduleFunction<Task<DisposableAction>>(() => SubscribeToProcessActorLifecycleEventsScheduled(simulationActor, simulationJobIdentity)).Unwrap();
        }

        Task IProcessManagerSupervisorActor.RegisterProcessActor(ISimulationProcessActor processActor, SimulationJobIdentity simulationJobIdentity)
        {
            return ScheduleFunction<Task>(() => RegisterProcessActorScheduled(processActor, simulationJobIdentity)).Unwrap();
        }

        Task IProcessManagerSupervisorActor.UnregisterProcessActor(ISimulationProcessActor processActor, SimulationJobIdentity simulationJobIdentity, bool isFailureReason)
        {
            return ScheduleFunction<Task>(() => UnregisterProcessActorScheduled(processActor, simulationJobIdentity, isFailureReason)).Unwrap();
        }

        Task IProcessManagerSupervisorActor.Terminate()
        {
            return ScheduleFunction<Task>(TerminateScheduled).Unwrap();
        }

        Task IProcessManagerSupervisorActor.AlterSpareProcessPoolSize(int sizeDelta)
        {
            // ScheduleAction is used because changing the pool size is a synchronous call on the
            // simulation manager.
            return ScheduleAction(() => AlterSpareProcessPoolSizeScheduled(sizeDelta));
        }

        Task<int> IProcessManagerSupervisorActor.GetCurrentSimulationProcessPoolSize()
        {
            return ScheduleAsyncFunction(GetCurrentSimulationProcessPoolSizeScheduled);
        }

        /// <summary>
        /// Unlike the members above, this reads _simulationProcessManager directly on the caller's
        /// thread instead of through the scheduler, so it requires Initialize to have completed.
        /// </summary>
        public CancellationToken GetProcessStoppedCancellationToken(SimulationJobIdentity identity)
        {
            return _simulationProcessManager.GetProcessStoppedCancellationToken(identity);
        }

        protected override void OnStartScheduled(ProcessManagerSupervisorActorInitialState initialState)
        {
            // The copied values are read later by the Create methods, so the actor must start
            // before Initialize is called.
            _initialState = initialState;
            MessageSystem = _initialState.MessageSystem;
            RootDir = _initialState.RootDir;
            LoggingEnabled = _initialState.LoggingEnabled;
            _processFactory = initialState.ProcessFactory;
        }

        private async Task InitializeScheduled()
        {
            // The SPAN manager is created before the simulation manager. If the SPAN executable is
            // missing, the exception ends the method and _simulationProcessManager stays unset.
            _spanProcessManager = await CreateSPANProcessManager();
            _simulationProcessManager = await CreateSimulationProcessManager();
        }

        private Task StartSPANProcessScheduled()
        {
            return _spanProcessManager.StartSPANProcess();
        }

        private Task StopSPANProcessScheduled()
        {
            return _spanProcessManager.StopSPANProcess();
        }

        private Task StartSimulationProcessScheduled(SimulationJobIdentity identity, int numberOfProcesses)
        {
            return _simulationProcessManager.StartSimulationProcess(identity, numberOfProcesses);
        }

        private Task EndSimulationProcessScheduled(SimulationJobIdentity identity)
        {
            return _simulationProcessManager.EndSimulationProcess(identity);
        }

        private Task<DisposableAction> SubscribeToProcessActorLifecycleEventsScheduled(ISimulationActor simulationActor, SimulationJobIdentity identity)
        {
            return _simulationProcessManager.SubscribeToProcessActorLifecycleEvents(simulationActor, identity);
        }

        private Task RegisterProcessActorScheduled(ISimulationProcessActor processActor, SimulationJobIdentity identity)
        {
            return _simulationProcessManager.RegisterProcessActor(processActor, identity);
        }

        private Task UnregisterProcessActorScheduled(ISimulationProcessActor processActor, SimulationJobIdentity identity, bool isFailureReason)
        {
            return _simulationProcessManager.UnregisterProcessActor(processActor, identity, isFailureReason);
        }

        private async Task TerminateScheduled()
        {
            await _simulationProcessManager.Terminate();
        }

        private void AlterSpareProcessPoolSizeScheduled(int sizeDelta)
        {
            _simulationProcessManager.AlterSpareProcessPoolSize(sizeDelta);
        }
        
        private Task<int> GetCurrentSimulationProcessPoolSizeScheduled()
        {
            return _simulationProcessManager.GetCurrentSimulationProcessPoolSize();
        }

        private Task<ISPANProcessManager> CreateSPANProcessManager()
        {
            // The SPAN process receives only the message system's connection details as its
            // arguments. GetServerProcessLocation throws before any manager is built if the
            // executable is absent from RootDir.
            var initialState = new ProcessManagerInitialState
            {
                ProcessManagerSupervisor = this,
                MessageSystem = MessageSystem,
                ServerProcessLocation = GetServerProcessLocation(RootDir, "Velroren.Production.Engineering.EngineService.SPAN.exe"),
                ProcessArguments = MessageSystem.ConnectionDetails,
                Filter = new Filter()
            };

            return CreateSPANProcessManager(initialState);
        }

        private Task<ISimulationProcessManager> CreateSimulationProcessManager()
        {
            // Both the simulation executable and mpiexec.exe must exist in RootDir, otherwise
            // GetServerProcessLocation throws. Example: with logging enabled, ConnectionDetails
            // "C" and Random.Next() returning 42, ProcessArguments becomes "--enable_log_file C
            // --service_context 42". With logging off, it becomes "C --service_context 42".
            var initialState = new ProcessManagerInitialState
            {
                ProcessManagerSupervisor = this,
                MessageSystem = MessageSystem,
                ServerProcessLocation = GetServerProcessLocation(RootDir, "Velroren.Production.Engineering.EngineService.Simulation.exe"),
                MPIProcessLocation = GetServerProcessLocation(RootDir, "mpiexec.exe"),
                ProcessArguments = (LoggingEnabled ? "--enable_log_file " : string.Empty) + MessageSystem.ConnectionDetails + " --service_context " + Random.Next(),
                Filter = new Filter(),
                ProcessFactory = _processFactory
            };

            return CreateSimulationProcessManager(initialState);
        }

        /// <summary>
        /// Subclasses build the SPAN manager from the prepared state, which carries this supervisor
        /// as ProcessManagerSupervisor.
        /// </summary>
        protected abstract Task<ISPANProcessManager> CreateSPANProcessManager(ProcessManagerInitialState initialState);

        protected abstract Task<ISimulationProcessManager> CreateSimulationProcessManager(ProcessManagerInitialState initialState);

        /// <summary>
        /// For the given server context name, return the expected location of the server executable.
        /// </summary>
        private static string GetServerProcessLocation(string rootDir, string serverProcessName)
        {
            // The executable must sit directly in rootDir. A missing file is traced and then
            // reported as a FileNotFoundException carrying the full combined path; a found file is
            // traced and its path returned.
            string serverProcessLocation = Path.Combine(rootDir, serverProcessName);
            if (!File.Exists(serverProcessLocation))
            {
                Trace.WriteLine($"{nameof(ProcessManagerSupervisorActorBase)}.{nameof(GetServerProcessLocation)}: Did not find {serverProcessName} server process in {serverProcessLocation}");
                throw new FileNotFoundException($"{nameof(ProcessManagerSupervisorActorBase)}.{nameof(GetServerProcessLocation)}: Cannot find the {serverProcessName} engine service process: {serverProcessLocation}");
            }

            Trace.WriteLine($"{nameof(ProcessManagerSupervisorActorBase)}.{nameof(GetServerProcessLocation)}: Found {serverProcessName} server process in {serverProcessLocation}");
            return serverProcessLocation;
        }
    }
}
