using System.Collections.Generic;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.PTProfile
{
    /// <summary>
    /// PT Profile results; Value holds the single result for the chosen calculation mode.
    /// </summary>
    public interface IPTProfileResults
    {
        //
        // Summary:
        //     Calculation result value.
        double Value { get; }

        //
        // Summary:
        //     List of PT Profile stream results, containing properties and composition resulting
        //     from the calculation.
        IList<Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.PTProfile.EquipmentStreamResult> EquipmentStreamResults { get; }

        //
        // Summary:
        //     Messages from PT Profile engine if the calculation is not successfully completed.
        EngineMessage EngineMessages { get; }

        //
        // Summary:
        //     Returns whether calculation was completed successfully or not.
        bool Success { get; }

        string OutputFileContent { get; }

        string SummaryFileContent { get; }
    }
}
