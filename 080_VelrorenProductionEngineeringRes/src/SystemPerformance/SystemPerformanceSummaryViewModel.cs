/*
 * Summary-file view for sensitivity runs that fills its text from result-loaded events instead of
 * a result object. It subscribes to the system performance result service at construction. Each
 * summary event appends the text of the summary binary items, and the output event ends the
 * subscription at application idle.
 */
using System.Linq;
using System.Text;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Results.Controls;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Results.SystemPerformance
{
    public class SystemPerformanceSummaryViewModel : ResultsSummaryFileViewModel
    {
        /// <summary>
        /// Passes null as the result, so the text comes only from the subscription.
        /// </summary>
        public SystemPerformanceSummaryViewModel() : base(null)
        {
            _loadResultsSubscription =
                RegisterSubscription(new SystemPerformanceResultsLoadedSubscription(_systemPerformanceResultService, OnResultsLoaded, false));
        }

        private void OnResultsLoaded(object sender, SystemPerformanceResultsLoadedEvent e)
        {
            // Events that still arrive after disposal are ignored.
            if (IsDisposed)
            {
                return;
            }

            switch (e.ResultType)
            {
                case SystemPerformanceResultTypes.ResultsSummary:
                    {
                        PopulateSummary(e);
                        break;
                    }

                case SystemPerformanceResultTypes.ResultsOutput:
                    {
                        // The subscription is disposed later, at ApplicationIdle, not inside its
                        // own callback; summary events that arrive before then are still handled.
                        BeginInvoke(() =>
                        {
                            _loadResultsSubscription?.Dispose();
                            _loadResultsSubscription = null;
                        }, DispatcherPriority.ApplicationIdle);
                        
                        break;
                    }
            }
        }        

        private void PopulateSummary(SystemPerformanceResultsLoadedEvent e)
        {
            var stringBuilder = new StringBuilder();
            var resultFiles = e.Results
                .SelectMany(r => r.ResultItems.OfType<BinaryDataItem>())
                .ToList();

            foreach (var file in resultFiles)
            {
                // Only items of type "summaryFileType" are decoded; other binary items are
                // skipped.
                if (file.ItemType == "summaryFileType")
                {
                    var resultFile = new ResultFile(file);
                    string outPut = UI.Utilities.DeserializeTextStream(resultFile.Data);
                    stringBuilder.AppendLine(outPut);
                }
            }

            // Appends rather than replaces, so text from several summary events accumulates.
            OutputText += stringBuilder.ToString();
        }
       
        /// <summary>
        /// Resolved at field initialization, before the constructor body registers the subscription
        /// with it.
        /// </summary>
        private readonly Model.StandardDomain.Simulation.Operation.SystemPerformance.ISystemPerformanceResultService _systemPerformanceResultService =
            ServiceDirectory.GetService<Model.StandardDomain.Simulation.Operation.SystemPerformance.ISystemPerformanceResultService>();

        private ISubscription _loadResultsSubscription;
    }
}
