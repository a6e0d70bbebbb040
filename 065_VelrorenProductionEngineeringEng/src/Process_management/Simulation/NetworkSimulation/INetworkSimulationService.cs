using Velroren.Production.EngineService.Simulation;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.NetworkSimulation
{
    /// <summary>
    /// Public entry point for network simulation spread over NumberOfProcesses worker processes.
    /// </summary>
    public interface INetworkSimulationService
    {
        int NumberOfProcesses { get; }

        IEnumerable<MessageItem> EngineMessages { get; }

        //
        // Summary:
        //     Runs an initial network simulation calculation with all specified objectives,
        //     therefore the request message must always include initial objectives.
        //
        // Parameters:
        //   requestMessage:
        //     Message containing all input neccessary to run network simulation.
        //
        //   withAnalysisResults:
        //     This option indicates calculation should include analysis results. This will
        //     result in longer calculation time as HYSYS simulation will be re-run.
        //
        //   useRestart:
        //     This option indicates calculation should use restart results in calculating
        //     objectives.
        //
        // Returns:
        //     Results of network simulation calculation.
        Task<INetworkSimulationResults> Calculate(NetworkSimulationRequestMessage requestMessage, bool withAnalysisResults = false, bool useRestart = false);

        //
        // Summary:
        //     Terminates network simulation engine and cleans up resources.
        Task Terminate();
    }
}
