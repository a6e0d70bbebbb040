using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.DIP;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.GasLiftResponse;
using Velroren.Production.EngineService.Simulation;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.GasLift
{
    /// <summary>
    /// Three Calculate overloads; the type of request message picks which calculation runs.
    /// </summary>
    public interface IGasLiftService
    {
        //
        // Summary:
        //     Runs a gas-lift design calculation.
        //
        // Parameters:
        //   requestMessage:
        //     Message containing all input neccessary to run gas-lift design calculation.
        //
        // Returns:
        //     Results of gas-lift design calculation.
        Task<IGasLiftResults> Calculate(GasLiftDesignRequestMessage requestMessage);

        //
        // Summary:
        //     Runs a DIP calculation.
        //
        // Parameters:
        //   requestMessage:
        //     Message containing all input neccessary to run gas-lift DIP calculation.
        //
        // Returns:
        //     Results of gas-lift DIP calculation.
        Task<IDIPResults> Calculate(DIPRequestMessage requestMessage);

        //
        // Summary:
        //     Runs a gas-lift response calculation.
        //
        // Parameters:
        //   requestMessage:
        //     Message containing all input neccessary to run gas-lift response calculation.
        //
        // Returns:
        //     Results of gas-lift response calculation.
        Task<IGasLiftResponseResult> Calculate(GLRRequestMessage requestMessage);

        //
        // Summary:
        //     Terminates gas-lift engine and cleans up resources.
        Task Terminate();
    }
}
