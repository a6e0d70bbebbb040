/*
 * Lets a results view be marked busy while it populates and be told which system performance cases
 * are now selected.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;

namespace Velroren.Production.Engineering.Results.SystemPerformance
{
    public interface ISystemPerformanceResultInteraction
    {
        void SetPopulatingResultBusy();

        void OnSelectedCasesChanged(SystemPerformanceCase[] selectedCases);
    }
}
