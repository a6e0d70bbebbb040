/*
 * Runs the engine service as an active object that hands out simulation and SPAN services to
 * callers. Each interface method runs a matching ...Scheduled method through the object's
 * scheduler, which is where the actor fields and the kernel dictionary are read and changed.
 * Initialize must complete first: it initializes the message system and creates the process
 * manager supervisor that the kernels and SPAN actors are given. Simulation requests share one
 * error kernel per model text, kept as a task in a dictionary, and each request gets its own
 * service actor on top of that kernel. A restart terminates the supervisor, unsubscribes the
 * kernels, stops the system, disposes the message system and then disposes the process factory.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Velroren.Production.Common.ActiveServices;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.EngineService.Simulation;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.GasLift;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.NetworkSimulation;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.PTProfile;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.SPAN;

namespace Velroren.Production.Engineering.EngineService.Client.Managed
{
    ///<summary>
    /// Remarks: Leave engine out as interface as upper layers should not know
    /// where the implementation is in this class hierarchy.
    /// Interface required for PROS.
    /// </summary>
    internal abstract class EngineServiceBase : ActiveObject, IEngineService
    {
        #region --- ACTORS ---

        /// <summary>
        /// Keyed by the identity built from the model text, so two requests with the same text
        /// share one kernel. The value is the creation task, stored before it completes, so a
        /// request that arrives while a kernel is still being created waits on that same task.
        /// </summary>
        private Dictionary<SimulationJobIdentity, Task<ISimulationActorErrorKernel>> _simulationActorErrorKernels =
            new Dictionary<SimulationJobIdentity, Task<ISimulationActorErrorKernel>>();
        /// <summary>
        /// Assigned by CreateProcessManagerSupervisor during Initialize and null before that, so
        /// the service, pool size and restart methods depend on Initialize having finished.
        /// </summary>
        private IProcessManagerSupervisorActor _processManagerSupervisor;

        #endregion

        #region --- DATA ---

        /// <summary>
        /// These four fields are assigned by EngineServiceFactory.Create after construction and
        /// before Initialize, which reads them.
        /// </summary>
        internal IMessageSystem _messageSystem;
        internal IActiveSystem _system;
        internal string _rootDir;
        internal bool _enableLogging;

        /// <summary>
        /// Numbers the simulation service actor names and is reset to zero by InitializeScheduled.
        /// </summary>
        private int _simulationServiceActorCount;

        /// <summary>
        /// Numbers the SPAN service actor names, starting from zero for the first actor.
        /// </summary>
        private int _spanServiceActorCount;

        /// <summary>
        /// Passed to the process manager supervisor when it is created and disposed during restart
        /// cleanup.
        /// </summary>
        public ProcessFactory _prcessFactory;

        #endregion

        /// <summary>
        /// Hook for the concrete class to create the supervisor actor. It is called from the
        /// private CreateProcessManagerSupervisor overload, which then initializes the returned
        /// actor.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0#",
            Justification = "Derived classes implement this method.")]
        protected abstract Task<IProcessManagerSupervisorActor> CreateProcessManagerSupervisor(string actorName,
            ProcessManagerSupervisorActorInitialState supervisorActorInitialState);

        /// <summary>
        /// Hook for the concrete class to create an error kernel. It is called from
        /// CreateSimulationActorSupervisorScheduled, which then initializes the returned kernel.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0#",
            Justification = "Derived classes implement this method.")]
        protected abstract Task<ISimulationActorErrorKernel> CreateSimulationActorErrorKernel(string actorName,
            SimulationActorErrorKernelInitialState initialState);

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes",
            Justification = "The wrapper implements IEngineService")]
        Task<ISPANService> IEngineService.GetSPANService()
        {
            // ScheduleFunction yields a task wrapping the scheduled method's own task. Unwrap
            // flattens it, so the caller's task finishes when the SPAN service is ready, or faults
            // with that method's error.
            return ScheduleFunction(GetSPANServiceScheduled).Unwrap();
        }

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes",
            Justification = "The wrapper implements IEngineService")]
        Task<IPTProfileService> IEngineService.GetPTProfileService(string single_branch_model,
            IList<AttachmentFile> attachments)
        {
            // Uses the same schedule-and-unwrap pattern as GetSPANService, with the lambda
            // capturing the arguments for the scheduled call.
            return ScheduleFunction(() => GetPTProfileServiceScheduled(single_branch_model, attachments)).Unwrap();
        }
        
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes",
            Justification = "The wrapper implements IEngineService")]
        Task<IGasLiftService> IEngineService.GetGasLiftService(string single_branch_model,
            IList<AttachmentFile> attachments)
        {
            // Builds the same single-branch model as the PT profile path; only the wrapper placed
            // around the resulting simulation service differs.
            return ScheduleFunction(() => GetGasLiftServiceScheduled(single_branch_model, attachments)).Unwrap();
        }

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes",
            Justification = "The wrapper implements IEngineService")]
        Task<INetworkSimulationService> IEngineService.GetNetworkSimulationService(string network_model,
            IList<AttachmentFile> attachments, int number_of_processes)
        {
            // number_of_processes reaches the simulation service actor unchanged, unlike the
            // single-branch services, which fix it at one.
            return
                ScheduleFunction(() => GetNetworkSimulationServiceScheduled(network_model, attachments, number_of_processes)).
                    Unwrap();
        }

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes",
            Justification = "The wrapper implements IEngineService")]
        Task IEngineService.UnsubscribeSimulationActor(SimulationJobIdentity identity)
        {
            // The scheduled method yields a StopReason and Unwrap passes it along, but this
            // interface exposes the result only as a plain Task.
            return ScheduleFunction(() => UnsubscribeSimulationActorScheduled(identity)).Unwrap();
        }

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes",
            Justification = "The wrapper implements IEngineService")]
        Task IEngineService.Terminate()
        {
            // Stops this object and then the whole active system; TerminateScheduled sets the
            // order.
            return ScheduleFunction(() => TerminateScheduled()).Unwrap();
        }

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes",
            Justification = "The wrapper implements IEngineService")]
        Task IEngineService.AlterSimulationProcessPoolSize(int sizeDelta)
        {
            // ScheduleAction is used because the scheduled method returns void, so there is no
            // inner task to unwrap.
            return ScheduleAction(() => AlterSimulationProcessPoolSizeScheduled(sizeDelta));
        }

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes",
            Justification = "The wrapper implements IEngineService")]
        Task<int> IEngineService.GetCurrentSimulationProcessPoolSize()
        {
            // ScheduleAsyncFunction takes the task-returning lambda directly, so no Unwrap is
            // needed; the count itself comes from the supervisor.
            return ScheduleAsyncFunction(() => GetCurrentSimulationProcessPoolSizeScheduled());
        }

        protected override void OnPreRestartScheduled()
        {
            //First terminate process manager supervisor
            _processManagerSupervisor.Terminate();

            //Then cleanup all simulation service actors
            CleanupSimulationActorErrorKernels();

            //Stop the system
            _system.StopSystem();

            //Close the message system
            ShutdownMessageSystem();

            // Disposes the process factory handed in by EngineServiceFactory.Create, after the
            // system and message system are already shut down.
            _prcessFactory.Dispose();

            // The base restart logic runs last, after this object has released what it holds.
            base.OnPreRestartScheduled();
        }

        private Task InitializeScheduled()
        {
            // Restarts the simulation service actor numbering from zero.
            _simulationServiceActorCount = 0;
            //Initialize message system used to communicate with the processes/processemanagers.
            _messageSystem.Initialize();

            // The returned task completes once the supervisor exists and has finished its own
            // Initialize, which is what callers of Initialize wait for.
            return CreateProcessManagerSupervisor();
        }

        private async Task<ISPANService> GetSPANServiceScheduled()
        {
            //Add Simulation Service Actor for each request. No one else is using it.
            ISPANServiceActor spanService = await SetupSPANService();

            // Each call creates a new SPAN actor and wrapper, with nothing cached, unlike the
            // simulation kernels.
            return new SPANServiceImpl(spanService);
        }

        private async Task<IPTProfileService> GetPTProfileServiceScheduled(string flowpath,
            IList<AttachmentFile> attachmentList)
        {
            //enforcing single process for SBP
            const int NumberOfProcess = 1;

            // A null attachment list becomes an empty list, so downstream code receives a list.
            // The flow path text also becomes the kernel identity.
            var keywordModel = new KeywordModel
            {
                model_text = flowpath,
                debug_numbers = string.Empty,
                model_type = Velroren.Production.EngineService.Simulation.KeywordModelType.SingleBranch,
                attachments = attachmentList ?? new List<AttachmentFile>()
            };
            // Fails with SimulationException if the new service actor reports a fault after its
            // initialization.
            var simulationService = await SetupSimulationService(keywordModel, NumberOfProcess);

            return new PTProfileServiceImpl(simulationService);
        }

        private async Task<IGasLiftService> GetGasLiftServiceScheduled(string flowpath,
            IList<AttachmentFile> attachmentList)
        {
            //enforcing single process for SBP
            const int NumberOfProcess = 1;

            var keywordModel = new KeywordModel
            {
                model_text = flowpath,
                debug_numbers = string.Empty,
                model_type = Velroren.Production.EngineService.Simulation.KeywordModelType.SingleBranch,
                attachments = attachmentList ?? new List<AttachmentFile>()
            };
            // Same setup as the PT profile service, so a gas lift and a PT profile request with
            // the same flow path text share one kernel.
            var simulationService = await SetupSimulationService(keywordModel, NumberOfProcess);

            return new GasLiftServiceImpl(simulationService);
        }

        private async Task<INetworkSimulationService> GetNetworkSimulationServiceScheduled(string network,
            IList<AttachmentFile> attachmentList,
            int number_of_processes)
        {
            // Network models use the caller's process count instead of the fixed single process of
            // the single-branch services.
            var keywordModel = new KeywordModel
            {
                model_text = network,
                debug_numbers = string.Empty,
                model_type = Velroren.Production.EngineService.Simulation.KeywordModelType.Network,
                attachments = attachmentList ?? new List<AttachmentFile>()
            };

            return new NetworkSimulationService(await SetupSimulationService(keywordModel, number_of_processes));
        }

        /// <summary>
        /// Throws ArgumentException for an unknown identity, so unsubscribing the same identity
        /// twice fails on the second call.
        /// </summary>
        private async Task<StopReason> UnsubscribeSimulationActorScheduled(SimulationJobIdentity identity)
        {
            if (!_simulationActorErrorKernels.ContainsKey(identity))
                throw new ArgumentException(
                    "EngineServiceBase.UnsubscribeSimulationActorScheduled: Could not find simulation actor supervisor");

            // The entry is removed before the await, so it is removed even if the creation task faulted.
            Task<ISimulationActorErrorKernel> simulationActorSupervisorTask = _simulationActorErrorKernels[identity];
            _simulationActorErrorKernels.Remove(identity);
            // If the creation task faulted, this await rethrows its exception, and the dictionary
            // entry is already gone by then.
            ISimulationActorErrorKernel simulationActorSupervisor = await simulationActorSupervisorTask;

            // Remove from local keeping-track-of-things collection regardless of outcome below.
            // That will make us get new instance when GetSimulationService method gets called.
            // If we were to fail to get handle to kernel in the call above (might have actor fault),
            // we still go ahead and remove from collection and report error to let another actor handle
            // this situation.  When/if that actor gets new instance and invokes GetSimulationService,
            // we will get a new kernel to use and work should be unaffected, but initialization may
            // take awhile.


            // We need to stop the actor before calling ShutdownService(...) as the service
            // must remove references to itself from the connections to stop cancel the Rx.NET
            // subscription before being cleaned up.
            return ActiveSystem.StopActiveObjectAsync(simulationActorSupervisor).Result;
        }

        private async Task<ISimulationActorErrorKernel> CreateSimulationActorSupervisorScheduled(
            KeywordModel keywordModel, SimulationJobIdentity identity)
        {
            // The kernel receives this engine, the model, the message system, the supervisor and
            // its identity, so it can only be created after Initialize has set the supervisor.
            var initialState = new SimulationActorErrorKernelInitialState
            {
                EngineService = this,
                KeywordModel = keywordModel,
                MessageSystem = _messageSystem,
                ProcessManager = _processManagerSupervisor,
                Identity = identity,
            };

            string actorName = string.Format("Simulation actor error kernel {0}", identity);

            ISimulationActorErrorKernel simulationActorSupervisor = await CreateSimulationActorErrorKernel(actorName, initialState);
            // The kernel is initialized before this task completes, so anyone awaiting the stored
            // task gets either an initialized kernel or the initialization error.
            await simulationActorSupervisor.Initialize();

            return simulationActorSupervisor;
        }

        /// <summary>
        /// This object's own stop is awaited before the system stop begins, so the two never
        /// overlap.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2#",
            Justification = "Derived classes implements this method.")]
        private async Task TerminateScheduled()
        {
            //Stop active system, passing this here as parameter allows the system to work properly on a child actor
            await ActiveSystem.StopActiveObjectAsync(this);

            //Stop active system
            await ActiveSystem.StopSystem();
        }


        private void AlterSimulationProcessPoolSizeScheduled(int sizeDelta)
        {
            // The delta is passed on unchanged, with no range check here.
            _processManagerSupervisor.AlterSpareProcessPoolSize(sizeDelta);
        }

        private Task<int> GetCurrentSimulationProcessPoolSizeScheduled()
        {
            return _processManagerSupervisor.GetCurrentSimulationProcessPoolSize();
        }

        /// <summary>
        /// Must complete before any other call, because the service, pool size and restart methods
        /// all use the supervisor it creates.
        /// </summary>
        internal Task Initialize()
        {
            //We use ScheduleFunction because PROS CreateAsyncObjectProxy on the EngineService Wrapper will lead to
            // deadlock otherwise.
            return ScheduleFunction(() => InitializeScheduled()).Unwrap();
        }

        private Task<ISimulationActorErrorKernel> GetOrCreateSimulationActorSupervisor(
            Velroren.Production.EngineService.Simulation.KeywordModel keywordModel, SimulationJobIdentity identity)
        {
            // Search for existing simulation supervisor with correct model
            Task<ISimulationActorErrorKernel> simulationActorSupervisor;
            // An existing kernel task is reused while it is still pending or has completed
            // successfully; a faulted or canceled one is replaced. For example, if the first
            // creation for a model failed, the next request with the same model text schedules a
            // new creation and overwrites the entry.
            if (_simulationActorErrorKernels.TryGetValue(identity, out simulationActorSupervisor) &&
                !simulationActorSupervisor.IsFaulted && !simulationActorSupervisor.IsCanceled)
                return simulationActorSupervisor;

            // Creation is scheduled rather than awaited here, so the pending task can be stored in
            // the dictionary at once and shared by concurrent requests.
            simulationActorSupervisor =
                ScheduleFunction(() => CreateSimulationActorSupervisorScheduled(keywordModel, identity)).Unwrap();

            _simulationActorErrorKernels[identity] = simulationActorSupervisor;
            return simulationActorSupervisor;
        }


        private async Task<ISPANServiceActor> SetupSPANService()
        {

            var initialState = new SPANServiceActorInitialState
            {
                ProcessManager = _processManagerSupervisor,
                MessageSystem = _messageSystem
            };

            // The post-increment gives the names SPAN service actor 0, then SPAN service actor 1,
            // and so on.
            string actorName = string.Format("SPAN service actor {0}", _spanServiceActorCount++);


            ISPANServiceActor spanServiceActor =
                await this.CreateChildActiveObjectAsync<ISPANServiceActor, SPANServiceActor, SPANServiceActorInitialState>(
                    actorName, initialState);

            // The actor is initialized before it is returned, so SPANServiceImpl wraps an actor
            // whose Initialize has completed.
            await spanServiceActor.Initialize();

            return spanServiceActor;
        }

        private async Task<ISimulationServiceActor> SetupSimulationService(
            Velroren.Production.EngineService.Simulation.KeywordModel keywordModel, int number_of_processes)
        {
            // The identity comes from the model text alone, so the model type and the attachments
            // do not affect which kernel is reused. For example, a network model and a
            // single-branch model with identical text would share one kernel.
            SimulationJobIdentity identity = new SimulationJobIdentity(keywordModel.model_text);

            ISimulationActorErrorKernel simulationActorSupervisor =
                await GetOrCreateSimulationActorSupervisor(keywordModel, identity);

            // The request address name is generated from the same identity that selected the
            // kernel.
            var initialState = new SimulationServiceActorInitialState
            {
                MessageSystem = _messageSystem,
                SimulationActor = simulationActorSupervisor,
                RequestAddressName = SimulationActor.GenerateRequestAdress(identity),
                NumberOfProcesses = number_of_processes,
            };

            // For example, the first service actor after Initialize is named Simulation service
            // actor 0, and the next one Simulation service actor 1.
            string actorName = string.Format("Simulation service actor {0}", _simulationServiceActorCount++);


            ISimulationServiceActor simulationService =
                await
                    this.CreateChildActiveObjectAsync<ISimulationServiceActor, SimulationServiceActor,
                        SimulationServiceActorInitialState>(actorName, initialState);

            await simulationService.Initialize();

            // Initialize can complete and still leave the actor at fault; this check turns that
            // state into a SimulationException carrying the engine messages.
            if (simulationService.IsAtFault)
                throw new SimulationException("Initialization of simulation service failed!",
                    simulationService.EngineMessages);

            return simulationService;
        }

        private async Task CreateProcessManagerSupervisor()
        {
            // Built from the fields set by EngineServiceFactory.Create, which is why they must be
            // assigned before Initialize runs.
            var supervisorActorInitialState = new ProcessManagerSupervisorActorInitialState
            {
                MessageSystem = _messageSystem,
                RootDir = _rootDir,
                ProcessFactory = _prcessFactory,
                LoggingEnabled = _enableLogging
            };

            // Goes through the abstract hook, so the concrete class decides which actor type backs
            // the supervisor.
            _processManagerSupervisor = await CreateProcessManagerSupervisor("Process manager supervisor",
                supervisorActorInitialState);
            await _processManagerSupervisor.Initialize();
        }
        /// <summary>
        /// Called from OnPreRestartScheduled, after the supervisor has been terminated.
        /// </summary>
        private void CleanupSimulationActorErrorKernels()
        {
            // Each kernel is stopped without blocking this object's scheduler. The list copy is needed
            // because unsubscribing removes keys from the dictionary.
            _simulationActorErrorKernels.Keys.ToList().ForEach(x => UnsubscribeSimulationActorScheduled(x));
            // After a restart cleanup the dictionary is empty, so later requests create new kernels.
            _simulationActorErrorKernels = new Dictionary<SimulationJobIdentity, Task<ISimulationActorErrorKernel>>();
        }

        /// <summary>
        /// Runs last among the restart steps that release shared resources, after the active system
        /// has been stopped.
        /// </summary>
        private void ShutdownMessageSystem()
        {
            _messageSystem.Dispose(); // Will free messaging system resources.
            _messageSystem = null;
        }
    }
}
