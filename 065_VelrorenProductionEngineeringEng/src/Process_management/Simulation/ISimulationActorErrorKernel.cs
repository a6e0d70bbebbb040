/*
 * A simulation actor that can also create further simulation actors from a name and an initial
 * state.
 */
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation
{
    internal interface ISimulationActorErrorKernel: ISimulationActor, IActiveObject
    {
        Task<ISimulationActor> CreateSimulationActor(string actorName, SimulationActorInitialState initialState);
    }
}
