using Velroren.Production.EngineService.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.NetworkSimulation
{
    /// <summary>
    /// Network simulation results; check Success before reading Results.
    /// </summary>
    public interface INetworkSimulationResults
    {
        //
        // Summary:
        //     Messages from overall network simulation. This list holds any information, warning
        //     or error messages regarding the process of network simulation.
        EngineMessage EngineMessages { get; }

        //
        // Summary:
        //     Returns whether calculation was completed successfully or not.
        bool Success { get; }

        //
        // Summary:
        //     Results containing summary data of initial, restart and / or analysis.
        Velroren.Production.EngineService.Simulation.SimulationResults Results { get; }

        string OutputFileContent { get; }

        string SummaryFileContent { get; }
    }
}
