/*
 * Value-type bundle holding the process manager and message system that SPANServiceActor reads in
 * OnStartScheduled.
 */
using Velroren.Production.Common.ActiveServices.ActiveObjects;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.SPAN
{
    internal struct SPANServiceActorInitialState
    {
       public IProcessManagerSupervisorActor ProcessManager { get; set; }
       public IMessageSystem MessageSystem { get; set; }
    }
}
