using System.Collections.Generic;
using System.Threading.Tasks;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.EngineService.Simulation;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.GasLift;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.NetworkSimulation;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.PTProfile;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.SPAN;

namespace Velroren.Production.Engineering.EngineService.Client.Managed
{
    /// <summary>
    /// The engine service as its hosts see it: one service per kind of calculation, and the pool
    /// of simulation processes behind them.
    /// </summary>
    public interface IEngineService : IActiveObject
    {
        Task<ISPANService> GetSPANService();
        Task<IPTProfileService> GetPTProfileService(string single_branch_model, IList<AttachmentFile> attachments);
        Task<IGasLiftService> GetGasLiftService(string single_branch_model, IList<AttachmentFile> attachments);
        Task<INetworkSimulationService> GetNetworkSimulationService(string network_model, IList<AttachmentFile> attachments, int number_of_processes);
        Task UnsubscribeSimulationActor(SimulationJobIdentity identity);
        Task Terminate();
        Task AlterSimulationProcessPoolSize(int sizeDelta);
        Task<int> GetCurrentSimulationProcessPoolSize();
    }
}
