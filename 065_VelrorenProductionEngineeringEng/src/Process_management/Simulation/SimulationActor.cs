/*
 * Runs one simulation job as an actor whose Task-returning calls are queued through the
 * ActiveObject base. Initialize subscribes this actor to the process manager's lifecycle events
 * for the job identity. StartSimulationProcess asks the manager for a process and then waits until
 * an added process has been reported. Each added process is sent an initialization message, and
 * its response sets EngineMessages and IsAtFault. EndSimulationService asks the manager to end the
 * job's process.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Common.ActiveServices.Awaitables;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.EngineService.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation
{
  internal interface ISimulationActor : IActiveObject
  {
    Task Initialize();

    IEnumerable<MessageItem> EngineMessages { get; }

    Task StartSimulationProcess(int numberOfProcesses);

    Task EndSimulationService();

    Task OnAddedSimulationProcess();

    Task OnRemovedSimulationProcess();

    CancellationToken GetCancellationToken();

    bool IsAtFault { get; }
  }

  internal class SimulationActor : ActiveObject<SimulationActorInitialState>, ISimulationActor
  {
    #region Fields
    
    private KeywordModel _keywordModel;
    private IProcessManagerSupervisorActor _processManagerSupervisor;
    private SimulationJobIdentity _identity;
    /// <summary>
    /// Set after each added process and reset by the waiting start after each wake, so each wait
    /// blocks until the next addition.
    /// </summary>
    private readonly ManualResetAwaitable _serviceCountChangeEvent = new ManualResetAwaitable();
    private SimulationCapability _capability;
    private DisposableAction _subscriptionToken;
    private IMessageSystem _messageSystem;
    private int _expectedServiceCount;
    /// <summary>
    /// Added minus removed processes; a start waits while this is zero or less.
    /// </summary>
    private int _actualServiceCount;
    /// <summary>
    /// Response from the latest added process, replacing any earlier one; null until the first one
    /// arrives.
    /// </summary>
    private InitializationResponseMessage _initializationResult;
    private int _numberOfProcesses;
    #endregion

    #region Construction delegated to ActiveObject<T>

    protected override void OnStopScheduled()
    {
      base.OnStopScheduled();    
    }

    /// <summary>
    /// Each restart gets a new connection and capability; in this class _capability is assigned
    /// only here, and SendInitializationMessage uses it.
    /// </summary>
    protected override void OnPostRestartScheduled()
    {
      var connection = _messageSystem.CreateConnection();
      _capability = new SimulationCapability(connection, GenerateRequestAdress(_identity));

      base.OnPostRestartScheduled();
    }

    protected override void OnPreRestartScheduled()
    {
      _subscriptionToken.Dispose();
      base.OnPreRestartScheduled();
    }

    protected override void OnStartScheduled(SimulationActorInitialState initialState)
    {
      _keywordModel = initialState.KeywordModel;
      _processManagerSupervisor = initialState.ProcessManager;
      _identity = initialState.Identity;
      _messageSystem = initialState.MessageSystem;

      base.OnStartScheduled(initialState);
    }

    #endregion

    #region ISimulationActor

    Task ISimulationActor.Initialize()
    {
      return ScheduleFunction(InitializeScheduled).Unwrap();
    }

    IEnumerable<MessageItem> ISimulationActor.EngineMessages
    {
      get
      {
        // Empty when no response has arrived or it carries no message items; otherwise the items
        // are copied into a new list.
        if(_initializationResult?.messages?.items != null)
        {
          var returnEngineMessages = _initializationResult.messages.items.Select(item => new MessageItem {Message = item.message, Severity = item.severity}).ToList();
          return returnEngineMessages;
        }
        return Enumerable.Empty<MessageItem>();
      }
    }

    /// <summary>
    /// The count is stored on the actor queue, so overlapping calls each start with their own
    /// value.
    /// </summary>
    Task ISimulationActor.StartSimulationProcess(int numberOfProcesses)
    {
      return ScheduleAsyncAction(() =>
      {
        _numberOfProcesses = numberOfProcesses;
        return StartSimulationProcessScheduled();
      });
    }

    Task ISimulationActor.EndSimulationService()
    {
      return ScheduleFunction(EndSimulationServiceScheduled).Unwrap();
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
      // Not queued: the token comes straight from the supervisor for this job identity.
      return _processManagerSupervisor.GetProcessStoppedCancellationToken(_identity);
    }

    public bool IsAtFault { get; private set; }

    #endregion

    #region Scheduled operations

    private async Task InitializeScheduled()
    {
      IsAtFault = false;
      _subscriptionToken = await _processManagerSupervisor.SubscribeToProcessActorLifecycleEvents(this, _identity);
    }

    private async Task StartSimulationProcessScheduled()
    {
      _expectedServiceCount++;

      await _processManagerSupervisor.StartSimulationProcess(_identity, _numberOfProcesses);

      // If a start runs while a process is still live, the count is already 1 and the loop is
      // skipped.
      while(_actualServiceCount <= 0)
      {
        await _serviceCountChangeEvent;
        _serviceCountChangeEvent.Reset();
      }

      // A missing response counts as a failed initialization.
      if(_initializationResult == null || !_initializationResult.success)
      {
        IsAtFault = true;
      }
    }

    private Task EndSimulationServiceScheduled()
    {
      _expectedServiceCount--;
      return _processManagerSupervisor.EndSimulationProcess(_identity);
    }

    private void OnAddedSimulationProcessScheduled()
    {
      // The response is stored before the count rises and the event fires, so the woken start
      // reads this response.
      _initializationResult = SendInitializationMessage();
      _actualServiceCount++;
      _serviceCountChangeEvent.Set();
    }

    /// <summary>
    /// Sends the keyword model, this job's request address and the Base64 identity, and logs a
    /// Base64 copy of the serialized message first. Any exception from the exchange, cancellation
    /// included, becomes a response with success false instead of propagating. Virtual so a derived
    /// class can replace the exchange.
    /// </summary>
    protected virtual InitializationResponseMessage SendInitializationMessage()
    {
      var initializationMessage = new InitializationMessage()
                                  {
                                    keyword_model = _keywordModel, 
                                    requestAddress = GenerateRequestAdress(_identity),
                                    jobIdentity = _identity.ToBase64String()
                                  };

      InitializationResponseMessage response;
      var data = new List<KeyValuePair<string, string>>
                 {
                   new KeyValuePair<string, string>("InitializationMessage", System.Convert.ToBase64String(BaseCapability.SerializeToMemory(initializationMessage)))
                 };
      StatusRegion.SignalMessage("Sending the initialization message.", data);
      try
      {
        response = _capability.Initialize(initializationMessage, GetCancellationToken());
      }
      catch(System.Exception)
      {
        response = new InitializationResponseMessage
                   {
                     success = false
                   };
      }

      if(response.success)
      {
        StatusRegion.SignalMessage("Initialization succeeded.");
      }
      else
      {
        StatusRegion.SignalError("Initialization failed.");
      }

      return response;
    }

    private void OnRemovedSimulationProcessScheduled()
    {
      // Only the count drops; the event is not set, so a removal does not wake a waiting start.
      _actualServiceCount--;
    }

    #endregion

    #region Implementation

    /// <summary>
    /// Uses identity.ToString(), the token hash code in decimal: a hash of 12345 gives
    /// simulation-service-request-12345, and a negative hash keeps its minus sign.
    /// </summary>
    internal static string GenerateRequestAdress(SimulationJobIdentity identity)
    {
      var identityHex = identity.ToString();
      return "simulation-service-request-" + identityHex;
    }
    #endregion
  }
}
