/*
 * Active-object wrapper around a simulation connection: each public operation is handed to the
 * base class's ScheduleFunction and returns a task. OnStartScheduled takes the process count and
 * the ISimulationActor from the initial state, and opens a new connection. Initialize starts the
 * simulation processes. Calculate sends one request through SimulationCapability with the
 * simulation actor's cancellation token and reports to the status region. Terminate calls
 * TakePoisonPill and then ends the simulation service.
 */
using System.Collections.Generic;
using static System.Convert;
using System.Threading.Tasks;
using Velroren.Production.Common.ActiveServices;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.EngineService;
using Velroren.Production.EngineService.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation
{
   internal class SimulationServiceActor : ActiveObject<SimulationServiceActorInitialState>, ISimulationServiceActor
   {

      private ISimulationActor _simulationActor;

      private SimulationCapability _simulationCapability;

      private int _numberOfProcesses;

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

      /// <summary>
      /// All fields are set here, so EngineMessages, IsAtFault and the scheduled work dereference
      /// null if used before the actor starts. One connection is created per start and reused by
      /// each calculation.
      /// </summary>
      protected override void OnStartScheduled(SimulationServiceActorInitialState initialState)
      {
         _numberOfProcesses = initialState.NumberOfProcesses;
         _simulationActor = initialState.SimulationActor;

         _simulationCapability = new SimulationCapability(initialState.MessageSystem.CreateConnection(), initialState.RequestAddressName);
         base.OnStartScheduled(initialState);
      }


      Task ISimulationServiceActor.Initialize()
      {
         // ScheduleFunction yields a task wrapping InitializeScheduled's task; Unwrap makes the
         // returned task finish only when the processes have started, not merely when scheduling
         // completes.
         return ScheduleFunction(InitializeScheduled).Unwrap();
      }

      public IEnumerable<MessageItem> EngineMessages => _simulationActor.EngineMessages;

      Task<SimulationResponseMessage> ISimulationServiceActor.Calculate(SimulationRequestMessage requestMessage)
      {
         return ScheduleFunction(() => CalculateScheduled(requestMessage));
      }


      Task ISimulationServiceActor.Terminate()
      {
         return ScheduleFunction(TerminateScheduled).Unwrap();
      }

      public bool IsAtFault => _simulationActor.IsAtFault;

      public int NumberOfProcesses => _numberOfProcesses;

      private Task InitializeScheduled()
      {
         return _simulationActor.StartSimulationProcess(_numberOfProcesses);
      }

      private SimulationResponseMessage CalculateScheduled(SimulationRequestMessage requestMessage)
      {
         // The whole request is serialized and Base64-encoded into a RequestMessage property of
         // the status message, so the exact input travels with that entry.
         var extraProperties = new List<KeyValuePair<string, string>>
         {
            new KeyValuePair<string, string>(
               "RequestMessage",
               ToBase64String(BaseCapability.SerializeToMemory(requestMessage)))
         };
         StatusRegion.SignalMessage("Sending calculation request.", extraProperties);

         // Runs synchronously inside the scheduled function. Failure is not thrown: it is
         // signalled as an error and the response is returned all the same, so callers must check
         // success.
         var result = _simulationCapability.Calculate(requestMessage,
               _simulationActor.GetCancellationToken());

         if (result.success)
         {
            StatusRegion.SignalMessage("Calculation succeeded.");
            return result;
         }

         StatusRegion.SignalError("Calculation failed.");
         return result;
      }

      /// <summary>
      /// The poison pill is awaited before the simulation service ends, so the two steps never
      /// overlap.
      /// </summary>
      private async Task TerminateScheduled()
      {
         await TakePoisonPill(false);
         await _simulationActor.EndSimulationService();
      }

   }
}
