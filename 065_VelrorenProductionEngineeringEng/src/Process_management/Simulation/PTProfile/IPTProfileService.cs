using Velroren.Production.EngineService.Simulation;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.PTProfile
{
    /// <summary>
    /// Public entry point for PT Profile calculations.
    /// </summary>
    public interface IPTProfileService
    {
        //
        // Summary:
        //     Runs a PT Profile calculation in different modes.
        //
        // Parameters:
        //   requestMessage:
        //     Message containing all input neccessary to run PT Profile calculation.
        //
        // Returns:
        //     Results of PT Profile calculation.
        Task<IPTProfileResults> Calculate(PTProfileRequestMessage requestMessage);

        //
        // Summary:
        //     Terminates PT Profile engine and cleans up resources.
        Task Terminate();
    }
}
