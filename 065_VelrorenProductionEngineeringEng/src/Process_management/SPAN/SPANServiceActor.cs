/*
 * Runs SPAN work on an active object, so each interface call is queued on the actor. Start-up
 * keeps the process manager and message system and opens a SPANCapability on a new connection.
 * Initialize asks the process manager to start the SPAN process, Calculate hands a request to the
 * capability, and Terminate takes the poison pill before stopping that process.
 */
using System.Threading;
using System.Threading.Tasks;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.EngineService.SPAN;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.SPAN
{
   internal class SPANServiceActor : ActiveObject<SPANServiceActorInitialState>, ISPANServiceActor
   {
       private IProcessManagerSupervisorActor _processManager;
       private SPANCapability _spanCapability;
       private IMessageSystem _messageSystem;

        Task ISPANServiceActor.Initialize()
       {
           // The scheduled function itself returns a Task, so Unwrap makes the caller wait for the
           // process start rather than only for the scheduling step.
           return ScheduleFunction(InitializeScheduled).Unwrap();
       }
       
        Task<ISPANResult> ISPANServiceActor.Calculate(SPANRequestMessage requestMessage)
       {
           return ScheduleFunction(()=>CalculateScheduled(requestMessage));
       }
        Task ISPANServiceActor.Terminate()
       {
           return ScheduleFunction(TerminateScheduled).Unwrap();
       }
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

       protected override void OnStartScheduled(SPANServiceActorInitialState initialState)
       {
           _processManager = initialState.ProcessManager;
           _messageSystem = initialState.MessageSystem;
           // Calculate depends on this capability, so OnStartScheduled has to run before any
           // Calculate request.
           _spanCapability = new SPANCapability(_messageSystem.CreateConnection());
           base.OnStartScheduled(initialState);
       }

       private Task InitializeScheduled()
       {
           return _processManager.StartSPANProcess();
       }

       private ISPANResult CalculateScheduled(SPANRequestMessage requestMessage)
       {
           // Passes default(CancellationToken), so a running calculation can't be cancelled
           // through this call.
           return _spanCapability.SPAN(requestMessage, default(CancellationToken));
       }
       
       private async Task TerminateScheduled()
       {
           await TakePoisonPill(false);
           await _processManager.StopSPANProcess();
       }
   }
}
