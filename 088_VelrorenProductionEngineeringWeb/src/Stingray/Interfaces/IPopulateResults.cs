/*
 * Get-only view of simulation results: branch, plot and initial optimizer results, branch and case
 * resources, and an equipment index map from string to string-to-int dictionaries.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;

namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    public interface IPopulateResults
    {
        IEnumerable<ISimulationResult> BranchSimulationResults { get; }

        IEnumerable<ISimulationResult> PlotSimulationResults { get; }

        IEnumerable<ISimulationResult> OptimizerInitialSimulationResults { get; }

        IEnumerable<BranchResource> BranchResources { get; }

        IEnumerable<CaseResource> CaseResources { get; }

        IEnumerable<CaseResource> PlotCaseResources { get; }

        Dictionary<string, Dictionary<string, int>> EquipmentIndexesMap { get; }
    }
}
