using System.Collections.Generic;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.GasLiftResponse
{
    /// <summary>
    /// Gas-lift response results; OutputFileContent and SummaryFileContent carry the engine's file
    /// output.
    /// </summary>
    public interface IGasLiftResponseResult
    {
        //
        // Summary:
        //     List of response result data points containing surface pressures for given liquid
        //     rate, injection valve selection and reservoir pressures.
        IList<GasLiftResponseDataPoint> Results { get; }

        //
        // Summary:
        //     Messages from gas-lift engine if the calculation is not successfully completed.
        EngineMessage EngineMessages { get; }

        //
        // Summary:
        //     Returns whether calculation was completed successfully or not.
        bool Success { get; }

        string OutputFileContent { get; }

        string SummaryFileContent { get; }
    }
}
