/*
 * Active-object actor for one simulation process that proposes a job identity, accepts the
 * identity it is given, and is initialized and terminated asynchronously.
 */
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation
{
    internal interface ISimulationProcessActor: IActiveObject
    {
        Task Initialize();
        Task Terminate();
        void SetIdentity(SimulationJobIdentity identity);
        SimulationJobIdentity GetProposedIdentity();
    }
}
