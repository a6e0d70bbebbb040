/*
 * Collects the text output of a system performance run into the inherited OutputText. It does this
 * by subscribing to results-loaded events from the system performance result service. Each Log
 * event decodes the event's output files and appends their text. An OutputComplete event schedules
 * the subscription's disposal on the dispatcher, so later events stop reaching this view model.
 * The base is built with a null result source, so text arrives only through this subscription.
 */
using System.Linq;
using System.Text;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Results.Controls;
using Velroren.Production.Engineering.UI;

using Res = Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings;

namespace Velroren.Production.Engineering.Results.SystemPerformance
{
    /// <summary>
    /// The view model for a system result view.
    /// </summary>
    public class SystemPerformanceOutputViewModel : ResultsOutputFileViewModel
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the service is already set when
        /// the subscription below is created from it.
        /// </summary>
        private readonly ISystemPerformanceResultService _systemPerformanceResultService = ServiceDirectory.GetService<ISystemPerformanceResultService>();
        /// <summary>
        /// Kept so it can be disposed once output is complete. It is set to null afterwards.
        /// </summary>
        private ISubscription _loadResultsSubscription;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemPerformanceOutputViewModel"/> class.
        /// </summary>
        public SystemPerformanceOutputViewModel()
            : base(null)
        {
            _loadResultsSubscription = RegisterSubscription(new SystemPerformanceResultsLoadedSubscription(_systemPerformanceResultService, OnResultsLoaded));
        }

        private void OnResultsLoaded(object sender, SystemPerformanceResultsLoadedEvent e)
        {
            // Events can still arrive after this view model is disposed. Those events are dropped
            // here.
            if (IsDisposed)
            {
                return;
            }

            switch (e.ResultType)
            {
                case SystemPerformanceResultTypes.Log:
                    PopulateOutput(e);
                    break;
                case SystemPerformanceResultTypes.OutputComplete:
                    // The disposal runs later on the dispatcher, once the application is idle,
                    // rather than inside this handler. The null-conditional call makes a repeated
                    // OutputComplete harmless.
                    BeginInvoke((() =>
                    {
                        this._loadResultsSubscription?.Dispose();
                        this._loadResultsSubscription = null;
                    }), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
                    break;
            }
        }

        private void PopulateOutput(SystemPerformanceResultsLoadedEvent e)
        {
            var sb = new StringBuilder();
            // Flattens the binary data items of every result in the event into one list.
            var datItems = e.Results.SelectMany(r => r.ResultItems.OfType<BinaryDataItem>()).ToList();

            // Only items whose ItemType is exactly "outputFileType" are read. If there are none,
            // an empty string is appended and OutputText is unchanged.
            foreach (var binaryDataItem in datItems.Where(item => item.ItemType == "outputFileType"))
            {
                var resultFile = new ResultFile(binaryDataItem);
                string outputString = Utilities.DeserializeTextStream(resultFile.Data);
                sb.AppendLine(outputString);
            }

            // The text is appended rather than assigned, so output from successive Log events
            // accumulates in order.
            OutputText += sb.ToString();
        }
    }
}
