/*
 * Tracks system performance results for a progress bar in two phases. Loading begins with
 * StartLoadingResults and receives each handled result by type. Reading runs from
 * StartReadingResults through IncreaseProgress to OnReadingFinished. Flags report readiness for
 * loading and whether the finish was handled.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance
{
    public interface ISystemPerformanceProgressStatus : IResultsProgressBarData
    {
        void SetAvailableCases(IEnumerable<SystemPerformanceCase> cases);
        void StartLoadingResults();
        void ResultHandled(SystemPerformanceProgressResultTypes resultType, SystemPerformanceResultsLoadedEvent resultLoadEvent);
        DurableId DurableId { get; }
        void OnAllResultsLoaded();

        /// <summary>The reading of the results: its start, its progress (in percent) and its end.</summary>
        void StartReadingResults();
        void IncreaseProgress(double increment);
        double CurrentReadingProgress();
        void OnReadingFinished();
        bool FinishedProgressHandled { get; }
        bool ReadyForLoadingResults { get; }
    }
}
