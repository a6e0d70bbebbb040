/*
 * Supervises a single SimulationActor child for one job and forwards the ISimulationActor calls to
 * it through its own queue. Initialize builds the child's initial state from the kernel's fields,
 * creates the child, and stores it only after the child's own Initialize completes. Starts and
 * ends are counted in _nchildren. When an end brings the count back to zero, the kernel
 * unsubscribes the job from the engine service and stops itself. Its supervision strategy answers
 * any exception with RestartAndRetry and allows at most three restarts.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Common.ActiveServices.Supervision;
using Velroren.Production.EngineService.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation
{
  internal interface ISimulationActorErrorKernel : ISimulationActor
  {
    Task<ISimulationActor> CreateSimulationActor(string actorName, SimulationActorInitialState initialState);
  }

  internal class SimulationActorErrorKernel : ActiveObject<SimulationActorErrorKernelInitialState>, ISimulationActorErrorKernel
  {
    #region Fields
    private const int MaxNumberOfRestarts = 3;
    private IEngineService _engineService;
    private SimulationJobIdentity _identity;
    private KeywordModel _keywordModel;
    private IProcessManagerSupervisorActor _processManagerSupervisorActor;
    private IMessageSystem _messageSystem;
    /// <summary>
    /// Completed starts minus completed ends; reaching zero after an end shuts the kernel down.
    /// </summary>
    private int _nchildren;
    private ISimulationActor _simulationActor;
    private int _numberOfProcesses;

    #endregion

    #region Construction
    public SimulationActorErrorKernel()
    {
      SupervisionStrategy = new OneForOneSupervisionStrategy(MaxNumberOfRestarts)
      {
        Decider<System.Exception>.RestartAndRetry
      };
    }

    #endregion

    #region ISimulationActor

    Task ISimulationActor.Initialize()
    {
      return ScheduleFunction(InitializeScheduled).Unwrap();
    }

    /// <summary>
    /// These forwarding members read _simulationActor directly. It stays null until
    /// InitializeScheduled finishes, so they need Initialize to have completed.
    /// </summary>
    IEnumerable<MessageItem> ISimulationActor.EngineMessages => _simulationActor.EngineMessages;

    Task ISimulationActor.StartSimulationProcess(int numberOfProcesses)
    {
      _numberOfProcesses = numberOfProcesses;
      return ScheduleFunction(StartSimulationProcessScheduled).Unwrap();
    }

    Task ISimulationActor.EndSimulationService()
    {
      return ScheduleFunction(EndSimulationProcessScheduled).Unwrap();
    }

    Task ISimulationActor.OnAddedSimulationProcess()
    {
      return ScheduleAction(OnAddedSimulationProcessScheduled);
    }

    Task ISimulationActor.OnRemovedSimulationProcess()
    {
      return ScheduleAction(OnRemovedSimulationProcessScheduled);
    }

    public CancellationToken GetCancellationToken()
    {
      return _simulationActor.GetCancellationToken();
    }

    public bool IsAtFault => _simulationActor.IsAtFault;

    #endregion

    #region ActiveObject<T>

    protected override void OnStopScheduled()
    {
      base.OnStopScheduled();
    }

    protected override void OnPreRestartScheduled()
    {
      base.OnPreRestartScheduled();
    }

    protected override void OnPostRestartScheduled()
    {
      base.OnPostRestartScheduled();
    }

    protected override void OnStartScheduled(SimulationActorErrorKernelInitialState initialState)
    {
      _engineService = initialState.EngineService;
      _identity = initialState.Identity;
      _keywordModel = initialState.KeywordModel;
      _processManagerSupervisorActor = initialState.ProcessManager;
      _messageSystem = initialState.MessageSystem;
      _nchildren = 0;
      base.OnStartScheduled(initialState);
    }

    #endregion

    #region Scheduled operations

    private async Task InitializeScheduled()
    {
      SimulationActorInitialState initialState = new SimulationActorInitialState()
      {
        KeywordModel = _keywordModel, 
        MessageSystem = _messageSystem, 
        ProcessManager = _processManagerSupervisorActor,
        Identity = _identity
      };
      // The identity's ToString is its token hash code, so the name reads like Simulation actor
      // 12345.
      string name = string.Format("Simulation actor {0}", _identity);
      var simulationActor = await CreateSimulationActor(name, initialState);
      await simulationActor.Initialize();
      _simulationActor = simulationActor;
    }

    private async Task StartSimulationProcessScheduled()
    {
      await _simulationActor.StartSimulationProcess(_numberOfProcesses);
      // Counted only after the child's start completes; a failed start leaves the count unchanged.
      _nchildren++;
    }

    private async Task EndSimulationProcessScheduled()
    {
      await _simulationActor.EndSimulationService();
      _nchildren--;

      // Example: two starts and two ends move the count 1, 2, 1, 0, and only the second end
      // unsubscribes and takes the poison pill.
      if(_nchildren == 0)
      {
        await _engineService.UnsubscribeSimulationActor(_identity);
        await TakePoisonPill();
      }
    }

    private void OnAddedSimulationProcessScheduled()
    {
      // The child's returned task is not awaited, so the kernel's task completes once the call is
      // queued on the child.
      _simulationActor.OnAddedSimulationProcess();
    }

    private void OnRemovedSimulationProcessScheduled()
    {
      _simulationActor.OnRemovedSimulationProcess();
    }

    #endregion

    #region Creation

    /// <summary>
    /// Creates the SimulationActor as a child active object of this kernel; virtual so a derived
    /// kernel can supply a different child.
    /// </summary>
    public virtual async Task<ISimulationActor> CreateSimulationActor(string actorName, SimulationActorInitialState initialState)
    {
      return await this.CreateChildActiveObjectAsync<ISimulationActor, SimulationActor, SimulationActorInitialState>(actorName, initialState);
    }

    #endregion
  }
}
