/*
 * Runs a simulation server as an external operating-system process, launched directly or through
 * an MPI launcher, and ties the actor's life to that process. StartProcess, called after a
 * restart, creates the process with redirected output and wraps it in state and health
 * supervision. It also makes the actor take a poison pill when the state token is cancelled.
 * Initialize then reads standard output: identity lines update the proposed and final job
 * identity, and the kill queue and schema version are awaited before a terminate capability is
 * built. Before a restart, the process is unregistered from the parent, its supervision is
 * disposed, and it is killed if still running.
 */
using System;
using System.Diagnostics;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Common.ActiveServices.Awaitables;
using Velroren.Production.Common.ActiveServices.Supervision;
using Velroren.Production.Common.Diagnostics;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation
{
  internal interface ISimulationProcessActor : IActiveObject
  {
    Task Initialize();

    Task Terminate();

    void SetIdentity(SimulationJobIdentity identity);

    SimulationJobIdentity GetProposedIdentity();
  }

  internal sealed class SimulationProcessActor : ActiveObject<SimulationProcessActorInitialState>, ISimulationProcessActor
  {
    #region Fields

    private string _processArguments;
    private IProcessManagerSupervisorActor _parent;
    private string _serverProcessLocation;
    private string _mpiProcessLocation;
    private SimulationJobIdentity _simulationJobIdentity;
    private SimulationJobIdentity _proposedJobIdentity;
    private IProcess _process;
    private ProcessStateSupervision _processStateSupervision;
    private RedirectedProcessAdapter _redirectedProcess;
    private ProcessHealthSupervision _processHealthSupervision;
    private System.Threading.CancellationToken _cancellationToken;
    private TerminateProcessCapability _terminateProcessCapability;
    private IMessageConnection _messageConnection;
    private IObserver<string> _filter;
    private ProcessFactory _processFactory;
    /// <summary>
    /// True until Terminate is called; passed to the parent when the process is unregistered before
    /// a restart.
    /// </summary>
    private bool _shouldBeRestarted;
    private int _numberOfProcesses;

    #endregion

    public SimulationProcessActor()
    {
      _shouldBeRestarted = true;
      // Allows zero restarts and applies StopAndCancel to every exception.
      SupervisionStrategy = new OneForOneSupervisionStrategy(0)
                            {
                              Decider<Exception>.StopAndCancel
                            };
    }

    #region Properties

    private string SchemaVersion { get; set; }

    private string KillQueue { get; set; }

    #endregion

    #region ISimulationProcessActor

    Task ISimulationProcessActor.Initialize()
    {
      return ScheduleFunction(InitializeScheduled).Unwrap();
    }

    Task ISimulationProcessActor.Terminate()
    {
      return ScheduleFunction(TerminateScheduled).Unwrap();
    }

    /// <summary>
    ///   Set Identity of the client. This should be set if this instance is instructed to connect to multiple engines.
    /// </summary>
    public void SetIdentity(SimulationJobIdentity identity)
    {
      // Fire-and-forget: the scheduled task is discarded, so the identity is stored and registered
      // with the parent later, on the actor's queue. This is also called from the standard-output
      // subscription when a job identity line arrives.
      _ = ScheduleAction(() => SetIdentityScheduled(identity));
    }

    /// <summary>
    ///   Get the process id, or null if a process has not yet been started.
    /// </summary>
    /// <returns>The proposed engine service id - may not be the final engine service id</returns>
    public SimulationJobIdentity GetProposedIdentity()
    {
      // Read without queuing; null until the process prints a proposed identity.
      return _proposedJobIdentity;
    }

    private void SetProposedIdentity(SimulationJobIdentity proposedIdendity)
    {
      _proposedJobIdentity = proposedIdendity;
    }


    #endregion

    #region ActiveObject<T>

    protected override void OnStopScheduled()
    {
      base.OnStopScheduled();
      _messageConnection?.Dispose();
    }

    protected override void OnPreRestartScheduled()
    {
      // Without a started process there is nothing to unregister, dispose or kill.
      if (_process == null)
      {
        return;
      }

      // Unregistering comes first, then the supervision and stream adapters are disposed before
      // the process is stopped.
      _parent.UnregisterProcessActor(this, _simulationJobIdentity, _shouldBeRestarted);

      _processHealthSupervision.Dispose();
      _redirectedProcess.Dispose();
      _processStateSupervision.Dispose();

      // A running process is first asked to stop through its kill queue, if Initialize has built
      // that capability, and is then killed regardless.
      if (!_process.HasExited)
      {
        if (_terminateProcessCapability != null)
        {
          _terminateProcessCapability.Terminate();
        }

        _process.Kill();
      }

      _process = null;

      base.OnPreRestartScheduled();
    }

    protected override void OnPostRestartScheduled()
    {
      // The process is launched here with the filter saved at start, so each restart gets a new
      // process.
      StartProcess(_filter);

      base.OnPostRestartScheduled();
    }

    protected override void OnStartScheduled(SimulationProcessActorInitialState initialState)
    {
      _processArguments = initialState.ProcessArguments;
      // The connection opened here backs the terminate capability and is disposed on stop.
      _messageConnection = initialState.MessageSystem.CreateConnection();
      _parent = initialState.ProcessManagerSupervisor;
      _serverProcessLocation = initialState.ServerProcessLocation;
      _mpiProcessLocation = initialState.MPIProcessLocation;
      _filter = initialState.Filter;
      _processFactory = initialState.ProcessFactory;
      _numberOfProcesses = initialState.NumberOfProcesses;

      base.OnStartScheduled(initialState);
    }

    #endregion

    #region Scheduled operations

    private Task InitializeScheduled()
    {
      return InitializeProcess(_redirectedProcess);
    }

    private void SetIdentityScheduled(SimulationJobIdentity identity)
    {
      _simulationJobIdentity = identity;
      _parent.RegisterProcessActor(this, identity);
    }

    private Task TerminateScheduled()
    {
      _shouldBeRestarted = false;
      return TakePoisonPill();
    }

    #endregion

    #region Implementation

    private void StartProcess(IObserver<string> filter)
    {
      // Example: with 4 processes the MPI launcher gets -n 4 -localonly, the two -genv settings,
      // the quoted server path and the server arguments. With a count of 1, 0 or less, the server
      // is started directly with its own arguments.
      if (_numberOfProcesses > 1)
      {
        var processArguments = $" -n {_numberOfProcesses} -localonly -genv I_MPI_FAULT_CONTINUE on -genv I_MPI_WAIT_MODE 1 \"{_serverProcessLocation}\" {_processArguments}";
        _process = CreatePhysicalProcess(processArguments, _mpiProcessLocation);
      }
      else
      {
        _process = CreatePhysicalProcess(_processArguments, _serverProcessLocation);
      }

      _processStateSupervision = new ProcessStateSupervision(_process);
      _cancellationToken = _processStateSupervision.CancellationToken;
      _redirectedProcess = new RedirectedProcessAdapter(_process, _processStateSupervision.CancellationToken);
      _processHealthSupervision = StartMonitoringProcessHealth(_redirectedProcess, filter);

      // If the state token is already cancelled, Register runs the callback at once. The
      // capability is cleared first, so a later pre-restart skips the kill-queue request.
      _cancellationToken.Register(() =>
                                  {
                                    _terminateProcessCapability = null;
                                    TakePoisonPill(true);
                                  }
                                 );
    }

    private IProcess CreatePhysicalProcess(string arguments, string serverProcessLocation)
    {
      // Shell execution is off because redirecting standard output and error requires it;
      // EnableRaisingEvents lets the process raise its Exited event.
      var startInfo = new ProcessStartInfo
                      {
                        CreateNoWindow = true,
                        UseShellExecute = false,
                        RedirectStandardOutput = true,
                        RedirectStandardError = true,
                        FileName = serverProcessLocation,
                        WindowStyle = ProcessWindowStyle.Normal,
                        Arguments = arguments
                      };
      var process = _processFactory.CreateAndStartProcess(startInfo);
      process.EnableRaisingEvents = true;

      return new ProcessImpl(process);
    }

    private ProcessHealthSupervision StartMonitoringProcessHealth(IRedirectedProcess redirectedRedirectedProcess, IObserver<string> filter)
    {
      return new ProcessHealthSupervision(redirectedRedirectedProcess, filter, _processStateSupervision.CancellationToken);
    }

    /// <summary>
    /// Works on the adapter that StartProcess created, so Initialize requires a started process.
    /// The two identity subscriptions stay active for later output lines. The kill queue and then
    /// the schema version are awaited in that order before the terminate capability is built.
    /// </summary>
    private async Task InitializeProcess(IRedirectedProcess redirectedRedirectedProcess)
    {
      redirectedRedirectedProcess.InitializeRedirectStreams();

      redirectedRedirectedProcess.StandardOutput.ProposedIdentityFilter().Subscribe((identity) =>
                                                                                          {
                                                                                            SetProposedIdentity(SimulationJobIdentity.FromBase64String(identity));
                                                                                          }
                                                                                         );

      redirectedRedirectedProcess.StandardOutput.JobIdentityFilter().Subscribe((identity) =>
                                                                                     {
                                                                                       SetIdentity(SimulationJobIdentity.FromBase64String(identity));
                                                                                     }
                                                                                    );

      KillQueue = await redirectedRedirectedProcess.StandardOutput.KillQueueFilter();
      SchemaVersion = await redirectedRedirectedProcess.StandardOutput.SchemaVersionFilter();

      Validate();

      _terminateProcessCapability = new TerminateProcessCapability(_messageConnection, KillQueue);
    }

    private void Validate()
    {
    }

    #endregion
  }
}
