namespace Velroren.Production.Engineering.Results.Gaslift
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Concurrent;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Primitives;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using Velroren.Production.Engineering.UI.Chart;

    /// <summary>
    /// This class is used to show System Results.
    /// </summary>
    public class GLDiagnosticsSystemResultsProvider : ViewModel
    {
        /// <summary>
        /// Counts nested SuspendUpdates tokens; it goes up when a token is taken and down when it
        /// is disposed, so zero means no suspension is active.
        /// </summary>
        private int suspendCount = 0;
        private readonly ObservableCollection<ResultGroup> selectedCaseGroupCollection = new ThreadSafeCollection<ResultGroup>(CurrentDispatcher);
        private readonly ObservableCollection<ResultGroup> caseGroupCollection = new ThreadSafeCollection<ResultGroup>(CurrentDispatcher);
        /// <summary>
        /// Keyed by group Id so a group reported again is merged into the existing entry instead of
        /// being listed twice.
        /// </summary>
        private readonly ConcurrentDictionary<int, ResultGroup> caseGroupMap = new ConcurrentDictionary<int, ResultGroup>();
        private readonly ISettingsService settingsService;

        public GLDiagnosticsSystemResultsProvider(SystemAnalysisResult result) : this(result, ServiceDirectory.GetService<ISettingsService>())
        {
        }

        private GLDiagnosticsSystemResultsProvider(SystemAnalysisResult result, ISettingsService settingsService)
        {
            this.settingsService = settingsService;

            // A null result leaves both collections empty, and GetValue then returns NaN.
            if (result == null)
            {
                return;
            }

            SystemAnalysisResultStream content;
            // The stream is only read inside this using block; the GroupsAdded handler stays
            // attached after the block closes.
            using (result.GetStream(out content))
            {
                RegisterContent(content);

                content.GroupsAdded += this.SystemResult_CaseGroupsAdded;
            }
        }

        /// <summary>
        /// Gets Ordered collection of available ResultGroups.
        /// </summary>
        public IEnumerable CaseGroups => this.caseGroupCollection;

        /// <summary>
        /// Gets Ordered collection of selected ResultGroups which will appear 
        /// by default on the UI.
        /// </summary>
        public ObservableCollection<ResultGroup> SelectedCaseGroupCollection => this.selectedCaseGroupCollection;

        /// <summary>
        /// Get the plotted value for a particlular parameter and for a corresponding CaseId.
        /// We've to search for the specific CaseId because some segments may be hidden by the user.
        /// </summary>
        /// <param name="parameter">Parameter for which we're getting the value.</param>
        /// <param name="caseId">CaseId for which the value is requested.</param>
        /// <returns>Value as double for a the given CaseId and parameter.</returns>
        public double GetValue(Parameter parameter, int caseId)
        {
            // Only the first selected group is searched, so when several groups are selected the
            // value always comes from the earliest one in selection order.
            var selectedResultGroup =
                this.selectedCaseGroupCollection.FirstOrDefault(x => x != default(ResultGroup));

            if (selectedResultGroup == default(ResultGroup))
            {
                return double.NaN;
            }

            // Yields NaN when the case is absent from the group or has no entry for the
            // parameter's engine key.
            var value = selectedResultGroup.SelectCases(new[] { caseId }).Select(p =>
            p.GetValueOrDefault(
                parameter.EngineKey,
                y => y.DoubleValue,
                double.NaN)).FirstOrDefault();
            return value;
        }

        private void SystemResult_CaseGroupsAdded(object sender, GroupsAddedEventArgs e)
        {
            // Collects only groups whose Id was not already in the map, so merged duplicates are
            // never auto-selected a second time.
            var groupsAdded = new List<ResultGroup>();
            // The cap defaults to 20 when the setting is absent. It limits the total selection
            // across all events, not each batch, so with 18 already selected only 2 more are
            // added.
            var maxResults = this.settingsService.GetValueOrDefault("MaxAutoSelectedProfileResults", 20);
            foreach (var g in e.Groups)
            {
                var caseGroupCapture = g;
                // The add factory also appends to the ordered collection, so a group enters
                // caseGroupCollection exactly once, on first sight of its Id.
                this.caseGroupMap.AddOrUpdate(
                    g.Id,
                    x =>
                    {
                        groupsAdded.Add(caseGroupCapture);
                        return this.OnCaseGroupAdded(caseGroupCapture);
                    },
                    (x, y) => y.MergeWith(caseGroupCapture));
            }

            // The selection additions are bracketed by one suspension token, which is disposed
            // before the property notification below is raised.
            using (this.SuspendUpdates())
            {
                foreach (var addedGroup in groupsAdded)
                {
                    // The count is checked before each add, so the selection stops at maxResults
                    // even when a batch holds more new groups.
                    if (this.SelectedCaseGroupCollection.Count < maxResults)
                    {
                        this.selectedCaseGroupCollection.Add(addedGroup);
                    }
                }
            }

            this.OnPropertyChanged("ShowCaseGroupTable");
        }

        private ResultGroup OnCaseGroupAdded(ResultGroup caseGroup)
        {
            this.caseGroupCollection.Add(caseGroup);
            return caseGroup;
        }

        /// <summary>
        /// Suspend UI update until the received token is disposed.
        /// </summary>
        /// <returns>The suspend token.</returns>
        private IDisposable SuspendUpdates()
        {
            // Decrementing through Interlocked keeps the counter consistent if tokens are disposed
            // on different threads.
            Action unsuspender = () =>
            {
                Interlocked.Decrement(ref this.suspendCount);
            };
            Interlocked.Increment(ref this.suspendCount);
            return new DisposableToken(unsuspender);
        }

        /// <summary>
        /// Gets the title of the view model.
        /// </summary>
        public override string Title => string.Empty;
    }
}
